/*
 * Manages the player's nickname and a two-color nickname gradient stored in ObscuredPrefs. On
 * first run, Start creates a name of "Guest" plus a random number and white defaults for both
 * colors. It then applies the saved colors, using the second color only when Subscribe is at least
 * 1. LateUpdate reads six sliders into the working colors every frame. It also hides the info text
 * 5 seconds after a failed purchase. BuyNick and BuyColor charge 5000 Money and persist the name
 * or the colors.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using UnityEngine.UI;
using System;

public class NickNames : MonoBehaviour {
	public Text Nick;
	public InputField inputs;
    public Text Info;
    bool ActiveInfo;
    float time;

    [Separator ("Color")]
	public GradientColor GC;
	public Slider[] RGB1;
	public Slider[] RGB2;
	Color Color1;
	Color Color2;

	float R1;
	float G1;
	float B1;
	float R2;
	float G2;
	float B2;

	void Start()
	{
		if (ObscuredPrefs.HasKey ("PlayerName")) {
			ObscuredPrefs.GetString ("PlayerName");
		} else {
			// The integer Range excludes its upper bound, so the suffix is 1000 to 99998.
			ObscuredPrefs.SetString("PlayerName", "Guest" + UnityEngine.Random.Range(1000, 99999));
		}
		Nick.text = ObscuredPrefs.GetString ("PlayerName");

		// Only the first key is checked; when it exists, the other five color keys are read as
		// they stand.
		if (ObscuredPrefs.HasKey ("ColorNickR")) 
		{
		} else {
				ObscuredPrefs.SetFloat ("ColorNickR", 255);
				ObscuredPrefs.SetFloat ("ColorNickG", 255);
				ObscuredPrefs.SetFloat ("ColorNickB", 255);

				ObscuredPrefs.SetFloat ("ColorNickR2", 255);
				ObscuredPrefs.SetFloat ("ColorNickG2", 255);
				ObscuredPrefs.SetFloat ("ColorNickB2", 255);
		}

		R1 = ObscuredPrefs.GetFloat ("ColorNickR");
		G1 = ObscuredPrefs.GetFloat ("ColorNickG");
		B1 = ObscuredPrefs.GetFloat ("ColorNickB");

		R2 = ObscuredPrefs.GetFloat ("ColorNickR2");
		G2 = ObscuredPrefs.GetFloat ("ColorNickG2");
		B2 = ObscuredPrefs.GetFloat ("ColorNickB2");

		// Without a subscription, both gradient ends get the first color, so the nickname shows
		// one flat color.
		if (ObscuredPrefs.GetInt ("Subscribe") >= 1) 
		{
			Color1 = new Color (R1 / 255f, G1 / 255f, B1 / 255f);
			Color2 = new Color (R2 / 255f, G2 / 255f, B2 / 255f);
			GC.firstColor = Color1;
			GC.secondColor = Color2;
		} else {
				Color1 = new Color (R1 / 255f, G1 / 255f, B1 / 255f);
				GC.firstColor = Color1;
				GC.secondColor = Color1;
		}
	}
	void OnEnterText()
	{
		inputs.gameObject.SetActive (true);
	}
	void BuyNick()
    {
		if (ObscuredPrefs.GetInt ("Money") >= 5000) 
		{
			ObscuredPrefs.SetString ("PlayerName", inputs.text);
			ObscuredPrefs.SetInt ("Money", ObscuredPrefs.GetInt ("Money") - 5000);
		} else {
                Info.enabled = true;
                ActiveInfo = true;
                time = 5f;
                Info.text = "NOT ENOUGH MONEY";
            }
    }
	/// <summary>
	/// The color block and the name block run one after the other, each charging 5000. Example: a
	/// subscriber with 8000 saves both colors and drops to 3000. The name block then finds too
	/// little money and shows the message.
	/// </summary>
	void BuyColor()
	{
		if (ObscuredPrefs.GetInt ("Subscribe") >= 1) 
		{
			if (ObscuredPrefs.GetInt ("Money") >= 5000) 
			{
				GC.firstColor = Color1;
				GC.secondColor = Color2;
				ObscuredPrefs.SetInt ("Money", ObscuredPrefs.GetInt ("Money") - 5000);

				ObscuredPrefs.SetFloat ("ColorNickR", R1);
				ObscuredPrefs.SetFloat ("ColorNickG", G1);
				ObscuredPrefs.SetFloat ("ColorNickB", B1);

				ObscuredPrefs.SetFloat ("ColorNickR2", R2);
				ObscuredPrefs.SetFloat ("ColorNickG2", G2);
				ObscuredPrefs.SetFloat ("ColorNickB2", B2);
			} else {
                    Info.enabled = true;
                    ActiveInfo = true;
                    time = 5f;
                    Info.text = "NOT ENOUGH MONEY";
                }
		}
		if (ObscuredPrefs.GetInt ("Money") >= 5000) 
		{
			ObscuredPrefs.SetString ("PlayerName", inputs.text);
			ObscuredPrefs.SetInt ("Money", ObscuredPrefs.GetInt ("Money") - 5000);
			Nick.text = ObscuredPrefs.GetString ("PlayerName");
		} else {
			Nick.text = ObscuredPrefs.GetString ("PlayerName");
                Info.enabled = true;
                ActiveInfo = true;
                time = 5f;
                Info.text = "NOT ENOUGH MONEY";
            }
	}
    void LateUpdate()
    {
        if(ActiveInfo)
        {
            time -= Time.deltaTime;
            if(time <= 0)
            {
                Info.enabled = false;
                ActiveInfo = false;
                time = 0;
            }
        }
		// Because the sliders are read every frame, their values replace the colors loaded in
		// Start from the first LateUpdate on.
		R1 = RGB1 [0].value;
		G1 = RGB1 [1].value;
		B1 = RGB1 [2].value;

		R2 = RGB2 [0].value;
		G2 = RGB2 [1].value;
		B2 = RGB2 [2].value;

        // HSVToRGB takes hue, saturation and value in 0–1, while Color2 divides by 255, so the two
        // slider sets are read on different scales.
        Color1 = Color.HSVToRGB(R1,G1,B1);
		Color2 = new Color (R2 / 255f, G2 / 255f, B2 / 255f);
        GC.firstColor = Color1;
		GC.secondColor = Color2;
    }
}
