/*
 * Each LateUpdate sets this object's AudioSource from the wheel collider's damping rate, which
 * acts as a surface marker. At rate 1 or 2 the sound is muted. At rate 3 the first clip is used:
 * it is silent below speed 5, and above that it plays at a random volume and pitch within the
 * two-element Volume and Pitch ranges. Other rates leave the source unchanged.
 */
using UnityEngine;

public class SoundsGround : MonoBehaviour
{

    public RCC_WheelCollider Wheels;
    public AudioClip[] Sound;
    public float[] Pitch;
    public float[] Volume;
    AudioSource AS;

    void Start()
    {
        AS = this.gameObject.GetComponent<AudioSource>();
    }

    void LateUpdate()
    {
        if (Wheels.GetComponent<WheelCollider>().wheelDampingRate == 1f )
        {
            AS.volume = 0;
            AS.pitch = 0.7f;
        }

        if (Wheels.GetComponent<WheelCollider>().wheelDampingRate == 2f )
        {
            AS.volume = 0;
            AS.pitch = 0.7f;
        }
        if (Wheels.GetComponent<WheelCollider>().wheelDampingRate == 3f && Wheels.carController.speed <= 5)
        {
            AS.clip = Sound[0];
            AS.volume = 0f;
            AS.pitch = 0.7f;
        }
        // At a speed of exactly 5, both rate-3 blocks run and this later one wins, so the clip is
        // heard.
        if (Wheels.GetComponent<WheelCollider>().wheelDampingRate == 3f && Wheels.carController.speed >= 5)
        {
            AS.clip = Sound[0];
            AS.volume = Random.Range(Volume[0], Volume[1]);
            AS.pitch = Random.Range(Pitch[0], Pitch[1]);

        }
    }
}
