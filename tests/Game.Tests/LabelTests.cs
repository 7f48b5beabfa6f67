/*
 * Checks the localized label components, each of which fills its Text from the key in locType or
 * locID and again on every setter call. A non-zero locID takes precedence over locType. An unknown
 * id such as 99 gives an empty string. The game 19 label logs a message naming its GameObject when
 * it has no Text, instead of throwing.
 */
using System;
using System.IO;
using Game19;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LabelTests
{
	static string Shown(Component label)
	{
		return label.GetComponent<Text>().text;
	}

	[Fact]
	public void LocTextShowsTheKeysTextOnEnableAndOnEachChange()
	{
		UGUILocText label = LabelScene.Label<UGUILocText>("label", l => l.locType = LocKey.KEY_LOBBY_TITLE);
		Assert.Equal("Lobby", Shown(label));
		label.SetLocKey(LocKey.KEY_LOBBY_RULE);
		Assert.Equal("Pick a table\nthen sit down", Shown(label));
		label.SetLocID(99);
		Assert.Equal(string.Empty, Shown(label));
		label.ChangeKey(LocKey.KEY_LOBBY_TITLE);
		Assert.Equal("Lobby", Shown(label));
	}

	[Fact]
	public void LocIdWinsOverLocTypeUntilItIsZero()
	{
		UGUILocText label = LabelScene.Label<UGUILocText>("label", l => { l.locType = LocKey.KEY_LOBBY_TITLE; l.locID = (int)LocKey.KEY_LOBBY_RULE; });
		Assert.Equal("Pick a table\nthen sit down", Shown(label));
		// ChangeText(0) clears the id, so the label falls back to locType.
		label.ChangeText(0);
		Assert.Equal("Lobby", Shown(label));
		label.locID = 99;
		// Refresh reads the field again after it is assigned directly.
		label.Refresh();
		Assert.Equal(string.Empty, Shown(label));
	}

	[Fact]
	public void Game10LocTextLooksUpThroughBuc()
	{
		UGUIGame10LocText label = LabelScene.Label<UGUIGame10LocText>("label", l => l.locType = d.KEY_GAME10_RULE);
		Assert.Equal("Bet first\nthen draw", Shown(label));
		label.SetLocKey(d.KEY_GAME10_TITLE);
		Assert.Equal("Game 10", Shown(label));
		// An id of 0 falls back to locType here as well.
		label.SetLocID(0);
		Assert.Equal("Bet first\nthen draw", Shown(label));
		label.AssignLocID(99);
		Assert.Equal(string.Empty, Shown(label));
	}

	[Fact]
	public void Game19LocTextLooksUpThroughBuiAndReplacesCommas()
	{
		UGUIGame19LocText label = LabelScene.Label<UGUIGame19LocText>("label", l => l.locType = s.KEY_GAME19_RULE);
		Assert.Equal("Win, lose\nor draw", Shown(label));
		label.SetLocType(s.KEY_GAME19_TITLE);
		Assert.Equal("Game 19", Shown(label));
		label.ApplyLocID(99);
		Assert.Equal(string.Empty, Shown(label));
	}

	[Fact]
	public void Game19LocTextWithoutTextLogsInsteadOfThrowing()
	{
		GameObject go = new GameObject("bare");
		UGUIGame19LocText label = go.AddComponent<UGUIGame19LocText>();
		// Console.Out is swapped to capture the log and restored in finally, so a failure cannot
		// leave later tests writing into this buffer.
		TextWriter old = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			label.SetLocType(s.KEY_GAME19_TITLE);
			label.SetLocID(99);
		}
		finally
		{
			Console.SetOut(old);
		}
		// The logged line ends with the GameObject's name.
		Assert.Contains("loc error---------bare", log.ToString());
	}
}
