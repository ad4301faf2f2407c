/*
 * Rebuilds the public color every frame from the three sliders' values, with alpha fixed at one.
 */
using UnityEngine;
using UnityEngine.UI;



public class ColorPickerBySliders : MonoBehaviour
{

    public Color color;
    public Slider redSlider, greenSlider, blueSlider;

    public void Update()
    {

        color = new Color(redSlider.value, greenSlider.value, blueSlider.value);

    }
}
