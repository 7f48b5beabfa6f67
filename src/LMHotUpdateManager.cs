using System.Text.Json;

/// <summary>
/// The lobby's connection: a message is JSON that carries its own cmd.
/// </summary>
public class LMHotUpdateManager
{
	public static void sendMessage(string msg, bool showLoading)
	{
		GameServer.Send(JsonDocument.Parse(msg).RootElement.GetProperty("cmd").ToString(), 0, 0, msg);
	}
}
