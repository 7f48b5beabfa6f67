using System;
using Game19;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Labels as a scene holds them: a Text with its localising component, set in the inspector.
/// </summary>
public static class LabelScene
{
	public static T Label<T>(string name, Action<T> inspector) where T : Component
	{
		GameObject go = new GameObject(name);
		// Kept inactive so the added components' Awake and OnEnable wait until the inspector
		// lambda has set their fields, as a prefab's saved values would be.
		go.SetActive(false);
		// Show reads this Text back, so every label carries one.
		go.AddComponent<Text>();
		T label = go.AddComponent<T>();
		inspector(label);
		go.SetActive(true);
		return label;
	}

	public static void Demo()
	{
		Console.WriteLine("== Labels");
		UGUILocText title = Label<UGUILocText>("title", l => l.locType = LocKey.KEY_LOBBY_TITLE);
		UGUILocText rule = Label<UGUILocText>("rule", l => l.locID = (int)LocKey.KEY_LOBBY_RULE);
		UGUIGame10LocText game10 = Label<UGUIGame10LocText>("game10", l => l.locType = d.KEY_GAME10_RULE);
		UGUIGame19LocText game19 = Label<UGUIGame19LocText>("game19", l => l.locType = s.KEY_GAME19_RULE);
		EngineLoop.Tick(0.02f);
		Show(title.gameObject);
		Show(rule.gameObject);
		Show(game10.gameObject);
		Show(game19.gameObject);
		title.SetLocID(99);
		Console.WriteLine("after SetLocID(99), an unknown key:");
		Show(title.gameObject);
	}

	static void Show(GameObject go)
	{
		// Newlines are escaped so each label prints on a single line.
		Console.WriteLine(go.name + ": \"" + go.GetComponent<Text>().text.Replace("\n", "\\n") + "\"");
	}
}
