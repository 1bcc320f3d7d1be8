/*
 * Drives a large ant that zigzags down the screen and takes several taps to kill. Start puts it at
 * the top center, and StartAnim then starts LeanTween tweens: a long value tween whose per-frame
 * callback turns the sprite toward its motion, a downward move, and a horizontal swing between x
 * -0.44 and 0.44 that HMSZicZacMoveLeft and HMSZicZacMoveRight keep going. Each tap scores a point
 * and either may spawn a smaller ant or, at the level's tap count, freezes the ant and later
 * destroys it. If the ant reaches the bottom instead, the player loses a chance. Either ending
 * sets initiateNextMove in the shared GV state.
 */
using UnityEngine;
using System.Collections;

public class BigAntMovement : MonoBehaviour
{
    private Vector3 tempVec3;
    private Vector3 previousPoint;
    /// <summary>
    /// Taps counted so far; the kill comes at 5, 8, 11 or 14 taps depending on the level.
    /// </summary>
    private int tapCount;
    public AudioSource killSound;
    public GameObject ant0, ant5;
	// Use this for initialization
	void Start () {
	    tapCount = 0;
        tempVec3 = transform.position;
        tempVec3.x = 0;
        tempVec3.y = 1.6f;
        transform.position = tempVec3;
        // Position is set first because StartAnim derives the fall time from the current y.
        StartAnim();
	}
	
    /// <summary>
    /// Runs only when the fall tween completes; a killed ant has its tweens cancelled first, so it
    /// never gets here.
    /// </summary>
    private void MSBigAntCompletingMotion()
    {
        Singleton<GV>.Instance.chances--;
        Singleton<GV>.Instance.updateChaances = true;
        Singleton<GV>.Instance.MakeVibrations();
        Destroy(gameObject);
        Singleton<GV>.Instance.initiateNextMove = true;
    }

    /// <summary>
    /// From Start y is 1.6, so dist is (1.6 + 1.2) * 1.8 = 5.04, which gives 10.08 s at level 1 and
    /// about 4.03 s at level 3.
    /// </summary>
    private float timeForDistance(float dist)
    {
        if (Singleton<GV>.Instance.level == 1)
            return 2 * dist;
        if (Singleton<GV>.Instance.level == 2)
            return 1.2f * dist;
        if (Singleton<GV>.Instance.level == 3)
            return 0.79999995f * dist;
        if (Singleton<GV>.Instance.level == 4)
            return 0.6999999f * dist;
        // From level 5 on the factor drops by 0.1 per level (level 5 gives 0.6), and the divide
        // and multiply by 1.2 cancel. From level 10 on it stays at 0.1.
        return (.8f - (Mathf.Min(Singleton<GV>.Instance.level, 10) - 3f) / 10f) / 1.2f * 1.2f * dist;
    }

    private void OnClick()
    {
        // A frame rate of 0 marks an ant already killed and a timeScale of 0 marks a pause; taps
        // in either state do nothing.
        if (GetComponent<UISpriteAnimation>().framesPerSecond != 0)
        {
            if (Time.timeScale != 0)
            {
                tapCount++;
                Singleton<GV>.Instance.score++;
                Singleton<GV>.Instance.updateScore = true;
                if (Singleton<GV>.Instance.level == 1 && tapCount == 5)
                {
                    GetComponent<UISprite>().spriteName = "_ants8_";
                    killSound.Play();
                    GetComponent<UISpriteAnimation>().framesPerSecond = 0;
                    // Cancelling the fall keeps MSBigAntCompletingMotion from also running and
                    // costing a chance.
                    LeanTween.cancel(gameObject);
                    StartCoroutine(DestroyingBigAnt());
                }
                else if (Singleton<GV>.Instance.level == 2 && tapCount == 8)
                {
                    GetComponent<UISprite>().spriteName = "_ants8_";
                    killSound.Play();
                    GetComponent<UISpriteAnimation>().framesPerSecond = 0;
                    LeanTween.cancel(gameObject);
                    StartCoroutine(DestroyingBigAnt());
                }
                else if (Singleton<GV>.Instance.level == 3 && tapCount == 11)
                {
                    GetComponent<UISprite>().spriteName = "_ants8_";
                    killSound.Play();
                    GetComponent<UISpriteAnimation>().framesPerSecond = 0;
                    LeanTween.cancel(gameObject);
                    StartCoroutine(DestroyingBigAnt());
                }
                else if (Singleton<GV>.Instance.level > 3 && tapCount == 14)
                {
                    GetComponent<UISprite>().spriteName = "_ants8_";
                    killSound.Play();
                    GetComponent<UISpriteAnimation>().framesPerSecond = 0;
                    LeanTween.cancel(gameObject);
                    StartCoroutine(DestroyingBigAnt());
                }
                else
                    GenerateAnt();
            }
        }
    }
    IEnumerator DestroyingBigAnt()
    {
        // The dead sprite and kill sound stay for 2.5 s before removal; WaitForSeconds runs on
        // scaled time, so a pause stretches the wait.
        yield return new WaitForSeconds(2.5f);
        Destroy(gameObject);
        Singleton<GV>.Instance.initiateNextMove = true;
    }

    void GenerateAnt()
    {
        // The position and a motion value of 200 are stored in shared GV fields where other
        // scripts can read them.
        Singleton<GV>.Instance._Bx = transform.position.x;
        Singleton<GV>.Instance._By = transform.position.y;
        Singleton<GV>.Instance.motion = 200;
        // ran is 1 to 4 because the int upper bound is excluded; only 1 and 2 spawn, so about half
        // of the non-killing taps spawn nothing.
        int ran = Random.Range(1, 5);
        if (ran == 1)
        {
            Instantiate(ant0, new Vector3(0, 0, 0), Quaternion.identity);
        }
        else if (ran == 2)
        {
            Instantiate(ant5, new Vector3(0, 0, 0), Quaternion.identity);
        }
    }
    private void StartAnim()
    {
        // Runs over 240 s only so the rotation callback is called each frame; the tweened value
        // itself is unused.
        LeanTween.value(gameObject, HMSZicZacUpdateValueCallback, 0, 1, 240);
        LeanTween.moveY(gameObject, -1.6f, timeForDistance((gameObject.transform.position.y + 1.2f) * 1.8f)).setOnComplete(MSBigAntCompletingMotion).setDelay(.1f);
        // From Start x is 0, so this snaps to 0.44 and the swing begins leftward.
        if (gameObject.transform.position.x < .44f)
        {
            LeanTween.moveX(gameObject, .44f, .001f).setOnComplete(HMSZicZacMoveLeft);
        }
        else
        {
            LeanTween.moveX(gameObject, -.44f, .001f).setOnComplete(HMSZicZacMoveRight);
        }
    }

    /// <summary>
    /// Turns the sprite toward its travel since the last call and skips frames where it has not
    /// moved. Below y 0 the direction is reversed, and z gets -90 or +90 depending on whether it
    /// moved right or left.
    /// </summary>
    private void HMSZicZacUpdateValueCallback(float val)
    {
        if (previousPoint != gameObject.transform.position)
        {
            if (gameObject.transform.position.y > 0)
                tempVec3 = (gameObject.transform.position - previousPoint).normalized;
            else
                tempVec3 = (previousPoint - gameObject.transform.position).normalized;
            gameObject.transform.LookAt(tempVec3);
            tempVec3 = gameObject.transform.eulerAngles;
            tempVec3.x = 0;
            if (gameObject.transform.position.x > previousPoint.x)
                tempVec3.z = tempVec3.z - 90;
            else
                tempVec3.z = tempVec3.z + 90;
            gameObject.transform.Rotate(tempVec3);
            previousPoint = gameObject.transform.position;
        }
    }

    /// <summary>
    /// Each leg crosses 0.88 units in 1.6, 1.48 or 1.36 s depending on level; below level 1 no leg
    /// starts and the swing stops.
    /// </summary>
    private void HMSZicZacMoveLeft()
    {
        if (Singleton<GV>.Instance.level == 1)
        {
            LeanTween.moveX(gameObject, -.44f, 1.6f).setOnComplete(HMSZicZacMoveRight);
        }
        else if (Singleton<GV>.Instance.level == 2)
        {
            LeanTween.moveX(gameObject, -.44f, 1.48f).setOnComplete(HMSZicZacMoveRight);
        }
        else if (Singleton<GV>.Instance.level >= 3)
        {
            LeanTween.moveX(gameObject, -.44f, 1.36f).setOnComplete(HMSZicZacMoveRight);
        }
    }

    private void HMSZicZacMoveRight()
    {
        if (Singleton<GV>.Instance.level == 1)
        {
            LeanTween.moveX(gameObject, .44f, 1.6f).setOnComplete(HMSZicZacMoveLeft);
        }
        else if (Singleton<GV>.Instance.level == 2)
        {
            LeanTween.moveX(gameObject, .44f, 1.48f).setOnComplete(HMSZicZacMoveLeft);
        }
        else if (Singleton<GV>.Instance.level >= 3)
        {
            LeanTween.moveX(gameObject, .44f, 1.36f).setOnComplete(HMSZicZacMoveLeft);
        }
    }
}
