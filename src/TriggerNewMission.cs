/*
 * Hides Convas at Start, then shows it and hides this marker's mesh while a Player-tagged collider
 * is inside the trigger, reversing both on exit.
 */
using UnityEngine;

public class TriggerNewMission : MonoBehaviour {

    public GameObject Convas;

    public GameObject Zadanie;
	// Use this for initialization
	void Start () {
        Convas.SetActive(false);
	}

    private void OnTriggerEnter(Collider Other)
    {
        if(Other.gameObject.tag == "Player")
        {
            Convas.SetActive(true);
            gameObject.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    private void OnTriggerExit(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            Convas.SetActive(false);
            gameObject.GetComponent<MeshRenderer>().enabled = true;
        }
    }

    /// <summary>
    /// Turns the marker off and activates Zadanie. If this BoxCollider is the trigger, no further
    /// enter or exit events arrive, so Convas stays hidden.
    /// </summary>
    public void ZadanieOn()
    {
        Convas.SetActive(false);
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        gameObject.GetComponent<BoxCollider>().enabled = false;
        Zadanie.SetActive(true);
    }

}
