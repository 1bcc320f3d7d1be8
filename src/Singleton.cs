using UnityEngine;

/// <summary>
/// One shared component of type T, made on first use on its own object, which scene loads keep.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject holder = new GameObject(typeof(T).Name);
				instance = holder.AddComponent<T>();
				DontDestroyOnLoad(holder);
			}
			return instance;
		}
	}
}
