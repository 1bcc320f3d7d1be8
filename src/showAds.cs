/*
 * Drives AdMob interstitials and the quit-time rating prompt from flags that other code raises on
 * GV. Start registers the ad unit, keywords and three interstitial callbacks. Each frame, Update
 * consumes showads or showadsAtGameOver, records which kind was asked for in gameOverType, and
 * then either loads or starts an ad. The callbacks act only for the level-up kind. Escape leads to
 * AboutToQuit, which either opens the rate popup or quits; OnRatePopUpClose then resumes time.
 */
using UnityEngine;
using System;

public class showAds : MonoBehaviour {
	public Camera cam;
	// Shared: the ad controller outlives the scene and calls back the first instance that listened.
	private static bool gameOverType;
	private string rateText = "If you enjoy playing Xmas Smashing, please take a moment to rate it. Thank you for your support!";
	private string rateUrl ="market://details?id=com.weldavex.xmassmashing";

	// Use this for initialization
	void Start () {
		cam.aspect = 0.6f;
		// When the controller is already initialised, setup is repeated only if its interstitial
		// unit id differs from the one passed to Init here; otherwise Start does nothing with ads.
		if (Singletone<AndroidAdMobController>.instance.IsInited)
		{
			if (!Singletone<AndroidAdMobController>.instance.InterstisialUnitId.Equals("ca-app-pub-0000000000000000/0000000000"))
			{
				Singletone<AndroidAdMobController>.instance.Init("ca-app-pub-0000000000000000/0000000000");
				Singletone<AndroidAdMobController>.instance.AddKeyword("Ants");
				Singletone<AndroidAdMobController>.instance.AddKeyword("Ant");
				Singletone<AndroidAdMobController>.instance.AddKeyword("Ants Smasher 3D");
				Singletone<AndroidAdMobController>.instance.AddKeyword("Christmas");
				Singletone<AndroidAdMobController>.instance.AddKeyword("Xmas");
				Singletone<AndroidAdMobController>.instance.addEventListener("on_interstitial_ad_loaded", OnInterstisialsLoaded);
				Singletone<AndroidAdMobController>.instance.addEventListener("on_interstitial_ad_opened", OnInterstisialsOpen);
				Singletone<AndroidAdMobController>.instance.addEventListener("on_interstitial_ad_failed_loading", OnInterstisialsFailedLoading);
			}
		}
		else
		{
			
			Singletone<AndroidAdMobController>.instance.Init("ca-app-pub-0000000000000000/0000000000");
			Singletone<AndroidAdMobController>.instance.AddKeyword("Ants");
			Singletone<AndroidAdMobController>.instance.AddKeyword("Ant");
			Singletone<AndroidAdMobController>.instance.AddKeyword("Ants Smasher 3D");
			Singletone<AndroidAdMobController>.instance.AddKeyword("Christmas");
			Singletone<AndroidAdMobController>.instance.AddKeyword("Xmas");
			Singletone<AndroidAdMobController>.instance.addEventListener("on_interstitial_ad_loaded", OnInterstisialsLoaded);
			Singletone<AndroidAdMobController>.instance.addEventListener("on_interstitial_ad_opened", OnInterstisialsOpen);
			Singletone<AndroidAdMobController>.instance.addEventListener("on_interstitial_ad_failed_loading", OnInterstisialsFailedLoading);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Each flag is cleared as soon as it is read, so a request acts once. If both flags are
		// set in one frame, showads wins and showadsAtGameOver stays set for the next frame.
		if (GV.Instance.showads) {
			GV.Instance.showads = false;
			gameOverType = false;
			Singletone<AndroidAdMobController>.instance.LoadInterstitialAd();
		}
		else if (GV.Instance.showadsAtGameOver)
		{
			GV.Instance.showadsAtGameOver = false;
			gameOverType = true;
			Singletone<AndroidAdMobController>.instance.StartInterstitialAd();
		}
		// GetKey stays true on every frame the key is held, so popupInProgress in AboutToQuit is
		// what keeps one press from opening several popups.
		if (Input.GetKey(KeyCode.Escape))
			AboutToQuit();
	}
	void OnInterstisialsLoaded()
	{
		if (!gameOverType)
			Singletone<AndroidAdMobController>.instance.ShowInterstitialAd();
	}

	void OnInterstisialsFailedLoading()
	{
		if (!gameOverType) {
			GV.Instance.showadsLevelUp = true;
			Time.timeScale = 0;
		}
	}


	void OnInterstisialsOpen()
	{
		if (!gameOverType) {
			GV.Instance.showadsLevelUp = true;
			Time.timeScale = 0;
		}
	}
	void AboutToQuit()
	{
		if (!GV.Instance.popupInProgress)
		{
			GV.Instance.popupInProgress = true;
			DateTime curDate = DateTime.Now;
			// With no stored date, the default is the current time, so Difference is zero and the
			// popup opens and stores today's date. A date stored 8 days ago gives Days 8, which
			// also opens the popup and stores today's date.
			DateTime oldDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("sysString", curDate.ToBinary().ToString())));
			TimeSpan Difference=(curDate.Subtract(oldDate));
			if (Difference.Days>7 || Difference.Ticks==0)
			{
				if (Difference.Ticks==0)
				{
					AndroidRateUsPopUp rateUsUI = AndroidRateUsPopUp.Create("Rate Us", rateText, rateUrl);
					rateUsUI.addEventListener("complete", OnRatePopUpClose);
					Time.timeScale = 0;
					PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
				}
				else
				{
					AndroidRateUsPopUp rateUsUI = AndroidRateUsPopUp.Create("Rate Us", rateText, rateUrl);
					rateUsUI.addEventListener("complete", OnRatePopUpClose);
					Time.timeScale = 0;
					PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
				}
			}
			else
			{
				Application.Quit();	
			}
		}
	}
	void OnRatePopUpClose(CEvent e) {
		(e.dispatcher as AndroidRateUsPopUp).removeEventListener("complete", OnRatePopUpClose);
		var dialogResult = e.data.ToString();
		// Every close resumes the time paused when the popup opened. Choosing to rate stores
		// today's date, so the popup stays away until more than 7 whole days have passed.
		Time.timeScale = 1;
		GV.Instance.popupInProgress=false;
		if (dialogResult == "RATED")
		{
			PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
		}
		else if (dialogResult == "REMIND") 
		{
			Application.OpenURL(rateUrl);
		}
	}
	
}
