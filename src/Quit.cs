/*
 * Sets the shared GV flag that asks the menu to run the quit flow.
 */
using UnityEngine;

public class Quit : MonoBehaviour {

	void OnClick()
	{
		Singleton<GV>.Instance.Level_Quit  = true;
	}
}
