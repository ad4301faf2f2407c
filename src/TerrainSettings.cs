using UnityEngine;

/// <summary>
/// Marks the level's terrain for SettingsGraphics.
/// </summary>
public class TerrainSettings : MonoBehaviour
{
}
