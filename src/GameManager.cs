using UnityEngine;

/// <summary>
/// Where the player is in the client (function and room) and the toasts it shows.
/// </summary>
public class GameManager : LMMonoSingleton<GameManager>
{
	public enum enToastType
	{
		enType_Tip,
	}

	public enFunctionType mCurFunction;

	public string mCurRoomId;

	public void SetCurFunction(enFunctionType type)
	{
		mCurFunction = type;
	}

	public void SetCurRoomId(string roomId)
	{
		mCurRoomId = roomId;
	}

	public static void ShowToast(string msg, enToastType type, string title)
	{
		Debug.Log(title + msg);
	}

	/// <summary>
	/// The text shown in the lobby for the reason the server gave for sending the player back.
	/// </summary>
	public static string GetMoneyNotEnoughReason(string reason)
	{
		return reason;
	}
}
