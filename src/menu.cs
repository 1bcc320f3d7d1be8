/*
 * Sets the shared GV flag that returns the menu to its first page.
 */
using UnityEngine;

public class menu : MonoBehaviour {

	void OnClick()
	{
		Singleton<GV>.Instance.Level_Menu  = true;
	}
}
