// Stand-in for the NGUI widgets that the game's scripts use (UISprite, UILabel, UISpriteAnimation),
// written for this project: they hold the values the scripts set and draw nothing.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public int depth;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

/// <summary>
/// Names the frames of a sprite animation; a rate of 0 means it is stopped.
/// </summary>
public class UISpriteAnimation : MonoBehaviour
{
	public string namePrefix;
	public int framesPerSecond = 30;
}
