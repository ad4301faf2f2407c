/*
 * Holds a count and four material names as inspector data, with no behaviour of its own.
 */
using UnityEngine;

public class MaterialDivide : MonoBehaviour
{
    public int iCount = 1;

    public string material1;

    public string material2;

    public string material3;

    public string material4;
}
