/*
 * Switches a vehicle's light object and rear light on or off, either locally or across a Photon
 * room. LightOns and LightOffs check the "Network" pref. At 1 they send an RPC to all clients,
 * this one included; otherwise they call _On or _Off directly.
 */
using UnityEngine;

public class LightNetwork : MonoBehaviour
{
    [Separator("Lights")]
    public GameObject Light;

    public RCC_Light RearLight;

    [HideInInspector]
    public PhotonView pv;

    private void Awake()
    {
        pv = gameObject.GetComponent<PhotonView>();
    }

    private void Start()
    {
        // The lights start off. In network mode, each instance sends this RPC from its own Start.
        LightOffs();
    }

    public void LightOns()
    {
        if (PlayerPrefs.GetInt("Network") == 1)
        {
            pv.RPC("_On", PhotonTargets.All);
            return;
        }

        _On();
    }

    public void LightOffs()
    {
        if (PlayerPrefs.GetInt("Network") == 1)
        {
            pv.RPC("_Off", PhotonTargets.All);
            return;
        }

        _Off();
    }

    [PunRPC]
    public void _On()
    {
        Light.SetActive(true);
        RearLight.day_n = true;
    }

    [PunRPC]
    public void _Off()
    {
        Light.SetActive(false);
        RearLight.day_n = false;
    }
}
