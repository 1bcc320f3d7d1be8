/*
 * Sets the shared GV flag that asks the menu to start kids mode.
 */
using UnityEngine;

public class Kids : MonoBehaviour {

	void OnClick()
	{
		Singleton<GV>.Instance.Level_Kids  = true;
	}
}
