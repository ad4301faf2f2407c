/*
 * Offers a rewarded Appodeal video that, once watched to the end, refuels the vehicle referenced
 * through curh.Rcc and hands control back to the player. The button starts disabled, and
 * LateUpdate enables it and shows its image on any frame a video is loaded. After a reward the
 * button is disabled again, with its image kept only in full-screen mode.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class revbenz : MonoBehaviour, IRewardedVideoAdListener {
	public UI_Convas curh;
	public bool IsFullScreen;

	void Start () 
	{
		Appodeal.setRewardedVideoCallbacks(this);
		Debug.Log("Rewarded1");
		if (IsFullScreen)
		{
			gameObject.GetComponent<Button>().interactable=false;
			gameObject.GetComponent<Image>().enabled=true;
		}
		else
		{
			gameObject.GetComponent<Button>().interactable=false;
			gameObject.GetComponent<Image>().enabled=false;
		}
	}

	void fuelson()
	{
		curh.Rcc.fuelInput=1;
		curh.Rcc.canControl=true;
		if (IsFullScreen)
		{
			gameObject.GetComponent<Button>().interactable=false;
			gameObject.GetComponent<Image>().enabled=true;
		}
		else
		{
			gameObject.GetComponent<Button>().interactable=false;
			gameObject.GetComponent<Image>().enabled=false;
		}
	}


	void _StartAds()
	{
		Appodeal.show(Appodeal.REWARDED_VIDEO);
	}

	public void pokaz(){
		// Registered again before each show so this component receives the close callback.
		Appodeal.setRewardedVideoCallbacks(this);
		Debug.Log("Rewarded1");
		_StartAds();
	}

	void LateUpdate () {
		if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO)) {
			gameObject.GetComponent<Button>().interactable=true;
			gameObject.GetComponent<Image>().enabled=true;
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
	
	/// <summary>
	/// An early close skips fuelson, so the vehicle stays as it was.
	/// </summary>
	public void onRewardedVideoClosed(bool isFinished) {
		if (isFinished) {
			fuelson();
		}
	}
	
	public void onRewardedVideoFinished(int amount, string name) {
		Debug.Log("Rewarded Video Reward: " + amount + " " + name);
	}
}
