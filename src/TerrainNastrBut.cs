/*
 * Switches the assigned terrain by an int option: TerMat picks the legacy diffuse material for 0,
 * or Custom with Mat as its template for 1, and TerGrassDraw shows trees and foliage for 0 and
 * hides them for 1; any other value changes nothing.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class TerrainNastrBut : MonoBehaviour
{
    public Terrain Ter;

    public Material Mat;

    public void TerMat(int i)
    {
        if (i == 0)
        {
            Ter.materialType = Terrain.MaterialType.BuiltInLegacyDiffuse;
        }

        if (i == 1)
        {
            Ter.materialType = Terrain.MaterialType.Custom;
            Ter.materialTemplate = Mat;
        }
    }

    public void TerGrassDraw(int i)
    {
        if (i == 0)
        {
            Ter.drawTreesAndFoliage = true;
        }

        if (i == 1)
        {
            Ter.drawTreesAndFoliage = false;
        }
    }
}
