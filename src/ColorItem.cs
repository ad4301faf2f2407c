/*
 * Lets sliders recolor a MeshRenderer's material and stores the color as a hex string under the
 * PlayerPrefs key "Color". Start parses the saved string and sets the sliders in 0–255 units.
 * While On, Update rebuilds the color from the sliders each frame, and Test holds the hex of the
 * previous frame's color. Save writes Test.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorItem : MonoBehaviour {
	public Color color;
	public MeshRenderer Mat;
	public float R;
	public float G;
	public float B;
	public Slider _R;
	public Slider _G;
	public Slider _B;
	public bool On;
	public string Test;
	bool displayAlpha;
	void Start()
	{
		Test = PlayerPrefs.GetString("Color");
		if(ColorUtility.TryParseHtmlString(Test, out color))
		{
			Mat.material.color = color;
			Color32 color32 = color;
			_R.value = color32.r;
			_G.value = color32.g;
			_B.value = color32.b;
		}
	}
	void Update()
	{
		if (On == true) 
		{
			R = _R.value;
			G = _G.value;
			B = _B.value;
			Test = ColorToHex(color);
			if(ColorUtility.TryParseHtmlString(Test, out color))
			{
				
			}
			color =  new Color (R/255f,G/255f,B/255f);
			Mat.material.color = color;
		}
	}
	string ColorToHex(Color32 color)
	{
		return displayAlpha ? string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", color.r, color.g, color.b, color.a) : string.Format("#{0:X2}{1:X2}{2:X2}", color.r, color.g, color.b);
	}

	public void Save()
	{
		PlayerPrefs.SetString("Color", Test);
	}
}
