using UnityEngine;

/// <summary>
/// Marks a car shown in the shop, where TockALeb does not link the winch.
/// </summary>
public class Massives : MonoBehaviour
{
    public bool Shop;
}
