using UnityEngine;

public class selwaters : MonoBehaviour
{
    private MeshRenderer go;

    public Material[] mat;

    private int id;

    private void Start()
    {
        id = PlayerPrefs.GetInt("Graphics");
        go = gameObject.GetComponent<MeshRenderer>();
        // The Graphics setting indexes mat, so it must lie within the array.
        go.material = mat[id];
    }
}
