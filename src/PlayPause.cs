/*
 * Toggles pause using the button's sprite name as the state. "Pause" stops time and clears GV
 * isPlaying; "Play" resumes both. Any other sprite name changes nothing but still plays the tap
 * sound.
 */
using UnityEngine;

public class PlayPause : MonoBehaviour {

    public AudioSource tapSound;
	
	void OnClick()
	{
        
		if (this.GetComponent<UISprite>().spriteName == "Pause")
		{
			Singleton<GV>.Instance.isPlaying = false;
			this.GetComponent<UISprite>().spriteName = "Play";
            Time.timeScale = 0;
		}
		else if (this.GetComponent<UISprite>().spriteName == "Play")
		{
			Singleton<GV>.Instance.isPlaying = true;
			this.GetComponent<UISprite>().spriteName = "Pause";
            Time.timeScale = 1; 
		}
        tapSound.Play();
	}
}
