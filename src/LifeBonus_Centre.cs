/*
 * Runs one falling bonus item that grants points or an extra chance when the player touches it.
 * Start places the item at the spawn point stored in the shared GV singleton, picks its sprite and
 * sound from the current bonus type, and begins a fall tween with a pulsing scale. A tap, a press,
 * or the drag marker "Sprite_Trans" touching the item can claim the reward, and so can a drag that
 * ends on it. All three routes share the GV BonusOrChanceInProgress flag, so only the first one
 * pays out. Whether the item is claimed or missed, it is moved out of view, its tweens are
 * cancelled, and it is destroyed two seconds later.
 */
using UnityEngine;
using System.Collections;

public class LifeBonus_Centre : MonoBehaviour {

	/// <summary>
	/// Scratch vector used to place this item and to park objects off screen.
	/// </summary>
	private Vector3 tempVec3;
	/// <summary>
	/// The drag marker, found by name in Start; it follows the finger and is parked far to the
	/// right when not in use.
	/// </summary>
	private GameObject trans;
	/// <summary>
	/// Scratch vector used only to move the drag marker under the touch point.
	/// </summary>
	private Vector3 tempVect3;
	
	// Use this for initialization
	void Start () {
		// NGUI draws higher depth values on top, so depth 3 puts this sprite over lower-depth
		// widgets.
		this.GetComponent<UISprite>().depth = 3;
		
		// Only x and y come from GV; z keeps the value the prefab was spawned with.
		tempVec3 = this.transform.position;
		tempVec3.x = Singleton<GV>.Instance.__ax;
		tempVec3.y = Singleton<GV>.Instance.__ay;
		this.transform.position = tempVec3;		

		// The marker must exist when this starts, because every touch handler and OnDestroy use it
		// without a null check.
		trans = GameObject.Find("Sprite_Trans");
		
		// A bonus type that matches none of these branches keeps the sprite name and clip already
		// set on the object.
		if(Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.FIVE)
		{
			this.GetComponent<UISprite>().spriteName = "b5";
            bonusLifeSound.clip = bonusSound;
		}
		else if(Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.TEN)
		{
			this.GetComponent<UISprite>().spriteName = "b10";
            bonusLifeSound.clip = bonusSound;
		}
		else if(Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.TWENTYFIVE)
		{
			this.GetComponent<UISprite>().spriteName = "b25";
            bonusLifeSound.clip = bonusSound;
		}
        else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.FIFTY)
		{
			this.GetComponent<UISprite>().spriteName = "b50";
            bonusLifeSound.clip = bonusSound;
		}
        else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.HUNDRED)
		{
			this.GetComponent<UISprite>().spriteName = "b100";
            bonusLifeSound.clip = bonusSound;
		}
        else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.LIFE)
        {
            this.GetComponent<UISprite>().spriteName = "live1";
            bonusLifeSound.clip = lifeSound;
        }

		// Starts both the fall tween and the endless pulse.
		StartMove();
	}
	/// <summary>
	/// NGUI sends OnClick on a tap; the whole body is skipped while Time.timeScale is 0, so a
	/// paused game ignores taps.
	/// </summary>
	void OnClick()
	{
		if (Time.timeScale != 0)
		{
		
		// Each branch needs BonusOrChanceInProgress to still be true and clears it, so a second
		// handler firing on the same touch adds nothing. The amounts added are 5, 10, 25, 50 or
		// 100 points, or one chance.
		if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.FIVE && Singleton<GV>.Instance.BonusOrChanceInProgress)
		{
			Singleton<GV>.Instance.score = Singleton<GV>.Instance.score + 5;
			Singleton<GV>.Instance.updateScore = true;
			
			Singleton<GV>.Instance.BonusOrChanceInProgress = false;
			bonusLifeSound.Play();
		}
		else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.TEN && Singleton<GV>.Instance.BonusOrChanceInProgress)
		{
			Singleton<GV>.Instance.score = Singleton<GV>.Instance.score + 10;
			Singleton<GV>.Instance.updateScore = true;
			
			Singleton<GV>.Instance.BonusOrChanceInProgress = false;
			bonusLifeSound.Play();
		}
		else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.TWENTYFIVE && Singleton<GV>.Instance.BonusOrChanceInProgress)
		{
			Singleton<GV>.Instance.score = Singleton<GV>.Instance.score + 25;
			Singleton<GV>.Instance.updateScore = true;
			
			Singleton<GV>.Instance.BonusOrChanceInProgress = false;
			bonusLifeSound.Play();
		}
		else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.FIFTY && Singleton<GV>.Instance.BonusOrChanceInProgress)
		{
			Singleton<GV>.Instance.score = Singleton<GV>.Instance.score + 50;
			Singleton<GV>.Instance.updateScore = true;
			
			Singleton<GV>.Instance.BonusOrChanceInProgress = false;
			bonusLifeSound.Play();
		}
		else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.HUNDRED && Singleton<GV>.Instance.BonusOrChanceInProgress)
		{
			Singleton<GV>.Instance.score = Singleton<GV>.Instance.score + 100;
			Singleton<GV>.Instance.updateScore = true;
			
			Singleton<GV>.Instance.BonusOrChanceInProgress = false;
			bonusLifeSound.Play();
		}
		else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.LIFE && Singleton<GV>.Instance.BonusOrChanceInProgress)
		{
			// LIFE raises the chance count instead of the score and sets updateChaances as the
			// signal that the count changed.
			Singleton<GV>.Instance.chances = Singleton<GV>.Instance.chances + 1;
			Singleton<GV>.Instance.updateChaances = true;
			
			Singleton<GV>.Instance.BonusOrChanceInProgress = false;
			bonusLifeSound.Play();
			
		}
		// Moves the drag marker out of view so it no longer sits over the playfield.
		tempVec3 = trans.transform.position;
		tempVec3.x = 2000.0f;
		trans.transform.localPosition = tempVec3;
		
		// The two-second destroy timer starts before the tweens are cancelled. Cancelling by
		// object stops both the fall and the pulse.
		StartCoroutine(DestroyAfterSomeTime());
		LeanTween.cancel(this.gameObject);
		
		// Hides this item at once by moving it out of view, since destruction comes two seconds
		// later.
		tempVec3 = this.gameObject.transform.position;
		tempVec3.x = 2000.0f;
		this.gameObject.transform.position = tempVec3;
		}
	}
	
	void StartMove()
	{
		// The tween ends at world origin. Its length comes from timeForDistance, so at level 1 the
		// fall lasts 2 × 0.648 = 1.296 seconds.
		LeanTween.move(this.gameObject, Vector3.zero, timeForDistance(0.648f)).setOnComplete(LifeBonusReachedAtBottom);
		StartBlinking();
	}

	/// <summary>
	/// Runs when the fall finishes untouched. It clears the flag without a reward, so any later
	/// touch pays nothing, then hides the item and schedules its destruction.
	/// </summary>
	private void LifeBonusReachedAtBottom()
	{
		Singleton<GV>.Instance.BonusOrChanceInProgress = false;
		
		StartCoroutine(DestroyAfterSomeTime());
		LeanTween.cancel(this.gameObject);
		
		tempVec3 = this.gameObject.transform.position;
		tempVec3.x = 2000.0f;
		this.gameObject.transform.position = tempVec3;
	}

    /// <summary>
    /// Scales a base duration by GV level, so higher levels fall faster. Levels 1 to 4 use the
    /// factors 2, 1.2, about 0.8 and about 0.7. Above that the factor is 0.8 − (level − 3)/10, so
    /// level 5 gives 0.6 × 0.648 ≈ 0.389 seconds, and from level 10 on the factor stays at 0.1.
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

        return (0.8f - (Mathf.Min(Singleton<GV>.Instance.level, 10) - 3) / 10.0f) / 1.2f * 1.2f * dist;
    }
	
	/// <summary>
	/// NGUI calls this on press and again on release, with isDown true and then false. The reward
	/// block below runs on both while not paused, and the flag stops the second call from paying
	/// twice.
	/// </summary>
	void OnPress(bool isDown) 
    {
		if (Time.timeScale != 0)
		{
		
		
		
		if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.FIVE && Singleton<GV>.Instance.BonusOrChanceInProgress)
		{
			Singleton<GV>.Instance.score = Singleton<GV>.Instance.score + 5;
			Singleton<GV>.Instance.updateScore = true;
			
			Singleton<GV>.Instance.BonusOrChanceInProgress = false;
			bonusLifeSound.Play();
		}
		else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.TEN && Singleton<GV>.Instance.BonusOrChanceInProgress)
		{
			Singleton<GV>.Instance.score = Singleton<GV>.Instance.score + 10;
			Singleton<GV>.Instance.updateScore = true;
			
			Singleton<GV>.Instance.BonusOrChanceInProgress = false;
			bonusLifeSound.Play();
		}
		else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.TWENTYFIVE && Singleton<GV>.Instance.BonusOrChanceInProgress)
		{
			Singleton<GV>.Instance.score = Singleton<GV>.Instance.score + 25;
			Singleton<GV>.Instance.updateScore = true;
			
			Singleton<GV>.Instance.BonusOrChanceInProgress = false;
			bonusLifeSound.Play();
		}
		else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.FIFTY && Singleton<GV>.Instance.BonusOrChanceInProgress)
		{
			Singleton<GV>.Instance.score = Singleton<GV>.Instance.score + 50;
			Singleton<GV>.Instance.updateScore = true;
			
			Singleton<GV>.Instance.BonusOrChanceInProgress = false;
			bonusLifeSound.Play();
		}
		else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.HUNDRED && Singleton<GV>.Instance.BonusOrChanceInProgress)
		{
			Singleton<GV>.Instance.score = Singleton<GV>.Instance.score + 100;
			Singleton<GV>.Instance.updateScore = true;
			
			Singleton<GV>.Instance.BonusOrChanceInProgress = false;
			bonusLifeSound.Play();
		}
		else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.LIFE && Singleton<GV>.Instance.BonusOrChanceInProgress)
		{
			Singleton<GV>.Instance.chances = Singleton<GV>.Instance.chances + 1;
			Singleton<GV>.Instance.updateChaances = true;
			
			Singleton<GV>.Instance.BonusOrChanceInProgress = false;
			bonusLifeSound.Play();
		}
		tempVec3 = trans.transform.position;
		tempVec3.x = 2000.0f;
		trans.transform.localPosition = tempVec3;
		
		StartCoroutine(DestroyAfterSomeTime());
		LeanTween.cancel(this.gameObject);
		
		tempVec3 = this.gameObject.transform.position;
		tempVec3.x = 2000.0f;
		this.gameObject.transform.position = tempVec3;
		}
		
		
		
		// Maps the touch from pixels to world units: x runs from −1 to 1 and is then stretched by
		// the aspect ratio, while y runs from −1 to 1. On a 1280×720 screen, a touch at (960, 700)
		// gives x = (960/640 − 1) × 1.778 ≈ 0.889 and y = 700/360 − 1 ≈ 0.944.
		if (isDown)
		{
			tempVect3 = trans.transform.position;
			tempVect3.x = (UICamera.lastTouchPosition.x / (Screen.width / 2f)) - 1;
			tempVect3.x = tempVect3.x * ((Screen.width * 1.0f) / Screen.height);
			tempVect3.y = (UICamera.lastTouchPosition.y / (Screen.height / 2f)) - 1;
			
			// Caps y at 0.76, so the marker never rises above that height; in the example above,
			// 0.944 becomes 0.76.
			if (tempVect3.y > 0.76f)
				tempVect3.y = 0.76f;
			
			trans.transform.position = tempVect3;		
		}
		else
		{
		// On release the marker is parked off screen, and the shared sundiJustPressed flag is
		// cleared.
		tempVec3 = trans.transform.position;
		tempVec3.x = 2000.0f;
		trans.transform.localPosition = tempVec3;
		
			Singleton<GV>.Instance.sundiJustPressed = false;
		}
	}
	/// <summary>
	/// Each drag callback repeats the same pixel-to-world mapping and 0.76 cap, so the marker stays
	/// under the finger while the touch moves.
	/// </summary>
	void OnDragStart()
	{
		tempVect3 = trans.transform.position;
		tempVect3.x = (UICamera.lastTouchPosition.x / (Screen.width / 2f)) - 1;
		tempVect3.x = tempVect3.x * ((Screen.width * 1.0f) / Screen.height);
		tempVect3.y = (UICamera.lastTouchPosition.y / (Screen.height / 2f)) - 1;
		
		if (tempVect3.y > 0.76f)
			tempVect3.y = 0.76f;
		
		trans.transform.position = tempVect3;
		

	}
	void OnDrag(Vector2 delta)
	{
		tempVect3 = trans.transform.position;		
		tempVect3.x = (UICamera.lastTouchPosition.x / (Screen.width / 2f)) - 1;
		tempVect3.x = tempVect3.x * ((Screen.width * 1.0f) / Screen.height);
		
		tempVect3.y = (UICamera.lastTouchPosition.y / (Screen.height / 2f)) - 1;
		
		if (tempVect3.y > 0.76f)
			tempVect3.y = 0.76f;
		
		trans.transform.position = tempVect3;
		

		
	}
	void OnDragOver()
	{
		tempVect3 = trans.transform.position;
		
		tempVect3.x = (UICamera.lastTouchPosition.x / (Screen.width / 2f)) - 1;
		tempVect3.x = tempVect3.x * ((Screen.width * 1.0f) / Screen.height);
		
		tempVect3.y = (UICamera.lastTouchPosition.y / (Screen.height / 2f)) - 1;
		
		if (tempVect3.y > 0.76f)
			tempVect3.y = 0.76f;
		
		trans.transform.position = tempVect3;
		

	}
	void OnDragOut()
	{
		tempVect3 = trans.transform.position;
		tempVect3.x = (UICamera.lastTouchPosition.x / (Screen.width / 2f)) - 1;
		tempVect3.x = tempVect3.x * ((Screen.width * 1.0f) / Screen.height);
		tempVect3.y = (UICamera.lastTouchPosition.y / (Screen.height / 2f)) - 1;
		
		if (tempVect3.y > 0.76f)
			tempVect3.y = 0.76f;
		
		trans.transform.position = tempVect3;
		

	}
	void OnDragEnd()
	{
		tempVect3 = trans.transform.position;
		tempVect3.x = (UICamera.lastTouchPosition.x / (Screen.width / 2f)) - 1;
		tempVect3.x = tempVect3.x * ((Screen.width * 1.0f) / Screen.height);
		tempVect3.y = (UICamera.lastTouchPosition.y / (Screen.height / 2f)) - 1;
		
		if (tempVect3.y > 0.76f)
			tempVect3.y = 0.76f;
		
		trans.transform.position = tempVect3;
		

	}
	
	
	/// <summary>
	/// Only the drag marker counts here, and only while not paused. Dragging the marker onto the
	/// item claims it the same way a tap does.
	/// </summary>
	void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.name == "Sprite_Trans" && Time.timeScale != 0)
		{
		
		if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.FIVE && Singleton<GV>.Instance.BonusOrChanceInProgress)
		{
			Singleton<GV>.Instance.score = Singleton<GV>.Instance.score + 5;
			Singleton<GV>.Instance.updateScore = true;
			
			Singleton<GV>.Instance.BonusOrChanceInProgress = false;
			bonusLifeSound.Play();
		}
		else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.TEN && Singleton<GV>.Instance.BonusOrChanceInProgress)
		{
			Singleton<GV>.Instance.score = Singleton<GV>.Instance.score + 10;
			Singleton<GV>.Instance.updateScore = true;
			
			Singleton<GV>.Instance.BonusOrChanceInProgress = false;
			bonusLifeSound.Play();
		}
		else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.TWENTYFIVE && Singleton<GV>.Instance.BonusOrChanceInProgress)
		{
			Singleton<GV>.Instance.score = Singleton<GV>.Instance.score + 25;
			Singleton<GV>.Instance.updateScore = true;
			
			Singleton<GV>.Instance.BonusOrChanceInProgress = false;
			bonusLifeSound.Play();
		}
		else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.FIFTY && Singleton<GV>.Instance.BonusOrChanceInProgress)
		{
			Singleton<GV>.Instance.score = Singleton<GV>.Instance.score + 50;
			Singleton<GV>.Instance.updateScore = true;
			
			Singleton<GV>.Instance.BonusOrChanceInProgress = false;
			bonusLifeSound.Play();
		}
		else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.HUNDRED && Singleton<GV>.Instance.BonusOrChanceInProgress)
		{
			Singleton<GV>.Instance.score = Singleton<GV>.Instance.score + 100;
			Singleton<GV>.Instance.updateScore = true;
			
			Singleton<GV>.Instance.BonusOrChanceInProgress = false;
			bonusLifeSound.Play();
		}
		else if (Singleton<GV>.Instance.cuurentLifeBonusType == GV.LifeBonusType.LIFE && Singleton<GV>.Instance.BonusOrChanceInProgress)
		{
			Singleton<GV>.Instance.chances = Singleton<GV>.Instance.chances + 1;
			Singleton<GV>.Instance.updateChaances = true;
			
			Singleton<GV>.Instance.BonusOrChanceInProgress = false;
			bonusLifeSound.Play();
		}
		tempVec3 = trans.transform.position;
		tempVec3.x = 2000.0f;
		trans.transform.localPosition = tempVec3;
		
		StartCoroutine(DestroyAfterSomeTime());
		LeanTween.cancel(this.gameObject);
		
		tempVec3 = this.gameObject.transform.position;
		tempVec3.x = 2000.0f;
		this.gameObject.transform.position = tempVec3;
		}
	}
	
	/// <summary>
	/// Parks the marker on destruction so it does not stay where the last touch left it.
	/// </summary>
	void OnDestroy()
	{
		tempVec3 = trans.transform.position;
		tempVec3.x = 2000.0f;
		trans.transform.localPosition = tempVec3;
	}
	
	/// <summary>
	/// WaitForSeconds counts scaled time, so the two seconds stop advancing while Time.timeScale is
	/// 0.
	/// </summary>
	IEnumerator DestroyAfterSomeTime()
	{
		yield return new WaitForSeconds(2.0f);
		DestroyNow();
	}
	
	void DestroyNow()
	{
		Destroy(this.gameObject);
	}
	
	void StartBlinking()
	{
		BlinkSmall();
	}
	
	/// <summary>
	/// BlinkSmall and BlinkBig call each other on completion, scaling the item between 0.96 and
	/// 1.04 every 0.2 seconds. The loop runs until LeanTween.cancel is called on this object.
	/// </summary>
	void BlinkSmall()
	{
		LeanTween.scale(this.gameObject, new Vector2(0.96f, 0.96f), 0.2f).setOnComplete(BlinkBig);
	}
	
	void BlinkBig()
	{
		LeanTween.scale(this.gameObject, new Vector2(1.04f, 1.04f), 0.2f).setOnComplete(BlinkSmall);
	}
	
    /// <summary>
    /// Set in the inspector: Start loads bonusSound or lifeSound into this source according to the
    /// bonus type.
    /// </summary>
    public AudioSource bonusLifeSound;
    public AudioClip bonusSound, lifeSound;
}
