/*
 * Changes a material's glossiness as the object enters and leaves water. Start sets 0.01. A
 * "waters" trigger hides graz and raises the value to 0.91, and leaving it restores 0.01. A
 * "vklgr" trigger shows graz again.
 */
using UnityEngine;

public class waters11 : MonoBehaviour
{
    public Material mats;

    public GameObject graz;

    public float floatValue;

    private void Start()
    {
        floatValue = 0.01f;
        sss();
    }

    public void OnTriggerEnter(Collider col)
    {
        if (col.GetComponent<Collider>().tag == "waters")
        {
            graz.SetActive(false);
            floatValue = 0.91f;
            sss();
        }

        if (col.GetComponent<Collider>().tag == "vklgr")
        {
            graz.SetActive(true);
            // The vklgr case keeps the current floatValue and only applies it again.
            sss();
        }
    }

    public void OnTriggerExit(Collider col)
    {
        if (col.GetComponent<Collider>().tag == "waters")
        {
            floatValue = 0.01f;
            sss();
        }
    }

    public void sss()
    {
        // SetFloat changes the material itself, so every renderer that shares this material gets
        // the new glossiness.
        mats.SetFloat("_Glossiness", floatValue);
    }
}
