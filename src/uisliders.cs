/*
 * Copies minvalue and maxvalue into the slider's range every frame, so inspector changes take
 * effect while the game runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class uisliders : MonoBehaviour
{
    public Slider sl;

    public int minvalue;

    public int maxvalue;

    public RectTransform tr;

    private void Update()
    {
        sl.minValue = minvalue;
        sl.maxValue = maxvalue;
        tr.TransformVector(sl.value, -31f, 18f);
    }
}
