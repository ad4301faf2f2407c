/*
 * Caches this object's MeshRenderer in Start, shows it while a Player-tagged collider is inside
 * the trigger and hides it on exit.
 */
using UnityEngine;

public class TriggerFog : MonoBehaviour {

    MeshRenderer Part;
    // Use this for initialization
    void Start () {
        Part = gameObject.GetComponent<MeshRenderer>();
    }

   private void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            Part.enabled = true;
        }
    }

    private void OnTriggerExit(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            Part.enabled = false;
        }
    }

}
