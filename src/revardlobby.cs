/*
 * Runs a lobby reward track paid through Appodeal rewarded videos. A persisted counter under the
 * key revards1 selects which entry of the Money and Cristal arrays the next finished video pays.
 * LateUpdate reads that counter every frame and, while a video is loaded, highlights only that
 * entry and enables only its button. A plain request (BoolFalsePokaz) pays the current entry and
 * advances the counter, while a gold request (BoolsGold) chains further videos and pays a fixed
 * crystal bonus at the end. All payouts go through ShowAds from onRewardedVideoClosed.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class revardlobby : MonoBehaviour, IRewardedVideoAdListener {
	[Separator("ON Button")]
	public Button free;
	public Image OnImage;
	//В какой из данных массивов будут начислятся деньги или кристаллы
	[Separator("Revards Button")]
	public Button[] buttons;
	public Image[] MoneyImage;
	public Image[] CristallImage;
	public Text[] MoneyText;
	public Text[] CristalText;
	//0 - Серый / 1 - Белый
	public Color[] Colors;
	//Кнопки кристаллов
	[Separator("Revards Button")]
	public Button CristalButtonRev;
	public Image CristalTextButton;
	public Text[] CristalButton;
	[Separator("Money Data")]
	//Деньги и кристаллы будут начислятся в этих ключах
	public string _Money;
	public string _Cristall;
	//Деньги и кристаллы будут начислятся в массивах ниже
	public int[] Money;
	public int[] Cristal;
	[Separator("Admob DATA")]
	public GameObject admob;
	// ID Revard начиная с 0
	[Separator("Admob DATA")]
	public int id;
	//Обычные видео - условие чтобы показывалась golds реварда
	public int IDs;
	//Условие для показа реварда Gold
	public bool Golds;	

	void Start () {
		if (ObscuredPrefs.HasKey("revards1"))
		{
			ObscuredPrefs.GetInt("revards1");
		}
		else{
			ObscuredPrefs.SetInt("revards1", 0);
		}
		id = ObscuredPrefs.GetInt("revards1");

		Appodeal.setRewardedVideoCallbacks(this);
		Debug.Log("Rewarded1");
		admob.SetActive(false);
	}

	public void BoolFalsePokaz()
	{
		Golds=false;
		ShowVideo();
	}

	void Pokaz1()
	{
		Appodeal.show(Appodeal.REWARDED_VIDEO);
	}

	public void pokaz(){
		// Registers this object as the listener again just before showing, because the other
		// reward components also register themselves in their own Start.
		Appodeal.setRewardedVideoCallbacks(this);
		Pokaz1();
	}

	public void BoolsGold()
	{
		Golds=true;
		ShowVideo();
	}

	void ShowVideo()
	{
		pokaz();
	}

	/// <summary>
	/// With Golds set, each finished video at IDs 0 to 3 opens another video and moves IDs up by
	/// one, and the fifth finished video (IDs 4) pays the bonus. A BoolsGold request therefore
	/// needs five finished videos in a row to earn 4 crystals.
	/// </summary>
	void ShowAds () {
		if (Golds)
		{
			if (IDs==0)
			{
				pokaz();
				IDs=1;
			}
			
			else if (IDs==1)
			{
				pokaz();
				IDs=2;
			}

			else if (IDs==2)
			{
				pokaz();
				IDs=3;
			}

			else if (IDs==3)
			{
				pokaz();
				IDs=4;
			}

			else if (IDs==4)
			{
				ShowGolds();
			} 
		}

		else
		{
			Show();
		}
	}

	void LateUpdate () {
		id = ObscuredPrefs.GetInt("revards1");
		if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO)) {
			free.interactable=true;
			OnImage.color=Colors[0];

			for(int i=0; i<MoneyImage.Length; i++){
				MoneyImage[i].color=Colors[1];
			}

			for(int i=0; i<CristallImage.Length; i++){
				CristallImage[i].color=Colors[1];
			}

			for(int i=0; i<MoneyText.Length; i++){
				MoneyText[i].color=Colors[1];
			}

			for(int i=0; i<CristalText.Length; i++){
				CristalText[i].color=Colors[1];
			}

			for(int i=0; i<buttons.Length; i++){
				buttons[i].interactable=false;
			}

			for(int i=0; i<CristalButton.Length; i++){
				CristalButton[i].color=Colors[0];
			}

			MoneyImage[id].color=Colors[0];
			CristallImage[id].color=Colors[0];
			MoneyText[id].color=Colors[0];
			CristalText[id].color=Colors[0];
			buttons[id].interactable=true;
			CristalButtonRev.interactable=true;
			CristalTextButton.color=Colors[0];
			// The wrap comes after the arrays were indexed with id, so a stored 6 is still used
			// for this frame's highlighting before it returns to 0.
			if (id>=6){
				ObscuredPrefs.SetInt("revards1",0);
			}
			admob.SetActive(true);
		}
		else
		{
			OnImage.color=Colors[1];
			for(int i=0; i<CristalButton.Length; i++){
				CristalButton[i].color=Colors[1];
			}
		}
	}

	public void Show() {
		// GetInt with a default of 0 lets the first payout work before the currency keys exist.
		ObscuredPrefs.SetInt(_Money, ObscuredPrefs.GetInt(_Money,0)+ Money[id]);
		ObscuredPrefs.SetInt(_Cristall, ObscuredPrefs.GetInt(_Cristall,0)+ Cristal[id]);
		if (!Golds)
		{
			ObscuredPrefs.SetInt("revards1", ObscuredPrefs.GetInt("revards1",0)+1);	
		}
		
	}
	public void ShowGolds() {
		// Gold pays a flat 4 crystals and no money, then resets the chain so the next gold request
		// starts again at IDs 0.
		ObscuredPrefs.SetInt(_Cristall, ObscuredPrefs.GetInt(_Cristall,0)+4);	
		IDs=0;
		Golds=false;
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
	/// The reward runs only when the video was watched to the end.
	/// </summary>
	public void onRewardedVideoClosed(bool isFinished) {
		if (isFinished) {
			ShowAds();
		}
		Debug.Log("Rewarded Video closed, finished:" + isFinished);
	}
	
	public void onRewardedVideoFinished(int amount, string name) {
		Debug.Log("Rewarded Video Reward: " + amount + " " + name);
	}
}
