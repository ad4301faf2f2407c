/*
 * Hides particula while a collider tagged "Windshield" is inside this trigger, and shows it again
 * when that collider leaves.
 */
using UnityEngine;

public class Trigger_Off : MonoBehaviour
{

    public GameObject particula;

    private void OnTriggerEnter(Collider collider)
    {
        if (collider.tag == "Windshield")
        {
            particula.SetActive(false);
        }
    }

    private void OnTriggerExit(Collider collider)
    {
        // If two windshield colliders overlap, the first one to exit shows particula again even
        // though the other is still inside.
        if (collider.tag == "Windshield")
        {
            particula.SetActive(true);
        }
    }

    // Use this for initialization
    private void Start()
    {
    }
}
