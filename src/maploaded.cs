/*
 * Counts timer down each frame and, once it drops below zero, loads the scene named by map.
 */
using UnityEngine;
using UnityEngine.UI;

public class maploaded : MonoBehaviour
{
    public float timer;
    public string map;
	
    void Update ()
    {
        timer = timer - Time.deltaTime;
        if (timer < 0)
        {
            Application.LoadLevel(map);
        }
    }
}
