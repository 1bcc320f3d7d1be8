/*
 * Makes the object in trans follow the finger on the background. Each NGUI press or drag event
 * converts UICamera.lastTouchPosition into world coordinates and moves trans there. Releasing the
 * press moves trans out to x 2000 and clears GV's sundiJustPressed flag.
 */
using UnityEngine;

public class BGTouch : MonoBehaviour {
	
	private  int count;
	
	public GameObject trans;
	
	void OnPress (bool isPressed)
	{
		if(isPressed)
		{
			tempVect3 = trans.transform.position;
			// Pixels are mapped to −1…1 on each axis, and x is scaled by the aspect ratio. On a
			// 1920×1080 screen, a touch at (1440, 810) gives x = 0.5 × 1.78 ≈ 0.89 and y = 0.5.
			tempVect3.x = UICamera.lastTouchPosition.x/(Screen.width/2f) - 1;
			tempVect3.x *= (1f*Screen.width/Screen.height);
			tempVect3.y = UICamera.lastTouchPosition.y/(Screen.height/2f) - 1;
			
			// y is capped at 0.76, so the object cannot be dragged higher up the screen.
			if(tempVect3.y > 0.76f)
				tempVect3.y = 0.76f;
			trans.transform.position = tempVect3;
			
		}
		else
		{
			tempVect3 = trans.transform.position;
			// The current world position is copied, but x is replaced with 2000 and the result is
			// written to localPosition, sending the object far aside until the next press.
			tempVect3.x = 2000;
			trans.transform.localPosition = tempVect3;
			Singleton<GV>.Instance.sundiJustPressed = false;
		}
	}
	
	
	private Vector3 tempVect3;
	/// <summary>
	/// The drag callbacks repeat the press mapping so the object keeps tracking the finger for the
	/// whole gesture.
	/// </summary>
	void OnDragStart ()
	{
		tempVect3 = trans.transform.position;
		tempVect3.x = UICamera.lastTouchPosition.x/(Screen.width/2f) - 1;
		tempVect3.x *= (1f*Screen.width/Screen.height);
		tempVect3.y = UICamera.lastTouchPosition.y/(Screen.height/2f) - 1;
		
		if(tempVect3.y > 0.76f)
				tempVect3.y = 0.76f;
		trans.transform.position = tempVect3;
	}
	
	void OnDrag (Vector2 delta)
	{
		
		tempVect3 = trans.transform.position;
		tempVect3.x = UICamera.lastTouchPosition.x/(Screen.width/2f) - 1;
		tempVect3.x *= (1f*Screen.width/Screen.height);
		tempVect3.y = UICamera.lastTouchPosition.y/(Screen.height/2f) - 1;
		
		if(tempVect3.y > 0.76f)
				tempVect3.y = 0.76f;
		trans.transform.position = tempVect3;
	}
	
	void OnDragOver ()
	{
		tempVect3 = trans.transform.position;
		tempVect3.x = UICamera.lastTouchPosition.x/(Screen.width/2f) - 1;
		tempVect3.x *= (1f*Screen.width/Screen.height);
		tempVect3.y = UICamera.lastTouchPosition.y/(Screen.height/2f) - 1;
		
		if(tempVect3.y > 0.76f)
				tempVect3.y = 0.76f;
		trans.transform.position = tempVect3;
	}
	
	void OnDragOut ()
	{
		tempVect3 = trans.transform.position;
		tempVect3.x = UICamera.lastTouchPosition.x/(Screen.width/2f) - 1;
		tempVect3.x *= (1f*Screen.width/Screen.height);
		tempVect3.y = UICamera.lastTouchPosition.y/(Screen.height/2f) - 1;
		
		if(tempVect3.y > 0.76f)
				tempVect3.y = 0.76f;
		trans.transform.position = tempVect3;
		
	}
	
	void OnDragEnd ()
	{
		tempVect3 = trans.transform.position;
		tempVect3.x = UICamera.lastTouchPosition.x/(Screen.width/2f) - 1;
		tempVect3.x *= (1f*Screen.width/Screen.height);
		tempVect3.y = UICamera.lastTouchPosition.y/(Screen.height/2f) - 1;
		
		if(tempVect3.y > 0.76f)
				tempVect3.y = 0.76f;
		trans.transform.position = tempVect3;
		
	}
}
