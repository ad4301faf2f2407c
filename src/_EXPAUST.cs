/*
 * Each frame, switches every exhaust particle system between two start speed and size presets:
 * index 1 while gas input exceeds 0.5, index 0 otherwise. Both arrays therefore need two entries.
 */
using UnityEngine;

public class _EXPAUST : MonoBehaviour {

    public ParticleSystem[] PS;
    public float[] StartSize;
    public float[] StartSpeed;
    public RCC_CarControllerV3 RCC;

	void LateUpdate () {
      if(RCC.gasInput > 0.5f)
        {
            for(int i =0; i< PS.Length;i++)
            {
                PS[i].startSpeed = StartSpeed[1];
                PS[i].startSize = StartSize[1];
            }
        }
      else
        {
            for (int i = 0; i < PS.Length; i++)
            {
                PS[i].startSpeed = StartSpeed[0];
                PS[i].startSize = StartSize[0];
            }
        }
	}
}
