/*
 * An ant or bee sprite starts at a spawn point read from Singleton<GV>.Instance.__ax/__ay, turns
 * to face the origin and is tweened with LeanTween toward a point at one tenth of that offset. If
 * the tween finishes, it takes a chance off the shared counters, vibrates, destroys itself and
 * flags the next move. A click, a press, or the "Sprite_Trans" marker entering its trigger counts
 * as a hit. An ant hit adds score and destroys the object after four seconds, while a bee hit sets
 * gameOver. Setting framesPerSecond to 0 marks the sprite as already hit, so only the first of
 * these handlers acts. The press and drag handlers move the marker to the current touch point.
 */
using UnityEngine;
using System.Collections;

public class AdvanceAntBee : MonoBehaviour {
	
	/// <summary>
	/// Played on every hit, whether ant or bee; it is assigned from outside this class because it
	/// is public.
	/// </summary>
	public AudioSource killSound;
	/// <summary>
	/// The "Sprite_Trans" marker, looked up by name in Start; every press and drag handler moves
	/// it.
	/// </summary>
	GameObject trans;
	/// <summary>
	/// Scratch vector: it first holds the spawn position, and DirectionalPlacer then reuses it for
	/// the Euler angles.
	/// </summary>
	Vector3 tempVec3;
	/// <summary>
	/// Tween target, keeping the spawn position's z; DirectionalPlacer reads it, so Start must set
	/// it first.
	/// </summary>
	Vector3 endVec3;
	Vector3 tempVect3;
	Vector3 previousPoint;
	/// <summary>
	/// Animation prefix read at hit time to pick the dead sprite and the outcome.
	/// </summary>
	string animName;
	
	void Start()
	{
		tempVec3 = transform.position;
		tempVec3.x = Singleton<GV>.Instance.__ax;
		tempVec3.y = Singleton<GV>.Instance.__ay;
		endVec3 = tempVec3;
		// For example, __ax = 5 and __ay = 3 start the sprite at (5,3) and end it at (0.5,0.3),
		// 90% of the way to the origin.
		endVec3.x = Singleton<GV>.Instance.__ax * 0.1f;
		endVec3.y = Singleton<GV>.Instance.__ay * 0.1f;
		DirectionalPlacer(tempVec3);
		trans = GameObject.Find("Sprite_Trans");
	}
	
	void DirectionalPlacer(Vector3 pt)
	{
		Vector3 centre = Vector3.zero;
		gameObject.transform.position = pt;
		// Atan2 gets x first, so the angle is measured from the +y axis. For pt = (1,0):
		// atan2(-1,0) = -90°, negated gives 90, plus 180 gives z = 270, which turns the sprite's
		// local -y toward the origin. For pt = (0,1) the z comes out at 0.
		float angle = Mathf.Atan2(centre.x-pt.x, centre.y-pt.y) * Mathf.Rad2Deg;
        tempVec3 = gameObject.transform.rotation.eulerAngles;
		angle *= -1f;
		tempVec3.z = angle+180;
		gameObject.transform.rotation = Quaternion.Euler(tempVec3);
		// The fixed base time of 0.6 is scaled by level, so every spawn distance takes the same
		// time per level. MovementCompleted runs only if no hit cancels this tween first.
		LeanTween.move(gameObject, endVec3, timeForDistance(0.6f)).setOnComplete(MovementCompleted);
	}
	
	/// <summary>
	/// Reached only when the sprite survives the whole run, whatever its kind, so an untouched bee
	/// also costs a chance.
	/// </summary>
	void MovementCompleted()
	{
		Singleton<GV>.Instance.chances--;
		Singleton<GV>.Instance.updateChaances = true;
		Singleton<GV>.Instance.MakeVibrations();
		// Unity defers Destroy to the end of the frame, so the flag on the next line is still set.
		Destroy(gameObject);
		Singleton<GV>.Instance.initiateNextMove = true;
	}
	
	/// <summary>
	/// Turns a base time into the tween duration for the current level; higher levels give shorter,
	/// faster runs. With 0.6: level 1 gives 1.2 s, level 2 gives 0.72, level 3 about 0.48, level 4
	/// about 0.42. From level 5 on it is (0.8 - (level-3)/10) * 0.6, so level 5 gives 0.36 and
	/// level 6 gives 0.3. From level 10 on it stays at level 10's 0.06.
	/// </summary>
	float timeForDistance(float dist)
	{
		// Levels below 1 fall through to the final formula; level 0 gives (0.8 + 0.3) * 0.6 =
		// 0.66.
		if(Singleton<GV>.Instance.level == 1)
			return 2f*dist;
		else if(Singleton<GV>.Instance.level == 2)
			return 1.2f*dist;
		else if(Singleton<GV>.Instance.level == 3)
			return 0.79999995f*dist;
		else if(Singleton<GV>.Instance.level == 4)
			return 0.6999999f*dist;
		else
			return (0.8f - (Mathf.Min(Singleton<GV>.Instance.level, 10)-3f)/10f)/1.2f*1.2f*dist;
	}
	
	/// <summary>
	/// A hit is ignored while paused (timeScale 0) or after an earlier hit has already set
	/// framesPerSecond to 0.
	/// </summary>
	void OnClick()
	{
		if(GetComponent<UISpriteAnimation>().framesPerSecond != 0 && Time.timeScale != 0)
		{
			animName = GetComponent<UISpriteAnimation>().namePrefix;
			// Each ant prefix "antsN_" swaps to the still sprite "_antsN_" and is handled
			// identically. A prefix matching none of the branches still freezes the sprite and
			// stops the tween below, but adds no score and schedules no destroy.
			if(animName == "ants0_")
	        {
				GetComponent<UISprite>().spriteName = "_ants0_";
				killSound.Play();
				Singleton<GV>.Instance.score ++;
				Singleton<GV>.Instance.updateScore = true;
				// The dead ant stays visible for four seconds before removal.
				StartCoroutine(DestroyThisObject());
	        }
			else if(animName == "ants1_")
	        {
				GetComponent<UISprite>().spriteName = "_ants1_";
				killSound.Play();
				Singleton<GV>.Instance.score ++;
				Singleton<GV>.Instance.updateScore = true;
				StartCoroutine(DestroyThisObject());
	        }
			else if(animName == "ants2_")
	        {
				GetComponent<UISprite>().spriteName = "_ants2_";
				killSound.Play();
				Singleton<GV>.Instance.score ++;
				Singleton<GV>.Instance.updateScore = true;
				StartCoroutine(DestroyThisObject());
	        }
			else if(animName == "ants3_")
	        {
				GetComponent<UISprite>().spriteName = "_ants3_";
				killSound.Play();
				Singleton<GV>.Instance.score ++;
				Singleton<GV>.Instance.updateScore = true;
				StartCoroutine(DestroyThisObject());
	        }
			else if(animName == "ants4_")
	        {
				GetComponent<UISprite>().spriteName = "_ants4_";
				killSound.Play();
				Singleton<GV>.Instance.score ++;
				Singleton<GV>.Instance.updateScore = true;
				StartCoroutine(DestroyThisObject());
	        }
			else if(animName == "ants5_")
	        {
				GetComponent<UISprite>().spriteName = "_ants5_";
				killSound.Play();
				Singleton<GV>.Instance.score ++;
				Singleton<GV>.Instance.updateScore = true;
				StartCoroutine(DestroyThisObject());
	        }
			else if(animName == "ants6_")
	        {
				GetComponent<UISprite>().spriteName = "_ants6_";
				killSound.Play();
				Singleton<GV>.Instance.score ++;
				Singleton<GV>.Instance.updateScore = true;
				StartCoroutine(DestroyThisObject());
	        }
			else if(animName == "ants7_")
	        {
				GetComponent<UISprite>().spriteName = "_ants7_";
				killSound.Play();
				Singleton<GV>.Instance.score ++;
				Singleton<GV>.Instance.updateScore = true;
				StartCoroutine(DestroyThisObject());
	        }
			else if(animName == "bee_")
	        {
				GetComponent<UISprite>().spriteName = "_bee_";
				killSound.Play();
				// The bee is neither scored nor destroyed here; it stays frozen on screen.
				Singleton<GV>.Instance.gameOver = true;
	        }
			// This zero is what blocks the other hit handlers from firing a second time for the
			// same sprite.
			GetComponent<UISpriteAnimation>().framesPerSecond = 0;
			LeanTween.cancel(gameObject);
		}
	}
	
	/// <summary>
	/// The hit block repeats OnClick, so the press-down usually scores the hit and the later
	/// release and click find framesPerSecond already at 0.
	/// </summary>
	void OnPress(bool isDown)
	{
		if(GetComponent<UISpriteAnimation>().framesPerSecond != 0 && Time.timeScale != 0)
		{
			animName = GetComponent<UISpriteAnimation>().namePrefix;
			if(animName == "ants0_")
	        {
				GetComponent<UISprite>().spriteName = "_ants0_";
				killSound.Play();
				Singleton<GV>.Instance.score ++;
				Singleton<GV>.Instance.updateScore = true;
				StartCoroutine(DestroyThisObject());
	        }
			else if(animName == "ants1_")
	        {
				GetComponent<UISprite>().spriteName = "_ants1_";
				killSound.Play();
				Singleton<GV>.Instance.score ++;
				Singleton<GV>.Instance.updateScore = true;
				StartCoroutine(DestroyThisObject());
	        }
			else if(animName == "ants2_")
	        {
				GetComponent<UISprite>().spriteName = "_ants2_";
				killSound.Play();
				Singleton<GV>.Instance.score ++;
				Singleton<GV>.Instance.updateScore = true;
				StartCoroutine(DestroyThisObject());
	        }
			else if(animName == "ants3_")
	        {
				GetComponent<UISprite>().spriteName = "_ants3_";
				killSound.Play();
				Singleton<GV>.Instance.score ++;
				Singleton<GV>.Instance.updateScore = true;
				StartCoroutine(DestroyThisObject());
	        }
			else if(animName == "ants4_")
	        {
				GetComponent<UISprite>().spriteName = "_ants4_";
				killSound.Play();
				Singleton<GV>.Instance.score ++;
				Singleton<GV>.Instance.updateScore = true;
				StartCoroutine(DestroyThisObject());
	        }
			else if(animName == "ants5_")
	        {
				GetComponent<UISprite>().spriteName = "_ants5_";
				killSound.Play();
				Singleton<GV>.Instance.score ++;
				Singleton<GV>.Instance.updateScore = true;
				StartCoroutine(DestroyThisObject());
	        }
			else if(animName == "ants6_")
	        {
				GetComponent<UISprite>().spriteName = "_ants6_";
				killSound.Play();
				Singleton<GV>.Instance.score ++;
				Singleton<GV>.Instance.updateScore = true;
				StartCoroutine(DestroyThisObject());
	        }
			else if(animName == "ants7_")
	        {
				GetComponent<UISprite>().spriteName = "_ants7_";
				killSound.Play();
				Singleton<GV>.Instance.score ++;
				Singleton<GV>.Instance.updateScore = true;
				StartCoroutine(DestroyThisObject());
	        }
			else if(animName == "bee_")
	        {
				GetComponent<UISprite>().spriteName = "_bee_";
				killSound.Play();
				Singleton<GV>.Instance.gameOver = true;
	        }
			GetComponent<UISpriteAnimation>().framesPerSecond = 0;
			LeanTween.cancel(gameObject);
		}
		// Moving the marker under the finger lets OnTriggerEnter on other sprites register hits as
		// the touch sweeps across them.
		if(isDown)
		{
			tempVect3 = trans.transform.position;
			// Pixels map to -1..1, and x is then scaled by the aspect ratio. On a 1920x1080
			// screen, a touch at (1440,1000) gives x = 0.5 * 1.778 ≈ 0.889 and y ≈ 0.85, which the
			// next check caps at 0.76.
			tempVect3.x = (UICamera.lastTouchPosition.x/(Screen.width/2f) - 1);
			tempVect3.x = (tempVect3.x * (Screen.width*1f/Screen.height));
			tempVect3.y = (UICamera.lastTouchPosition.y/(Screen.height/2f) - 1);
			// Only the top is capped; there is no lower bound on y.
			if(tempVect3.y > 0.76f)
				tempVect3.y = 0.76f;
			trans.transform.position = tempVect3;
		}
		else
		{
			// On release, the marker's world position is copied, x is set to 2000, and the result
			// is written as its local position, which parks it far off to the side.
			tempVect3 = trans.transform.position;
			tempVect3.x = 2000;
			trans.transform.localPosition = tempVect3;
			Singleton<GV>.Instance.sundiJustPressed = false;
		}
	}
	
	/// <summary>
	/// All five drag handlers perform the same touch-to-marker mapping as OnPress with isDown true,
	/// so the marker keeps following the finger throughout a drag.
	/// </summary>
	void OnDragStart()
	{
		tempVect3 = trans.transform.position;
		tempVect3.x = (UICamera.lastTouchPosition.x/(Screen.width/2f) - 1);
		tempVect3.x = (tempVect3.x * (Screen.width*1f/Screen.height));
		tempVect3.y = (UICamera.lastTouchPosition.y/(Screen.height/2f) - 1);
		if(tempVect3.y > 0.76f)
			tempVect3.y = 0.76f;
		trans.transform.position = tempVect3;
	}
	
	void OnDrag(Vector2 delta)
	{
		tempVect3 = trans.transform.position;
		tempVect3.x = (UICamera.lastTouchPosition.x/(Screen.width/2f) - 1);
		tempVect3.x = (tempVect3.x * (Screen.width*1f/Screen.height));
		tempVect3.y = (UICamera.lastTouchPosition.y/(Screen.height/2f) - 1);
		if(tempVect3.y > 0.76f)
			tempVect3.y = 0.76f;
		trans.transform.position = tempVect3;
	}
	
	void OnDragOver()
	{
		tempVect3 = trans.transform.position;
		tempVect3.x = (UICamera.lastTouchPosition.x/(Screen.width/2f) - 1);
		tempVect3.x = tempVect3.x * (Screen.width*1f/Screen.height);
		tempVect3.y = (UICamera.lastTouchPosition.y/(Screen.height/2f) - 1);
		if(tempVect3.y > 0.76f)
			tempVect3.y = 0.76f;
		trans.transform.position = tempVect3;
	}
	
	void OnDragOut()
	{
		tempVect3 = trans.transform.position;
		tempVect3.x = (UICamera.lastTouchPosition.x/(Screen.width/2f) - 1);
		tempVect3.x = tempVect3.x * (Screen.width*1f/Screen.height);
		tempVect3.y = (UICamera.lastTouchPosition.y/(Screen.height/2f) - 1);
		if(tempVect3.y > 0.76f)
			tempVect3.y = 0.76f;
		trans.transform.position = tempVect3;
	}
	
	void OnDragEnd()
	{
		tempVect3 = trans.transform.position;
		tempVect3.x = (UICamera.lastTouchPosition.x/(Screen.width/2f) - 1);
		tempVect3.x = (tempVect3.x * (Screen.width*1f/Screen.height));
		tempVect3.y = (UICamera.lastTouchPosition.y/(Screen.height/2f) - 1);
		if(tempVect3.y > 0.76f)
			tempVect3.y = 0.76f;
		trans.transform.position = tempVect3;
	}
	void OnTriggerEnter(Collider other)
	{
		// The collider is matched by object name. The same frozen and paused checks as the tap
		// handlers stop a second hit.
		if(other.gameObject.name == "Sprite_Trans" && GetComponent<UISpriteAnimation>().framesPerSecond != 0 && Time.timeScale != 0)
		{
			
			animName = GetComponent<UISpriteAnimation>().namePrefix;
			if(animName == "ants0_")
	        {
				GetComponent<UISprite>().spriteName = "_ants0_";
				killSound.Play();
				Singleton<GV>.Instance.score ++;
				Singleton<GV>.Instance.updateScore = true;
				StartCoroutine(DestroyThisObject());
	        }
			else if(animName == "ants1_")
	        {
				GetComponent<UISprite>().spriteName = "_ants1_";
				killSound.Play();
				Singleton<GV>.Instance.score ++;
				Singleton<GV>.Instance.updateScore = true;
				StartCoroutine(DestroyThisObject());
	        }
			else if(animName == "ants2_")
	        {
				GetComponent<UISprite>().spriteName = "_ants2_";
				killSound.Play();
				Singleton<GV>.Instance.score ++;
				Singleton<GV>.Instance.updateScore = true;
				StartCoroutine(DestroyThisObject());
	        }
			else if(animName == "ants3_")
	        {
				GetComponent<UISprite>().spriteName = "_ants3_";
				killSound.Play();
				Singleton<GV>.Instance.score ++;
				Singleton<GV>.Instance.updateScore = true;
				StartCoroutine(DestroyThisObject());
	        }
			else if(animName == "ants4_")
	        {
				GetComponent<UISprite>().spriteName = "_ants4_";
				killSound.Play();
				Singleton<GV>.Instance.score ++;
				Singleton<GV>.Instance.updateScore = true;
				StartCoroutine(DestroyThisObject());
	        }
			else if(animName == "ants5_")
	        {
				GetComponent<UISprite>().spriteName = "_ants5_";
				killSound.Play();
				Singleton<GV>.Instance.score ++;
				Singleton<GV>.Instance.updateScore = true;
				StartCoroutine(DestroyThisObject());
	        }
			else if(animName == "ants6_")
	        {
				GetComponent<UISprite>().spriteName = "_ants6_";
				killSound.Play();
				Singleton<GV>.Instance.score ++;
				Singleton<GV>.Instance.updateScore = true;
				StartCoroutine(DestroyThisObject());
	        }
			else if(animName == "ants7_")
	        {
				GetComponent<UISprite>().spriteName = "_ants7_";
				killSound.Play();
				Singleton<GV>.Instance.score ++;
				Singleton<GV>.Instance.updateScore = true;
				StartCoroutine(DestroyThisObject());
	        }
			else if(animName == "bee_")
	        {
				GetComponent<UISprite>().spriteName = "_bee_";
				killSound.Play();
				Singleton<GV>.Instance.gameOver = true;
	        }
			GetComponent<UISpriteAnimation>().framesPerSecond = 0;
			LeanTween.cancel(gameObject);
		}
	}
	
	/// <summary>
	/// WaitForSeconds uses scaled time, so the four seconds do not advance while timeScale is 0.
	/// </summary>
	IEnumerator DestroyThisObject()
	{
		yield return new WaitForSeconds(4f);
		Destroy(gameObject);
	}
}
