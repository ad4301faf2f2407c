/*
 * Switches which of four cargo objects is shown and keeps the choice in step over Photon. Each
 * button method sends the _Cargo RPC, buffered to all clients, with an index from 0 to 3, or 4 to
 * hide all of them. Because the calls are buffered, players who join later replay them in order
 * and end on the latest choice. When the matching tr flag is set, cargo 2 and 3 are given rotation
 * _Rot, and cargo 4 is given local position _Pos and local rotation _Rot.
 */
using UnityEngine;
using UnityEngine.UI;

public class gruz : Photon.MonoBehaviour
{
    public gruz gr;

   [Header("груз")]
   public GameObject Cargo1;
   public GameObject Cargo2;
   public GameObject Cargo3;
   public GameObject Cargo4;
   [Header("прицеп или нет???")]
   public bool tr2;
   public bool tr3;
   public bool tr4;

   public int id;

   [Separator("Деньги")]
   public GameObject revardsbut;
   public Text textrev;

   public Text moneystext;

   public Vector3 _Rot = new Vector3(0.0F, 0f, 0f);
   public Vector3 _Pos = new Vector3(0.0F, 0f, 0f);

   void Start ()
    {
	
	}

	/// <summary>
	/// Shows the stored TotalCoins in moneystext, or 0 if the key is missing; the text only changes
	/// when this is called.
	/// </summary>
	public void moneyst ()
    {
        moneystext.text = "" + PlayerPrefs.GetInt("TotalCoins", 0);
    }

   

    public void _Cargo1_button()
    {
        // The id assignment runs on the sender only; the RPC carries that value to _Cargo(int id),
        // so every receiver acts on the sent id.
        photonView.RPC("_Cargo", PhotonTargets.AllBuffered, id = 0);
    }

    public void _Cargo2_button()
    {
        photonView.RPC("_Cargo", PhotonTargets.AllBuffered, id = 1);
    }

    public void _Cargo3_button()
    {
        photonView.RPC("_Cargo", PhotonTargets.AllBuffered, id = 2);
    }

    public void _Cargo4_button()
    {
        photonView.RPC("_Cargo", PhotonTargets.AllBuffered, id = 3);
    }
    public void _Cargo_Off_button()
    {
        photonView.RPC("_Cargo", PhotonTargets.AllBuffered, id = 4);
    }
    [PunRPC]
    void _Cargo (int id)
    {
        if (id == 0)
        {
            Cargo1.SetActive(true);
            Cargo2.SetActive(false);
            Cargo3.SetActive(false);
            Cargo4.SetActive(false);
           
        }

        if (id == 1)
        {
            Cargo1.SetActive(false);
            Cargo2.SetActive(true);
            Cargo3.SetActive(false);
            Cargo4.SetActive(false);
            if (tr2)
            {
                // Sets world rotation, unlike cargo 4, which uses local position and rotation.
                Cargo2.transform.rotation = Quaternion.Euler(_Rot);
            }
            else
            {

            }
        }

        if (id == 2)
        {
            Cargo1.SetActive(false);
            Cargo2.SetActive(false);
            Cargo3.SetActive(true);
            Cargo4.SetActive(false);
            if (tr3)
            {
                Cargo3.transform.rotation = Quaternion.Euler(_Rot);
            }
            else
            {

            }
        }

        if (id == 3)
        {
            // Cargo 4 is positioned before it is activated, while the other cases activate first.
            if (tr4)
            {
                Cargo4.transform.localPosition = _Pos;
                Cargo4.transform.localRotation = Quaternion.Euler(_Rot);
            }
            else
            {

            }
            Cargo1.SetActive(false);
            Cargo2.SetActive(false);
            Cargo3.SetActive(false);
            Cargo4.SetActive(true);
        }

        // Index 4 hides all cargo; indices above 4 match no branch and change nothing.
        if (id == 4)
        {
            Cargo1.SetActive(false);
            Cargo2.SetActive(false);
            Cargo3.SetActive(false);
            Cargo4.SetActive(false);
        }

    }
}
