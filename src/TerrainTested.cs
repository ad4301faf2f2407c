/*
 * Holds a terrain reference, textures and an editor flag. _Start clears the flag, but Unity does
 * not call it as a message.
 */
using UnityEngine;

public class TerrainTested : MonoBehaviour
{
    [Separator("Edit")]
    public bool IsEditor;

    public Terrain _Terrain;

    public Texture2D[] Texture;

    private void _Start()
    {
        IsEditor = false;
    }
}
