// Stand-in for Realistic Car Controller's RCC_WheelCollider: a wheel's grip setting and its car.
using UnityEngine;

public class RCC_WheelCollider : MonoBehaviour
{
    public float StiffnessItem;

    // The car this wheel belongs to: the RCC_CarControllerV3 on this object or a parent.
    public RCC_CarControllerV3 carController
    {
        get { return GetComponentInParent<RCC_CarControllerV3>(); }
    }
}
