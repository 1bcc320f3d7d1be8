/*
 * Runs one game session on an NGUI screen. Start resets the shared GV singleton and plays an intro
 * tween. When that tween completes, a self-repeating CreateAnt coroutine spawns ants and
 * occasional bonus or life pickups and raises the level. Other code reports score, chance,
 * level-up and game-over changes through GV flags, and Update polls them each frame to redraw
 * sprite digits or life icons and start tween chains. Game over pauses Time.timeScale, so its
 * tweens run on estimated time; the chain ends by restoring the time scale and loading levelScene,
 * with the best score kept in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class AdvanceController : MonoBehaviour {
	
	public GameObject ant0, ant1, ant2, ant3, ant4, ant5, ant6, ant7;
	public GameObject bee;
	/// <summary>
	/// Each row has four digit sprites. The plain row shows the live score; the H and Y rows show
	/// the best and final score on the game-over panel and use sprite names prefixed with an
	/// underscore.
	/// </summary>
	public GameObject unitDIgit, tenthDIgit, hundredthDIgit, thousandthDIgit;
	public GameObject unitDIgitH, tenthDIgitH, hundredthDIgitH, thousandthDIgitH;
	public GameObject unitDIgitY, tenthDIgitY, hundredthDIgitY, thousandthDIgitY;
	
	public GameObject Fruit_Centre, Header_Board, Header_PlayPause;
	
	public GameObject chance1, chance2, chance3, chance4, chance5;
	
	public GameObject levelUp;
	
	public GameObject gameOverr, hScoree, yScoree;
	public GameObject LifeBonus;
	
	
	Vector3 tempVec3;

	public UILabel level;
	
	private Vector3 previousPoint;
	private int antsCreated;
	/// <summary>
	/// Goes up by one on each spawn and down by one on each score or chance redraw. CreateAnt
	/// spawns only while this is below possibleAnts.
	/// </summary>
	private int totalAntsOnScreen;
	/// <summary>
	/// Set by LevelParamsInitialization from the current level.
	/// </summary>
	private int antsToCreate;
	private int possibleAnts;
	private float createNewAntAfterHowMuchTime;
	
	#region START
	void Start () {
		
		// Each field of GV that this controller reads is put back to its starting value, so a
		// reloaded scene begins at level 1 with 3 chances and 0 score.
		Singleton<GV>.Instance.level = 1;
		level.text = ("" + Singleton<GV>.Instance.level);
		Singleton<GV>.Instance.chances = 3;
		
		Singleton<GV>.Instance.score = 0;
		Singleton<GV>.Instance.gameOver = false;
		Singleton<GV>.Instance.BonusOrChanceInProgress = false;
		Singleton<GV>.Instance.showadsLevelUp = false;
		Singleton<GV>.Instance.showads = false;
		
		// Drawing the 0 score also lowers totalAntsOnScreen to -1. The reset just below puts it
		// back to 0, so this call must stay ahead of that reset.
		DisplayScores(0);
		
		antsCreated = 0;
		totalAntsOnScreen = 0;
		previousPoint = Vector3.zero;
		LevelParamsInitialization();
		
		
		
		
		// The header starts at y 1.2 and AnimateFruitsAndBoard slides it down to 0.92. The digits
		// and life icons stay hidden until ShowHeaderContent.
		Header_Board.transform.position = new Vector3(0,1.2f, 0);
		Header_PlayPause.SetActive(false);
		unitDIgit.SetActive(false);
		tenthDIgit.SetActive(false);
		hundredthDIgit.SetActive(false);
		thousandthDIgit.SetActive(false);
		
		
		chance1.SetActive(false);
		chance2.SetActive(false);
		chance3.SetActive(false);
		chance4.SetActive(false);
		chance5.SetActive(false);
		
		AnimateFruitsAndBoard();	//For intial animation
	}
	#endregion
	
	
	public GameObject transs;
	
	#region UPDATE
	void Update () {
		// Each flag is cleared before redrawing, so one request from other code produces exactly
		// one redraw.
		if(Singleton<GV>.Instance.updateScore)
		{
			Singleton<GV>.Instance.updateScore = false;
			DisplayScores(Singleton<GV>.Instance.score);
		}
		
		if(Singleton<GV>.Instance.updateChaances)
		{
			Singleton<GV>.Instance.updateChaances = false;
			DisplayChances(Singleton<GV>.Instance.chances);
		}
		
		if(Singleton<GV>.Instance.gameOver)
		{
			Singleton<GV>.Instance.gameOver = false;
			Singleton<GV>.Instance.MakeVibrations();
			Time.timeScale = 0; 	//game gameOver
			Singleton<GV>.Instance.showadsAtGameOver = true;
			// Time is paused just above, so this tween uses estimated time to keep moving. It
			// slides the game-over panel to x 0 and then runs the score chain.
			LeanTween.moveX(gameOverr, 0,  2.2f).setEase(LeanTweenType.easeInOutBack).setUseEstimatedTime(true).setOnComplete(ShowHighAndYourScore);
		}
		
		
		// Only starts the slide-in and slide-out. Time.timeScale is set back to 1 only when that
		// chain ends in LetTheGameStart.
		if(Singleton<GV>.Instance.showadsLevelUp)
		{
			Singleton<GV>.Instance.showadsLevelUp = false;
			ShowLevelUpAnim();
		}
		
	}
	#endregion

	
	
	
	/// <summary>
	/// Shows val with up to four digit sprites, one per place, and hides places the number does not
	/// reach. For example, 1234 gives 1, then 234 / 100 = 2, then 34 / 10 = 3, then 4. A negative
	/// val leaves every digit hidden.
	/// </summary>
	private void DisplayScores(int val)
	{
		// Each score redraw is counted as one ant leaving the screen, which frees a spawn slot for
		// CreateAnt.
		totalAntsOnScreen--;
		
		// The saved best is compared with GV's score rather than val. The best is updated whenever
		// the live score passes it.
		if(Singleton<GV>.Instance.score > PlayerPrefs.GetInt("advance_hscore", 0))
		{
			PlayerPrefs.SetInt("advance_hscore", Singleton<GV>.Instance.score);
		}
		
		int tempVal = val;
		
		unitDIgit.SetActive(false);
		tenthDIgit.SetActive(false);
		hundredthDIgit.SetActive(false);
		thousandthDIgit.SetActive(false);
		
		// For 10000 or more, the thousands sprite name gets more than one character, for example
		// "12" for 12345.
		if(val>999)		//atleast 4 digits
		{
			thousandthDIgit.SetActive(true);
			tempVal = val/1000;
			thousandthDIgit.GetComponent<UISprite>().spriteName = "" + tempVal;
		}
		
		if(val>99)		//atleast 3 digits
		{
			hundredthDIgit.SetActive(true);
			tempVal = val;
			// Repeatedly subtracting 1000 leaves val modulo 1000, so 1234 becomes 234 before the
			// division by 100.
			while(tempVal - 1000 > -1)
				tempVal -= 1000;
			tempVal /=100;
			hundredthDIgit.GetComponent<UISprite>().spriteName = "" + tempVal;
		}
		
		if(val>9)			//atleast 2 digits
		{
			tenthDIgit.SetActive(true);
			tempVal = val;
			while(tempVal - 100 > -1)
				tempVal -= 100;
			tempVal /=10;
			tenthDIgit.GetComponent<UISprite>().spriteName = "" + tempVal;
		}
		
		if(val>-1)		//always true as 0 also has one digit
		{
			unitDIgit.SetActive(true);	
			tempVal = val;
			while(tempVal - 10 > -1)
				tempVal -= 10;
			unitDIgit.GetComponent<UISprite>().spriteName = "" + tempVal;
		}
	}
	
	
	/// <summary>
	/// Uses the same place-by-place split as DisplayScores with underscore-prefixed sprite names.
	/// It does not change the ant count or the saved best.
	/// </summary>
	private void DisplayHScores(int val)
	{
		int tempVal = val;
		
		unitDIgitH.SetActive(false);
		tenthDIgitH.SetActive(false);
		hundredthDIgitH.SetActive(false);
		thousandthDIgitH.SetActive(false);
		
		if(val>999)		//atleast 4 digits
		{
			thousandthDIgitH.SetActive(true);
			tempVal = val/1000;
			thousandthDIgitH.GetComponent<UISprite>().spriteName = "_" + tempVal;
		}
		
		if(val>99)		//atleast 3 digits
		{
			hundredthDIgitH.SetActive(true);
			tempVal = val;
			while(tempVal - 1000 > -1)
				tempVal -= 1000;
			tempVal /=100;
			hundredthDIgitH.GetComponent<UISprite>().spriteName = "_" + tempVal;
		}
		
		if(val>9)			//atleast 2 digits
		{
			tenthDIgitH.SetActive(true);
			tempVal = val;
			while(tempVal - 100 > -1)
				tempVal -= 100;
			tempVal /=10;
			tenthDIgitH.GetComponent<UISprite>().spriteName = "_" + tempVal;
		}
		
		if(val>-1)		//always true as 0 also has one digit
		{
			unitDIgitH.SetActive(true);	
			tempVal = val;
			while(tempVal - 10 > -1)
				tempVal -= 10;
			unitDIgitH.GetComponent<UISprite>().spriteName = "_" + tempVal;
		}
	}
	
	
	
	/// <summary>
	/// Same split as DisplayHScores, drawn on the Y row for the score of the run that just ended.
	/// </summary>
	private void DisplayYScores(int val)
	{
		int tempVal = val;
		
		unitDIgitY.SetActive(false);
		tenthDIgitY.SetActive(false);
		hundredthDIgitY.SetActive(false);
		thousandthDIgitY.SetActive(false);
		
		if(val>999)		//atleast 4 digits
		{
			thousandthDIgitY.SetActive(true);
			tempVal = val/1000;
			thousandthDIgitY.GetComponent<UISprite>().spriteName = "_" + tempVal;
		}
		
		if(val>99)		//atleast 3 digits
		{
			hundredthDIgitY.SetActive(true);
			tempVal = val;
			while(tempVal - 1000 > -1)
				tempVal -= 1000;
			tempVal /=100;
			hundredthDIgitY.GetComponent<UISprite>().spriteName = "_" + tempVal;
		}
		
		if(val>9)			//atleast 2 digits
		{
			tenthDIgitY.SetActive(true);
			tempVal = val;
			while(tempVal - 100 > -1)
				tempVal -= 100;
			tempVal /=10;
			tenthDIgitY.GetComponent<UISprite>().spriteName = "_" + tempVal;
		}
		
		if(val>-1)		//always true as 0 also has one digit
		{
			unitDIgitY.SetActive(true);	
			tempVal = val;
			while(tempVal - 10 > -1)
				tempVal -= 10;
			unitDIgitY.GetComponent<UISprite>().spriteName = "_" + tempVal;
		}
	}
	
	
	#region DISPLAY CHANCES
	/// <summary>
	/// Shows one icon per remaining chance, and flags game over once GV's chances reach zero or
	/// below.
	/// </summary>
	private void DisplayChances(int val)
	{
		// A chance change is also counted as one ant leaving the screen.
		totalAntsOnScreen--;
		
		chance1.SetActive(false);
		chance2.SetActive(false);
		chance3.SetActive(false);
		chance4.SetActive(false);
		chance5.SetActive(false);
		
		
		// Only the values 1 to 5 light any icons. A value of 0, or any value outside that range,
		// leaves all five hidden.
		if(val==1)
		{
			chance1.SetActive(true);
			chance2.SetActive(false);
			chance3.SetActive(false);
			chance4.SetActive(false);
			chance5.SetActive(false);
		}
		
		if(val==2)
		{
			chance1.SetActive(true);
			chance2.SetActive(true);
			chance3.SetActive(false);
			chance4.SetActive(false);
			chance5.SetActive(false);
		}
		
		if(val==3)
		{
			chance1.SetActive(true);
			chance2.SetActive(true);
			chance3.SetActive(true);
			chance4.SetActive(false);
			chance5.SetActive(false);
		}
		
		if(val==4)
		{
			chance1.SetActive(true);
			chance2.SetActive(true);
			chance3.SetActive(true);
			chance4.SetActive(true);
			chance5.SetActive(false);
		}
		
		if(val==5)
		{
			chance1.SetActive(true);
			chance2.SetActive(true);
			chance3.SetActive(true);
			chance4.SetActive(true);
			chance5.SetActive(true);
		}
		
		// Update sees this flag on its next frame and starts the game-over sequence.
		if(Singleton<GV>.Instance.chances <= 0)
		{
			Singleton<GV>.Instance.gameOver = true;
			Header_PlayPause.SetActive(false);
		}
		
	}
	#endregion
	
	#region BOARD CONTROLLERS
	private void AnimateFruitsAndBoard()
	{
		// The int overload excludes the upper bound, so rand is 1, 2 or 3 and one of the three
		// sprites is always chosen.
		int rand = Random.Range(1, 4);
		if(rand == 1)
			Fruit_Centre.GetComponent<UISprite>().spriteName = "Meat";
		else if(rand == 2)
			Fruit_Centre.GetComponent<UISprite>().spriteName = "Burgar";
		else if(rand == 3)
			Fruit_Centre.GetComponent<UISprite>().spriteName = "Choco";
		
		
		Fruit_Centre.transform.position = new Vector3(0,-2f, 0);
		// The food rises from y -2 to 0 over 3.4 seconds, and ant spawning begins only when it
		// arrives.
		LeanTween.moveY(Fruit_Centre, 0f,  3.4f).setEase(LeanTweenType.easeInOutBack).setOnComplete(Startgame);
		
		
		// Same 3.4 second length as the food tween, so the header contents appear as play starts.
		LeanTween.moveY(Header_Board, 0.92f,  3.4f).setEase(LeanTweenType.easeInOutBack).setOnComplete(ShowHeaderContent);
		
	}
	
	private void ShowHeaderContent()
	{
		Header_PlayPause.SetActive(true);
		unitDIgit.SetActive(true);
		tenthDIgit.SetActive(true);
		hundredthDIgit.SetActive(true);
		thousandthDIgit.SetActive(true);
		// Passing 3 and 0 here assumes no life or score has changed during the 3.4 second intro.
		// Both calls lower the ant count, which is reset after them, before the first ant comes.
		DisplayChances(3);
		DisplayScores(0);
		totalAntsOnScreen = 0;
	}
	
	#endregion
	
	#region MAIN GAME PLAY
	
	/// <summary>
	/// CreateAnt calls this again at its end, so each run starts the next coroutine and spawning
	/// repeats as long as the component lives.
	/// </summary>
	private void Startgame()
	{
		StartCoroutine(CreateAnt());
	}
		
	
	/// <summary>
	/// Waits, then spawns at most one ant and schedules the next call. When the screen already
	/// holds possibleAnts or more, no ant is spawned this time.
	/// </summary>
	private IEnumerator CreateAnt()
	{
		// WaitForSeconds follows scaled time, so no ant is spawned while Time.timeScale is 0.
		yield return new WaitForSeconds(createNewAntAfterHowMuchTime);
		if(totalAntsOnScreen < possibleAnts)
		{
			CalculateCircularPoint();
			
			// The int overload returns 1 to 7.
			int rand = Random.Range(1, 8);
			
			// Every ant is placed at the origin. The spawn point is only written into GV by
			// CalculateCircularPoint.
			if(rand==1)	Instantiate(ant0, new Vector3(0,0,0), Quaternion.identity).name = "ant0";
			else if(rand==2)	Instantiate(ant1, new Vector3(0,0,0), Quaternion.identity).name = "ant1";
			else if(rand==3)	Instantiate(ant2, new Vector3(0,0,0), Quaternion.identity).name = "ant2";
			else if(rand==4)	Instantiate(ant4, new Vector3(0,0,0), Quaternion.identity).name = "ant4";
			else if(rand==5)	Instantiate(ant5, new Vector3(0,0,0), Quaternion.identity).name = "ant5";
			else if(rand==6)	Instantiate(ant6, new Vector3(0,0,0), Quaternion.identity).name = "ant6";
			else if(rand==7)	Instantiate(ant7, new Vector3(0,0,0), Quaternion.identity).name = "ant7";
			
			antsCreated++;
			totalAntsOnScreen++;
			
			
			// At level 1 antsToCreate is 40, so the 40th ant raises the level to 2, which then
			// needs 50 ants. This check runs before the bonus check, so a level-up spawn never
			// also rolls a pickup.
			if(antsCreated == antsToCreate)
			{
				Singleton<GV>.Instance.level++;
				Singleton<GV>.Instance.showads = true;
				level.text = ("" + Singleton<GV>.Instance.level);
				antsCreated = 0;
				LevelParamsInitialization();
			}
			else if((antsCreated % 5 == 0) && !Singleton<GV>.Instance.BonusOrChanceInProgress)		//bonus or chance to add
			{
				// Runs on every fifth ant (5, 10, 15…). It is skipped while an earlier pickup
				// still has BonusOrChanceInProgress set.
				InstantiateLifeOrBonus();
			}
		}
		Startgame();
	}
	
	/// <summary>
	/// With level n, a level spawns 30 + 10n ants with at most 3 + 2n on screen, one try per
	/// second. Level 1 gives 40 and 5; level 3 gives 60 and 9.
	/// </summary>
	private void LevelParamsInitialization()
	{
		antsToCreate = 30 + Singleton<GV>.Instance.level * 10;
		possibleAnts = 3 + Singleton<GV>.Instance.level * 2;
		createNewAntAfterHowMuchTime = 1;
	}
	
	/// <summary>
	/// Radius of the circle around the origin where spawn points are picked.
	/// </summary>
	float radious = 1.2f;
	
	private string rateText = "If you enjoy playing Xmas Smashing, please take a moment to rate it. Thank you for your support!";
	private string rateUrl = "market://details?id=com.weldavex.xmassmashing";
	
	/// <summary>
	/// Picks a point on a circle of radius 1.2. For example, x = 0.72 gives y = √(1.44 − 0.5184) =
	/// 0.96, and a coin flip makes y negative half the time.
	/// </summary>
	private void CalculateCircularPoint()
	{
		Singleton<GV>.Instance.__ax = Random.Range(-radious, radious);
		Singleton<GV>.Instance.__ay = Mathf.Sqrt((radious * radious) - (Singleton<GV>.Instance.__ax * Singleton<GV>.Instance.__ax));
		
		if(Random.value > 0.5f)
			Singleton<GV>.Instance.__ay *= -1;
	}
	
	
	
	private void InstantiateLifeOrBonus()
	{
		// Overwrites the shared point just set for the ant, so the pickup gets a point of its own.
		CalculateCircularPoint();
		
		
		// The values 1 to 100 are possible, so about 79% of rolls take the score-bonus path and
		// the rest take the life path.
		int dice = Random.Range(1, 101);
		if(dice < 80)
		{
			int bonusDice = Random.Range(1, 101);
			// The bonus odds depend on the level: level 1 succeeds on rolls 1–15, level 2 on rolls
			// 1–19, and levels above 3 on rolls 1–25. Any other level, or a failed roll, spawns
			// nothing.
			if((Singleton<GV>.Instance.level == 1) && (bonusDice < 16))
			{
				
				// Range(1,3) returns 1 or 2, so this is an even split between FIVE and TEN.
				if(Random.Range(1,3) > 1)
				{
					Singleton<GV>.Instance.cuurentLifeBonusType = GV.LifeBonusType.FIVE;
					Instantiate(LifeBonus, new Vector3(0,0,0), Quaternion.identity);
					Singleton<GV>.Instance.BonusOrChanceInProgress = true;
				}
				else
				{
					Singleton<GV>.Instance.cuurentLifeBonusType = GV.LifeBonusType.TEN;
					Instantiate(LifeBonus, new Vector3(0,0,0), Quaternion.identity);
					Singleton<GV>.Instance.BonusOrChanceInProgress = true;
				}
				
				
			}
			
			else if((Singleton<GV>.Instance.level == 2) && (bonusDice < 20))
			{
				if(Random.Range(1,3) > 1)
				{
					Singleton<GV>.Instance.cuurentLifeBonusType = GV.LifeBonusType.TWENTYFIVE;
					Instantiate(LifeBonus, new Vector3(0,0,0), Quaternion.identity);
					Singleton<GV>.Instance.BonusOrChanceInProgress = true;
				}
				else
				{
					Singleton<GV>.Instance.cuurentLifeBonusType = GV.LifeBonusType.FIFTY;
					Instantiate(LifeBonus, new Vector3(0,0,0), Quaternion.identity);
					Singleton<GV>.Instance.BonusOrChanceInProgress = true;
				}
			}
			
			else if((Singleton<GV>.Instance.level > 3) && (bonusDice < 26))
			{
				// Gives 1, 2 or 3 with equal odds across the three bonus sizes.
				int tempRand = Random.Range(1, 4);
				if(tempRand == 1)
				{
					Singleton<GV>.Instance.cuurentLifeBonusType = GV.LifeBonusType.TWENTYFIVE;
					Instantiate(LifeBonus, new Vector3(0,0,0), Quaternion.identity);
					Singleton<GV>.Instance.BonusOrChanceInProgress = true;
				}
				else if(tempRand == 2)
				{
					Singleton<GV>.Instance.cuurentLifeBonusType = GV.LifeBonusType.FIFTY;
					Instantiate(LifeBonus, new Vector3(0,0,0), Quaternion.identity);
					Singleton<GV>.Instance.BonusOrChanceInProgress = true;
				}
				else if(tempRand == 3)
				{
					Singleton<GV>.Instance.cuurentLifeBonusType = GV.LifeBonusType.HUNDRED;
					Instantiate(LifeBonus, new Vector3(0,0,0), Quaternion.identity);
					Singleton<GV>.Instance.BonusOrChanceInProgress = true;
				}
			}
		}
		else
		{
			// The fewer chances left, the likelier a life becomes, from 10% at four chances to 40%
			// at one. With five chances no life can spawn.
			int lifeDice = Random.Range(1, 101);
			if((Singleton<GV>.Instance.chances == 4) && (lifeDice < 11))			//10%
			{
				Singleton<GV>.Instance.cuurentLifeBonusType = GV.LifeBonusType.LIFE;
				Instantiate(LifeBonus, new Vector3(0,0,0), Quaternion.identity);
				Singleton<GV>.Instance.BonusOrChanceInProgress = true;
			}
			else if((Singleton<GV>.Instance.chances == 3) && (lifeDice < 21))		//20%
			{
				Singleton<GV>.Instance.cuurentLifeBonusType = GV.LifeBonusType.LIFE;
				Instantiate(LifeBonus, new Vector3(0,0,0), Quaternion.identity);
				Singleton<GV>.Instance.BonusOrChanceInProgress = true;
			}
			else if((Singleton<GV>.Instance.chances == 2) && (lifeDice < 31))		//30%
			{
				Singleton<GV>.Instance.cuurentLifeBonusType = GV.LifeBonusType.LIFE;
				Instantiate(LifeBonus, new Vector3(0,0,0), Quaternion.identity);
				Singleton<GV>.Instance.BonusOrChanceInProgress = true;
			}
			else if((Singleton<GV>.Instance.chances == 1) && (lifeDice < 41))		//40%
			{
				Singleton<GV>.Instance.cuurentLifeBonusType = GV.LifeBonusType.LIFE;
				Instantiate(LifeBonus, new Vector3(0,0,0), Quaternion.identity);
				Singleton<GV>.Instance.BonusOrChanceInProgress = true;
			}
		}
		
	}
	
	#endregion
	
	#region GAMEOVER
	/// <summary>
	/// Both tweens move the panel to the x 0 it already holds, so they act only as timers.
	/// ShowHighScores fires after 0.5 seconds and ShowYourScores after 0.8 seconds.
	/// </summary>
	private void ShowHighAndYourScore()
	{
		LeanTween.moveX(gameOverr, 0,  0.5f).setEase(LeanTweenType.easeInOutBack).setUseEstimatedTime(true).setOnComplete(ShowHighScores);
		LeanTween.moveX(gameOverr, 0,  0.8f).setEase(LeanTweenType.easeInOutBack).setUseEstimatedTime(true).setOnComplete(ShowYourScores);

		// The digits are drawn now, before their rows slide in.
		DisplayHScores(PlayerPrefs.GetInt("advance_hscore", 0));
		DisplayYScores(Singleton<GV>.Instance.score);
	}
	
	
	private void ShowHighScores()
	{
		// Slides the best-score row in, while the game-over panel drifts out to the left over 3.2
		// seconds.
		LeanTween.moveX(hScoree, 0,  2.2f).setEase(LeanTweenType.easeInOutBack).setUseEstimatedTime(true);
		LeanTween.moveX(gameOverr, - 1.25f,  3.2f).setEase(LeanTweenType.easeInOutElastic).setUseEstimatedTime(true);
	}
	
	private void ShowYourScores()
	{
		// Once the final-score row has arrived, RemoveScores starts clearing the panel.
		LeanTween.moveX(yScoree, 0,  2.2f).setEase(LeanTweenType.easeInOutBack).setOnComplete(RemoveScores).setUseEstimatedTime(true);
	}
	
	
	/// <summary>
	/// Staggered lengths fire the three callbacks at 0.5, 0.8 and 1.2 seconds, so the rows leave in
	/// turn before the scene changes.
	/// </summary>
	private void RemoveScores()
	{
		LeanTween.moveX(gameOverr, -1.25f,  0.5f).setEase(LeanTweenType.easeInOutBack).setOnComplete(RemoveHighScores).setUseEstimatedTime(true);
		LeanTween.moveX(gameOverr, -1.25f,  0.8f).setEase(LeanTweenType.easeInOutBack).setOnComplete(RemoveYourScores).setUseEstimatedTime(true);
		LeanTween.moveX(gameOverr, -1.25f,  1.2f).setEase(LeanTweenType.easeInOutBack).setOnComplete(LoadLevelScene).setUseEstimatedTime(true);
	}
	
	private void RemoveHighScores()
	{
		LeanTween.moveX(hScoree, -1.25f,  3.2f).setEase(LeanTweenType.easeInOutElastic).setUseEstimatedTime(true);
	}
	
	private void RemoveYourScores()
	{
		LeanTween.moveX(yScoree, -1.25f,  3.2f).setEase(LeanTweenType.easeInOutElastic).setUseEstimatedTime(true);
	}
	
	void LoadLevelScene()
	{
		// Restores normal time first, because the pause set at game over would otherwise carry
		// into the loaded scene.
		Time.timeScale = 1;
		Application.LoadLevel("levelScene");
	}
	
	#endregion
	
	#region LEVEL UP ANIMATIONS
	
	private void ShowLevelUpAnim()
	{
		// Places the banner at x 1.25 before it slides in, so every level-up starts from the same
		// side.
		tempVec3 = levelUp.transform.position;
		tempVec3.x = 1.25f;
		levelUp.transform.position = tempVec3;
		
		LeanTween.moveX(levelUp, 0,  2.2f).setEase(LeanTweenType.easeInOutBack).setUseEstimatedTime(true).setOnComplete(StayLevelUp);
	}
	
	private void StayLevelUp()
	{
		// A tween to the banner's current x, used as a 0.5 second hold before it slides out.
		LeanTween.moveX(levelUp, 0,  0.5f).setEase(LeanTweenType.easeInOutBack).setUseEstimatedTime(true).setOnComplete(RemoveLevelUp);
	}
	
	private void RemoveLevelUp()
	{
		LeanTween.moveX(levelUp, -1.25f,  2.2f).setEase(LeanTweenType.easeInOutBack).setUseEstimatedTime(true).setOnComplete(LetTheGameStart);
	}
	
	private void LetTheGameStart()
	{
		Time.timeScale = 1; 	//starting the game
	}
	
	#endregion
	
}
