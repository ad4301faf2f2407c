/*
 * Stores inspector settings for combining meshes: source objects, the result object, a mesh name
 * and option flags. It has no logic.
 */
using UnityEngine;

public class MeshCombine : MonoBehaviour
{
    public GameObject[] combinedGameOjects;

    public GameObject combined;

    public string meshName = "Combined_Meshes";

    public bool advanced;

    public bool savedPrefab;

    public bool generateLightmapUV;

    public bool sameMat;
}
