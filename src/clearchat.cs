/*
 * Clears the text of t every twenty seconds; setting time to true freezes the countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class clearchat : MonoBehaviour
{
    public Text t;
    public float timer;
    public bool time;

	// Use this for initialization
	void Start ()
    {
        timer = 20;
	}
	
    void Update()
    {
        if (!time)
        {
            timer = timer - Time.deltaTime;
            if (timer < 0)
            {
                t.text = string.Empty;
                timer = 20;
            }
        }
    }
	
}
