/*
 * Shows this object's MeshRenderer while a Player-tagged collider is inside its trigger and hides
 * it on exit, looking up the renderer on each event.
 */
using UnityEngine;

public class TriggerGraz : MonoBehaviour {

    private void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            gameObject.GetComponent<MeshRenderer>().enabled = true;
        }
    }

    private void OnTriggerExit(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            gameObject.GetComponent<MeshRenderer>().enabled = false;
        }
    }


}
