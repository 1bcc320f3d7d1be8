/*
 * Sets the shared GV flag that asks the menu to start classic mode.
 */
using UnityEngine;

public class classic : MonoBehaviour {

	void OnClick()
	{
		Singleton<GV>.Instance.Level_Classic  = true;
	}
}
