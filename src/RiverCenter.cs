using UnityEngine;

public class RiverCenter : MonoBehaviour
{
    public Vector3 Center;

    private Rigidbody Mass;

    private void Start()
    {
        Mass = gameObject.GetComponent<Rigidbody>();
        // Center is captured once here and reapplied every frame.
        Center = gameObject.transform.position;
    }

    private void Update()
    {
        Mass.centerOfMass = Center;
    }
}
