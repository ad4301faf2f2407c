using UnityEngine;

public class RiverCenter : MonoBehaviour
{
    public Vector3 Center;

    private Rigidbody Body;

    private void Start()
    {
        Body = gameObject.GetComponent<Rigidbody>();
        // The body's own centre of mass is captured once here and reapplied every frame.
        Center = Body.centerOfMass;
    }

    private void Update()
    {
        Body.centerOfMass = Center;
    }
}
