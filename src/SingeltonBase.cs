using UnityEngine;

public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour, new()
{
	private static T instance;

	/// <summary>
	/// The one in the scene, else a new object with T.
	/// </summary>
	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<T>();
				if (instance == null)
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return instance;
		}
	}
}
