/*
 * Sets the shared GV flag that asks the menu to start advance mode.
 */
using UnityEngine;

public class advance : MonoBehaviour {

	void OnClick()
	{
		Singleton<GV>.Instance.Level_Advance  = true;
	}
}
