/*
 * Swaps a fake placeholder for a detailed model while a Player-tagged collider stays inside the
 * trigger. The Graphics setting read in Start chooses the model: at 0 it shows the good model with
 * soft body pb[0], and at 1 or 2 it shows the high model with pb[1]. When the collider exits, this
 * is reversed and both models are hidden.
 */
using UnityEngine;

public class grazgraphic : MonoBehaviour
{
    public GameObject high; 
    public GameObject good;

    public int graphics;

    public int i;

    public PsoftBody[] pb;

    public GameObject fake;

	void Start () {
        graphics = PlayerPrefs.GetInt("Graphics");
	}
	
	public void OnTriggerStay(Collider other)
    {
      
        if (other.GetComponent<Collider>().tag == "Player")
        {
            pb[i].enabled = true;
            ShowModel();
            fake.SetActive(false);
        }

	}

    public void OnTriggerExit(Collider other)
    {

        if (other.GetComponent<Collider>().tag == "Player")
        {
            // Uses the i from the last ShowModel call, so it disables the same soft body that was
            // enabled on entry.
            pb[i].enabled = false;
            fake.SetActive(true);
            high.SetActive(false);
            good.SetActive(false);
        }

    }

    /// <summary>
    /// Any other Graphics value leaves i and both models unchanged, so pb keeps the index it had
    /// before.
    /// </summary>
    void ShowModel()
    {
        if (graphics == 0)
        {
            i = 0;
            good.SetActive(true);
                high.SetActive(false);
            
        }
        if (graphics == 1)
        {
            i = 1;
                good.SetActive(false);
                high.SetActive(true);
            
        }

        if (graphics == 2)
        {
            i = 1;
            good.SetActive(false);
            high.SetActive(true);

        }
    }
}
