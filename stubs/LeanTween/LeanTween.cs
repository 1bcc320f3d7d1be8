// Stand-in for the LeanTween tween library, written for this project from the game's calls (no
// registry serves the library): the tweens, eases, options and events that the scripts use.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
	linear,
	easeOutBounce,
	easeOutElastic,
	easeInOutSine,
	easeInOutBack,
	easeInOutElastic
}

public class LTEvent
{
	public int id;
	public object data;

	public LTEvent(int id, object data)
	{
		this.id = id;
		this.data = data;
	}
}

/// <summary>
/// One running tween; each option returns the same descriptor.
/// </summary>
public class LTDescr
{
	internal GameObject target;
	internal Func<Vector3> read;
	internal Action<Vector3> write;
	internal Vector3 from, to;
	internal float time, passed, delay;
	internal bool begun, alive = true, realTime;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal Action onComplete;

	public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setUseEstimatedTime(bool useEstimatedTime) { realTime = useEstimatedTime; return this; }
	public LTDescr setDelay(float delay) { this.delay = delay; return this; }

	/// <summary>
	/// Moves the tween on by one frame; true when it has ended.
	/// </summary>
	internal bool Advance()
	{
		float dt = realTime ? Time.unscaledDeltaTime : Time.deltaTime;
		if (delay > 0)
		{
			delay -= dt;
			if (delay > 0)
				return false;
			dt = -delay;
		}
		if (!begun)
		{
			begun = true;
			from = read();
		}
		passed += dt;
		float ratio = time <= 0 ? 1 : Math.Min(passed / time, 1);
		write(from + (to - from) * Ease.Apply(ease, ratio));
		return ratio >= 1;
	}
}

static class Ease
{
	internal static float Apply(LeanTweenType type, float t)
	{
		switch (type)
		{
			case LeanTweenType.easeOutBounce: return Bounce(t);
			case LeanTweenType.easeOutElastic: return Elastic(t);
			case LeanTweenType.easeInOutSine: return (float)(-0.5 * (Math.Cos(Math.PI * t) - 1));
			case LeanTweenType.easeInOutBack:
				{
					const float s = 1.70158f * 1.525f;
					float u = t * 2;
					if (u < 1)
						return 0.5f * (u * u * ((s + 1) * u - s));
					u -= 2;
					return 0.5f * (u * u * ((s + 1) * u + s) + 2);
				}
			case LeanTweenType.easeInOutElastic:
				return t < 0.5f ? (1 - Elastic(1 - 2 * t)) / 2 : (1 + Elastic(2 * t - 1)) / 2;
			default: return t;
		}
	}

	static float Bounce(float t)
	{
		const float n = 7.5625f, d = 2.75f;
		if (t < 1 / d)
			return n * t * t;
		if (t < 2 / d)
			return n * (t -= 1.5f / d) * t + 0.75f;
		if (t < 2.5f / d)
			return n * (t -= 2.25f / d) * t + 0.9375f;
		return n * (t -= 2.625f / d) * t + 0.984375f;
	}

	// Overshoots the target and settles on it, with a period of 0.3 of the tween.
	static float Elastic(float t)
	{
		if (t <= 0 || t >= 1)
			return t <= 0 ? 0 : 1;
		const double p = 0.3;
		return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - p / 4) * (2 * Math.PI) / p) + 1);
	}
}

/// <summary>
/// Runs every tween once a frame from a hidden object that scene loads keep.
/// </summary>
public class LeanTween : MonoBehaviour
{
	public static int LISTENERS_MAX = 10;
	public static int EVENTS_MAX = 10;

	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static readonly List<KeyValuePair<GameObject, KeyValuePair<int, Action<LTEvent>>>> listeners = new List<KeyValuePair<GameObject, KeyValuePair<int, Action<LTEvent>>>>();
	static LeanTween runner;

	void Update()
	{
		foreach (LTDescr tween in tweens.ToArray())
		{
			if (!tween.alive)
				continue;
			if (tween.target == null)
			{
				tweens.Remove(tween);
				continue;
			}
			if (tween.Advance())
			{
				tween.alive = false;
				tweens.Remove(tween);
				if (tween.onComplete != null)
				{
					try { tween.onComplete(); }
					catch (Exception e) { Debug.LogException(e); }
				}
			}
		}
	}

	void OnDestroy()
	{
		tweens.Clear();
		listeners.Clear();
	}

	static LTDescr Add(GameObject target, Func<Vector3> read, Action<Vector3> write, Vector3 to, float time)
	{
		if (runner == null)
		{
			GameObject holder = new GameObject("~LeanTween");
			runner = holder.AddComponent<LeanTween>();
			DontDestroyOnLoad(holder);
		}
		LTDescr tween = new LTDescr { target = target, read = read, write = write, to = to, time = time };
		tweens.Add(tween);
		return tween;
	}

	public static LTDescr moveX(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, () => new Vector3(t.position.x, 0, 0), v => t.position = new Vector3(v.x, t.position.y, t.position.z), new Vector3(to, 0, 0), time);
	}

	public static LTDescr moveY(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, () => new Vector3(t.position.y, 0, 0), v => t.position = new Vector3(t.position.x, v.x, t.position.z), new Vector3(to, 0, 0), time);
	}

	public static LTDescr move(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, () => t.position, v => t.position = v, to, time);
	}

	public static LTDescr rotateZ(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, () => new Vector3(t.eulerAngles.z, 0, 0), v => t.eulerAngles = new Vector3(t.eulerAngles.x, t.eulerAngles.y, v.x), new Vector3(to, 0, 0), time);
	}

	/// <summary>
	/// Turns the object about the axis through its own position by the given degrees.
	/// </summary>
	public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time)
	{
		Transform t = gameObject.transform;
		float turned = 0;
		return Add(gameObject, () => Vector3.zero, v =>
		{
			t.RotateAround(t.position, axis, v.x - turned);
			turned = v.x;
		}, new Vector3(add, 0, 0), time);
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, () => t.localScale, v => t.localScale = v, to, time);
	}

	/// <summary>
	/// Calls back every frame with the eased value from 'from' to 'to'.
	/// </summary>
	public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
	{
		return Add(gameObject, () => new Vector3(from, 0, 0), v => callOnUpdate(v.x), new Vector3(to, 0, 0), time);
	}

	/// <summary>
	/// Stops every tween of the object without calling its onComplete.
	/// </summary>
	public static void cancel(GameObject gameObject)
	{
		foreach (LTDescr tween in tweens.ToArray())
			if (ReferenceEquals(tween.target, gameObject))
			{
				tween.alive = false;
				tweens.Remove(tween);
			}
	}

	public static void addListener(GameObject caller, int eventId, Action<LTEvent> callback)
	{
		listeners.Add(new KeyValuePair<GameObject, KeyValuePair<int, Action<LTEvent>>>(caller, new KeyValuePair<int, Action<LTEvent>>(eventId, callback)));
	}

	/// <summary>
	/// Calls every listener of the event whose object still lives.
	/// </summary>
	public static void dispatchEvent(int eventId)
	{
		listeners.RemoveAll(l => l.Key == null);
		foreach (var l in listeners.ToArray())
			if (l.Value.Key == eventId && l.Key != null)
				l.Value.Value(new LTEvent(eventId, null));
	}
}
