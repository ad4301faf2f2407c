/*
 * Offers a rewarded Appodeal video that repairs the vehicle in curh.Rcc to full health. LateUpdate
 * copies the vehicle's maximum health into Health every frame and enables the button and its image
 * once a video is loaded. The close callback then sets the current health to that cached value and
 * disables the button again, hiding its image unless IsFullScreen is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class revdamage : MonoBehaviour, IRewardedVideoAdListener {
	public UI_Convas curh;
	public bool IsFullScreen;

	/// <summary>
	/// Cached from curh.Rcc.maxHealth in LateUpdate, so the repair uses the maximum read on the
	/// last frame before the video closed.
	/// </summary>
	int Health;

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

	void damageon()
	{
		curh.Rcc.curHealth=Health;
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
		// Registers again so this component, not another reward script, receives the close
		// callback.
		Appodeal.setRewardedVideoCallbacks(this);
		Debug.Log("Rewarded1");
		_StartAds();
	}

	void LateUpdate () {

		Health=curh.Rcc.maxHealth;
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
	/// Repairs only when the video was watched to the end.
	/// </summary>
	public void onRewardedVideoClosed(bool isFinished) {
		if (isFinished) {
			damageon();
		}
	}
	
	public void onRewardedVideoFinished(int amount, string name) {
		Debug.Log("Rewarded Video Reward: " + amount + " " + name);
	}
}
