/*
 * Sets the shared GV flag that slides in the mode-selection page.
 */
using UnityEngine;

public class Startt : MonoBehaviour {

	void OnClick()
	{
		Singleton<GV>.Instance.Level_Start = true;
	}
}
