/*
 * Runs one play session of a smash game: it drops the menu props and header board into place, then
 * spawns creature prefabs on a timer and updates the score, high score and remaining chances,
 * which are drawn with digit and icon sprites. State is shared with other scripts through
 * Singleton<GV>.Instance, whose flags (updateScore, updateChaances, gameOver, showadsLevelUp)
 * Update polls every frame. Each spawn starts the next one, and the level rises after a set number
 * of ants. Game over freezes time and plays a chain of tweens whose completion callbacks show the
 * scores, hide them and reload "levelScene".
 */
using UnityEngine;
using System.Collections;

public class KidsController : MonoBehaviour {

    /// <summary>
    /// Prefabs for the four ant kinds; CreateAnt picks one of them at random on each non-bee spawn.
    /// </summary>
    public GameObject ant0;
    public GameObject ant1;
    public GameObject ant5;
    public GameObject ant7;

    public GameObject bee;


    /// <summary>
    /// Sprite objects for the live score's thousands, hundreds, tens and units digits, filled by
    /// DisplayScores with sprite names "0" to "9".
    /// </summary>
    public GameObject unitDIgit;
    public GameObject tenthDIgit;
    public GameObject hundredthDIgit;
    public GameObject thousandthDIgit;
    
    
    /// <summary>
    /// Digit sprites for the high score on the game-over panel; DisplayHScores names them with a
    /// "_" prefix, so they use a different sprite set from the live score.
    /// </summary>
    public GameObject unitDIgitH;
    public GameObject tenthDIgitH;
    public GameObject hundredthDIgitH;
    public GameObject thousandthDIgitH;


    /// <summary>
    /// Digit sprites for this round's final score on the game-over panel, filled the same way as
    /// the high-score digits.
    /// </summary>
    public GameObject unitDIgitY;
    public GameObject tenthDIgitY;
    public GameObject hundredthDIgitY;
    public GameObject thousandthDIgitY;
    
    
    
    
    public GameObject Fruit_RightStraw;
    public GameObject Fruit_LeftStraw;
    public GameObject Fruit_FingerChips;
    public GameObject Fruit_Cake;
    public GameObject Fruit_Basket;
    public GameObject Header_Board;
    
    public GameObject Header_PlayPause;
    /// <summary>
    /// Chance icons; DisplayChances shows the first N of them for N chances, from 1 to 5.
    /// </summary>
    public GameObject chance1;
    public GameObject chance2;
    public GameObject chance3;
    public GameObject chance4;
    public GameObject chance5;
    
    public GameObject levelUp;
    public GameObject gameOverr;
    public GameObject hScoree;
    public GameObject yScoree;

    public GameObject LifeBonus;
    
    public UILabel level;

    
    Vector3 tempVec3;
    Vector3 previousPoint;
    /// <summary>
    /// antsCreated counts ants spawned in the current level and goes back to 0 on level up.
    /// totalAntsOnScreen is the cap check for spawning: CreateAnt raises it and each DisplayScores
    /// or DisplayChances call lowers it.
    /// </summary>
    int antsCreated = 0;
    int totalAntsOnScreen = 0;
    
    
    //Level parameters
    int antsToCreate;
    /// <summary>
    /// possibleAnts caps totalAntsOnScreen, beePercentage is the chance out of 100 that a spawn is
    /// a bee, and createNewAntAfterHowMuchTime is the delay in seconds between spawn attempts.
    /// </summary>
    int possibleAnts;
    int beePercentage;
    float createNewAntAfterHowMuchTime;


    //Rate string
    string rateText = "If you enjoy playing Xmas Smashing, please take a moment to rate it. Thank you for your support!";
    string rateUrl = "market://details?id=com.weldavex.xmassmashing";
    

    void Start() 
    {
        // Resets the shared round state. Chances start at 3, which matches the DisplayChances(3)
        // call in ShowHeaderContent.
        Singleton<GV>.Instance.level = 1;
        level.text = "" + Singleton<GV>.Instance.level;
        Singleton<GV>.Instance.chances = 3;
        Singleton<GV>.Instance.score = 0;
        Singleton<GV>.Instance.gameOver= false;
        Singleton<GV>.Instance.BonusOrChanceInProgress = false;

        Singleton<GV>.Instance.showadsLevelUp  = false;
        Singleton<GV>.Instance.showads = false;

        // DisplayScores lowers totalAntsOnScreen, so the counters are reset only after this call.
        DisplayScores(0);

        antsCreated = 0;
        totalAntsOnScreen = 0;
        previousPoint = Vector3.zero;

        LevelParamsInitialization();


        //Initial positions of menu items
        Fruit_RightStraw.transform.position = new Vector3(-0.5f, 1.8f, 0f);
        Fruit_LeftStraw.transform.position = new Vector3(0.5f, 1.8f, 0f);

        Fruit_FingerChips.transform.position = new Vector3(-0.5f, 1.4f, 0f);
        Fruit_Cake.transform.position = new Vector3(-0.2f, 2f, 0f);
        Fruit_Basket.transform.position = new Vector3(0.2f, 2f, 0f);

        Header_Board.transform.position = new Vector3(0f, 1.2f, 0f);

        
        // The header content stays hidden until the board has landed; ShowHeaderContent turns it
        // back on.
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

    void Update() 
    {
        // Each flag is cleared before it is acted on, so every request is handled exactly once
        // even though Update runs every frame.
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

        // Game over sets Time.timeScale to 0 to freeze the scene. The tweens from here on use
        // setUseEstimatedTime(true), so they run on real time and still move while time is frozen.
        if(Singleton<GV>.Instance.gameOver)
        {
            Singleton<GV>.Instance.gameOver = false;
            Singleton<GV>.Instance.MakeVibrations();
            Time.timeScale = 0;
            Singleton<GV>.Instance.showadsAtGameOver = true;
            LeanTween.moveX(gameOverr, 0f, 2.2f).setEase(LeanTweenType.easeOutBounce).setUseEstimatedTime(true).setOnComplete(ShowHighAndYourScore);
        }

        if(Singleton<GV>.Instance.showadsLevelUp)
        {
            Singleton<GV>.Instance.showadsLevelUp = false;      
            ShowLevelUpAnim();
        }
    }

    void ShowHighAndYourScore()
    {
        // gameOverr is already at x 0, so these two tweens move nothing and serve only as timers.
        // ShowHighScores fires after 0.5 s and ShowYourScores after 0.8 s, so the two panels slide
        // in one after the other.
        LeanTween.moveX(gameOverr, 0, 0.5f).setEase(LeanTweenType.easeOutBounce).setUseEstimatedTime(true).setOnComplete(ShowHighScores);
        LeanTween.moveX(gameOverr, 0, 0.8f).setEase(LeanTweenType.easeOutBounce).setUseEstimatedTime(true).setOnComplete(ShowYourScores);
        // The high score is read from PlayerPrefs, and 0 is used when the key has never been
        // saved.
        DisplayHScores(PlayerPrefs.GetInt("kids_hscore", 0));
        DisplayYScores(Singleton<GV>.Instance.score);
    }

    void ShowHighScores()
    {
        LeanTween.moveX(hScoree, 0f, 2.2f).setEase(LeanTweenType.easeOutBounce).setUseEstimatedTime(true);
        LeanTween.moveX(gameOverr, -1.25f, 3.2f).setEase(LeanTweenType.easeOutElastic).setUseEstimatedTime(true);
    }

    void ShowYourScores()
    {
        // The final-score panel is the last to arrive, so its completion starts the teardown in
        // RemoveScores.
        LeanTween.moveX(yScoree, 0f, 2.2f).setEase(LeanTweenType.easeOutBounce).setOnComplete(RemoveScores).setUseEstimatedTime(true);
    }

    void RemoveScores()
    {       
        // The same timer trick as in ShowHighAndYourScore: the three durations run the high-score
        // removal at 0.5 s, the final-score removal at 0.8 s and the scene reload at 1.2 s.
        LeanTween.moveX(gameOverr, -1.25f, 0.5f).setEase(LeanTweenType.easeOutBounce).setOnComplete(RemoveHighScores).setUseEstimatedTime(true);
        LeanTween.moveX(gameOverr, -1.25f, 0.8f).setEase(LeanTweenType.easeOutBounce).setOnComplete(RemoveYourScores).setUseEstimatedTime(true);
        LeanTween.moveX(gameOverr, -1.25f, 1.2f).setEase(LeanTweenType.easeOutBounce).setOnComplete(LoadLevelScene).setUseEstimatedTime(true);
    }

    void RemoveHighScores()
    {
        LeanTween.moveX(hScoree, -1.25f, 3.2f).setEase(LeanTweenType.easeOutElastic).setUseEstimatedTime(true);
    }

    void RemoveYourScores()
    {
        LeanTween.moveX(yScoree, -1.25f, 3.2f).setEase(LeanTweenType.easeOutElastic).setUseEstimatedTime(true);
    }

    void LoadLevelScene()
    {
        // Time is unfrozen before the load so the reloaded scene does not start with timeScale 0.
        Time.timeScale = 1;
        Application.LoadLevel("levelScene");
    }

    void DisplayScores(int val)
    {
        // Every score refresh takes one off the on-screen count, which frees a spawn slot in
        // CreateAnt.
        totalAntsOnScreen--;

        // The high score is compared with the shared score, not with val, and is saved as soon as
        // the score passes it.
        if(Singleton<GV>.Instance.score > PlayerPrefs.GetInt("kids_hscore", 0))
        {
            PlayerPrefs.SetInt("kids_hscore", Singleton<GV>.Instance.score);
        }

        // Digits are found by repeated subtraction. For val 1234: the thousands digit is 1234/1000
        // = 1; taking away 1000s leaves 234, and 234/100 = 2; taking away 100s leaves 34, and
        // 34/10 = 3; taking away 10s leaves 4. Leading digits stay hidden, so 42 shows only the
        // tens and units.
        int tmp = val;
        unitDIgit.SetActive(false);
        tenthDIgit.SetActive(false);
        hundredthDIgit.SetActive(false);
        thousandthDIgit.SetActive(false);

        if(val>999){
            thousandthDIgit.SetActive(true);
            tmp = val/1000;
            thousandthDIgit.GetComponent<UISprite>().spriteName = "" + tmp;
        }
        if(val>99){
            hundredthDIgit.SetActive(true);
            tmp = val;
            while((tmp - 1000) > -1){
                tmp = tmp - 1000;
            }
            tmp = tmp/100;
            hundredthDIgit.GetComponent<UISprite>().spriteName = "" + tmp;
        }
        if(val>9){
            tenthDIgit.SetActive(true);
            tmp = val;
            while((tmp - 100) > -1){
                tmp = tmp - 100;
            }
            tmp = tmp/10;
            tenthDIgit.GetComponent<UISprite>().spriteName = "" + tmp;
        }
        // The units digit is shown for any value of 0 or more, so a score of 0 displays a single
        // "0".
        if(val>-1){
            unitDIgit.SetActive(true);            
            tmp = val;
            while((tmp - 10) > -1){
                tmp = tmp - 10;
            }
            unitDIgit.GetComponent<UISprite>().spriteName = "" + tmp;
        }
    }

    void DisplayHScores(int val)
    {
        // Same digit split as DisplayScores, but it does not touch totalAntsOnScreen or the saved
        // high score.
        int tmp = val;
        unitDIgitH.SetActive(false);
        tenthDIgitH.SetActive(false);
        hundredthDIgitH.SetActive(false);
        thousandthDIgitH.SetActive(false);

        if(val>999){
            thousandthDIgitH.SetActive(true);
            tmp = val/1000;
            thousandthDIgitH.GetComponent<UISprite>().spriteName = "_" + tmp;
        }
        if(val>99){
            hundredthDIgitH.SetActive(true);
            tmp = val;
            while((tmp - 1000) > -1){
                tmp = tmp - 1000;
            }
            tmp = tmp/100;
            hundredthDIgitH.GetComponent<UISprite>().spriteName = "_" + tmp;
        }
        if(val>9){
            tenthDIgitH.SetActive(true);
            tmp = val;
            while((tmp - 100) > -1){
                tmp = tmp - 100;
            }
            tmp = tmp/10;
            tenthDIgitH.GetComponent<UISprite>().spriteName = "_" + tmp;
        }
        if(val>-1){
            unitDIgitH.SetActive(true);            
            tmp = val;
            while((tmp - 10) > -1){
                tmp = tmp - 10;
            }
            unitDIgitH.GetComponent<UISprite>().spriteName = "_" + tmp;
        }
    }

    void DisplayYScores(int val)
    {
        // Same digit split as DisplayHScores, applied to the final-score digits.
        int tmp = val;
        unitDIgitY.SetActive(false);
        tenthDIgitY.SetActive(false);
        hundredthDIgitY.SetActive(false);
        thousandthDIgitY.SetActive(false);

        if(val>999){
            thousandthDIgitY.SetActive(true);
            tmp = val/1000;
            thousandthDIgitY.GetComponent<UISprite>().spriteName = "_" + tmp;
        }
        if(val>99){
            hundredthDIgitY.SetActive(true);
            tmp = val;
            while((tmp - 1000) > -1){
                tmp = tmp - 1000;
            }
            tmp = tmp/100;
            hundredthDIgitY.GetComponent<UISprite>().spriteName = "_" + tmp;
        }
        if(val>9){
            tenthDIgitY.SetActive(true);
            tmp = val;
            while((tmp - 100) > -1){
                tmp = tmp - 100;
            }
            tmp = tmp/10;
            tenthDIgitY.GetComponent<UISprite>().spriteName = "_" + tmp;
        }
        if(val>-1){
            unitDIgitY.SetActive(true);            
            tmp = val;
            while((tmp - 10) > -1){
                tmp = tmp - 10;
            }
            unitDIgitY.GetComponent<UISprite>().spriteName = "_" + tmp;
        }
    }

    void DisplayChances(int val)
    {
        // Like DisplayScores, every chances refresh also takes one off the on-screen count.
        totalAntsOnScreen--;

        chance1.SetActive(false);
        chance2.SetActive(false);
        chance3.SetActive(false);
        chance4.SetActive(false);
        chance5.SetActive(false);
        // Only values from 1 to 5 light icons. Any other value, 0 included, leaves all five hidden
        // after the reset above.
        if(val == 1)
        {
            chance1.SetActive(true);
            chance2.SetActive(false);
            chance3.SetActive(false);
            chance4.SetActive(false);
            chance5.SetActive(false);
        }
        else if(val == 2)
        {
            chance1.SetActive(true);
            chance2.SetActive(true);
            chance3.SetActive(false);
            chance4.SetActive(false);
            chance5.SetActive(false);
        }
        else if(val == 3)
        {
            chance1.SetActive(true);
            chance2.SetActive(true);
            chance3.SetActive(true);
            chance4.SetActive(false);
            chance5.SetActive(false);
        }
        else if(val == 4)
        {
            chance1.SetActive(true);
            chance2.SetActive(true);
            chance3.SetActive(true);
            chance4.SetActive(true);
            chance5.SetActive(false);
        }
        else if(val == 5)
        {
            chance1.SetActive(true);
            chance2.SetActive(true);
            chance3.SetActive(true);
            chance4.SetActive(true);
            chance5.SetActive(true);
        }

        // The game-over check reads the shared chances rather than val. It only sets the flag;
        // Update handles it on its next frame.
        if(Singleton<GV>.Instance.chances <= 0)
        {
            Singleton<GV>.Instance.gameOver = true;
            Header_PlayPause.SetActive(false);
        }
    }

    void AnimateFruitsAndBoard()
    {
        // All the drop tweens last 3.4 s. The basket's completion starts spawning and the board's
        // completion shows the header, so play begins at about the same moment the header appears.
        LeanTween.move(Fruit_RightStraw, new Vector3(0.5f, -1.20f, 0f), 3.4f).setEase(LeanTweenType.easeOutBounce);
        LeanTween.move(Fruit_LeftStraw, new Vector3(-0.5f, -1.10f, 0f), 3.4f).setEase(LeanTweenType.easeOutBounce);
        
        LeanTween.move(Fruit_FingerChips, new Vector3(-0.5f, -1.0f, 0f), 3.4f).setEase(LeanTweenType.easeOutBounce);
        LeanTween.move(Fruit_Cake, new Vector3(-0.2f, -1.0f, 0f), 3.4f).setEase(LeanTweenType.easeOutBounce);
        LeanTween.move(Fruit_Basket, new Vector3(0.2f, -1f, 0f), 3.4f).setEase(LeanTweenType.easeOutBounce).setOnComplete(Startgame);

        LeanTween.moveY(Header_Board, 0.92f, 3.4f).setEase(LeanTweenType.easeOutBounce).setOnComplete(ShowHeaderContent);
    }

    void ShowHeaderContent()
    {
        // All four score digits are switched on here, and DisplayScores(0) then hides every digit
        // except the units.
        Header_PlayPause.SetActive(true);
        
        unitDIgit.SetActive(true);
        tenthDIgit.SetActive(true);
        hundredthDIgit.SetActive(true);
        thousandthDIgit.SetActive(true);
        
        // These lower totalAntsOnScreen twice, once through DisplayChances and once through
        // DisplayScores, so it is reset after them, before the first creature comes.
        DisplayChances(3);
        DisplayScores(0);
        totalAntsOnScreen = 0;
    }


    void Startgame()
    {        
        // Starts one spawn cycle. CreateAnt calls back here when it ends, so spawning continues as
        // a chain of short coroutines, one per spawn attempt.
        StartCoroutine(CreateAnt());
    }

    IEnumerator CreateAnt()
    {
        yield return new WaitForSeconds(createNewAntAfterHowMuchTime);
        // When the cap is reached this tick spawns nothing, but the chain still continues below.
        if(totalAntsOnScreen < possibleAnts)
        {
            // The bee test comes first, and a bee does not count toward antsCreated or
            // totalAntsOnScreen. For example, at level 1 beePercentage is 12, so Random.value
            // below 0.12 spawns a bee.
            if(Random.value < (beePercentage/100f))//Bee is created
            {
                Instantiate(bee, new Vector3(0, 0, 0), Quaternion.identity);
            }
            else{
                // The integer Random.Range excludes its upper bound, so this gives 1 to 4, one
                // value for each ant prefab.
                int tmp = Random.Range(1, 5);
                if(tmp == 1)
                {
                    Instantiate(ant0, new Vector3(0, 0, 0), Quaternion.identity);
                }
                else if(tmp == 2)
                {
                    Instantiate(ant1, new Vector3(0, 0, 0), Quaternion.identity);
                }
                else if(tmp == 3)
                {
                    Instantiate(ant5, new Vector3(0, 0, 0), Quaternion.identity);
                }
                else if(tmp == 4)
                {
                    Instantiate(ant7, new Vector3(0, 0, 0), Quaternion.identity);
                }
                antsCreated++;
                totalAntsOnScreen++;

                 // Level up is checked before the bonus roll. Level 1 needs 30 ants, which is a
                 // multiple of 5, and on that spawn the level-up branch runs instead of a bonus
                 // roll.
                 if(antsCreated == antsToCreate)
                    {
                        //Next level
                        Singleton<GV>.Instance.level++;

                        level.text = "" + Singleton<GV>.Instance.level;
                        antsCreated = 0;                    
                        LevelParamsInitialization();
                        
                        Singleton<GV>.Instance.showads = true;
                    }else if(antsCreated % 5 == 0 && !Singleton<GV>.Instance.BonusOrChanceInProgress)
                    {
                        InstantiateLifeOrBonus();
                    }
            }
        }
        Startgame();
    }

    
    void LevelParamsInitialization()
    {
        //Calculate no of ants to create for level
        antsToCreate = 20 + (Singleton<GV>.Instance.level*10);        

        possibleAnts = 3 + Singleton<GV>.Instance.level * 2;

        beePercentage = 10 + Singleton<GV>.Instance.level*2;
        if(beePercentage>20)
            beePercentage = 20;

        createNewAntAfterHowMuchTime = 1f;
    }

    void InstantiateLifeOrBonus()
    {
        // p runs from 1 to 100, so p<80 chooses the score-bonus branch 79% of the time; the other
        // 21% goes to the life branch.
        int p = Random.Range(1, 101);
        if(p<80)
        {
            int tmp = Random.Range(1, 101);

            //Show life or bonus for + score
            if(Singleton<GV>.Instance.level == 1 && tmp<16)
            {
                // Random.Range(1, 3) gives 1 or 2, so FIVE and TEN are equally likely.
                int level1Bonus = Random.Range(1, 3);
                if(level1Bonus > 1)
                {
                    Singleton<GV>.Instance.cuurentLifeBonusType = GV.LifeBonusType.FIVE;
                    Instantiate(LifeBonus, new Vector3(0, 0, 0), Quaternion.identity);
                    Singleton<GV>.Instance.BonusOrChanceInProgress = true;
                }
                else
                {
                    Singleton<GV>.Instance.cuurentLifeBonusType = GV.LifeBonusType.TEN;
                    Instantiate(LifeBonus, new Vector3(0, 0, 0), Quaternion.identity);
                    Singleton<GV>.Instance.BonusOrChanceInProgress = true;
                }                
            }
            else if(Singleton<GV>.Instance.level == 2 && tmp<20)
            {
                int level2Bonus = Random.Range(1, 3);
                if(level2Bonus > 1)
                {//Probability of 25
                    Singleton<GV>.Instance.cuurentLifeBonusType = GV.LifeBonusType.TWENTYFIVE;
                    Instantiate(LifeBonus, new Vector3(0, 0, 0), Quaternion.identity);
                    Singleton<GV>.Instance.BonusOrChanceInProgress = true;
                }
                else
                {//Probability of 50
                    Singleton<GV>.Instance.cuurentLifeBonusType = GV.LifeBonusType.FIFTY;
                    Instantiate(LifeBonus, new Vector3(0, 0, 0), Quaternion.identity);
                    Singleton<GV>.Instance.BonusOrChanceInProgress = true;
                }                    
            }

            //25, 50, 100
            else if(Singleton<GV>.Instance.level > 2 && tmp<26)
            {
                // Random.Range(1, 4) gives 1, 2 or 3, so each of the three bonus types has a
                // one-in-three chance.
                int level3Bonus = Random.Range(1, 4);
                if(level3Bonus == 1)
                {//Probability of 25
                    Singleton<GV>.Instance.cuurentLifeBonusType = GV.LifeBonusType.TWENTYFIVE;
                    Instantiate(LifeBonus, new Vector3(0, 0, 0), Quaternion.identity);
                    Singleton<GV>.Instance.BonusOrChanceInProgress = true;
                }
                else if(level3Bonus == 2)
                {//Probability of 50
                    Singleton<GV>.Instance.cuurentLifeBonusType = GV.LifeBonusType.FIFTY;
                    Instantiate(LifeBonus, new Vector3(0, 0, 0), Quaternion.identity);
                    Singleton<GV>.Instance.BonusOrChanceInProgress = true;
                }
                else if(level3Bonus == 3)
                {//Probability of 100
                    Singleton<GV>.Instance.cuurentLifeBonusType = GV.LifeBonusType.HUNDRED;
                    Instantiate(LifeBonus, new Vector3(0, 0, 0), Quaternion.identity);
                    Singleton<GV>.Instance.BonusOrChanceInProgress = true;
                }
            }            
        }
        else
        {
            int tmp = Random.Range(1, 101);
            // The fewer chances remain, the likelier a life: 10% at 4 chances, 20% at 3, 30% at 2
            // and 40% at 1, and none at 5. For example, with 3 chances the overall odds on a bonus
            // tick are about 0.21 × 0.20 = 4.2%.
            if(Singleton<GV>.Instance.chances == 4 && tmp<11)
            {
                Singleton<GV>.Instance.cuurentLifeBonusType = GV.LifeBonusType.LIFE;
                Instantiate(LifeBonus, new Vector3(0, 0, 0), Quaternion.identity);
                Singleton<GV>.Instance.BonusOrChanceInProgress = true;
            }
            else if(Singleton<GV>.Instance.chances == 3 && tmp<21)
            {
                Singleton<GV>.Instance.cuurentLifeBonusType = GV.LifeBonusType.LIFE;
                Instantiate(LifeBonus, new Vector3(0, 0, 0), Quaternion.identity);
                Singleton<GV>.Instance.BonusOrChanceInProgress = true;
            }
            else if(Singleton<GV>.Instance.chances == 2 && tmp<31)
            {
                Singleton<GV>.Instance.cuurentLifeBonusType = GV.LifeBonusType.LIFE;
                Instantiate(LifeBonus, new Vector3(0, 0, 0), Quaternion.identity);
                Singleton<GV>.Instance.BonusOrChanceInProgress = true;
            }
            else if(Singleton<GV>.Instance.chances == 1 && tmp<41)
            {
                Singleton<GV>.Instance.cuurentLifeBonusType = GV.LifeBonusType.LIFE;
                Instantiate(LifeBonus, new Vector3(0, 0, 0), Quaternion.identity);
                Singleton<GV>.Instance.BonusOrChanceInProgress = true;
            }
        }
    }

    void ShowLevelUpAnim()
    {
        // The banner is first placed off to the right at x 1.25, then slides in to 0.
        tempVec3 = levelUp.transform.position;
        tempVec3.x = 1.25f;
        levelUp.transform.position = tempVec3;
        LeanTween.moveX(levelUp, 0f, 2.2f).setEase(LeanTweenType.easeOutBounce).setUseEstimatedTime(true).setOnComplete(StayLevelUp);
    }

    void StayLevelUp()
    {
        // Another tween to the position the banner already holds, used as a 0.5 s hold before it
        // slides out.
        LeanTween.moveX(levelUp, 0f, 0.5f).setEase(LeanTweenType.easeOutBounce).setUseEstimatedTime(true).setOnComplete(RemoveLevelUp);
    }
    void RemoveLevelUp()
    {
        LeanTween.moveX(levelUp, -1.25f, 2.2f).setEase(LeanTweenType.easeOutBounce).setUseEstimatedTime(true).setOnComplete(LetTheGameStart);
    }
    void LetTheGameStart()
    {
        // Time.timeScale goes back to 1 only once the level-up banner has fully left the screen.
        Time.timeScale = 1;
    }
}
