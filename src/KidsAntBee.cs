/*
 * Drives one falling creature in kids mode, which is either an ant or a bee depending on its
 * sprite animation's name prefix. Start drops it from a random x at y 1.2 to y -1.6 and picks, at
 * equal odds, a zigzag from the right edge, a zigzag from the left edge, or a faster straight
 * fall. The player kills it by tapping or pressing it, or by dragging the Sprite_Trans object onto
 * it, which OnTriggerEnter catches. A killed ant scores a point and is removed after a delay,
 * while touching a bee sets gameOver. Reaching the bottom costs a chance unless the creature is a
 * bee.
 */
using UnityEngine;
using System.Collections;

public class KidsAntBee : MonoBehaviour
{
    public AudioSource killSound;
    /// <summary>
    /// Found once in Start by the name Sprite_Trans. The press and drag handlers move it under the
    /// finger, so it must exist in the scene before this object starts.
    /// </summary>
    GameObject trans;
    /// <summary>
    /// tempVect3 is used only to position trans; tempVec3 is used for the spawn position and the
    /// rotation.
    /// </summary>
    private Vector3 tempVec3,tempVect3;
    private Vector3 previousPoint;
    string animName;
    /// <summary>
    /// True once a straight fall is chosen; it turns off the facing rotation.
    /// </summary>
    bool straight;
	// Use this for initialization
	void Start () {
        tempVec3 = transform.position;
        tempVec3.x = Random.Range(-.44f, .44f);
        tempVec3.y = 1.2f;
        transform.position = tempVec3;
        trans = GameObject.Find("Sprite_Trans");
        // Both tweens start before the path is chosen; in the straight case they are cancelled and
        // replaced.
        LeanTween.value(gameObject, HMSZicZacUpdateValueCallback, 0, 1, 240);
        LeanTween.moveY(gameObject, -1.6f, timeForDistance((gameObject.transform.position.y + 1.2f) * 1.8f)).setOnComplete(KidsCompletingMotion).setDelay(.1f);
        straight = false;
        // The int upper bound is excluded, so ran is 1, 2 or 3, each with about a one in three
        // chance.
        int ran = Random.Range(1, 4);
        if (ran == 1)
        {
            LeanTween.moveX(gameObject, .44f, .001f).setOnComplete(HMSZicZacMoveLeft);
        }
        else if (ran == 2)
        {
            LeanTween.moveX(gameObject, -.44f, .001f).setOnComplete(HMSZicZacMoveRight);
        }
        else
        {
            straight = true;
            // Cancel removes both tweens started above, including the value tween, so only the new
            // fall remains.
            LeanTween.cancel(gameObject);
            // A distance factor of 1 instead of 1.8 shortens the fall. From y 1.2 the zigzag gets
            // 2.4 * 1.8 = 4.32, or 8.64 s at level 1, while the straight fall gets 2.4, or 4.8 s.
            LeanTween.moveY(gameObject, -1.6f, timeForDistance((gameObject.transform.position.y + 1.2f) * 1f)).setOnComplete(KidsCompletingMotion).setDelay(.1f);
        }
	}
    /// <summary>
    /// Same per-level table as the big ant: factors of 2, 1.2, 0.8 and 0.7, then 0.1 less per level
    /// down to 0.1 at level 10 and beyond.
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
        return (.8f - (Mathf.Min(Singleton<GV>.Instance.level, 10) - 3f) / 10f) / 1.2f * 1.2f * dist;
    }

    /// <summary>
    /// Same facing logic as the big ant: it skips unmoved frames, reverses the direction below y 0,
    /// and adds -90 or +90 on z for rightward or leftward motion.
    /// </summary>
    private void HMSZicZacUpdateValueCallback(float val)
    {
        // Straight fallers keep their starting rotation.
        if (!straight)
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
    }

    /// <summary>
    /// Legs take half the big ant's times over the same 0.88 units: 0.8 s, 0.74 s, then 0.68 s from
    /// level 3 on.
    /// </summary>
    private void HMSZicZacMoveLeft()
    {
        if (Singleton<GV>.Instance.level == 1)
        {
            LeanTween.moveX(gameObject, -.44f, .8f).setOnComplete(HMSZicZacMoveRight);
        }
        else if (Singleton<GV>.Instance.level == 2)
        {
            LeanTween.moveX(gameObject, -.44f, .74f).setOnComplete(HMSZicZacMoveRight);
        }
        else if(Singleton<GV>.Instance.level>=3)
        {
            LeanTween.moveX(gameObject, -.44f, .68f).setOnComplete(HMSZicZacMoveRight);
        }
    }

    private void HMSZicZacMoveRight()
    {
        if (Singleton<GV>.Instance.level == 1)
        {
            LeanTween.moveX(gameObject, .44f, .8f).setOnComplete(HMSZicZacMoveLeft);
        }
        else if (Singleton<GV>.Instance.level == 2)
        {
            LeanTween.moveX(gameObject, .44f, .74f).setOnComplete(HMSZicZacMoveLeft);
        }
        else if (Singleton<GV>.Instance.level >= 3)
        {
            LeanTween.moveX(gameObject, .44f, .68f).setOnComplete(HMSZicZacMoveLeft);
        }
    }

    /// <summary>
    /// Reached only when the fall ends uninterrupted, since every kill path cancels the tweens. A
    /// bee that escapes costs nothing; any other creature costs a chance and triggers a vibration.
    /// </summary>
    void KidsCompletingMotion()
    {
        if (GetComponent<UISpriteAnimation>().namePrefix != "bee_")
        {
            Singleton<GV>.Instance.chances--;
            Singleton<GV>.Instance.updateChaances = true;
            Singleton<GV>.Instance.MakeVibrations();
        }
        Destroy(gameObject);
        Singleton<GV>.Instance.initiateNextMove = true;
    }
    /// <summary>
    /// OnClick, OnPress and OnTriggerEnter share the same kill routine. Whichever runs first sets
    /// the frame rate to 0, so the others skip it and the creature scores only once.
    /// </summary>
    private void OnClick()
    {
        if (GetComponent<UISpriteAnimation>().framesPerSecond != 0)
        {
            if (Time.timeScale != 0)
            {
                // The prefixes ants0_, ants1_, ants5_ and ants7_ are scoring ants, and bee_ ends
                // the game.
                animName = GetComponent<UISpriteAnimation>().namePrefix;
                if (animName == "ants0_")
                {
                    GetComponent<UISprite>().spriteName = "_ants0_";
                    killSound.Play();
                    Singleton<GV>.Instance.score += 1;
                    Singleton<GV>.Instance.updateScore = true;
                    StartCoroutine(DestroyThisObject());
                }
                else if (animName == "ants1_")
                {
                    GetComponent<UISprite>().spriteName = "_ants1_";
                    killSound.Play();
                    Singleton<GV>.Instance.score += 1;
                    Singleton<GV>.Instance.updateScore = true;
                    StartCoroutine(DestroyThisObject());
                }
                else if (animName == "ants5_")
                {
                    GetComponent<UISprite>().spriteName = "_ants5_";
                    killSound.Play();
                    Singleton<GV>.Instance.score += 1;
                    Singleton<GV>.Instance.updateScore = true;
                    StartCoroutine(DestroyThisObject());
                }
                else if (animName == "ants7_")
                {
                    GetComponent<UISprite>().spriteName = "_ants7_";
                    killSound.Play();
                    Singleton<GV>.Instance.score += 1;
                    Singleton<GV>.Instance.updateScore = true;
                    StartCoroutine(DestroyThisObject());
                }
                else if (animName == "bee_")
                {
                    GetComponent<UISprite>().spriteName = "_bee_";
                    killSound.Play();
                    // A bee is frozen but not destroyed here.
                    Singleton<GV>.Instance.gameOver = true;
                }
                // Runs for every prefix, so a creature with an unlisted prefix is still frozen and
                // stopped, but it is neither scored nor removed.
                GetComponent<UISpriteAnimation>().framesPerSecond = 0;
                LeanTween.cancel(gameObject);
            }
        }
    }
    /// <summary>
    /// A press first tries the kill and then moves trans, so pressing a creature kills it at once.
    /// </summary>
    private void OnPress(bool isDown)
    {
        if (GetComponent<UISpriteAnimation>().framesPerSecond != 0)
        {
            if (Time.timeScale != 0)
            {
                animName = GetComponent<UISpriteAnimation>().namePrefix;
                if (animName == "ants0_")
                {
                    GetComponent<UISprite>().spriteName = "_ants0_";
                    killSound.Play();
                    Singleton<GV>.Instance.score += 1;
                    Singleton<GV>.Instance.updateScore = true;
                    StartCoroutine(DestroyThisObject());
                }
                else if (animName == "ants1_")
                {
                    GetComponent<UISprite>().spriteName = "_ants1_";
                    killSound.Play();
                    Singleton<GV>.Instance.score += 1;
                    Singleton<GV>.Instance.updateScore = true;
                    StartCoroutine(DestroyThisObject());
                }
                else if (animName == "ants5_")
                {
                    GetComponent<UISprite>().spriteName = "_ants5_";
                    killSound.Play();
                    Singleton<GV>.Instance.score += 1;
                    Singleton<GV>.Instance.updateScore = true;
                    StartCoroutine(DestroyThisObject());
                }
                else if (animName == "ants7_")
                {
                    GetComponent<UISprite>().spriteName = "_ants7_";
                    killSound.Play();
                    Singleton<GV>.Instance.score += 1;
                    Singleton<GV>.Instance.updateScore = true;
                    StartCoroutine(DestroyThisObject());
                }
                else if (animName == "bee_")
                {
                    GetComponent<UISprite>().spriteName = "_bee_";
                    killSound.Play();
                    Singleton<GV>.Instance.gameOver = true;
                }
                GetComponent<UISpriteAnimation>().framesPerSecond = 0;
                LeanTween.cancel(gameObject);
            }
        }
        if (isDown)
        {
            tempVect3 = trans.transform.position;
            // Maps the touch from pixels to a screen-centered frame. x is spread over -1 to 1 and
            // then scaled by width over height, and y spans -1 to 1. On a 1080 by 1920 screen, a
            // touch at (1080, 1920) gives x 0.5625 and y 1, which is then capped to 0.76.
            tempVect3.x = UICamera.lastTouchPosition.x / (Screen.width / 2f) - 1;
            tempVect3.x = tempVect3.x * (Screen.width * 1.0f / Screen.height);
            tempVect3.y = UICamera.lastTouchPosition.y / (Screen.height / 2f) - 1;
            if (tempVect3.y > .76f)
            {
                tempVect3.y = .76f;
            }
            trans.transform.position = tempVect3;
        }
        else
        {
            // On release, trans is parked at x 2000, far outside the ±0.44 range the creatures
            // move in, and sundiJustPressed is cleared.
            tempVect3 = trans.transform.position;
            tempVect3.x = 2000;
            trans.transform.localPosition = tempVect3;
            Singleton<GV>.Instance.sundiJustPressed = false;
        }
    }
    /// <summary>
    /// Each drag callback repeats the press mapping so that trans follows the finger; moving it
    /// over a creature fires OnTriggerEnter.
    /// </summary>
    private void OnDragStart()
    {
        tempVect3 = trans.transform.position;
        tempVect3.x = UICamera.lastTouchPosition.x / (Screen.width / 2f) - 1;
        tempVect3.x = tempVect3.x * (Screen.width * 1.0f / Screen.height);
        tempVect3.y = UICamera.lastTouchPosition.y / (Screen.height / 2f) - 1;
        if (tempVect3.y > .76f)
        {
            tempVect3.y = .76f;
        }
        trans.transform.position = tempVect3;
    }
    private void OnDrag(Vector2 delta)
    {
        tempVect3 = trans.transform.position;
        tempVect3.x = UICamera.lastTouchPosition.x / (Screen.width / 2f) - 1;
        tempVect3.x = tempVect3.x * (Screen.width * 1.0f / Screen.height);
        tempVect3.y = UICamera.lastTouchPosition.y / (Screen.height / 2f) - 1;
        if (tempVect3.y > .76f)
        {
            tempVect3.y = .76f;
        }
        trans.transform.position = tempVect3;
    }
    private void OnDragOver()
    {
        tempVect3 = trans.transform.position;
        tempVect3.x = UICamera.lastTouchPosition.x / (Screen.width / 2f) - 1;
        tempVect3.x = tempVect3.x * (Screen.width * 1.0f / Screen.height);
        tempVect3.y = UICamera.lastTouchPosition.y / (Screen.height / 2f) - 1;
        if (tempVect3.y > .76f)
        {
            tempVect3.y = .76f;
        }
        trans.transform.position = tempVect3;
    }
    private void OnDragOut()
    {
        tempVect3 = trans.transform.position;
        tempVect3.x = UICamera.lastTouchPosition.x / (Screen.width / 2f) - 1;
        tempVect3.x = tempVect3.x * (Screen.width * 1.0f / Screen.height);
        tempVect3.y = UICamera.lastTouchPosition.y / (Screen.height / 2f) - 1;
        if (tempVect3.y > .76f)
        {
            tempVect3.y = .76f;
        }
        trans.transform.position = tempVect3;
    }
    private void OnDragEnd()
    {
        tempVect3 = trans.transform.position;
        tempVect3.x = UICamera.lastTouchPosition.x / (Screen.width / 2f) - 1;
        tempVect3.x = tempVect3.x * (Screen.width * 1.0f / Screen.height);
        tempVect3.y = UICamera.lastTouchPosition.y / (Screen.height / 2f) - 1;
        if (tempVect3.y > .76f)
        {
            tempVect3.y = .76f;
        }
        trans.transform.position = tempVect3;
    }
    /// <summary>
    /// Only a collider named Sprite_Trans counts, so dragging it across creatures kills them with
    /// the same routine as a tap.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Sprite_Trans" && GetComponent<UISpriteAnimation>().framesPerSecond != 0)
        {
            if (Time.timeScale != 0)
            {
                animName = GetComponent<UISpriteAnimation>().namePrefix;
                if (animName == "ants0_")
                {
                    GetComponent<UISprite>().spriteName = "_ants0_";
                    killSound.Play();
                    Singleton<GV>.Instance.score += 1;
                    Singleton<GV>.Instance.updateScore = true;
                    StartCoroutine(DestroyThisObject());
                }
                else if (animName == "ants1_")
                {
                    GetComponent<UISprite>().spriteName = "_ants1_";
                    killSound.Play();
                    Singleton<GV>.Instance.score += 1;
                    Singleton<GV>.Instance.updateScore = true;
                    StartCoroutine(DestroyThisObject());
                }
                else if (animName == "ants5_")
                {
                    GetComponent<UISprite>().spriteName = "_ants5_";
                    killSound.Play();
                    Singleton<GV>.Instance.score += 1;
                    Singleton<GV>.Instance.updateScore = true;
                    StartCoroutine(DestroyThisObject());
                }
                else if (animName == "ants7_")
                {
                    GetComponent<UISprite>().spriteName = "_ants7_";
                    killSound.Play();
                    Singleton<GV>.Instance.score += 1;
                    Singleton<GV>.Instance.updateScore = true;
                    StartCoroutine(DestroyThisObject());
                }
                else if (animName == "bee_")
                {
                    GetComponent<UISprite>().spriteName = "_bee_";
                    killSound.Play();
                    Singleton<GV>.Instance.gameOver = true;
                }
                GetComponent<UISpriteAnimation>().framesPerSecond = 0;
                LeanTween.cancel(gameObject);
            }
        }
    }
    /// <summary>
    /// The 4 s wait keeps the dead sprite on screen before removal; it runs on scaled time, so a
    /// pause stretches the wait.
    /// </summary>
    IEnumerator DestroyThisObject()
    {
        yield return new WaitForSeconds(4);
        Destroy(gameObject);
    }
}
