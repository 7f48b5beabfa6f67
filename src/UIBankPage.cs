using UnityEngine;

/// <summary>
/// The bank (cashier) page; from a game it serves that game's room.
/// </summary>
public class UIBankPage : MonoBehaviour
{
	public bool mIsInGame;
	public string mRoomId;

	public void OpenBankPage(bool isInGame, bool isLobby, string roomId)
	{
		mIsInGame = isInGame;
		mRoomId = roomId;
	}
}
