// Stand-in for the event base and the singletons of the Android plugin, written for this project:
// named events with plain and data handlers, and one kept object per service type.
using System;
using System.Collections.Generic;
using UnityEngine;

public class CEvent
{
	public object data;
	public EventDispatcher dispatcher;

	public CEvent(object data, EventDispatcher dispatcher)
	{
		this.data = data;
		this.dispatcher = dispatcher;
	}
}

public class EventDispatcher : MonoBehaviour
{
	readonly List<KeyValuePair<string, Delegate>> listeners = new List<KeyValuePair<string, Delegate>>();

	public void addEventListener(string eventName, EventHandlerFunction handler) { listeners.Add(new KeyValuePair<string, Delegate>(eventName, handler)); }
	public void addEventListener(string eventName, DataEventHandlerFunction handler) { listeners.Add(new KeyValuePair<string, Delegate>(eventName, handler)); }

	public void removeEventListener(string eventName, EventHandlerFunction handler) { listeners.Remove(new KeyValuePair<string, Delegate>(eventName, handler)); }
	public void removeEventListener(string eventName, DataEventHandlerFunction handler) { listeners.Remove(new KeyValuePair<string, Delegate>(eventName, handler)); }

	/// <summary>
	/// Calls each handler of the event; a data handler gets the event with its data.
	/// </summary>
	protected void dispatch(string eventName, object data = null)
	{
		foreach (var l in listeners.ToArray())
		{
			if (l.Key != eventName)
				continue;
			if (l.Value is EventHandlerFunction)
				((EventHandlerFunction)l.Value)();
			else
				((DataEventHandlerFunction)l.Value)(new CEvent(data, this));
		}
	}
}

/// <summary>
/// The one instance of a service, made on first use on an object that scene loads keep.
/// </summary>
public class Singletone<T> : EventDispatcher where T : MonoBehaviour, new()
{
	static T current;

	public static T instance
	{
		get
		{
			if (current == null)
			{
				GameObject holder = new GameObject(typeof(T).Name);
				current = holder.AddComponent<T>();
				DontDestroyOnLoad(holder);
			}
			return current;
		}
	}
}
