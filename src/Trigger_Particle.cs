/*
 * Checks for colliders tagged "Windshield" on trigger enter and exit. Both branches and Start are
 * empty, so the component has no effect.
 */
using UnityEngine;

public class Trigger_Particle : MonoBehaviour
{
    private void OnTriggerEnter(Collider collider)
    {
        if (collider.tag == "Windshield")
        {
        }
    }

    private void OnTriggerExit(Collider collider)
    {
        if (collider.tag == "Windshield")
        {
        }
    }

    // Use this for initialization
    private void Start()
    {
    }
}
