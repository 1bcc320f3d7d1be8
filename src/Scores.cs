/*
 * Raises the GV showlead and Level_Scores flags, which other scripts act on.
 */
using UnityEngine;

public class Scores : MonoBehaviour {

	void OnClick()
	{
		Singleton<GV>.Instance.showlead  = true;
		
		Singleton<GV>.Instance.Level_Scores = true;
	}
}
