/*
 * Trigger volume that hands its zone to ColorDay. When the Player enters, this object becomes the
 * fog center and its color is blended in. When the Player leaves, ColorDay returns to its own
 * cycle. Zones with nofog never turn fog on when entered.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapColorColliders : MonoBehaviour {
	public ColorDay CD;
	public Color color;
	public bool nofog;

	void OnTriggerEnter(Collider Other)
	{
		if (Other.tag == "Player") 
		{
			CD.MaxFog = this.gameObject;
			if (nofog == false) 
			{
				CD.fog = true;
			}
			CD.Day_Smena [0] = color;
			CD.on = true;
			CD.LerpColor = true;
			CD.notrigger = false;
		}
	}
	void OnTriggerExit(Collider Other)
	{
		if (Other.tag == "Player") 
		{
			CD.on = false;
			CD.LerpColor = false;
			CD.notrigger = true;
			if(CD.FoggetDay == true)
			{
				CD.fog = true;
			} else
			{
				if (nofog == false) 
				{
					CD.fog = false;
				}
			}
		}
	}
}
