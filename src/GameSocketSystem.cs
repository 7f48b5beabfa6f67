using ClientProto;
using LM7pMessageSystem;
using MessageCore;
using UnityEngine;

/// <summary>
/// The client's game socket: messages go out to the server as (command, game, sub-command, JSON);
/// replies come back as (command, JSON).
/// </summary>
public class GameSocketSystem : LMMonoSingleton<GameSocketSystem>
{
	private void Awake()
	{
		GameServer.Receiver = OnReceive;
	}

	public void SendMessage(string cmd, int gameId, int subCmd, string json)
	{
		GameServer.Send(cmd, gameId, subCmd, json);
	}

	public void SendMessage(string cmd, string gameId, int subCmd, string json)
	{
		SendMessage(cmd, int.Parse(gameId), subCmd, json);
	}

	/// <summary>
	/// A game message goes to the table on ROOM_GAME_PROCCESS. A room-enter reply becomes the
	/// lobby's room data: it enters the game scene, or restores the table already in it (a reconnect
	/// through the table's refresh, which skips a state already applied).
	/// </summary>
	private void OnReceive(string cmd, string json)
	{
		if (cmd == ((int)ECommandId.CMD_GAME_MESSAGE).ToString())
		{
			LMMonoSingleton<GlobalEventNotify>.GetInstance().sendEvent(GlobalEventNotifyType.ROOM_GAME_PROCCESS, JsonUtility.FromJson<SC_SUBS_RESPONSE_BODY>(json));
		}
		else if (cmd == ((int)ECommandId.CMD_ROOM_ENTER).ToString())
		{
			LMMonoSingleton<LobbyManager>.GetInstance().mRoomEnterInfo = JsonUtility.FromJson<SC_CMD_ROOM_ENTER_body>(json);
			if (LMMonoSingleton<UIManager>.GetInstance().GetCurSceneName() == "CStateGame")
			{
				LMMonoSingleton<GlobalEventNotify>.GetInstance().sendEvent(LMMonoSingleton<LobbyManager>.GetInstance().mRoomEnterInfo.isReconnect ? GlobalEventNotifyType.UPDATE_PLAYER_VOILENCE_REPORT : GlobalEventNotifyType.REFRESH_ROOM_DATA, null);
			}
			else
			{
				LMMonoSingleton<UIManager>.GetInstance().ChangeSceneState("CStateGame", false);
			}
		}
	}
}
