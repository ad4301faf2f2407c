/*
 * Makes sure a SetWater preference exists, with 1 as the default, then on Start enables the
 * assigned camera and sets its depth texture mode from ons: Depth when true, None when false.
 */
using UnityEngine;

public class EnableCameraDepthInForward : MonoBehaviour
{
    [Separator("0 standart / 1 pro")]
    public GameObject[] Water;

    [Separator("On/Off Depth Camera")]
    public Camera Cam;

    [Separator("Edit")]
    public bool IsEditor;
    public bool ons;

    void Awake()
    {
        if(PlayerPrefs.HasKey("SetWater") == true)
        {
            PlayerPrefs.GetInt("SetWater");
        }
        else
        {
            // The default is written only when no key is stored yet, so an existing choice is kept
            // across launches.
            PlayerPrefs.SetInt("SetWater", 1);
        }
    }

    void Start()
    {
        Cam.enabled = false;
        Set();
    }

   void Set()
   {
        Cam.enabled = true;
        if (ons)
        {
            Cam.depthTextureMode = DepthTextureMode.Depth;
        }

        if(!ons)
        {
            Cam.depthTextureMode = DepthTextureMode.None;
        }
    }
}
