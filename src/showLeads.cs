/*
 * Submits the three stored high scores to Play Games leaderboards, then opens the leaderboard
 * screen, whenever GV.showlead is raised. If the player is not connected, Update starts a
 * connection and OnPlayerConnected submits once it succeeds. The score_submited event of the
 * last of the three submissions opens the leaderboard UI when it succeeds, and messageShown limits
 * the connectivity warning to one per request.
 */
using UnityEngine;

public class showLeads : MonoBehaviour {
	/// <summary>
	/// Starts true, so connection or submission failures before any request raise no warning;
	/// Update sets it false when a request begins.
	/// </summary>
	bool messageShown=true;
	// The score_submited events so far in this request.
	int submitted;
	
	// Use this for initialization
	void Start () {
		messageShown=true;
		Singletone<GooglePlayConnection>.instance.addEventListener("player_connected", OnPlayerConnected);
		Singletone<GooglePlayConnection>.instance.addEventListener("player_disconnected", OnPlayerDisconnected);
		
		Singletone<GooglePlayManager>.instance.addEventListener("score_submited", OnScoreSubmited);
	}
	
	// Update is called once per frame
	void Update () {
		if (GV.Instance.showlead) {
			GV.Instance.showlead=false;
			messageShown=false;
			submitted=0;
			if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED)
			{
				Singletone<GooglePlayConnection>.instance.connect();
			}
			else if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED)
			{	
				int classicScore=PlayerPrefs.GetInt("classic_hscore",0);
				int kidsScore=PlayerPrefs.GetInt("kids_hscore",0);
				int advanceScore=PlayerPrefs.GetInt("advance_hscore",0);
				// When all three scores are zero, nothing is submitted and the leaderboards open
				// at once. Otherwise three submissions follow, and the third, if successful, calls
				// showLeaderBoardsUI.
				if (classicScore==0 && kidsScore==0 &&advanceScore==0)
				{
					Singletone<GooglePlayManager>.instance.showLeaderBoardsUI();
				}
				else
				{
					Singletone<GooglePlayManager>.instance.submitScore("leaderboard_classic", classicScore);
					Singletone<GooglePlayManager>.instance.submitScore("leaderboard_kids", kidsScore);
					Singletone<GooglePlayManager>.instance.submitScore("leaderboard_advance", advanceScore);
				}
			}
		}
	}
	
	void OnPlayerConnected() {
		// Repeats the connected branch of Update, so any change to which scores are sent must be
		// made in both places.
		int classicScore=PlayerPrefs.GetInt("classic_hscore",0);
		int kidsScore=PlayerPrefs.GetInt("kids_hscore",0);
		int advanceScore=PlayerPrefs.GetInt("advance_hscore",0);
		if (classicScore==0 && kidsScore==0 &&advanceScore==0)
		{
			Singletone<GooglePlayManager>.instance.showLeaderBoardsUI();
		}
		else
		{
			Singletone<GooglePlayManager>.instance.submitScore("leaderboard_classic", classicScore);
			Singletone<GooglePlayManager>.instance.submitScore("leaderboard_kids", kidsScore);
			Singletone<GooglePlayManager>.instance.submitScore("leaderboard_advance", advanceScore);
		}
	}
	void OnScoreSubmited(CEvent e) {
		GooglePlayResult  res = e.data as GooglePlayResult;
		
		submitted++;
		if(res.isSuccess) {
			if (submitted==3)
				Singletone<GooglePlayManager>.instance.showLeaderBoardsUI();
		} else {
			if (!messageShown)
			{
				AndroidNative.showMessage("Warning!!", "Connectivity Failure. Try again after some time.");
				messageShown=true;
			}
		}
	}
	// The services outlive the scene, so the listeners go with this object.
	void OnDestroy() {
		Singletone<GooglePlayConnection>.instance.removeEventListener("player_connected", OnPlayerConnected);
		Singletone<GooglePlayConnection>.instance.removeEventListener("player_disconnected", OnPlayerDisconnected);
		Singletone<GooglePlayManager>.instance.removeEventListener("score_submited", OnScoreSubmited);
	}
	void OnPlayerDisconnected() {
		if (!messageShown)
		{
			AndroidNative.showMessage("Warning!!", "Connectivity Failure. Try again after some time.");
			messageShown=true;
		}
	}
}
