using UnityEngine;

public class RiverCenter : MonoBehaviour
{
    public Vector3 Center;

    private Rigidbody Mass;

    private void Start()
    {
        Mass = gameObject.GetComponent<Rigidbody>();
        // The body's own centre of mass is captured once here and reapplied every frame.
        Center = Mass.centerOfMass;
    }

    private void Update()
    {
        Mass.centerOfMass = Center;
    }
}
