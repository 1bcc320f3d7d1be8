/*
 * Holds the game's shared state as public fields, which other scripts reach through
 * Singleton<GV>.Instance. Several booleans are handshake flags: one script raises updateScore,
 * updateChaances or initiateNextMove, and another is expected to act on it. Level, chances and
 * score drive the ant scripts' speeds, kill counts and lives.
 */
using UnityEngine;
public class GV:Singleton<GV>
{
    #region TutorialConditions
    public int phase = 1;
    #endregion TutorialConditions
    /// <summary>
    /// Raised by the shown ant scripts when an ant leaves at the bottom, and by the big ant when it
    /// is killed.
    /// </summary>
    public bool initiateNextMove;
    public int DestroyCancelAnimCount;
    public int TotalDestroyCancelAnims;
    public float _x;
    //for x of source
    public float _Bx;
    //for x of big ant
    public float _By;
    //for y of big ant
    public float _rotation;
    //for leder ant rotation
    public float __ax;//spawn point on the advance circle
    public float __ay;
    public bool sundiJustPressed;
    public bool popupInProgress;
    public int score;
    public bool updateScore;
    public bool updateChaances;
    public bool gameOver;
    public enum SubbMotionState
    {
        SubbMotionState_ViralThin,
        SubbMotionState_ViralCircular,

        SubbMotionState_SineWaveQuater,
        SubbMotionState_SineWaveHalf,
        SubbMotionState_SineWaveFull,

        SubbMotionState_ZicZacQater,
        SubbMotionState_ZicZacHalf,
        SubbMotionState_ZicZacFull,

        SubbMotionState_None,
    }
    public enum MotionState
    {
        MotionState_RoundClockStatic,
        MotionState_Viral,
        MotionState_SineWave,
        MotionState_ZicZac,
        MotionState_HalfClock,
        MotionState_Straight,
        MotionState_Square,
        MotionState_ForwardBoost,
        MotionState_ForwardReverseBoost,
        MotionState_TelePort,
        MotionState_Diagonal,
        MotionState_BeeStickWithAnt,
            MotionState_None,
    }

    public enum LifeBonusType
    {
        FIVE,
        TEN,
        TWENTYFIVE,
        FIFTY,
        HUNDRED,
        LIFE,
        NONE
    }

    public bool BigAntInProgress;//true on big ant and false
    public bool BonusOrChanceInProgress;

    public MotionState cuurentMotionState;
    public SubbMotionState cuurentSubbMotionState = SubbMotionState.SubbMotionState_None;
    public LifeBonusType cuurentLifeBonusType
        = LifeBonusType.NONE;

    public int motion = 1;
    /// <summary>
    /// Starts at 1. The shown ant scripts take their fall speeds, swing times and big-ant tap
    /// counts from it, and for fall speed they treat any level above 10 as 10.
    /// </summary>
    public int level =  1;

    public bool showads;
    public bool showadsAtGameOver;
    public bool showlead;
    public bool showadsShow;
    public bool showadsHide;
    public bool showadsLevelUp;

    /// <summary>
    /// Lives left; decremented when a big ant or a non-bee creature reaches the bottom.
    /// </summary>
    public int chances = 3;

    public void ReInitializeClassic()
    {
    }
    public void MakeVibrations()
    {
        Handheld.Vibrate();
    }
    #region levelStatus
    public bool Level_Start;
    public bool Level_Scores;
    public bool Level_Quit;
    public bool Level_Kids;
    public bool Level_Classic;
    public bool Level_Advance;
    public bool Level_Menu;
    #endregion levelStatus

    public enum MyEvents
    {
        BottomReached,
        DestroyAllAntsOnBoard,
        CallNextMove,

        /// <summary>
        /// As the last member, its value of 3 equals the number of events before it.
        /// </summary>
        LENGTH
    }
    public bool isPlaying=true;
}
