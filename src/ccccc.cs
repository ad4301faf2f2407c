/*
 * While time is false, instantiates f1111 every five seconds at this object's position and
 * rotation, and keeps only the latest clone in pp.
 */
using UnityEngine;

public class ccccc : MonoBehaviour
{
    public GameObject pp;
    public GameObject f1111;
    public float timer;
    public bool time;

	
	void Start ()
    {
        timer = 5;
	}
    void Spawn()
    {


        pp = Instantiate(f1111, transform.position, transform.rotation);
        timer = 5;

    }

    void Update()
    {
        if (!time)
        {
            timer = timer - Time.deltaTime;
            if (timer < 0)
            {
                pp = null;
                Spawn();
            }
        }
    }
	
}
