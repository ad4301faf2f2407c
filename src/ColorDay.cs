/*
 * Runs a day-night cycle in which TimeDay climbs from 0.2 to just over 1 and back. Each frame it
 * moves by DayNight*0.01, and every turn at the top rolls whether the next stretch is foggy. The
 * sky color Day_Smena[1] is a lerp from Day_Night[0] to Day_Night[1] by TimeDay. That color is
 * pushed to the light, fog, camera background, ambient sky and material while notrigger is set.
 * MapColorColliders zones set MaxFog, Day_Smena[0], LerpColor, fog and notrigger. These switch the
 * component to blending toward the zone color by player distance and to distance-based fog.
 */
using UnityEngine;

public class ColorDay : MonoBehaviour {
	[Separator ("День ночь")]
	public float DayNight;
	public float TimeDay;
	public Color[] Day_Night;
	public Color[] Day_Smena;
	public Color Color_Finished;
	public Material mat;
	public Light Directional;
	public bool on;
	public Camera[] Cam;
	public GameObject Player;
	public GameObject MaxFog;
	public float time;
	public bool LerpColor;
	public bool fog;
	bool updown;
	public bool FoggetDay;
	public bool notrigger;
	public int random;

	void Start()
	{
		// Day_Smena needs at least two entries; slot 0 is the zone color and slot 1 the current
		// day color.
		Day_Smena [1] = Color_Finished;
		Directional.color = Color_Finished;
		mat.color = Color_Finished;
		notrigger = true;
		updown = true;
		TimeDay = 0.2f;
		RenderSettings.fogStartDistance = 50f;
		RenderSettings.fogEndDistance = 80f;
	}
	void RandomFog()
	{
		// The integer Range excludes 100, so 0–50 (51 of 100 rolls) turns fog on, and higher rolls
		// clear it only when no zone has set fog.
		random = Random.Range (0, 100);
		if (random >= 0 && random <= 50)
		{
			FoggetDay = true;
		}
		if (random >= 51 && random <= 100 && !fog)
		{
			FoggetDay = false;
		}
	}
	void LateUpdate()
	{
		if (Player == null)
		{
			Player = GameObject.FindWithTag ("Player");
		}
		if(updown == true)
		{
			// The step is counted per frame, not per second. Example: with DayNight 1, TimeDay
			// moves 0.01 per frame and climbs from 0.2 past 1 in about 81 frames.
			if (TimeDay <= 1f) 
			{
				TimeDay += DayNight * 0.01f;
			} else {
				updown = false;
				RandomFog ();
			}
		} else
		{
			if (TimeDay >= 0.2f) 
			{
				TimeDay -= DayNight * 0.01f;
			} else {
				updown = true;
			}
		}
		if (notrigger == true) 
		{
			Directional.color = Day_Smena [1];
			RenderSettings.fogColor = Day_Smena [1];
			Cam [0].backgroundColor = Day_Smena [1];
			RenderSettings.ambientSkyColor = Day_Smena [1];
			mat.color = Day_Smena [1];
		}

		// This runs after the push above, so the applied color trails the computed one by one
		// frame.
		Day_Smena [1] = Color.Lerp (Day_Night [0], Day_Night [1], TimeDay);
		if(LerpColor == true)
		{
			// Example: at 45 units from MaxFog, time is 0.5; beyond 90 units the colors are left
			// unchanged. The zone color is divided by 5*TimeDay, which gives a divisor of 1 at
			// TimeDay 0.2 and 5 at TimeDay 1.
			time = Vector3.Distance (MaxFog.transform.position, Player.transform.position) / 90;

			if (time >= 0 && time <= 1) 
			{
				Color_Finished = Color.Lerp (Day_Smena [0] / (5 * TimeDay), Day_Smena [1], time);
				Directional.color = Color_Finished;
				RenderSettings.fogColor = Color_Finished;
				Cam [0].backgroundColor = Color_Finished;
				RenderSettings.ambientSkyColor = Color_Finished;
				mat.color = Color_Finished;
			}
		}
		if (FoggetDay == true)
		{
			// Example: TimeDay 0.5 gives start 30, end 50 and camera far 55, while TimeDay 1 gives
			// 60, capped to 50, with end 70 and far 75.
			RenderSettings.fogStartDistance = 60f * TimeDay;
			if (RenderSettings.fogStartDistance >= 50)
			{
				RenderSettings.fogStartDistance = 50;
			}
			RenderSettings.fogEndDistance = RenderSettings.fogStartDistance + 20;
			if (RenderSettings.fogEndDistance >= 80)
			{
				RenderSettings.fogEndDistance = 80;
			}
			Cam [0].far = RenderSettings.fogEndDistance + 5;
			Cam [1].far = RenderSettings.fogEndDistance + 5;
		} else
		{
			if(Player && fog == true)
			{
				RenderSettings.fogStartDistance = Vector3.Distance (MaxFog.transform.position, Player.transform.position) * 0.25f;
				RenderSettings.fogEndDistance = Vector3.Distance (MaxFog.transform.position, Player.transform.position);
			}
			if (fog == true) 
			{
				// The chained assignment sets the fog end and the clip plane to the same distance;
				// unlike the block above, Player is read here without a null check.
				Cam [0].far = RenderSettings.fogEndDistance = Vector3.Distance (MaxFog.transform.position, Player.transform.position);
				Cam [1].far = RenderSettings.fogEndDistance = Vector3.Distance (MaxFog.transform.position, Player.transform.position);
			}
		}
	}
}
