using UnityEngine;

/// <summary>
/// One shared component per type: Instance finds the scene's component, or creates a GameObject
/// with it, and is never null. After that object is destroyed the next read finds or creates a
/// new one.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = Object.FindObjectOfType<T>();
				if (_instance == null)
					_instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return _instance;
		}
	}
}
