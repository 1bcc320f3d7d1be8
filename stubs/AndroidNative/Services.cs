// Stand-ins for the Android plugin's services, written for this project: interstitial ads, the
// rating dialog, Play Games sign-in and leaderboards, and native messages. No ad, store or
// sign-in service is reached; each prints what the device would show and answers as the service
// would, with a switch for whether the device is online.
using System.Collections.Generic;
using UnityEngine;

public class AndroidAdMobController : Singletone<AndroidAdMobController>
{
	string unitId;
	bool loaded, showOnLoad;
	readonly List<string> keywords = new List<string>();

	public bool IsInited { get { return unitId != null; } }
	public string InterstisialUnitId { get { return unitId; } }

	public void Init(string interstisialUnitId) { unitId = interstisialUnitId; }

	public void AddKeyword(string keyword) { keywords.Add(keyword); }

	public void LoadInterstitialAd()
	{
		loaded = true;
		dispatch("on_interstitial_ad_loaded");
		if (showOnLoad)
		{
			showOnLoad = false;
			ShowInterstitialAd();
		}
	}

	/// <summary>
	/// Shows the loaded ad, once.
	/// </summary>
	public void ShowInterstitialAd()
	{
		if (!loaded)
			return;
		loaded = false;
		Debug.Log("AdMob: an interstitial ad shows");
		dispatch("on_interstitial_ad_opened");
	}

	/// <summary>
	/// Loads an ad and shows it as soon as it is loaded.
	/// </summary>
	public void StartInterstitialAd()
	{
		showOnLoad = true;
		LoadInterstitialAd();
	}
}

/// <summary>
/// The rating dialog; the start or a test answers it, and it reports the answer as "complete".
/// </summary>
public class AndroidRateUsPopUp : EventDispatcher
{
	static AndroidRateUsPopUp open;

	public static AndroidRateUsPopUp current { get { return open; } }

	public static AndroidRateUsPopUp Create(string title, string message, string url)
	{
		GameObject holder = new GameObject("AndroidRateUsPopUp");
		DontDestroyOnLoad(holder);
		open = holder.AddComponent<AndroidRateUsPopUp>();
		Debug.Log("Dialog: " + title + ": " + message + " [RATED, REMIND, DECLINED]");
		return open;
	}

	public void Answer(AndroidDialogResult result)
	{
		Debug.Log("Dialog answered: " + result);
		open = null;
		Destroy(gameObject);
		dispatch("complete", result);
	}
}

public class GooglePlayConnection : Singletone<GooglePlayConnection>
{
	/// <summary>
	/// Whether the device has a network; the start and the tests switch it.
	/// </summary>
	public static bool online = true;

	GPConnectionState connection = GPConnectionState.STATE_DISCONNECTED;

	public static GPConnectionState state { get { return instance.connection; } }

	public void connect()
	{
		if (online)
		{
			connection = GPConnectionState.STATE_CONNECTED;
			Debug.Log("Play Games: player connected");
			dispatch("player_connected");
		}
		else
		{
			connection = GPConnectionState.STATE_DISCONNECTED;
			Debug.Log("Play Games: connection failed");
			dispatch("player_disconnected");
		}
	}
}

public class GooglePlayResult
{
	public bool isSuccess;

	public GooglePlayResult(bool isSuccess) { this.isSuccess = isSuccess; }
}

/// <summary>
/// Keeps each leaderboard's best score.
/// </summary>
public class GooglePlayManager : Singletone<GooglePlayManager>
{
	readonly SortedDictionary<string, int> boards = new SortedDictionary<string, int>();

	public void submitScore(string leaderboardId, int score)
	{
		bool reached = GooglePlayConnection.online && GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED;
		if (reached)
		{
			int best;
			if (!boards.TryGetValue(leaderboardId, out best) || score > best)
				boards[leaderboardId] = score;
			Debug.Log("Play Games: " + score + " submitted to " + leaderboardId);
		}
		else
			Debug.Log("Play Games: submitting to " + leaderboardId + " failed");
		dispatch("score_submited", new GooglePlayResult(reached));
	}

	public void showLeaderBoardsUI()
	{
		Debug.Log("Play Games: leaderboards");
		foreach (var board in boards)
			Debug.Log("  " + board.Key + ": " + board.Value);
	}
}

public static class AndroidNative
{
	public static void showMessage(string title, string message) { Debug.Log("Message: " + title + " " + message); }
}
