/*
 * Copies the camera's culling mask into cams whenever Update1 is called.
 */
using UnityEngine;

public class camint : MonoBehaviour {
    public int cams;
    public Camera cam;


    public void Update1()
    {
        cams = cam.cullingMask;        
    }
}
