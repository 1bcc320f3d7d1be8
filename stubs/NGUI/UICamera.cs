// Stand-in for NGUI's UICamera, written for this project: it keeps the last touch position and,
// in its Update, sends the touch events to the object under the finger. Press, Drag and Release
// are the host's side, with which the start and the tests touch the screen.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	/// <summary>
	/// Where the finger last was, in screen pixels.
	/// </summary>
	public static Vector2 lastTouchPosition;

	static GameObject pressed;
	static bool dragging;
	static readonly List<Action> touches = new List<Action>();

	/// <summary>
	/// Delivers the touches of this frame, after every new script has started.
	/// </summary>
	void Update()
	{
		Action[] due = touches.ToArray();
		touches.Clear();
		foreach (Action touch in due)
			touch();
	}

	/// <summary>
	/// The screen pixel of a world point, as the scripts map the screen: x = (px / (width / 2) - 1)
	/// * width / height and y = py / (height / 2) - 1.
	/// </summary>
	public static Vector2 ScreenPoint(float x, float y)
	{
		return new Vector2((x * Screen.height / Screen.width + 1) * Screen.width / 2f, (y + 1) * Screen.height / 2f);
	}

	static Vector3 WorldPoint(Vector2 pixel)
	{
		return new Vector3((pixel.x / (Screen.width / 2f) - 1) * Screen.width / Screen.height, pixel.y / (Screen.height / 2f) - 1, 0);
	}

	/// <summary>
	/// A finger goes down: OnPress(true) to the frontmost object whose collider holds the point.
	/// </summary>
	public static void Press(Vector2 pixel) { touches.Add(() => Down(pixel)); }

	/// <summary>
	/// The finger moves: OnDragStart once, then OnDrag with the move, to the pressed object.
	/// </summary>
	public static void Drag(Vector2 pixel) { touches.Add(() => Move(pixel)); }

	/// <summary>
	/// The finger lifts: OnDragEnd after a drag, OnPress(false), and OnClick when it did not drag.
	/// </summary>
	public static void Release() { touches.Add(Up); }

	static void Down(Vector2 pixel)
	{
		lastTouchPosition = pixel;
		dragging = false;
		pressed = null;
		Vector3 point = WorldPoint(pixel);
		int bestDepth = int.MinValue;
		foreach (Collider c in Engine.SceneColliders())
		{
			if (!c.Contains(point))
				continue;
			UISprite sprite = c.GetComponent<UISprite>();
			int depth = sprite != null ? sprite.depth : 0;
			if (depth >= bestDepth)
			{
				bestDepth = depth;
				pressed = c.gameObject;
			}
		}
		if (pressed != null)
			pressed.SendMessage("OnPress", true);
	}

	static void Move(Vector2 pixel)
	{
		Vector2 delta = pixel - lastTouchPosition;
		lastTouchPosition = pixel;
		if (pressed == null)
			return;
		if (!dragging)
		{
			dragging = true;
			pressed.SendMessage("OnDragStart");
		}
		if (pressed != null)
			pressed.SendMessage("OnDrag", delta);
	}

	static void Up()
	{
		GameObject target = pressed;
		pressed = null;
		if (target == null)
			return;
		if (dragging)
			target.SendMessage("OnDragEnd");
		target.SendMessage("OnPress", false);
		if (!dragging)
			target.SendMessage("OnClick");
	}
}
