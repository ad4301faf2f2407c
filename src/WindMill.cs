/*
 * While a Player-tagged collider is inside the trigger, each LateUpdate adds Speed to an
 * accumulated angle. It sets Mill's local z rotation to this object's world z minus that angle, so
 * the blade holds its last angle after the player leaves.
 */
using UnityEngine;

public class WindMill : MonoBehaviour {

    public float Speed;

    private float _Speed;

    public Transform Mill;

    private bool On;

    private void OnTriggerEnter(Collider Other)
    {
        if(Other.tag == "Player")
        {
            On = true;
        }
    }

    private void OnTriggerExit(Collider Other)
    {
        if (Other.tag == "Player")
        {
            On = false;
        }
    }
    
    private void LateUpdate()
    {
        if(On == true)
        {
            _Speed = Speed + _Speed;
            Mill.localEulerAngles = new Vector3(0, 0, gameObject.GetComponent<Transform>().eulerAngles.z - _Speed);
        }
    }

}
