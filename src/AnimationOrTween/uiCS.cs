/*
 * Declares shared enums and two delegate shapes for event handlers: a parameterless one, the shape
 * of the ad callbacks in showAds, and one taking a CEvent, the shape of its rate-popup and score
 * handlers.
 */
using UnityEngine;

public enum AndroidDialogResult
{
	YES=0,
	NO=1,
	RATED=2,
	REMIND=3,
	DECLINED=4,
	CLOSED=5
}


public enum GoogleGenger { Unknown=2, Male=1, Female=0 }
public enum GooglePurchaseState { PURCHASED=0, CANCELED=1, REFUNDED=2 }

public enum GADBannerSize {
	BANNER = 1,
	SMART_BANNER = 2,
	FULL_BANNER = 3,
	LEADERBOARD = 4,
	MEDIUM_RECTANGLE = 5
}

public delegate void DataEventHandlerFunction(CEvent e);
public delegate void EventHandlerFunction();

/// <summary>
/// Values rise with connection progress, from 0 for unconfigured to 3 for connected; showLeads only
/// compares against STATE_CONNECTED.
/// </summary>
public enum   GPConnectionState
{
	STATE_UNCONFIGURED = 0,
	STATE_DISCONNECTED = 1,
	STATE_CONNECTING = 2,
	STATE_CONNECTED = 3
}
public enum GPCollectionType { GLOBAL = 0, FRIENDS = 1 }
public enum GPBoardTimeSpan { ALL_TIME = 2, WEEK = 1, TODAY = 0 }
public enum GPAchievementType { TYPE_STANDARD = 0, TYPE_INCREMENTAL = 1 }
public enum GPAchievementState { STATE_UNLOCKED = 0, STATE_REVEALED = 1, STATE_HIDDEN = 2 }


public enum FacebookProfileImageSize { large = 0, normal = 1, small = 2, square = 3 }
namespace AnimationOrTween
{
	/// <summary>
	/// Direction indicates whether the tween is playing forward or in reverse.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Only Reverse is numbered. Toggle and Forward follow implicitly as 0 and 1, so the sign
		/// of a value gives its direction.
		/// </summary>
		Reverse = -1,
		Toggle,
		Forward,
	}

	/// <summary>
	/// When a tween is finished, it can disable the target object or component.
	/// </summary>

	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable,
		DisableAfterForward,
	}

	/// <summary>
	/// Optionally objects can be disabled, but then reactivated to play the tween.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
	}
}

namespace NativeDialogModes {
	public enum eModes {
		WEBVIEW_DIALOG_MODE,
		FAST_APP_SWITCH_SHARE_DIALOG
	}
}
