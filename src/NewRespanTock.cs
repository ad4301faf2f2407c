/*
 * When a Player-tagged collider enters this trigger, NewRespawn is assigned to the Respawned field
 * of the referenced LebOnline component.
 */
using UnityEngine;

public class NewRespanTock : MonoBehaviour {

    public LebOnline Respawned;

    public GameObject NewRespawn;

    private void OnTriggerEnter(Collider other)
    {
        if(other.GetComponent<Collider>().tag == "Player")
        {
            Respawned.Respawned = NewRespawn;
        }
    }
}
