// The start: plays the engine's part (builds the objects a scene would hold, steps frames,
// clicks, hands the server's replies to its stand-in) and prints what a player would see.
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		LabelScene.Demo();
		LobbyScene.Demo();
		Game15Scene.Demo();
		Game7Scene.Demo();
		Game6Scene.Demo();
		Game4Scene.Demo();
	}
}
