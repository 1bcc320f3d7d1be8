/*
 * Animates a two-page main menu, starts a game mode, and shows a rate prompt before quitting.
 * Button scripts only raise flags on the GV singleton. Update reads at most one flag per frame,
 * clears it, and runs the matching slide sequence. The first page (start, scores, quit) and the
 * second page (kids, classic, advance, menu) rest at x 0 on screen and at x ±1.25 off screen.
 * Staggered coroutines slide the buttons in order. A mode choice ends with the starting panel
 * sliding in and its completion callback loading the chosen scene.
 */
using UnityEngine;
using System.Collections;

public class MenuController : MonoBehaviour {


	public GameObject Chocli;	
	public GameObject start;
	public GameObject scores;
	public GameObject quit;

	public GameObject kids;
	public GameObject classic;
	public GameObject advance;
	public GameObject menu;
    public GameObject starting;
	
	/// <summary>
	/// Stagger between buttons: the second button waits 0.3 seconds, the third 0.6 and the fourth
	/// 0.9.
	/// </summary>
	private float delayInnAnim = 0.3f;
	private Vector3 tmpVec3;
	
	private string rateText = "If you enjoy playing Xmas Smashing, please take a moment to rate it. Thank you for your support!";
	private string rateUrl = "market://details?id=com.weldavex.xmassmashing";
	/// <summary>
	/// Set by the mode branches in Update and read by LoadGame; 1, 2 and 3 select the kids, classic
	/// and advance scenes.
	/// </summary>
	private int levelToLoad;
    public AudioSource tapSound,menuSound;
    // Use this for initialization
	void Start () {
		// LeanTween's listener and event limits are set here, at the start of the menu scene.
		LeanTween.LISTENERS_MAX = 40;
		LeanTween.EVENTS_MAX = 3;
        menuSound.Play();
        menuSound.loop = true;
		// The first page slides in on load. Start and Chocli move at once, and scores and quit
		// follow after one and two delay steps.
		LeanTween.moveY(Chocli, 0.81f, 2.2f).setEase(LeanTweenType.easeOutBounce);
		LeanTween.moveX(start, 0.0f, 2.2f).setEase(LeanTweenType.easeOutBounce);
		StartCoroutine(MoveScores());
		StartCoroutine(MoveQuit());
	}


	IEnumerator MoveScores()
	{
		yield return new WaitForSeconds(delayInnAnim);
		LeanTween.moveX(scores, 0.0f, 2.2f).setEase(LeanTweenType.easeOutBounce);
	}
	
	IEnumerator MoveQuit()
	{
		yield return new WaitForSeconds(delayInnAnim * 2);
		LeanTween.moveX(quit, 0.0f, 2.2f).setEase(LeanTweenType.easeOutBounce);
	}

	// Update is called once per frame
	void Update () {
		// The else-if chain handles at most one flag per frame, and each branch clears its flag so
		// it runs only once.
		if (Singleton<GV>.Instance.Level_Start)
		{
			tapSound.Play();
			Singleton<GV>.Instance.Level_Start = false;
			// The second page is snapped to the right edge first, so it always slides in from the
			// right even if an earlier tween left it elsewhere.
			setMenu2atRight();
			LeanTween.moveX(start, -1.25f, 3.2f).setEase(LeanTweenType.easeOutElastic);
			StartCoroutine(MoveScores2());
			StartCoroutine(MoveQuit2());
		}
		else if (Singleton<GV>.Instance.Level_Scores)
		{
			tapSound.Play();
			// This branch only plays the tap sound and clears the flag.
			Singleton<GV>.Instance.Level_Scores = false;
		}
		else if (Singleton<GV>.Instance.Level_Kids)
		{
			tapSound.Play();
            // Stopping the loop lets the menu music end after its current play-through while the
            // game loads.
            menuSound.loop = false;
			Singleton<GV>.Instance.Level_Kids = false;
			
			// All three mode branches slide the second page out to the left and differ only in
			// this scene number.
			levelToLoad = 1;
			
			LeanTween.moveX(kids, -1.25f, 3.2f).setEase(LeanTweenType.easeOutElastic);
			StartCoroutine(MoveClassic3());
			StartCoroutine(MoveAdvance3());
			StartCoroutine(MoveMenu3());
		}
		else if (Singleton<GV>.Instance.Level_Classic)
		{
			tapSound.Play();
            menuSound.loop = false;
			Singleton<GV>.Instance.Level_Classic = false;
			
			levelToLoad = 2;
			
			LeanTween.moveX(kids, -1.25f, 3.2f).setEase(LeanTweenType.easeOutElastic);
			StartCoroutine(MoveClassic3());
			StartCoroutine(MoveAdvance3());
			StartCoroutine(MoveMenu3());
		}
		else if (Singleton<GV>.Instance.Level_Advance)
		{
			tapSound.Play();
            menuSound.loop = false;
			Singleton<GV>.Instance.Level_Advance = false;
			
			levelToLoad = 3;
			
			LeanTween.moveX(kids, -1.25f, 3.2f).setEase(LeanTweenType.easeOutElastic);
			StartCoroutine(MoveClassic3());
			StartCoroutine(MoveAdvance3());
			StartCoroutine(MoveMenu3());
		}
		else if (Singleton<GV>.Instance.Level_Menu)
		{
			tapSound.Play();
			Singleton<GV>.Instance.Level_Menu = false;
			
			// Going back snaps the first page to the left edge so it slides in from the left as
			// the second page leaves to the right.
			setMenu1atLeft();
			
			LeanTween.moveX(kids, 1.25f, 3.2f).setEase(LeanTweenType.easeOutElastic);
			StartCoroutine(MoveClassic2());
			StartCoroutine(MoveAdvance2());
			StartCoroutine(MoveMenu2());
		}
		else if (Singleton<GV>.Instance.Level_Quit)
		{
			tapSound.Play();
			Singleton<GV>.Instance.Level_Quit = false;
			AboutToQuit();
		}
		
		// GetKey is true on every frame the key is held, so this may run many times. The
		// popupInProgress guard in AboutToQuit stops a second popup.
		if (Input.GetKey(KeyCode.Escape))
		{
			AboutToQuit();
		}
	}
	
	/// <summary>
	/// After one delay step, scores leaves and kids enters. The other second-page buttons then
	/// follow at their own delays.
	/// </summary>
	IEnumerator MoveScores2()
	{
		yield return new WaitForSeconds(delayInnAnim);
		
		LeanTween.moveX(scores, -1.25f, 3.2f).setEase(LeanTweenType.easeOutElastic);
		
		LeanTween.moveX(kids, 0.0f, 2.2f).setEase(LeanTweenType.easeOutBounce);
		
		StartCoroutine(MoveClassic());
		StartCoroutine(MoveAdvance());
		StartCoroutine(MoveMenu());
	}
	
	IEnumerator MoveQuit2()
	{
		yield return new WaitForSeconds(delayInnAnim * 2);
		LeanTween.moveX(quit, -1.25f, 3.2f).setEase(LeanTweenType.easeOutElastic);
	}
	
	IEnumerator MoveClassic()
	{
		yield return new WaitForSeconds(delayInnAnim);
		LeanTween.moveX(classic, 0.0f, 2.2f).setEase(LeanTweenType.easeOutBounce);
	}
	
	IEnumerator MoveAdvance()
	{
		yield return new WaitForSeconds(delayInnAnim * 2.0f);
		LeanTween.moveX(advance, 0.0f, 2.2f).setEase(LeanTweenType.easeOutBounce);
	}
	
	IEnumerator MoveMenu()
	{
		yield return new WaitForSeconds(delayInnAnim * 3.0f);
		LeanTween.moveX(menu, 0.0f, 2.2f).setEase(LeanTweenType.easeOutBounce);
	}
	
	
	IEnumerator MoveClassic2()
	{
		yield return new WaitForSeconds(delayInnAnim);
		LeanTween.moveX(classic, 1.25f, 3.2f).setEase(LeanTweenType.easeOutElastic);
	}
	
	/// <summary>
	/// Besides moving advance out, this brings the first page back in. It is the second step of the
	/// back-to-menu sequence.
	/// </summary>
	IEnumerator MoveAdvance2()
	{
		yield return new WaitForSeconds(delayInnAnim * 2.0f);
		LeanTween.moveX(advance, 1.25f, 3.2f).setEase(LeanTweenType.easeOutElastic);
		
		LeanTween.moveX(start, 0.0f, 2.2f).setEase(LeanTweenType.easeOutBounce);
		StartCoroutine(MoveScores3());
		StartCoroutine(MoveQuit3());
	}
	
	IEnumerator MoveMenu2()
	{
		yield return new WaitForSeconds(delayInnAnim * 3.0f);
		LeanTween.moveX(menu, 1.25f, 3.2f).setEase(LeanTweenType.easeOutElastic);
	}
	
	IEnumerator MoveScores3()
	{
		yield return new WaitForSeconds(delayInnAnim);
		LeanTween.moveX(scores, 0.0f, 2.2f).setEase(LeanTweenType.easeOutBounce);
	}
	
	IEnumerator MoveQuit3()
	{
		yield return new WaitForSeconds(delayInnAnim * 2.0f);
		LeanTween.moveX(quit, 0.0f, 2.2f).setEase(LeanTweenType.easeOutBounce);
	}
	
	
	IEnumerator MoveClassic3()
	{
		yield return new WaitForSeconds(delayInnAnim);
		LeanTween.moveX(classic, -1.25f, 3.2f).setEase(LeanTweenType.easeOutElastic);
	}
	
	IEnumerator MoveAdvance3()
	{
		yield return new WaitForSeconds(delayInnAnim * 2.0f);
		LeanTween.moveX(advance, -1.25f, 3.2f).setEase(LeanTweenType.easeOutElastic);
		
		// The starting panel slides in, and its completion callback loads the scene, so loading
		// waits about 0.6 + 2.2 seconds after the tap.
		LeanTween.moveX(starting, 0f, 2.2f).setEase(LeanTweenType.easeOutBounce).setOnComplete(LoadGame);
	}
	
	IEnumerator MoveMenu3()
	{
		yield return new WaitForSeconds(delayInnAnim * 3.0f);
		LeanTween.moveX(menu, -1.25f, 3.2f).setEase(LeanTweenType.easeOutElastic);
	}
	
	/// <summary>
	/// Any value other than 1, 2 or 3 loads nothing.
	/// </summary>
	void LoadGame()
	{
		if (levelToLoad == 1)
			Application.LoadLevel("kidsScene");
		else if (levelToLoad == 2)
			Application.LoadLevel("classicScene");
		else if (levelToLoad == 3)
			Application.LoadLevel("advanceScene");
	}
	
	/// <summary>
	/// Cancels running tweens before snapping each button, so an unfinished tween cannot pull the
	/// button back.
	/// </summary>
	void setMenu2atRight()
	{
		LeanTween.cancel(kids);
		tmpVec3 = kids.transform.position;
		tmpVec3.x = 1.25f;
		kids.transform.position = tmpVec3;
		
		LeanTween.cancel(classic);
		tmpVec3 = classic.transform.position;
		tmpVec3.x = 1.25f;
		classic.transform.position = tmpVec3;
		
		LeanTween.cancel(advance);
		tmpVec3 = advance.transform.position;
		tmpVec3.x = 1.25f;
		advance.transform.position = tmpVec3;
		
		LeanTween.cancel(menu);
		tmpVec3 = menu.transform.position;
		tmpVec3.x = 1.25f;
		menu.transform.position = tmpVec3;
	}
	
	void setMenu1atLeft()
	{
		LeanTween.cancel(start);
		tmpVec3 = start.transform.position;
		tmpVec3.x = -1.25f;
		start.transform.position = tmpVec3;
		
		LeanTween.cancel(scores);
		tmpVec3 = scores.transform.position;
		tmpVec3.x = -1.25f;
		scores.transform.position = tmpVec3;
		
		LeanTween.cancel(quit);
		tmpVec3 = quit.transform.position;
		tmpVec3.x = -1.25f;
		quit.transform.position = tmpVec3;
	}
	
	/// <summary>
	/// Quit flow. With no saved timestamp, the default is the current time, so the difference is
	/// zero: the popup shows and the time is saved. If more than 7 days have passed since the saved
	/// time, the popup shows and the time is saved too. Otherwise the app quits at once.
	/// </summary>
	void AboutToQuit()
	{
		if (!Singleton<GV>.Instance.popupInProgress)
		{
			Singleton<GV>.Instance.popupInProgress = true;
			
			System.DateTime today = System.DateTime.Now;
			// The timestamp is stored as DateTime.ToBinary text; Convert.ToInt64 throws if the
			// saved string is not a number.
			System.DateTime savedDateTime = System.DateTime.FromBinary(System.Convert.ToInt64(PlayerPrefs.GetString("sysString", today.ToBinary().ToString())));
			System.TimeSpan diff = today.Subtract(savedDateTime);
			
			if (diff.Days > 7 || diff.Ticks == 0)
			{
				if (diff.Ticks == 0)
				{
					AndroidRateUsPopUp popup = AndroidRateUsPopUp.Create("Rate Us", rateText, rateUrl);
					popup.addEventListener("complete", OnRatePopUpClose);
					

					// Pausing time also freezes every WaitForSeconds coroutine and the GV-checked
					// game input until the popup closes.
					Time.timeScale = 0;
					PlayerPrefs.SetString("sysString", System.DateTime.Now.ToBinary().ToString());
				}
				else
				{
					AndroidRateUsPopUp popup = AndroidRateUsPopUp.Create("Rate Us", rateText, rateUrl);
					popup.addEventListener("complete", OnRatePopUpClose);
					
					Time.timeScale = 0;
					
					PlayerPrefs.SetString("sysString", System.DateTime.Now.ToBinary().ToString());
				}
			}
			else
			{
				Application.Quit();
			}
		}
	}
	
	/// <summary>
	/// Unhooks itself, restores time, and clears the popup guard. "RATED" saves the current time
	/// again, which starts a new 7-day quiet period; "REMIND" opens the store page.
	/// </summary>
	private void OnRatePopUpClose(CEvent e){
		AndroidRateUsPopUp popup =  e.dispatcher as AndroidRateUsPopUp;
		popup.removeEventListener("complete", OnRatePopUpClose);
		string data = e.data.ToString();
		
		Time.timeScale = 1;
		
		Singleton<GV>.Instance.popupInProgress = false;
		
		if (data == "RATED")
		{
			PlayerPrefs.SetString("sysString", System.DateTime.Now.ToBinary().ToString());
		}
		else if (data == "REMIND")
		{
			Application.OpenURL(rateUrl);
		}

	}
}
