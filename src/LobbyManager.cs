/*
 * Keeps lobby state: the last room-enter reply, a back reason and a revert time. Bank detail
 * requests from the lobby and from number games share one path that opens a page by type name and
 * hands it the date and page index, and RequestRevertGame asks again for the stored room.
 */
using System.Collections.Generic;
using ClientProto;
using MessageCore;
using UnityEngine;

/// <summary>
/// The lobby's state and the pages it opens.
/// </summary>
public class LobbyManager : LMMonoSingleton<LobbyManager>
{
	/// <summary>
	/// The last room-enter reply.
	/// </summary>
	public ClientProto.SC_CMD_ROOM_ENTER_body mRoomEnterInfo;

	public ClientProto.SC_CMD_ROOM_ENTER_body GetRespRoomEnterData()
	{
		return mRoomEnterInfo;
	}

	public void ShowLobbyBankDetail(UIPageType type, string date, int pageIndex)
	{
		ShowBankDetail(type, date, pageIndex);
	}

	public void ShowNumberGameBankDetail(UIPageType type, string date, int pageIndex)
	{
		ShowBankDetail(type, date, pageIndex);
	}

	private void ShowBankDetail(UIPageType type, string date, int pageIndex)
	{
		// The page opened here must carry a UIBankDetailPage component.
		GameObject page = UIManager.GetInstance().LgUiOpenPageByType(type.ToString(), false);
		page.GetComponent<UIBankDetailPage>().ShowDetail(date, pageIndex);
	}

	public List<string> mRoleMessageList = new List<string>();

	private float mRevertGameServerTime;

	private string mBackReasonStr = string.Empty;

	public void SetRevertGameServerTime(float time)
	{
		mRevertGameServerTime = time;
	}

	/// <summary>
	/// Asks the server for the room again; its room-enter reply restores the table.
	/// </summary>
	public void RequestRevertGame()
	{
		CS_CMD_ROOM_ENTER _enter = new CS_CMD_ROOM_ENTER();
		_enter.cmd = (int)ECommandId.CMD_ROOM_ENTER;
		// mRoomEnterInfo must be set before this call, because the game and room ids come from it.
		_enter.gameid = mRoomEnterInfo.gameid;
		_enter.roomid = mRoomEnterInfo.roomid;
		// sendMessage reads the cmd field back out of this JSON to pick the command it sends.
		LMHotUpdateManager.sendMessage(JsonUtility.ToJson(_enter), false);
	}

	public void SetBackReasonStr(string reason)
	{
		mBackReasonStr = reason;
	}

	public string GetBackReasonStr()
	{
		return mBackReasonStr;
	}
}
