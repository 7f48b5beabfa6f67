using UnityEngine;

/// <summary>
/// One live component of T for the whole client; GetInstance makes its GameObject on first use.
/// </summary>
public class LMMonoSingleton<T> : MonoBehaviour where T : LMMonoSingleton<T>
{
	private static T mInstance;

	public static T GetInstance()
	{
		if (GetInstanceWithoutCreate() == null)
		{
			mInstance = new GameObject(typeof(T).Name).AddComponent<T>();
		}
		return mInstance;
	}

	public static T GetInstanceWithoutCreate()
	{
		if (mInstance == null)
		{
			mInstance = Object.FindObjectOfType<T>();
		}
		return mInstance;
	}
}
