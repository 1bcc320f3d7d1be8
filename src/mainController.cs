/*
 * Runs one play session. Start resets the shared GV singleton state, drops the fruits and header
 * board into place with tweens, and begins the first move once the basket lands. Each move picks
 * an entry not yet used from per-phase done arrays and calls the matching M<n>_<phase> method by
 * name. That method sets GV counters and spawns ant and bee prefabs, sometimes spread over time by
 * a coroutine. Other scripts signal back through GV flags, which Update polls every frame and
 * clears before acting. On game over the clock is frozen, and a chain of real-time tweens shows
 * the scores and then reloads the level scene.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Holds scene references assigned in the inspector. All gameplay counters live in
/// Singleton&lt;GV&gt;.Instance rather than here, so spawned objects and this controller share one
/// state.
/// </summary>
public class mainController : MonoBehaviour {
	
	/// <summary>
	/// Prefabs cloned by the move methods: ant0 to ant7 for the ordinary moves, ant8 only for the
	/// big-ant move, and bee as an extra spawn in several moves.
	/// </summary>
	public GameObject ant0,ant1,ant2,ant3,ant4,ant5,ant6,ant7,ant8,bee;
	/// <summary>
	/// Four digit sprites for each of three readouts: the live header score (no suffix), the
	/// game-over high score (H) and the game-over player score (Y). Each group shows units up to
	/// thousands.
	/// </summary>
	public GameObject unitDIgit,tenthDIgit,hundredthDIgit,thousandthDIgit,unitDIgitH,tenthDIgitH,hundredthDIgitH,thousandthDIgitH,unitDIgitY,tenthDIgitY,hundredthDIgitY,thousandthDIgitY;
	/// <summary>
	/// Intro scenery. Start places these objects above the play area and AnimateFruitsAndBoard
	/// drops them down. Header_PlayPause stays hidden until the board has landed.
	/// </summary>
	public GameObject Fruit_RightStraw,Fruit_LeftStraw,Fruit_FingerChips,Fruit_Cake,Fruit_Basket,Header_Board,Header_PlayPause;
	/// <summary>
	/// Life icons, filled left to right by DisplayChances for values 1 to 5.
	/// </summary>
	public GameObject chance1,chance2,chance3,chance4,chance5;
	/// <summary>
	/// Banner panels slid horizontally between x = 1.25 (off right), 0 (centre) and -1.25 (off
	/// left) by the level-up and game-over tween chains.
	/// </summary>
	public GameObject levelUp,gameOverr,hScoree,yScoree;
	/// <summary>
	/// Prefab for the bonus or extra-life pickup. Its kind is chosen by writing
	/// GV.cuurentLifeBonusType before it is instantiated.
	/// </summary>
	public GameObject LifeBonus;
	/// <summary>
	/// Text labels showing the current level number and the current GV.motion value.
	/// </summary>
	public UILabel level,move;
	
	/// <summary>
	/// tempVec3 is scratch space for editing a transform position, because a position must be
	/// copied, changed and assigned back as a whole.
	/// </summary>
	Vector3 tempVec3,previousPoint;
	/// <summary>
	/// Prefab choice for the current move. It is drawn with Random.Range(1, n), whose int upper
	/// bound is exclusive, so (1,3) gives 1 or 2 and (1,4) gives 1 to 3.
	/// </summary>
	int selectedAntNo,selectedSubAntNo;

	/// <summary>
	/// One flag per scripted move in each phase: 15 for phase 1, 5 for phase 2, 10 for phase 3.
	/// StartNextMove sets a flag before invoking its move, and ReInitializeDoneArrays clears all of
	/// them when a level ends.
	/// </summary>
	bool[] phase1MoveDone=new bool[15],
	phase2MoveDone=new bool[5],
	phase3MoveDone=new bool[10];


	/// <summary>
	/// Inspector reference.
	/// </summary>
	public GameObject transs;

	string rateText = "If you enjoy playing Xmas Smashing, please take a moment to rate it. Thank you for your support!";
	string rateUrl ="market://details?id=com.weldavex.xmassmashing";
	
	/// <summary>
	/// Puts every shared GV field into a fresh-game state before anything is spawned. Game flow
	/// continues only through tween callbacks: Startgame fires when the basket tween ends, and
	/// ShowHeaderContent fires when the board lands.
	/// </summary>
	void Start () {
		
		Singleton<GV>.Instance.level=1;
		level.text=""+Singleton<GV>.Instance.level;
		Singleton<GV>.Instance.phase=1;
		Singleton<GV>.Instance.chances=3;
		Singleton<GV>.Instance.score=0;
		Singleton<GV>.Instance.BigAntInProgress=false;
		Singleton<GV>.Instance.BonusOrChanceInProgress=false;
		Singleton<GV>.Instance.gameOver=false;
		Singleton<GV>.Instance.initiateNextMove=false;
		Singleton<GV>.Instance.showadsLevelUp=false;
		
		Singleton<GV>.Instance.showads=false;

		// Called while the digits are about to be hidden again, so this only refreshes the saved
		// high score and the sprite names for 0.
		DisplayScores(0);
		// -1 means no prefab has been chosen yet. Every move overwrites it before use.
		selectedAntNo=-1;
		previousPoint=Vector3.zero;
		ReInitializeDoneArrays ();
		
		// Start positions sit above the screen. AnimateFruitsAndBoard tweens each object down to
		// its resting place.
		Fruit_RightStraw.transform.position=new Vector3(-0.5f,1.8f,0f);
		Fruit_LeftStraw.transform.position=new Vector3(0.5f,1.8f,0f);
		Fruit_FingerChips.transform.position=new Vector3(-0.5f,1.4f,0f);
		Fruit_Cake.transform.position=new Vector3(-0.2f,2f,0f);
		Fruit_Basket.transform.position=new Vector3(0.2f,2f,0f);
		Header_Board.transform.position=new Vector3(0,1.2f,0f);
		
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
		
		AnimateFruitsAndBoard();
	}
	
	/// <summary>
	/// Turns a distance into a travel time that shrinks as the level rises. Levels 1 to 4 use fixed
	/// factors: 2, 1.2, about 0.8 and about 0.7. From level 5 the factor is (0.96 - (level -
	/// 3)/10)/1.2. For example, level 5 gives 0.76/1.2, about 0.633, and level 6 gives 0.66/1.2 =
	/// 0.55.
	/// </summary>
	float timeForDistance(float dist){
		if (Singleton<GV>.Instance.level==1)
			return 2f*dist;
		else if (Singleton<GV>.Instance.level==2)
			return 1.2f*dist;
		else if (Singleton<GV>.Instance.level==3)
			return 0.79999995f*dist;
		else if (Singleton<GV>.Instance.level==4)
			return 0.6999999f*dist;
		else
			return ((0.96f-(Singleton<GV>.Instance.level-3f)/10f)/1.2f)*dist;
	}
	
	/// <summary>
	/// Polls the GV request flags set elsewhere. Each flag is cleared before its handler runs, so a
	/// handler that raises the same flag again is picked up on the next frame instead of looping
	/// within this one.
	/// </summary>
	void Update () {
		if (Singleton<GV>.Instance.initiateNextMove)
		{
			Singleton<GV>.Instance.initiateNextMove=false;
			// StartNextMove may itself raise gameOver or other flags through the moves it
			// triggers. Those are checked further down in this same frame.
			StartNextMove();
		}
		if (Singleton<GV>.Instance.updateScore)
		{
			Singleton<GV>.Instance.updateScore=false;
			DisplayScores (Singleton<GV>.Instance.score);
		}
		if (Singleton<GV>.Instance.updateChaances)
		{
			Singleton<GV>.Instance.updateChaances=false;
			// DisplayChances sets gameOver when chances reach 0 or less, so the game-over branch
			// below can run in the same frame.
			DisplayChances(Singleton<GV>.Instance.chances);
		}
		if (Singleton<GV>.Instance.gameOver)
		{
			Singleton<GV>.Instance.gameOver=false;
			Singleton<GV>.Instance.MakeVibrations();
			// Freezing timeScale stops scaled-time gameplay and coroutine waits. Every tween in
			// the game-over chain uses setUseEstimatedTime(true) so it still advances in real
			// time.
			Time.timeScale=0;
			Singleton<GV>.Instance.showadsAtGameOver=true;
			
			// Slides the game-over panel to centre over 2.2 s, then starts the score reveal chain.
			LeanTween.moveX(gameOverr,0,2.2f).setEase(LeanTweenType.easeOutBounce).setUseEstimatedTime(true).setOnComplete(ShowHighAndYourScore);
			
		}
		if (Singleton<GV>.Instance.showadsLevelUp)
		{
			Singleton<GV>.Instance.showadsLevelUp=false;
			ShowLevelUpAnim();
		}
	}
	
	/// <summary>
	/// Chooses and starts the next scripted move of the current phase. It makes two random draws
	/// and then falls back to a linear scan for the first unused index, so each slot runs once per
	/// level in some order. When the scan finds every slot used, the phase or level advances and
	/// the method calls itself to start a move in the new state.
	/// </summary>
	void StartNextMove(){
		print ("StartNextMove Called");
		int moveIndex = Random.Range(0,15);
		
		if (Singleton<GV>.Instance.phase==1) {
			if (!phase1MoveDone[moveIndex]){
				phase1MoveDone[moveIndex]=true;
				// Move methods are found by name through MonoBehaviour.Invoke. For example, index
				// 4 in phase 1 calls "M5_1". Renaming a move method breaks this without a compile
				// error.
				Invoke("M"+(moveIndex+1)+"_1",0);
			}
			else {
				moveIndex = Random.Range(0,15);//try again
				
				if (!phase1MoveDone[moveIndex]){
					phase1MoveDone[moveIndex]=true;
					Invoke("M"+(moveIndex+1)+"_1",0);
				}
				else {
					// Fallback scan. It runs only when both random picks hit moves that were
					// already used.
					for(int i = 0;i<15;i++){
						if (!phase1MoveDone[i]){
							phase1MoveDone[i]=true;
							Invoke("M"+(i+1)+"_1",0);
							break;
						}
						else if (i==14){
							Singleton<GV>.Instance.phase=2;
							level.text=""+Singleton<GV>.Instance.level;
							StartNextMove();
						}
					}
				}
			}
		}
		else if (Singleton<GV>.Instance.phase==2){
			// Phase 2 only draws indexes 0 to 4, so only M1_2 to M5_2 are reached from here.
			moveIndex = Random.Range(0,5);//for 5 moves of phase 2
			
			if (!phase2MoveDone[moveIndex]){
				phase2MoveDone[moveIndex]=true;
				Invoke("M"+(moveIndex+1)+"_2",0);
			}
			else {
				moveIndex = Random.Range(0,5);//try again
				
				if (!phase2MoveDone[moveIndex]){
					phase2MoveDone[moveIndex]=true;
					Invoke("M"+(moveIndex+1)+"_2",0);
				}
				else {
					for(int i = 0;i<5;i++){
						if (!phase2MoveDone[i]){
							phase2MoveDone[i]=true;
							Invoke("M"+(i+1)+"_2",0);
							break;
						}
						else if (i==4){
							if (!Singleton<GV>.Instance.BigAntInProgress)
							{
								Singleton<GV>.Instance.BigAntInProgress=true;
								MoveBigAnt();
							}
							else
							{
								Singleton<GV>.Instance.BigAntInProgress=false;
								Singleton<GV>.Instance.phase=1;
								// Level-up path: back to phase 1 with one higher level, a request
								// flag for ads, cleared done arrays, and an immediate first move
								// of the new level.
								Singleton<GV>.Instance.level++;
								Singleton<GV>.Instance.showads=true;
								level.text=""+Singleton<GV>.Instance.level;
								ReInitializeDoneArrays();
								StartNextMove();
							}
							
						}
					}
				}
			}
		}
		else if (Singleton<GV>.Instance.phase==3){
			// Phase 3 follows the same pick-then-scan pattern over 10 slots. Finishing it also
			// raises the level and returns to phase 1.
			moveIndex = Random.Range(0,10);
			
			if (!phase3MoveDone[moveIndex]){
				phase3MoveDone[moveIndex]=true;
				Invoke("M"+(moveIndex+1)+"_3",0);
			}
			else {
				moveIndex = Random.Range(0,10);//try again
				
				if (!phase3MoveDone[moveIndex]){
					phase3MoveDone[moveIndex]=true;
					Invoke("M"+(moveIndex+1)+"_3",0);
				}
				else {
					for(int i = 0;i<10;i++){
						if (!phase3MoveDone[i]){
							phase3MoveDone[i]=true;
							Invoke("M"+(i+1)+"_3",0);
							break;
						}
						else if (i==9){
							//all 10 moves done 
							Singleton<GV>.Instance.phase=1;
							Singleton<GV>.Instance.level++;
							Singleton<GV>.Instance.showads=true;
							ReInitializeDoneArrays();
							StartNextMove();
							
						}
					}
				}
			}
		}
		
		// At most one pickup exists at a time. BonusOrChanceInProgress stays true until something
		// outside this file clears it. In a recursive call, the inner call may already have set
		// it, so the outer call skips spawning.
		if (!Singleton<GV>.Instance.BonusOrChanceInProgress)
			InstantiateLifeOrBonus();
	}
	
	/// <summary>
	/// Rolls for a score bonus or an extra life after each move starts. x comes from 1 to 100, so x
	/// &lt; 80 sends 79 rolls in 100 to the bonus branch and the other 21 to the life branch. Each
	/// branch then needs its own roll to pass before anything spawns.
	/// </summary>
	void InstantiateLifeOrBonus()
	{
		int x=Random.Range(1,101);
		
		if (x<80)//Probability of Bonus Occurence in a move
		{
			int y=Random.Range(1,101);
			// Level 1: y < 16 passes on 15 rolls in 100, then Random.Range(1,3) picks FIVE or TEN
			// with equal odds.
			if (Singleton<GV>.Instance.level==1 && y<16)
			{
				if (Random.Range(1,3)>1)
				{
					Singleton<GV>.Instance.cuurentLifeBonusType=GV.LifeBonusType.FIVE;
					Instantiate(LifeBonus,new Vector3(0,0,0),Quaternion.identity);
					Singleton<GV>.Instance.BonusOrChanceInProgress=true;
				}
				else
				{
					Singleton<GV>.Instance.cuurentLifeBonusType=GV.LifeBonusType.TEN;
					Instantiate(LifeBonus,new Vector3(0,0,0),Quaternion.identity);
					Singleton<GV>.Instance.BonusOrChanceInProgress=true;
				}
			}
			else if (Singleton<GV>.Instance.level==2 && y<20)
			{
				if (Random.Range(1,3)>1)
				{
					Singleton<GV>.Instance.cuurentLifeBonusType=GV.LifeBonusType.TWENTYFIVE;
					Instantiate(LifeBonus,new Vector3(0,0,0),Quaternion.identity);
					Singleton<GV>.Instance.BonusOrChanceInProgress=true;
				}
				else
				{
					Singleton<GV>.Instance.cuurentLifeBonusType=GV.LifeBonusType.FIFTY;
					Instantiate(LifeBonus,new Vector3(0,0,0),Quaternion.identity);
					Singleton<GV>.Instance.BonusOrChanceInProgress=true;
				}
			}
			else if (Singleton<GV>.Instance.level>3 && y<26)
			{
				int bonusSize=Random.Range(1,4);
				if (bonusSize==1)
				{
					Singleton<GV>.Instance.cuurentLifeBonusType=GV.LifeBonusType.TWENTYFIVE;
					Instantiate(LifeBonus,new Vector3(0,0,0),Quaternion.identity);
					Singleton<GV>.Instance.BonusOrChanceInProgress=true;
				}
				else if (bonusSize==2)
				{
					Singleton<GV>.Instance.cuurentLifeBonusType=GV.LifeBonusType.FIFTY;
					Instantiate(LifeBonus,new Vector3(0,0,0),Quaternion.identity);
					Singleton<GV>.Instance.BonusOrChanceInProgress=true;
				}
				else if (bonusSize==3)
				{
					Singleton<GV>.Instance.cuurentLifeBonusType=GV.LifeBonusType.HUNDRED;
					Instantiate(LifeBonus,new Vector3(0,0,0),Quaternion.identity);
					Singleton<GV>.Instance.BonusOrChanceInProgress=true;
				}
			}
		}
		else
		{
			// The extra-life odds rise as chances fall: 10, 20, 30 and 40 in 100 for 4, 3, 2 and 1
			// chances. With 5 chances no life is offered.
			int z=Random.Range(1,101);
			
			if (Singleton<GV>.Instance.chances==4 && z<11)//10%
			{
				Singleton<GV>.Instance.cuurentLifeBonusType=GV.LifeBonusType.LIFE;
				Instantiate(LifeBonus,new Vector3(0,0,0),Quaternion.identity);
				Singleton<GV>.Instance.BonusOrChanceInProgress=true;
			}
			else if (Singleton<GV>.Instance.chances==3 && z<21)//20%
			{
				Singleton<GV>.Instance.cuurentLifeBonusType=GV.LifeBonusType.LIFE;
				Instantiate(LifeBonus,new Vector3(0,0,0),Quaternion.identity);
				Singleton<GV>.Instance.BonusOrChanceInProgress=true;
			}
			else if (Singleton<GV>.Instance.chances==2 && z<31)//30%
			{
				Singleton<GV>.Instance.cuurentLifeBonusType=GV.LifeBonusType.LIFE;
				Instantiate(LifeBonus,new Vector3(0,0,0),Quaternion.identity);
				Singleton<GV>.Instance.BonusOrChanceInProgress=true;
			}
			else if (Singleton<GV>.Instance.chances==1 && z<41)//40%
			{
				Singleton<GV>.Instance.cuurentLifeBonusType=GV.LifeBonusType.LIFE;
				Instantiate(LifeBonus,new Vector3(0,0,0),Quaternion.identity);
				Singleton<GV>.Instance.BonusOrChanceInProgress=true;
			}
		}
	}
	
	/// <summary>
	/// Clears every done flag. The loop bounds must match the array sizes and the number of move
	/// methods in each phase.
	/// </summary>
	void ReInitializeDoneArrays(){
		for (int i=0;i<15;i++)
			phase1MoveDone[i]=false;
		for (int i=0;i<5;i++)
			phase2MoveDone[i]=false;
		for (int i=0;i<10;i++)
			phase3MoveDone[i]=false;
	}
	
	/// <summary>
	/// The big-ant move ends phase 2. It reports motion 100 and expects exactly one spawn to be
	/// counted.
	/// </summary>
	void MoveBigAnt()
	{
		print ("Phase 1 _ Move 100 _ Big Ant");
		Singleton<GV>.Instance.motion=100;
		move.text=""+Singleton<GV>.Instance.motion;
		
		// Every move resets DestroyCancelAnimCount to 0 and sets TotalDestroyCancelAnims. The
		// total counts only the ant spawns; the bees added by several moves are not included.
		Singleton<GV>.Instance.DestroyCancelAnimCount=0;
		Singleton<GV>.Instance.TotalDestroyCancelAnims=1;
		// The clone's name is set so it can be told apart from ordinary spawns.
		Instantiate(ant8,new Vector3(0,0,0),Quaternion.identity).name="BiGANT";
	}
	
	/// <summary>
	/// Ants in a line. _x is a random float in -0.3 to 0.31 written to GV before spawning. The 13
	/// spawns are spread out by the coroutine below.
	/// </summary>
	void M1_1(){
		print ("Phase 1 _ Move 1");
		Singleton<GV>.Instance.motion=1;
		move.text=""+Singleton<GV>.Instance.motion;
		Singleton<GV>.Instance.DestroyCancelAnimCount=0;
		Singleton<GV>.Instance.TotalDestroyCancelAnims=13;
		Singleton<GV>.Instance._x=Random.Range(-0.3f,0.31f);
		selectedAntNo=Random.Range(1,3);
		// StartCoroutine returns at once, so this method ends before most ants exist.
		StartCoroutine (CreatingAntsM1_1());
	}
	/// <summary>
	/// The loop bound is read from GV on every pass, so any change to TotalDestroyCancelAnims while
	/// this runs changes how many ants appear. At level 1 the gap is 0.24 s; at level 2 it is 0.24
	/// × 0.68, about 0.163 s.
	/// </summary>
	IEnumerator CreatingAntsM1_1(){
		for (int i=0;i<Singleton<GV>.Instance.TotalDestroyCancelAnims;i++){
			if (selectedAntNo==1){
				Instantiate(ant0,new Vector3(0,0,0),Quaternion.identity);
			}
			else{
				Instantiate(ant5,new Vector3(0,0,0),Quaternion.identity);
			}
			yield return new WaitForSeconds(spawnDelay(0.24f));
		}
	}
	
	void M2_1(){
		print ("Phase 1 _ Move 2");
		Singleton<GV>.Instance.motion=2;
		move.text=""+Singleton<GV>.Instance.motion;
		// Sets the sub-motion mode in GV before spawning, so it is already set when the first
		// clone is made.
		Singleton<GV>.Instance.cuurentSubbMotionState=GV.SubbMotionState.SubbMotionState_SineWaveQuater;
		Singleton<GV>.Instance.DestroyCancelAnimCount=0;
		Singleton<GV>.Instance.TotalDestroyCancelAnims=13;
		Singleton<GV>.Instance._x=Random.Range(-0.3f,0.31f);
		selectedAntNo=Random.Range(1,4);
		StartCoroutine (CreatingAntsM2_1());
	}
	IEnumerator CreatingAntsM2_1(){
		for (int i=0;i<Singleton<GV>.Instance.TotalDestroyCancelAnims;i++){
			if (selectedAntNo==1){
				Instantiate(ant0,new Vector3(0,0,0),Quaternion.identity);
			}
			else if (selectedAntNo==2){
				Instantiate(ant5,new Vector3(0,0,0),Quaternion.identity);
			}
			else if (selectedAntNo==3){
				Instantiate(ant1,new Vector3(0,0,0),Quaternion.identity);
			}
			yield return new WaitForSeconds(spawnDelay(0.24f));
		}
	}
	
	void M3_1(){
		print ("Phase 1 _ Move 3");
		Singleton<GV>.Instance.motion=3;
		move.text=""+Singleton<GV>.Instance.motion;
		Singleton<GV>.Instance.cuurentSubbMotionState=GV.SubbMotionState.SubbMotionState_ZicZacQater;
		Singleton<GV>.Instance.DestroyCancelAnimCount=0;
		Singleton<GV>.Instance.TotalDestroyCancelAnims=13;
		Singleton<GV>.Instance._x=Random.Range(-0.3f,0.31f);
		selectedAntNo=Random.Range(1,4);
		StartCoroutine (CreatingAntsM3_1());
	}
	IEnumerator CreatingAntsM3_1(){
		for (int i=0;i<Singleton<GV>.Instance.TotalDestroyCancelAnims;i++){
			if (selectedAntNo==1){
				Instantiate(ant0,new Vector3(0,0,0),Quaternion.identity);
			}
			else if (selectedAntNo==2){
				Instantiate(ant5,new Vector3(0,0,0),Quaternion.identity);
			}
			else if (selectedAntNo==3){
				Instantiate(ant1,new Vector3(0,0,0),Quaternion.identity);
			}
			yield return new WaitForSeconds(spawnDelay(0.24f));
		}
	}
	
	void M4_1(){
		print ("Phase 1 _ Move 4");
		Singleton<GV>.Instance.motion=4;
		move.text=""+Singleton<GV>.Instance.motion;
		Singleton<GV>.Instance.DestroyCancelAnimCount=0;
		// 21 ants named "_1" to "_21" are spawned at once, then three bees continue the numbering
		// as "_22" to "_24".
		Singleton<GV>.Instance.TotalDestroyCancelAnims=21;
		
		// The first roll chooses ant2 or a mixed group. The second roll chooses which prefab fills
		// the group: ant0, ant1 or ant5.
		selectedAntNo=Random.Range(1,3);
		selectedSubAntNo=Random.Range(1,4);
		for (int i=0;i<Singleton<GV>.Instance.TotalDestroyCancelAnims;i++){
			if (selectedAntNo==1){
				Instantiate(ant2,new Vector3(0,0,0),Quaternion.identity).name="_"+(i+1);
			}
			else {
				if (selectedSubAntNo==1)
					Instantiate(ant0,new Vector3(0,0,0),Quaternion.identity).name="_"+(i+1);
				else if (selectedSubAntNo==2)
					Instantiate(ant1,new Vector3(0,0,0),Quaternion.identity).name="_"+(i+1);
				else if (selectedSubAntNo==3)
					Instantiate(ant5,new Vector3(0,0,0),Quaternion.identity).name="_"+(i+1);
			}
		}
		Instantiate(bee,new Vector3(0,0,0),Quaternion.identity).name="_"+(22);
		Instantiate(bee,new Vector3(0,0,0),Quaternion.identity).name="_"+(23);
		Instantiate(bee,new Vector3(0,0,0),Quaternion.identity).name="_"+(24);
	}
	
	/// <summary>
	/// Spawns 18 ants of one prefab at once, named "_1" to "_18". _x is picked beforehand as in
	/// M1_1.
	/// </summary>
	void M5_1(){
		print ("Phase 1 _ Move 5");
		Singleton<GV>.Instance.motion=5;
		move.text=""+Singleton<GV>.Instance.motion;
		Singleton<GV>.Instance.DestroyCancelAnimCount=0;
		Singleton<GV>.Instance.TotalDestroyCancelAnims=18;
		Singleton<GV>.Instance._x=Random.Range(-0.3f,0.31f);
		selectedAntNo=Random.Range(1,4);
		for (int i=0;i<Singleton<GV>.Instance.TotalDestroyCancelAnims;i++){
			if (selectedAntNo==1){
				Instantiate(ant0,new Vector3(0,0,0),Quaternion.identity).name="_"+(i+1);
			}
			else if (selectedAntNo==2){
				Instantiate(ant1,new Vector3(0,0,0),Quaternion.identity).name="_"+(i+1);
			}
			else if (selectedAntNo==3){
				Instantiate(ant5,new Vector3(0,0,0),Quaternion.identity).name="_"+(i+1);
			}
		}
	}
	
	void M6_1(){
		print ("Phase 1 _ Move 6");
		Singleton<GV>.Instance.motion=6;
		move.text=""+Singleton<GV>.Instance.motion;
		Singleton<GV>.Instance.DestroyCancelAnimCount=0;
		Singleton<GV>.Instance.TotalDestroyCancelAnims=18;
		selectedAntNo=Random.Range(1,4);
		StartCoroutine (CreatingAntsM6_1());
	}
	/// <summary>
	/// Steps i by 2 and spawns a pair each pass: i = 0, 2, ..., 16 gives 9 passes and 18 ants named
	/// 1 to 18, with spawnDelay(0.22) between pairs.
	/// </summary>
	IEnumerator CreatingAntsM6_1(){
		for (int i=0;i<Singleton<GV>.Instance.TotalDestroyCancelAnims;i+=2){
			if (selectedAntNo==1){
				Instantiate(ant0,new Vector3(0,0,0),Quaternion.identity).name=""+(i+1);
				Instantiate(ant0,new Vector3(0,0,0),Quaternion.identity).name=""+(i+2);
			}
			else if (selectedAntNo==2){
				Instantiate(ant1,new Vector3(0,0,0),Quaternion.identity).name=""+(i+1);
				Instantiate(ant1,new Vector3(0,0,0),Quaternion.identity).name=""+(i+2);
			}
			else if (selectedAntNo==3){
				Instantiate(ant5,new Vector3(0,0,0),Quaternion.identity).name=""+(i+1);
				Instantiate(ant5,new Vector3(0,0,0),Quaternion.identity).name=""+(i+2);
			}
			yield return new WaitForSeconds(spawnDelay(0.22f));
		}
	}
	
	void M7_1(){
		print ("Phase 1 _ Move 7");
		Singleton<GV>.Instance.motion=7;
		move.text=""+Singleton<GV>.Instance.motion;
		Singleton<GV>.Instance.cuurentSubbMotionState=GV.SubbMotionState.SubbMotionState_ViralCircular;
		Singleton<GV>.Instance.DestroyCancelAnimCount=0;
		Singleton<GV>.Instance.TotalDestroyCancelAnims=10;
		// _rotation becomes +6 or -6 with about even odds, since Random.value is a float from 0 to
		// 1. The same coin flip appears in most of the later moves.
		if (Random.value>0.5f)
			Singleton<GV>.Instance._rotation=6;
		else
			Singleton<GV>.Instance._rotation=-6;
		// Ten ant7 clones named 1 to 10, then a bee named 11.
		for (int i=0;i<Singleton<GV>.Instance.TotalDestroyCancelAnims;i++){
			Instantiate(ant7,new Vector3(0,0,0),Quaternion.identity).name=""+(i+1);
		}
		Instantiate(bee,new Vector3(0,0,0),Quaternion.identity).name=""+(11);
	}
	
	void M8_1(){
		print ("Phase 1 _ Move 8");
		Singleton<GV>.Instance.motion=8;
		move.text=""+Singleton<GV>.Instance.motion;
		Singleton<GV>.Instance.DestroyCancelAnimCount=0;
		Singleton<GV>.Instance.TotalDestroyCancelAnims=8;
		if (Random.value>0.5f)
			Singleton<GV>.Instance._rotation=6;
		else
			Singleton<GV>.Instance._rotation=-6;
		for (int i=0;i<Singleton<GV>.Instance.TotalDestroyCancelAnims;i++){
			Instantiate(ant6,new Vector3(0,0,0),Quaternion.identity).name=""+(i+1);
		}
	}
	
	void M9_1(){
		print ("Phase 1 _ Move 9");
		Singleton<GV>.Instance.motion=9;
		move.text=""+Singleton<GV>.Instance.motion;
		Singleton<GV>.Instance.DestroyCancelAnimCount=0;
		Singleton<GV>.Instance.TotalDestroyCancelAnims=3;
		
		if (Random.value>0.5f)
			Singleton<GV>.Instance._rotation=6;
		else
			Singleton<GV>.Instance._rotation=-6;
		// Runs 3 + 24 = 27 passes. i = 0 to 23 spawns bees named 1 to 24; i = 24 to 26 spawns ant0
		// named 25 to 27. Only those three ants match TotalDestroyCancelAnims.
		for (int i=0;i<Singleton<GV>.Instance.TotalDestroyCancelAnims+24;i++){
			if (i>23){
				Instantiate(ant0,new Vector3(0,0,0),Quaternion.identity).name=""+(i+1);
			}
			else{
				Instantiate(bee,new Vector3(0,0,0),Quaternion.identity).name=""+(i+1);
			}
		}
	}
	
	void M10_1(){
		print ("Phase 1 _ Move 10");
		Singleton<GV>.Instance.motion=10;
		move.text=""+Singleton<GV>.Instance.motion;
		Singleton<GV>.Instance.DestroyCancelAnimCount=0;
		Singleton<GV>.Instance.TotalDestroyCancelAnims=20;
		if (Random.value>0.5f)
			Singleton<GV>.Instance._rotation=6;
		else
			Singleton<GV>.Instance._rotation=-6;
		
		// Each of the 20 spawns flips its own coin between ant0 and ant1, so the mix differs from
		// run to run.
		for (int i=0;i<Singleton<GV>.Instance.TotalDestroyCancelAnims;i++){
			if (Random.value>0.5f)
				Instantiate(ant0,new Vector3(0,0,0),Quaternion.identity).name=""+(i+1);
			else
				Instantiate(ant1,new Vector3(0,0,0),Quaternion.identity).name=""+(i+1);
		}
		
	}
	
	void M11_1(){
		print ("Phase 1 _ Move 11");
		Singleton<GV>.Instance.motion=11;
		move.text=""+Singleton<GV>.Instance.motion;
		Singleton<GV>.Instance.DestroyCancelAnimCount=0;
		Singleton<GV>.Instance.TotalDestroyCancelAnims=7;
		Singleton<GV>.Instance._x=Random.Range(-0.3f,0.31f);
		if (Random.value>0.5f)
			Singleton<GV>.Instance._rotation=6;
		else
			Singleton<GV>.Instance._rotation=-6;
		selectedAntNo=Random.Range(1,4);
		// Naming trace: a bee "1" first. The loop bound is 7 - 2 + 9 = 14 with i = 0, 2, ..., 12.
		// When i % 4 == 0 (i = 0, 4, 8, 12) it spawns bee pairs (2,3), (6,7), (10,11), (14,15).
		// When i = 2, 6, 10 it spawns ant pairs (4,5), (8,9), (12,13). The final ant "16" brings
		// the ants to 7, equal to TotalDestroyCancelAnims.
		Instantiate(bee,new Vector3(0,0,0),Quaternion.identity).name="1";
		for (int i=0;i<Singleton<GV>.Instance.TotalDestroyCancelAnims-2+9;i+=2){
			if ((i%4)==0){
				Instantiate(bee,new Vector3(0,0,0),Quaternion.identity).name=""+(i+2);
				Instantiate(bee,new Vector3(0,0,0),Quaternion.identity).name=""+(i+3);
			}
			else if (selectedAntNo==1){
				Instantiate(ant0,new Vector3(0,0,0),Quaternion.identity).name=""+(i+2);
				Instantiate(ant0,new Vector3(0,0,0),Quaternion.identity).name=""+(i+3);
			}
			else if (selectedAntNo==2){
				Instantiate(ant1,new Vector3(0,0,0),Quaternion.identity).name=""+(i+2);
				Instantiate(ant1,new Vector3(0,0,0),Quaternion.identity).name=""+(i+3);
			}
			else if (selectedAntNo==3){
				Instantiate(ant5,new Vector3(0,0,0),Quaternion.identity).name=""+(i+2);
				Instantiate(ant5,new Vector3(0,0,0),Quaternion.identity).name=""+(i+3);
			}
		}
		if (selectedAntNo==1){
			Instantiate(ant0,new Vector3(0,0,0),Quaternion.identity).name=""+(16);
		}
		else if (selectedAntNo==2){
			Instantiate(ant1,new Vector3(0,0,0),Quaternion.identity).name=""+(16);
		}
		else if (selectedAntNo==3){
			Instantiate(ant5,new Vector3(0,0,0),Quaternion.identity).name=""+(16);
		}
	}
	
	void M12_1(){
		print ("Phase 1 _ Move 12");
		Singleton<GV>.Instance.motion=12;
		move.text=""+Singleton<GV>.Instance.motion;
		Singleton<GV>.Instance.DestroyCancelAnimCount=0;
		Singleton<GV>.Instance.TotalDestroyCancelAnims=5;
		
		if (Random.value>0.5f)
			Singleton<GV>.Instance._rotation=6;
		else
			Singleton<GV>.Instance._rotation=-6;
		// Picks ant3 for names up to 5 and ant4 beyond that, based on the 1-based spawn number.
		for (int i=0;i<Singleton<GV>.Instance.TotalDestroyCancelAnims;i++){
			if ((i+1)<=5){
				Instantiate(ant3,new Vector3(0,0,0),Quaternion.identity).name=""+(i+1);
			}
			else {
				Instantiate(ant4,new Vector3(0,0,0),Quaternion.identity).name=""+(i+1);
			}
		}
	}
	
	void M13_1(){
		print ("Phase 1 _ Move 13");
		Singleton<GV>.Instance.motion=13;
		move.text=""+Singleton<GV>.Instance.motion;
		Singleton<GV>.Instance.DestroyCancelAnimCount=0;
		Singleton<GV>.Instance.TotalDestroyCancelAnims=8;
		
		if (Random.value>0.5f)
			Singleton<GV>.Instance._rotation=6;
		else
			Singleton<GV>.Instance._rotation=-6;
		// Eight ant6 clones named 1 to 8. The setup matches M8_1.
		for (int i=0;i<Singleton<GV>.Instance.TotalDestroyCancelAnims;i++){
			Instantiate(ant6,new Vector3(0,0,0),Quaternion.identity).name=""+(i+1);
		}
	}
	
	void M14_1(){
		print ("Phase 1 _ Move 14");
		Singleton<GV>.Instance.motion=14;
		move.text=""+Singleton<GV>.Instance.motion;
		Singleton<GV>.Instance.DestroyCancelAnimCount=0;
		Singleton<GV>.Instance.TotalDestroyCancelAnims=6;
		
		if (Random.value>0.5f)
			Singleton<GV>.Instance._rotation=6;
		else
			Singleton<GV>.Instance._rotation=-6;
		selectedAntNo=Random.Range(1,4);
		// Six ants of the rolled prefab named 1 to 6, followed by a bee named 7.
		for (int i=0;i<Singleton<GV>.Instance.TotalDestroyCancelAnims;i++){
			if (selectedAntNo==1){
				Instantiate(ant0,new Vector3(0,0,0),Quaternion.identity).name=""+(i+1);
			}
			else if (selectedAntNo==2){
				Instantiate(ant1,new Vector3(0,0,0),Quaternion.identity).name=""+(i+1);
			}
			else if (selectedAntNo==3){
				Instantiate(ant5,new Vector3(0,0,0),Quaternion.identity).name=""+(i+1);
			}
		}
		Instantiate(bee,new Vector3(0,0,0),Quaternion.identity).name=""+(7);
		
	}
	
	void M15_1(){
		print ("Phase 1 _ Move 15");
		Singleton<GV>.Instance.motion=15;
		move.text=""+Singleton<GV>.Instance.motion;
		Singleton<GV>.Instance.cuurentSubbMotionState=GV.SubbMotionState.SubbMotionState_ViralThin;
		Singleton<GV>.Instance.DestroyCancelAnimCount=0;
		Singleton<GV>.Instance.TotalDestroyCancelAnims=5;
		// Uses a narrower _x range than the ant lines, -0.2 to 0.21, and spawns only bees.
		Singleton<GV>.Instance._x=Random.Range(-0.2f,0.21f);
		if (Random.value>0.5f)
			Singleton<GV>.Instance._rotation=6;
		else
			Singleton<GV>.Instance._rotation=-6;
		for (int i=0;i<Singleton<GV>.Instance.TotalDestroyCancelAnims;i++){
			Instantiate(bee,new Vector3(0,0,0),Quaternion.identity).name=""+(i+1);
		}
	}
	
	/// <summary>
	/// Three bee-and-ant pairs. The rolled prefab is ant0 or ant5.
	/// </summary>
	void M1_2(){
		print ("Phase 2 _ Move 1");
		Singleton<GV>.Instance.motion=1;
		move.text=""+Singleton<GV>.Instance.motion;
		Singleton<GV>.Instance.cuurentSubbMotionState=GV.SubbMotionState.SubbMotionState_ViralCircular;
		Singleton<GV>.Instance.DestroyCancelAnimCount=0;
		Singleton<GV>.Instance.TotalDestroyCancelAnims=3;
		Singleton<GV>.Instance._x=Random.Range(-0.2f,0.21f);
		if (Random.value>0.5f)
			Singleton<GV>.Instance._rotation=6;
		else
			Singleton<GV>.Instance._rotation=-6;
		selectedAntNo=Random.Range(1,3);
		StartCoroutine (CreatingAntsM1_2());
	}
	/// <summary>
	/// Each pass names its bee i + 1 and its ant i + 4, so bees are 1 to 3 and ants 4 to 6. The
	/// base gap is 2.24 s, scaled down by level.
	/// </summary>
	IEnumerator CreatingAntsM1_2(){
		for (int i=0;i<Singleton<GV>.Instance.TotalDestroyCancelAnims;i++){
			Instantiate(bee,new Vector3(0,0,0),Quaternion.identity).name=""+(i+1);
			if (selectedAntNo==1){
				Instantiate(ant0,new Vector3(0,0,0),Quaternion.identity).name=""+(i+4);
			}
			else if (selectedAntNo==2){
				Instantiate(ant5,new Vector3(0,0,0),Quaternion.identity).name=""+(i+4);
			}
			yield return new WaitForSeconds(spawnDelay(2.24f));
		}
	}
	
	void M2_2(){
		print ("Phase 2 _ Move 2");
		Singleton<GV>.Instance.motion=2;
		move.text=""+Singleton<GV>.Instance.motion;
		Singleton<GV>.Instance.cuurentSubbMotionState=GV.SubbMotionState.SubbMotionState_SineWaveFull;
		Singleton<GV>.Instance.DestroyCancelAnimCount=0;
		Singleton<GV>.Instance.TotalDestroyCancelAnims=19;
		// _x is kept in a very narrow range near 0 for the full-wave moves, compared with about
		// ±0.3 in phase 1.
		Singleton<GV>.Instance._x=Random.Range(-0.01f,0.011f);
		selectedAntNo=Random.Range(1,4);
		StartCoroutine (CreatingAntsM2_2());
	}
	IEnumerator CreatingAntsM2_2(){
		for (int i=0;i<Singleton<GV>.Instance.TotalDestroyCancelAnims;i++){
			if (selectedAntNo==1){
				Instantiate(ant0,new Vector3(0,0,0),Quaternion.identity);
			}
			else if (selectedAntNo==2){
				Instantiate(ant5,new Vector3(0,0,0),Quaternion.identity);
			}
			else if (selectedAntNo==3){
				Instantiate(ant1,new Vector3(0,0,0),Quaternion.identity);
			}
			yield return new WaitForSeconds(spawnDelay(0.24f));
		}
	}
	
	void M3_2(){
		print ("Phase 2 _ Move 3");
		Singleton<GV>.Instance.motion=3;
		move.text=""+Singleton<GV>.Instance.motion;
		Singleton<GV>.Instance.cuurentSubbMotionState=GV.SubbMotionState.SubbMotionState_ZicZacFull;
		Singleton<GV>.Instance.DestroyCancelAnimCount=0;
		Singleton<GV>.Instance.TotalDestroyCancelAnims=19;
		Singleton<GV>.Instance._x=Random.Range(-0.01f,0.011f);
		selectedAntNo=Random.Range(1,4);
		StartCoroutine (CreatingAntsM3_2());
	}
	IEnumerator CreatingAntsM3_2(){
		for (int i=0;i<Singleton<GV>.Instance.TotalDestroyCancelAnims;i++){
			if (selectedAntNo==1){
				Instantiate(ant0,new Vector3(0,0,0),Quaternion.identity);
			}
			else if (selectedAntNo==2){
				Instantiate(ant5,new Vector3(0,0,0),Quaternion.identity);
			}
			else if (selectedAntNo==3){
				Instantiate(ant1,new Vector3(0,0,0),Quaternion.identity);
			}
			yield return new WaitForSeconds(spawnDelay(0.24f));
		}
	}
	
	void M4_2(){
		print ("Phase 2 _ Move 4");
		Singleton<GV>.Instance.motion=4;
		move.text=""+Singleton<GV>.Instance.motion;
		Singleton<GV>.Instance.DestroyCancelAnimCount=0;
		// Same layout as M4_1 with 9 ants named "_1" to "_9" and a single bee "_10".
		Singleton<GV>.Instance.TotalDestroyCancelAnims=9;
		
		selectedAntNo=Random.Range(1,3);
		selectedSubAntNo=Random.Range(1,4);
		for (int i=0;i<Singleton<GV>.Instance.TotalDestroyCancelAnims;i++){
			if (selectedAntNo==1){
				Instantiate(ant2,new Vector3(0,0,0),Quaternion.identity).name="_"+(i+1);
			}
			else {
				if (selectedSubAntNo==1)
					Instantiate(ant0,new Vector3(0,0,0),Quaternion.identity).name="_"+(i+1);
				else if (selectedSubAntNo==2)
					Instantiate(ant1,new Vector3(0,0,0),Quaternion.identity).name="_"+(i+1);
				else if (selectedSubAntNo==3)
					Instantiate(ant5,new Vector3(0,0,0),Quaternion.identity).name="_"+(i+1);
			}
		}
		Instantiate(bee,new Vector3(0,0,0),Quaternion.identity).name="_"+(10);
	}
	
	void M5_2(){
		print ("Phase 2 _ Move 5");
		Singleton<GV>.Instance.motion=5;
		move.text=""+Singleton<GV>.Instance.motion;
		Singleton<GV>.Instance.DestroyCancelAnimCount=0;
		// Spawns 16 ant7 clones named 1 to 16, then a bee named 17.
		Singleton<GV>.Instance.TotalDestroyCancelAnims=16;
		selectedAntNo=Random.Range(1,3);
		selectedSubAntNo=Random.Range(1,4);
		for (int i=0;i<Singleton<GV>.Instance.TotalDestroyCancelAnims;i++){
			Instantiate(ant7,new Vector3(0,0,0),Quaternion.identity).name=""+(i+1);
		}
		Instantiate(bee,new Vector3(0,0,0),Quaternion.identity).name=""+(17);
	}
	
	/// <summary>
	/// Delegates to M1_1, so GV.motion and the move label show 1. All later phase-2 and phase-3
	/// entries below do the same.
	/// </summary>
	void M6_2(){
		print ("Phase 2 _ Move 6");
		M1_1();
	}
	
	void M7_2(){
		print ("Phase 2 _ Move 7");
		M1_1();
	}
	
	void M8_2(){
		print ("Phase 2 _ Move 8");
		M1_1();
	}
	
	void M9_2(){
		print ("Phase 2 _ Move 9");
		M1_1();
	}
	
	void M10_2(){
		print ("Phase 2 _ Move 10");
		M1_1();
	}
	
	void M1_3(){
		print ("Phase 3 _ Move 1");
		M1_1();
	}
	
	void M2_3(){
		print ("Phase 3 _ Move 2");
		M1_1();
	}
	
	void M3_3(){
		print ("Phase 3 _ Move 3");
		M1_1();
	}
	
	void M4_3(){
		print ("Phase 3 _ Move 4");
		M1_1();
	}
	
	void M5_3(){
		print ("Phase 3 _ Move 5");
		M1_1();
	}
	
	void M6_3(){
		print ("Phase 3 _ Move 6");
		M1_1();
	}
	
	void M7_3(){
		print ("Phase 3 _ Move 7");
		M1_1();
	}
	
	void M8_3(){
		print ("Phase 3 _ Move 8");
		M1_1();
	}
	
	void M9_3(){
		print ("Phase 3 _ Move 9");
		M1_1();
	}
	
	void M10_3(){
		print ("Phase 3 _ Move 10");
		M1_1();
	}
	
	/// <summary>
	/// Redraws the header score one digit sprite per decimal place, and saves a new high score
	/// under "classic_hscore" when GV.score beats the stored value. The save uses GV.score, not
	/// val. Each place is found by subtracting its next higher power of ten until it would go
	/// negative, then dividing. Trace for 1234: thousands 1234/1000 = 1; hundreds 1234 → 234 → 2;
	/// tens 1234 → 34 → 3; units → 4. Leading places stay hidden, and a negative val hides every
	/// digit.
	/// </summary>
	void DisplayScores(int val){
		if (Singleton<GV>.Instance.score>PlayerPrefs.GetInt("classic_hscore", 0))
		{
			PlayerPrefs.SetInt("classic_hscore",Singleton<GV>.Instance.score);
		}
		
		int digits=val;
		unitDIgit.SetActive(false);
		tenthDIgit.SetActive(false);
		hundredthDIgit.SetActive(false);
		thousandthDIgit.SetActive(false);
		// Only four places exist. The thousands sprite name is val/1000 as a whole.
		if (val>999){
			thousandthDIgit.SetActive(true);
			digits=val/1000;
			thousandthDIgit.GetComponent<UISprite>().spriteName=""+digits;
		}
		if (val>99){
			hundredthDIgit.SetActive(true);
			digits=val;
			while (digits-1000>-1)
				digits-=1000;
			digits/=100;
			hundredthDIgit.GetComponent<UISprite>().spriteName=""+digits;
		}
		if (val>9){
			tenthDIgit.SetActive(true);
			digits=val;
			while (digits-100>-1)
				digits-=100;
			digits/=10;
			tenthDIgit.GetComponent<UISprite>().spriteName=""+digits;
		}
		if (val>-1){
			unitDIgit.SetActive(true);
			digits=val;
			while (digits-10>-1)
				digits-=10;	
			unitDIgit.GetComponent<UISprite>().spriteName=""+digits;
		}
	}
	
	/// <summary>
	/// Same digit split as DisplayScores for the high-score readout. These sprite names carry a "_"
	/// prefix, such as "_7", and nothing is saved here.
	/// </summary>
	void DisplayHScores(int val){
		int digits=val;
		unitDIgitH.SetActive(false);
		tenthDIgitH.SetActive(false);
		hundredthDIgitH.SetActive(false);
		thousandthDIgitH.SetActive(false);
		if (val>999){
			thousandthDIgitH.SetActive(true);
			digits=val/1000;
			thousandthDIgitH.GetComponent<UISprite>().spriteName="_"+digits;
		}
		if (val>99){
			hundredthDIgitH.SetActive(true);
			digits=val;
			while (digits-1000>-1)
				digits-=1000;
			digits/=100;
			hundredthDIgitH.GetComponent<UISprite>().spriteName="_"+digits;
		}
		if (val>9){
			tenthDIgitH.SetActive(true);
			digits=val;
			while (digits-100>-1)
				digits-=100;
			digits/=10;
			tenthDIgitH.GetComponent<UISprite>().spriteName="_"+digits;
		}
		if (val>-1){
			unitDIgitH.SetActive(true);
			digits=val;
			while (digits-10>-1)
				digits-=10;	
			unitDIgitH.GetComponent<UISprite>().spriteName="_"+digits;
		}
	}
	
	/// <summary>
	/// Same digit split again for the player's final score on the game-over screen, with
	/// "_"-prefixed sprite names.
	/// </summary>
	void DisplayYScores(int val){
		int digits=val;
		unitDIgitY.SetActive(false);
		tenthDIgitY.SetActive(false);
		hundredthDIgitY.SetActive(false);
		thousandthDIgitY.SetActive(false);
		if (val>999){
			thousandthDIgitY.SetActive(true);
			digits=val/1000;
			thousandthDIgitY.GetComponent<UISprite>().spriteName="_"+digits;
		}
		if (val>99){
			hundredthDIgitY.SetActive(true);
			digits=val;
			while (digits-1000>-1)
				digits-=1000;
			digits/=100;
			hundredthDIgitY.GetComponent<UISprite>().spriteName="_"+digits;
		}
		if (val>9){
			tenthDIgitY.SetActive(true);
			digits=val;
			while (digits-100>-1)
				digits-=100;
			digits/=10;
			tenthDIgitY.GetComponent<UISprite>().spriteName="_"+digits;
		}
		if (val>-1){
			unitDIgitY.SetActive(true);
			digits=val;
			while (digits-10>-1)
				digits-=10;	
			unitDIgitY.GetComponent<UISprite>().spriteName="_"+digits;
		}
	}
	
	/// <summary>
	/// Shows the first val life icons. Any value outside 1 to 5 leaves them all hidden.
	/// </summary>
	void DisplayChances(int val){
		chance1.SetActive(false);
		chance2.SetActive(false);
		chance3.SetActive(false);
		chance4.SetActive(false);
		chance5.SetActive(false);
		if (val==1){
			chance1.SetActive(true);
			chance2.SetActive(false);
			chance3.SetActive(false);
			chance4.SetActive(false);
			chance5.SetActive(false);
		}
		else if (val==2){
			chance1.SetActive(true);
			chance2.SetActive(true);
			chance3.SetActive(false);
			chance4.SetActive(false);
			chance5.SetActive(false);
		}
		else if (val==3){
			chance1.SetActive(true);
			chance2.SetActive(true);
			chance3.SetActive(true);
			chance4.SetActive(false);
			chance5.SetActive(false);
		}
		else if (val==4){
			chance1.SetActive(true);
			chance2.SetActive(true);
			chance3.SetActive(true);
			chance4.SetActive(true);
			chance5.SetActive(false);
		}
		else if (val==5){
			chance1.SetActive(true);
			chance2.SetActive(true);
			chance3.SetActive(true);
			chance4.SetActive(true);
			chance5.SetActive(true);
		}
		print ("chances updated"+Singleton<GV>.Instance.chances);
		
		// Checks GV.chances, not val. ShowHeaderContent calls this with 3 while GV.chances is
		// already 3, so the two agree at start. Setting gameOver here lets Update handle it.
		if (Singleton<GV>.Instance.chances<=0){
			Singleton<GV>.Instance.gameOver=true;
			Header_PlayPause.SetActive(false);
			print ("GameOver Called");
		}
	}
	
	/// <summary>
	/// Moving gameOverr to x = 0, where it already sits, only acts as a real-time timer. The 0.5 s
	/// and 0.8 s tweens stagger the high-score and player-score panels. The digit sprites are
	/// filled in immediately so they are ready before either panel slides in.
	/// </summary>
	void ShowHighAndYourScore()
	{
		LeanTween.moveX(gameOverr,0,0.5f).setEase(LeanTweenType.easeOutBounce).setUseEstimatedTime(true).setOnComplete(ShowHighScores);
		LeanTween.moveX(gameOverr,0,0.8f).setEase(LeanTweenType.easeOutBounce).setUseEstimatedTime(true).setOnComplete(ShowYourScores);
		DisplayHScores(PlayerPrefs.GetInt("classic_hscore",0));
		DisplayYScores(Singleton<GV>.Instance.score);
	}
	void ShowHighScores()
	{
		// Slides the high-score panel to centre while the game-over banner leaves to the left with
		// an elastic ease.
		LeanTween.moveX(hScoree,0,2.2f).setEase(LeanTweenType.easeOutBounce).setUseEstimatedTime(true);
		LeanTween.moveX(gameOverr,-1.25f,3.2f).setEase(LeanTweenType.easeOutElastic).setUseEstimatedTime(true);
	}
	void ShowYourScores()
	{
		// When the player-score panel arrives, RemoveScores starts the exit sequence.
		LeanTween.moveX(yScoree,0,2.2f).setEase(LeanTweenType.easeOutBounce).setOnComplete(RemoveScores).setUseEstimatedTime(true);
	}
	
	/// <summary>
	/// Three timer tweens on the already-placed banner stagger the exit: high score leaves at 0.5
	/// s, player score at 0.8 s, and the scene reloads at 1.2 s.
	/// </summary>
	void RemoveScores()
	{
		LeanTween.moveX(gameOverr,-1.25f,0.5f).setEase(LeanTweenType.easeOutBounce).setOnComplete(RemoveHighScores).setUseEstimatedTime(true);
		LeanTween.moveX(gameOverr,-1.25f,0.8f).setEase(LeanTweenType.easeOutBounce).setOnComplete(RemoveYourScores).setUseEstimatedTime(true);;
		LeanTween.moveX(gameOverr,-1.25f,1.2f).setEase(LeanTweenType.easeOutBounce).setOnComplete(LoadLevelScene).setUseEstimatedTime(true);;
	}
	void RemoveHighScores()
	{
		LeanTween.moveX(hScoree,-1.25f,3.2f).setEase(LeanTweenType.easeOutElastic).setUseEstimatedTime(true);
	}
	void RemoveYourScores()
	{
		LeanTween.moveX(yScoree,-1.25f,3.2f).setEase(LeanTweenType.easeOutElastic).setUseEstimatedTime(true);
	}
	
	void LoadLevelScene()
	{
		// timeScale is global and survives a scene load, so it is restored to 1 before loading.
		// Otherwise the next scene would start frozen.
		Time.timeScale=1;
		Application.LoadLevel("levelScene");
	}
	
	/// <summary>
	/// Drops the five fruits over 3.4 s with a bounce. The basket tween alone carries Startgame, so
	/// the first move begins only after the drop. The board lands on its own tween with the same
	/// length and then shows the header.
	/// </summary>
	void AnimateFruitsAndBoard()
	{
		LeanTween.move(Fruit_RightStraw,new Vector3(0.5f,-1.2f,0f),3.4f).setEase(LeanTweenType.easeOutBounce);
		LeanTween.move(Fruit_LeftStraw,new Vector3(-0.5f,-1.1f,0f),3.4f).setEase(LeanTweenType.easeOutBounce);
		LeanTween.move(Fruit_FingerChips,new Vector3(-0.5f,-1f,0f),3.4f).setEase(LeanTweenType.easeOutBounce);
		LeanTween.move(Fruit_Cake,new Vector3(-0.2f,-1f,0f),3.4f).setEase(LeanTweenType.easeOutBounce);
		LeanTween.move(Fruit_Basket,new Vector3(0.2f,-1f,0f),3.4f).setEase(LeanTweenType.easeOutBounce).setOnComplete(Startgame);
		
		LeanTween.moveY(Header_Board,0.92f,3.4f).setEase(LeanTweenType.easeOutBounce).setOnComplete(ShowHeaderContent);
	}
	
	/// <summary>
	/// Activates all four digits, then DisplayScores(0) hides every digit except the units, so the
	/// header shows "0". The header starts with 3 life icons.
	/// </summary>
	void ShowHeaderContent()
	{
		Header_PlayPause.SetActive(true);
		unitDIgit.SetActive(true);
		tenthDIgit.SetActive(true);
		hundredthDIgit.SetActive(true);
		thousandthDIgit.SetActive(true);
		DisplayChances(3);
		DisplayScores(0);
	}
	
	/// <summary>
	/// Entry point for the first move, used as a tween completion callback.
	/// </summary>
	void Startgame()
	{
		StartNextMove();
	}
	
	/// <summary>
	/// Scales a base spawn gap by level: ×1 at level 1, ×0.68 at level 2, ×0.56 at level 3 and
	/// ×0.44 from level 4 on. For example, 2.24 s at level 4 becomes about 0.986 s.
	/// </summary>
	float spawnDelay(float val){
		if (Singleton<GV>.Instance.level==1)
			return val;
		if (Singleton<GV>.Instance.level==2)
			return val*0.68f;
		if (Singleton<GV>.Instance.level==3)
			return val*0.56f;
		return val*0.44f;
	}
	
	/// <summary>
	/// Places the level-up banner off the right edge at x = 1.25, then slides it to centre. All
	/// three stages use real time, so they run while timeScale is 0.
	/// </summary>
	void ShowLevelUpAnim()
	{
		tempVec3=levelUp.transform.position;
		tempVec3.x=1.25f;
		levelUp.transform.position=tempVec3;
		LeanTween.moveX(levelUp,0,2.2f).setEase(LeanTweenType.easeOutBounce).setUseEstimatedTime(true).setOnComplete(StayLevelUp);
	}
	
	void StayLevelUp()
	{
		// A 0.5 s tween to the position it already holds acts as a pause before the banner leaves.
		LeanTween.moveX(levelUp,0,0.5f).setEase(LeanTweenType.easeOutBounce).setUseEstimatedTime(true).setOnComplete(RemoveLevelUp);
		
	}
	
	void RemoveLevelUp()
	{
		LeanTween.moveX(levelUp,-1.25f,2.2f).setEase(LeanTweenType.easeOutBounce).setUseEstimatedTime(true).setOnComplete(LetTheGameStart);
		
	}
	
	/// <summary>
	/// End of the level-up chain. It sets the global time scale back to 1, so scaled-time gameplay
	/// and coroutine waits advance again.
	/// </summary>
	void LetTheGameStart()
	{
		Time.timeScale=1;
	}
}
