// Stand-in for the game server, which is not part of this client. It computes nothing: the
// client's socket classes hand it each outgoing message, it keeps them in order for the host
// (the example or a test) to read, and each reply the host gives it goes back to the receiver
// the client registered, as the socket would deliver it.
using System;
using System.Collections.Generic;

public static class GameServer
{
	public sealed class Message
	{
		public string cmd;
		public int gameId;
		public int sub;
		public string body;
	}

	static readonly List<Message> sent = new List<Message>();

	/// <summary>The client's receive path: (cmd, json) of each reply.</summary>
	public static Action<string, string> Receiver;

	public static void Send(string cmd, int gameId, int sub, string body)
	{
		sent.Add(new Message { cmd = cmd, gameId = gameId, sub = sub, body = body });
	}

	/// <summary>Every message sent since the last call, oldest first.</summary>
	public static List<Message> TakeSent()
	{
		List<Message> list = new List<Message>(sent);
		sent.Clear();
		return list;
	}

	public static void Reply(string cmd, string json)
	{
		if (Receiver != null)
		{
			Receiver(cmd, json);
		}
	}
}
