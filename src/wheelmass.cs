using UnityEngine;

/// <summary>
/// Set by TrigeerBoloto while the car is in a swamp.
/// </summary>
public class wheelmass : MonoBehaviour
{
    public bool Boloto;
}
