/*
 * At start, gives this mesh the material at the index stored in the "Graphics" pref, so mat needs
 * one entry per setting.
 */
using UnityEngine;

public class selwaters : MonoBehaviour
{
    private MeshRenderer meshRenderer;

    public Material[] mat;

    private int id;

    private void Start()
    {
        id = PlayerPrefs.GetInt("Graphics");
        meshRenderer = gameObject.GetComponent<MeshRenderer>();
        meshRenderer.material = mat[id];
    }
}
