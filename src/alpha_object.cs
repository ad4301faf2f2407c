/*
 * Fades this object's UI Image to transparent over duration seconds when a Windshield-tagged
 * collider enters and back to opaque on exit. The Image is fetched on the first entry, so an exit
 * must follow an entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class alpha_object : MonoBehaviour
{
    Image image;
    public float duration = 5.0f;

    void OnTriggerEnter(Collider collider)
    {
        if (collider.tag == "Windshield")
        {
            image = GetComponent<Image>();
            image.CrossFadeAlpha(0, duration, false);
        }
    }

    void OnTriggerExit(Collider collider)
    {
        if (collider.tag == "Windshield")
        {
            image.CrossFadeAlpha(1, duration, false);
        }
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
