/*
 * Outside the shop, picks the active object in T as A, hands it to Lebedka and runs
 * Lebedka._Awake, either locally or through a buffered Photon RPC. If none is active yet,
 * LateUpdate keeps checking until one is.
 */
using UnityEngine;

public class TockALeb : MonoBehaviour
{
    
    [Separator("Car Data")]
    public PhotonView Tock;
    
    public LebOnline Lebedka;
    
    [Separator("Point A")]
    public GameObject A;
    
    public GameObject[] T;
    
    public bool Enabled;
    
    [Separator("Shop")]
    public bool IsShop;
    
    public TestItem Leb;
    
    private void Start()
    {
        if (GetComponent<Massives>().Shop == false)
        {
            // If several objects are active, the last one in T wins, since each match overwrites
            // A.
            foreach (GameObject item in T)
            {
                if (item.active == true)
                {
                    A = item;
                }
            }
            if (A == null)
            {
                // Turns on the polling in LateUpdate.
                Enabled = true;
            }
            else
            {
                Active();
            }
        }
    }
    
    private void Active()
    {
        if (PlayerPrefs.GetInt("Network") == 1)
        {
            Tock.RPC("_On", PhotonTargets.AllBuffered);
        }
        else
        {
            _On();
        }
    }
    
    [PunRPC]
    private void _On()
    {
        Lebedka.A = A;
        Lebedka._Awake();
    }
    
    private void LateUpdate()
    {
        if (GetComponent<Massives>().Shop == false)
        {
            if (Enabled == true)
            {
                if (A == null)
                {
                    foreach (GameObject item in T)
                    {
                        if (item.active == true)
                        {
                            A = item;
                        }
                    }
                    if (A != null)
                    {
                        // Cleared before Active so the activation is sent only once.
                        Enabled = false;
                        Active();
                    }
                }
            }
        }
    }
}
