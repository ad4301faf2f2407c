/*
 * Enables the PsoftBody pb and hides the fake object while a collider tagged "Player" stays in the
 * trigger, and reverses both on exit.
 */
using UnityEngine;

public class ongrazz : MonoBehaviour
{
    public PsoftBody pb;

    public GameObject fake;

    public void OnTriggerStay(Collider other)
    {
        // OnTriggerStay runs every physics step during the overlap, so this state is reapplied
        // each step.
        if (other.GetComponent<Collider>().tag == "Player")
        {
            pb.enabled = true;
            fake.SetActive(false);
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<Collider>().tag == "Player")
        {
            pb.enabled = false;
            fake.SetActive(true);
        }
    }
}
