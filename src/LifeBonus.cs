/*
 * Runs one falling collectible that grants score or an extra chance. Start places it at a random
 * spot near the top, picks its sprite and sound from the shared GV bonus type, and starts three
 * LeanTween loops: a fall to y = -1.2, a side-to-side sway between x = ±0.46, and a pulsing scale.
 * A press, click or trigger contact with the Sprite_Trans object awards the bonus once, guarded by
 * GV.BonusOrChanceInProgress, which every award path clears. Reaching the bottom clears the same
 * flag with no award. Either way the tweens are cancelled, the object is moved to x = 2000 and
 * destroyed 2 s later, while the press and drag callbacks move Sprite_Trans to the touch point.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The touch callbacks and OnTriggerEnter are called by the engine and NGUI's UICamera, not by this
/// class, so whichever of them runs first decides which one pays out.
/// </summary>
public class LifeBonus : MonoBehaviour {
    /// <summary>
    /// Played on a catch; Start loads it with bonusSound for the score types or lifeSound for LIFE.
    /// </summary>
    public AudioSource bonusLifeSound;
    public AudioClip bonusSound;
    public AudioClip lifeSound;
    /// <summary>
    /// Found by name in Start; every input handler and OnDestroy dereference it, so an object named
    /// Sprite_Trans must exist when Start runs.
    /// </summary>
    private GameObject trans;
    /// <summary>
    /// Scratch vector for moving this object and for sending trans to x = 2000.
    /// </summary>
    private Vector3 tempVec3;
    /// <summary>
    /// Scratch vector for placing trans at the touch point.
    /// </summary>
    private Vector3 tempVect3;

    private void Start() {
        GetComponent<UISprite>().depth = 3;
        tempVec3 = transform.position;
        // x in [-0.4, 0.4] lies inside the sway limits of ±0.46, and y in [1.4, 1.8] is above the
        // fall target of -1.2, so both the fall and the first sway leg get positive durations.
        tempVec3.x = Random.Range(-0.4f, 0.4f);
        tempVec3.y = Random.Range(1.4f, 1.8f);
        transform.position = tempVec3;
        trans = GameObject.Find("Sprite_Trans");

        // Each bonus type selects its sprite and clip; a value matching none of these branches
        // leaves both as set in the scene, and the handlers then award nothing.
        if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.FIVE) {
            GetComponent<UISprite>().spriteName = "b5";
            bonusLifeSound.clip = bonusSound;
        } else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.TEN) {
            GetComponent<UISprite>().spriteName = "b10";
            bonusLifeSound.clip = bonusSound;
        } else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.TWENTYFIVE) {
            GetComponent<UISprite>().spriteName = "b25";
            bonusLifeSound.clip = bonusSound;
        } else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.FIFTY) {
            GetComponent<UISprite>().spriteName = "b50";
            bonusLifeSound.clip = bonusSound;
        } else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.HUNDRED) {
            GetComponent<UISprite>().spriteName = "b100";
            bonusLifeSound.clip = bonusSound;
        } else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.LIFE) {
            GetComponent<UISprite>().spriteName = "live1";
            bonusLifeSound.clip = lifeSound;
        }

        // StartMove must run after the position is set, since every tween duration is computed
        // from the current position.
        StartMove();
    }

    /// <summary>
    /// Awards the bonus when clicked; OnPress runs the same award block, and whichever handler runs
    /// first clears BonusOrChanceInProgress, so later ones award nothing but still hide the object.
    /// </summary>
    private void OnClick() {
        // With the game paused (timeScale 0) the catch is ignored entirely, including the hiding.
        if (Time.timeScale != 0f) {
            // Each branch requires BonusOrChanceInProgress, so a bonus pays out at most once: a
            // FIFTY bonus adds 50 to score, sets updateScore and clears the flag, while LIFE adds
            // one chance and sets updateChaances instead.
            if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.FIVE && Singleton<GV>.Instance.BonusOrChanceInProgress) {
                Singleton<GV>.Instance.score += 5;
                Singleton<GV>.Instance.updateScore = true;
                Singleton<GV>.Instance.BonusOrChanceInProgress = false;
                bonusLifeSound.Play();
            } else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.TEN && Singleton<GV>.Instance.BonusOrChanceInProgress) {
                Singleton<GV>.Instance.score += 10;
                Singleton<GV>.Instance.updateScore = true;
                Singleton<GV>.Instance.BonusOrChanceInProgress = false;
                bonusLifeSound.Play();
            } else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.TWENTYFIVE && Singleton<GV>.Instance.BonusOrChanceInProgress) {
                Singleton<GV>.Instance.score += 25;
                Singleton<GV>.Instance.updateScore = true;
                Singleton<GV>.Instance.BonusOrChanceInProgress = false;
                bonusLifeSound.Play();
            } else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.FIFTY && Singleton<GV>.Instance.BonusOrChanceInProgress) {
                Singleton<GV>.Instance.score += 50;
                Singleton<GV>.Instance.updateScore = true;
                Singleton<GV>.Instance.BonusOrChanceInProgress = false;
                bonusLifeSound.Play();
            } else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.HUNDRED && Singleton<GV>.Instance.BonusOrChanceInProgress) {
                Singleton<GV>.Instance.score += 100;
                Singleton<GV>.Instance.updateScore = true;
                Singleton<GV>.Instance.BonusOrChanceInProgress = false;
                bonusLifeSound.Play();
            } else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.LIFE && Singleton<GV>.Instance.BonusOrChanceInProgress) {
                Singleton<GV>.Instance.chances++;
                Singleton<GV>.Instance.updateChaances = true;
                Singleton<GV>.Instance.BonusOrChanceInProgress = false;
                bonusLifeSound.Play();
            }

            // Cleanup runs even when no award was given, sending Sprite_Trans and this object to x
            // = 2000 and scheduling destruction in 2 s.
            tempVec3 = trans.transform.position;
            tempVec3.x = 2000f;
            trans.transform.localPosition = tempVec3;
            StartCoroutine(DestroyAfterSomeTime());
            // Stops the fall, sway and blink tweens; without it MoveLeft/MoveRight and
            // BlinkSmall/BlinkBig would keep restarting each other until destruction.
            LeanTween.cancel(gameObject);
            tempVec3 = gameObject.transform.position;
            tempVec3.x = 2000f;
            gameObject.transform.position = tempVec3;
        }
    }

    private void StartMove() {
        // Fall time scales with the distance left to y = -1.2: from y = 1.6 that is 2.8 * 0.9 =
        // 2.52 before timeForDistance, so level 1 takes 5.04 s. The fall's completion is the only
        // path to LifeBonusReachedAtBottom, so LeanTween.cancel on this object also prevents the
        // bottom handler after a catch.
        LeanTween.moveY(gameObject, -1.2f, timeForDistance((gameObject.transform.position.y + 1.2f) * 0.9f)).setOnComplete(LifeBonusReachedAtBottom);

        // The first sway leg heads to the side opposite the start: from x = 0.3, MoveLeft covers
        // (0.3 + 0.46) * 0.8 = 0.608, which is 1.216 s at level 1.
        if (gameObject.transform.position.x > 0f) {
            MoveLeft();
        } else {
            MoveRight();
        }

        StartBlinking();
    }

    /// <summary>
    /// Tweens to x = 0.46 over a time proportional to the remaining gap (0.46 - x) * 0.8, then
    /// hands over to MoveLeft; from x = -0.46 that is 0.736, or 0.883 s at level 2.
    /// </summary>
    private void MoveRight() {
        LeanTween.moveX(gameObject, 0.46f, timeForDistance((gameObject.transform.position.x - 0.46f) * -0.8f))
            .setOnComplete(MoveLeft).setEase(LeanTweenType.easeInOutSine);
    }

    /// <summary>
    /// Mirror of MoveRight toward x = -0.46 with gap (x + 0.46) * 0.8; a full leg from 0.46 is
    /// 0.736, about 0.589 s at level 3.
    /// </summary>
    private void MoveLeft() {
        LeanTween.moveX(gameObject, -0.46f, timeForDistance((gameObject.transform.position.x + 0.46f) * 0.8f))
            .setOnComplete(MoveRight).setEase(LeanTweenType.easeInOutSine);
    }

    /// <summary>
    /// Runs only when the fall completes uncaught: it clears BonusOrChanceInProgress without any
    /// award, then hides and schedules destruction as a catch does.
    /// </summary>
    private void LifeBonusReachedAtBottom() {
        Singleton<GV>.Instance.BonusOrChanceInProgress = false;
        StartCoroutine(DestroyAfterSomeTime());
        LeanTween.cancel(gameObject);
        tempVec3 = gameObject.transform.position;
        tempVec3.x = 2000f;
        gameObject.transform.position = tempVec3;
    }

    /// <summary>
    /// Turns a tween distance into seconds with a per-level factor, so higher levels move faster;
    /// levels 1 to 4 use 2, 1.2, about 0.8 and about 0.7. A level of 0 or below reaches the formula
    /// and gets a factor above 0.8, so level 0 gives 1.1.
    /// </summary>
    private float timeForDistance(float dist) {
        if (Singleton<GV>.Instance.level == 1) {
            return 2f * dist;
        } else if (Singleton<GV>.Instance.level == 2) {
            return 1.2f * dist;
        } else if (Singleton<GV>.Instance.level == 3) {
            return 0.79999995f * dist;
        } else if (Singleton<GV>.Instance.level == 4) {
            return 0.6999999f * dist;
        }

        // Levels 5 and up: (0.8 - (level - 3) / 10) * dist, since the /1.2 and *1.2 cancel. Level
        // 5 gives 0.6 * dist and level 10 gives 0.1 * dist; higher levels keep level 10's factor,
        // so the tween duration stays positive.
        return (0.8f - (Mathf.Min(Singleton<GV>.Instance.level, 10) - 3) / 10f) / 1.2f * 1.2f * dist;
    }

    /// <summary>
    /// Called on both press and release; the award and hide block runs each time, so press-down
    /// pays out if the flag is set, and release finds the flag already clear but still runs the
    /// hide and starts another destruction coroutine.
    /// </summary>
    private void OnPress(bool isDown) {
        if (Time.timeScale != 0f) {
            if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.FIVE && Singleton<GV>.Instance.BonusOrChanceInProgress) {
                Singleton<GV>.Instance.score += 5;
                Singleton<GV>.Instance.updateScore = true;
                Singleton<GV>.Instance.BonusOrChanceInProgress = false;
                bonusLifeSound.Play();
            } else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.TEN && Singleton<GV>.Instance.BonusOrChanceInProgress) {
                Singleton<GV>.Instance.score += 10;
                Singleton<GV>.Instance.updateScore = true;
                Singleton<GV>.Instance.BonusOrChanceInProgress = false;
                bonusLifeSound.Play();
            } else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.TWENTYFIVE && Singleton<GV>.Instance.BonusOrChanceInProgress) {
                Singleton<GV>.Instance.score += 25;
                Singleton<GV>.Instance.updateScore = true;
                Singleton<GV>.Instance.BonusOrChanceInProgress = false;
                bonusLifeSound.Play();
            } else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.FIFTY && Singleton<GV>.Instance.BonusOrChanceInProgress) {
                Singleton<GV>.Instance.score += 50;
                Singleton<GV>.Instance.updateScore = true;
                Singleton<GV>.Instance.BonusOrChanceInProgress = false;
                bonusLifeSound.Play();
            } else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.HUNDRED && Singleton<GV>.Instance.BonusOrChanceInProgress) {
                Singleton<GV>.Instance.score += 100;
                Singleton<GV>.Instance.updateScore = true;
                Singleton<GV>.Instance.BonusOrChanceInProgress = false;
                bonusLifeSound.Play();
            } else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.LIFE && Singleton<GV>.Instance.BonusOrChanceInProgress) {
                Singleton<GV>.Instance.chances++;
                Singleton<GV>.Instance.updateChaances = true;
                Singleton<GV>.Instance.BonusOrChanceInProgress = false;
                bonusLifeSound.Play();
            }

            tempVec3 = trans.transform.position;
            tempVec3.x = 2000f;
            trans.transform.localPosition = tempVec3;
            StartCoroutine(DestroyAfterSomeTime());
            LeanTween.cancel(gameObject);
            tempVec3 = gameObject.transform.position;
            tempVec3.x = 2000f;
            gameObject.transform.position = tempVec3;
        }

        // This runs after the hide above, so on press-down Sprite_Trans ends at the touch point
        // rather than at x = 2000.
        if (isDown) {
            tempVect3 = trans.transform.position;
            // Maps the touch from pixels to a centred unit range and scales x by the aspect ratio:
            // on 1920x1080 a touch at x = 1440 gives 1440 / 960 - 1 = 0.5, times 1.778 = 0.889.
            tempVect3.x = UICamera.lastTouchPosition.x / (Screen.width / 2f) - 1f;
            tempVect3.x = tempVect3.x * (Screen.width * 1f / Screen.height);
            tempVect3.y = UICamera.lastTouchPosition.y / (Screen.height / 2f) - 1f;
            // y is capped at 0.76, so a touch at the top edge (1080 / 540 - 1 = 1.0) places trans
            // at 0.76; there is no lower bound.
            if (tempVect3.y > 0.76f) {
                tempVect3.y = 0.76f;
            }
            trans.transform.position = tempVect3;
        } else {
            // On release, trans returns to x = 2000 and sundiJustPressed is cleared.
            tempVec3 = trans.transform.position;
            tempVec3.x = 2000f;
            trans.transform.localPosition = tempVec3;
            Singleton<GV>.Instance.sundiJustPressed = false;
        }
    }

    /// <summary>
    /// The drag callbacks repeat OnPress's touch mapping so Sprite_Trans follows the finger for the
    /// whole gesture; unlike the catch handlers they do not check timeScale.
    /// </summary>
    private void OnDragStart() {
        tempVect3 = trans.transform.position;
        tempVect3.x = UICamera.lastTouchPosition.x / (Screen.width / 2f) - 1f;
        tempVect3.x = tempVect3.x * (Screen.width * 1f / Screen.height);
        tempVect3.y = UICamera.lastTouchPosition.y / (Screen.height / 2f) - 1f;
        if (tempVect3.y > 0.76f) {
            tempVect3.y = 0.76f;
        }
        trans.transform.position = tempVect3;
    }

    /// <summary>
    /// delta is not used; the position comes from UICamera.lastTouchPosition instead.
    /// </summary>
    private void OnDrag(Vector2 delta) {
        tempVect3 = trans.transform.position;
        tempVect3.x = UICamera.lastTouchPosition.x / (Screen.width / 2f) - 1f;
        tempVect3.x = tempVect3.x * (Screen.width * 1f / Screen.height);
        tempVect3.y = UICamera.lastTouchPosition.y / (Screen.height / 2f) - 1f;
        if (tempVect3.y > 0.76f) {
            tempVect3.y = 0.76f;
        }
        trans.transform.position = tempVect3;
    }

    private void OnDragOver() {
        tempVect3 = trans.transform.position;
        tempVect3.x = UICamera.lastTouchPosition.x / (Screen.width / 2f) - 1f;
        tempVect3.x = tempVect3.x * (Screen.width * 1f / Screen.height);
        tempVect3.y = UICamera.lastTouchPosition.y / (Screen.height / 2f) - 1f;
        if (tempVect3.y > 0.76f) {
            tempVect3.y = 0.76f;
        }
        trans.transform.position = tempVect3;
    }

    private void OnDragOut() {
        tempVect3 = trans.transform.position;
        tempVect3.x = UICamera.lastTouchPosition.x / (Screen.width / 2f) - 1f;
        tempVect3.x = tempVect3.x * (Screen.width * 1f / Screen.height);
        tempVect3.y = UICamera.lastTouchPosition.y / (Screen.height / 2f) - 1f;
        if (tempVect3.y > 0.76f) {
            tempVect3.y = 0.76f;
        }
        trans.transform.position = tempVect3;
    }

    private void OnDragEnd() {
        tempVect3 = trans.transform.position;
        tempVect3.x = UICamera.lastTouchPosition.x / (Screen.width / 2f) - 1f;
        tempVect3.x = tempVect3.x * (Screen.width * 1f / Screen.height);
        tempVect3.y = UICamera.lastTouchPosition.y / (Screen.height / 2f) - 1f;
        if (tempVect3.y > 0.76f) {
            tempVect3.y = 0.76f;
        }
        trans.transform.position = tempVect3;
    }

    /// <summary>
    /// Catches by contact: only a collider on an object named Sprite_Trans counts, the object the
    /// press and drag handlers move, so dragging it onto the bonus awards it as a click does.
    /// </summary>
    private void OnTriggerEnter(Collider other) {
        if (other.gameObject.name == "Sprite_Trans" && Time.timeScale != 0f) {
            if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.FIVE && Singleton<GV>.Instance.BonusOrChanceInProgress) {
                Singleton<GV>.Instance.score += 5;
                Singleton<GV>.Instance.updateScore = true;
                Singleton<GV>.Instance.BonusOrChanceInProgress = false;
                bonusLifeSound.Play();
            } else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.TEN && Singleton<GV>.Instance.BonusOrChanceInProgress) {
                Singleton<GV>.Instance.score += 10;
                Singleton<GV>.Instance.updateScore = true;
                Singleton<GV>.Instance.BonusOrChanceInProgress = false;
                bonusLifeSound.Play();
            } else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.TWENTYFIVE && Singleton<GV>.Instance.BonusOrChanceInProgress) {
                Singleton<GV>.Instance.score += 25;
                Singleton<GV>.Instance.updateScore = true;
                Singleton<GV>.Instance.BonusOrChanceInProgress = false;
                bonusLifeSound.Play();
            } else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.FIFTY && Singleton<GV>.Instance.BonusOrChanceInProgress) {
                Singleton<GV>.Instance.score += 50;
                Singleton<GV>.Instance.updateScore = true;
                Singleton<GV>.Instance.BonusOrChanceInProgress = false;
                bonusLifeSound.Play();
            } else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.HUNDRED && Singleton<GV>.Instance.BonusOrChanceInProgress) {
                Singleton<GV>.Instance.score += 100;
                Singleton<GV>.Instance.updateScore = true;
                Singleton<GV>.Instance.BonusOrChanceInProgress = false;
                bonusLifeSound.Play();
            } else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.LIFE && Singleton<GV>.Instance.BonusOrChanceInProgress) {
                Singleton<GV>.Instance.chances++;
                Singleton<GV>.Instance.updateChaances = true;
                Singleton<GV>.Instance.BonusOrChanceInProgress = false;
                bonusLifeSound.Play();
            }

            tempVec3 = trans.transform.position;
            tempVec3.x = 2000f;
            trans.transform.localPosition = tempVec3;
            StartCoroutine(DestroyAfterSomeTime());
            LeanTween.cancel(gameObject);
            tempVec3 = gameObject.transform.position;
            tempVec3.x = 2000f;
            gameObject.transform.position = tempVec3;
        }
    }

    /// <summary>
    /// Sends Sprite_Trans to x = 2000 when this object is destroyed, so it is hidden even if no
    /// catch handler ran.
    /// </summary>
    private void OnDestroy() {
        tempVec3 = trans.transform.position;
        tempVec3.x = 2000f;
        trans.transform.localPosition = tempVec3;
    }

    /// <summary>
    /// The 2 s wait uses scaled time, so a pause (timeScale 0) delays the destruction; each handler
    /// that reaches cleanup starts its own coroutine.
    /// </summary>
    private IEnumerator DestroyAfterSomeTime() {
        yield return new WaitForSeconds(2f);
        DestroyNow();
    }

    private void DestroyNow() {
        Destroy(gameObject);
    }

    private void StartBlinking() {
        BlinkSmall();
    }

    /// <summary>
    /// BlinkSmall and BlinkBig alternate scale 0.96 and 1.04 every 0.2 s, a 0.4 s pulse that
    /// repeats until LeanTween.cancel.
    /// </summary>
    private void BlinkSmall() {
        LeanTween.scale(gameObject, new Vector2(0.96f, 0.96f), 0.2f).setOnComplete(BlinkBig);
    }

    private void BlinkBig() {
        LeanTween.scale(gameObject, new Vector2(1.04f, 1.04f), 0.2f).setOnComplete(BlinkSmall);
    }
}
