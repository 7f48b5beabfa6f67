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
		GameObject page = UIManager.GetInstance().LgUiOpenPageByType(type.ToString(), false);
		page.GetComponent<UIBankDetailPage>().ShowDetail(date, pageIndex);
	}
}
