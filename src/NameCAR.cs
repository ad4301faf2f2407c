using UnityEngine;

/// <summary>
/// The car's name, the prefix of its saved keys in the shop and the garage.
/// </summary>
public class NameCAR : MonoBehaviour
{
    public string Name;
}
