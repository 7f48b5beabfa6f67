using UnityEngine;

/// <summary>
/// The client's game socket: messages go out to the server as (command, game, sub-command, JSON).
/// </summary>
public class GameSocketSystem : LMMonoSingleton<GameSocketSystem>
{
	public void SendMessage(string cmd, int gameId, int subCmd, string json)
	{
		GameServer.Send(cmd, gameId, subCmd, json);
	}
}
