/*
 * Pays an extra money or experience reward through an Appodeal rewarded video. Each frame
 * LateUpdate copies the current price and experience amounts from the skymap component, and it
 * enables the button and tints the labels only while a video is loaded. A finished video adds
 * either rev to the prefs key named by Money or exp to the key named by Experience, as chosen by
 * Money_Exp. It then shows the amount and hides this object.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class revx2offline : MonoBehaviour, IRewardedVideoAdListener {
	//Деньги --- опыт
	[Separator("On Money / Off Exp")]
	public bool Money_Exp;
	[Separator("SkyMap")]
	public skymap sm;
	[Separator("Money / Exp")]
	public int rev;
	public int exp;
	public string Money;
	public string Experience;
	public Button buttons;
	[Separator("Watch Revard Text")]
	public Text RevatdsText;
	public GameObject TextRev;
	[Separator("0 OFF / 1 ON")]
	public Color[] Colors;
	public Text[] Textx2;

	void Start () 
	{
		Appodeal.setRewardedVideoCallbacks(this);
		Debug.Log("Rewarded1");
	}

	public void plus()
	{
		if (Money_Exp)
		{
			// The label shows the same amount pocazal just added; for example, rev = 150 shows
			// 150.
			RevatdsText.text=string.Empty+rev;
			TextRev.SetActive(true);
			gameObject.SetActive(false);
		}
		else
		{
			RevatdsText.text=string.Empty+exp;
			TextRev.SetActive(true);	
			gameObject.SetActive(false);
		}
	}

	public void pocazal()
	{
		if (Money_Exp)
		{
			ObscuredPrefs.SetInt(Money, ObscuredPrefs.GetInt(Money)+ rev);
			plus();
		}
		else
		{
			ObscuredPrefs.SetInt(Experience, ObscuredPrefs.GetInt(Experience)+ exp);
			plus();
		}
	}


	void _StartAds()
	{
		Appodeal.show(Appodeal.REWARDED_VIDEO);
	}

	public void pokaz(){
		Appodeal.setRewardedVideoCallbacks(this);
		Debug.Log("Rewarded1");
		_StartAds();
	}

	void LateUpdate () {

		// Read every frame so the payout matches what skymap holds when the video closes.
		rev=sm.Price;
		exp=sm.EXP;

		if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO)) {
			buttons.interactable=true;
			for(int i=0; i<Textx2.Length; i++){
				Textx2[i].color=Colors[1];
			}
		}
		else{
			buttons.interactable=false;
			for(int i=0; i<Textx2.Length; i++){
				Textx2[i].color=Colors[0];
			}
		}
	}

	public void onRewardedVideoLoaded() {
		Debug.Log("Rewarded Video loaded");
	}
	
	public void onRewardedVideoFailedToLoad() {
		Debug.Log("Rewarded Video failed to load");
	}
	
	public void onRewardedVideoShown() {
		Debug.Log("Rewarded Video opened");
	}
	
	public void onRewardedVideoClosed(bool isFinished) {
		// Disabled first so the button cannot be pressed again before a finished video hides this
		// object; after an early close LateUpdate enables it again.
		buttons.interactable=false;
		if (isFinished) {
			pocazal();
		}
		Debug.Log("Rewarded Video closed, finished:" + isFinished);
	}
	
	public void onRewardedVideoFinished(int amount, string name) {
		Debug.Log("Rewarded Video Reward: " + amount + " " + name);
	}
}
