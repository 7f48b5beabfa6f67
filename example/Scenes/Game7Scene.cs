/*
 * Stands in for the Game7 scene. Build creates the root, a data panel with payout, statistic,
 * history and limit pages, and a bet table with 24-, 36- and 50-number layouts. It sets each part
 * by field name while the scene object is inactive, then activates it and runs one frame. Demo
 * drives the data panel's page switching and history list, clicks table cells through their
 * Button, reads back which pages, layouts, chips and frames show, and prints what the client sends
 * through Sent.
 */
using System;
using Game7;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A Game7 table as its scene holds it: root, data panel with its four pages, bet table with the
/// 24/36/50 layouts.
/// </summary>
public static class Game7Scene
{
	/// <summary>
	/// Handles to the parts Demo clicks and reads, filled by Build.
	/// </summary>
	public sealed class Scene
	{
		public UIGame7Root root;
		public UIGame7DataBase data;
		public UIGame7DataPayout payout;
		public UIGame7DataPayout limit;
		public UIGame7DataStatistic statistic;
		public UIGame7DataHistory history;
		public Transform contentH;
		public Transform contentV;
		public UIGame7TableChips table;
		public UIGame7TableChipsItem item24;
		public UIGame7TableChipsItem item36;
		public UIGame7TableChipsItem item50;
		public GameObject frameH;
		public GameObject frameV;
		public GameObject shadow;
		public GameObject mask;
		public Sprite[] chips;
		public Sprite tornH;
	}

	/// <summary>
	/// Given to the root as CurAllBlind. Build makes one chip sprite per entry, named chip0 to
	/// chip4.
	/// </summary>
	public static readonly long[] Blinds = { 10, 50, 100, 500, 1000 };

	/// <summary>Loads the scene for the given table type and runs its first frame.</summary>
	public static Scene Build(enTableType tableType)
	{
		Scene s = new Scene();
		GameObject sceneGo = new GameObject("Game7Scene");
		// Kept inactive until every field is set, so the components' Awake and OnEnable see a
		// fully wired scene.
		sceneGo.SetActive(false);

		s.root = sceneGo.AddComponent<UIGame7Root>();
		s.root.CurAllBlind = Blinds;
		s.root.CurOneChips = 100;
		// The table type is set by field before activation. Demo's first line prints which of the
		// three layouts is active afterwards.
		Inspector.Set(s.root, "mTableType", tableType);

		GameObject dataGo = Inspector.Child(sceneGo, "data");
		s.data = dataGo.AddComponent<UIGame7DataBase>();
		s.payout = Inspector.Child<UIGame7DataPayout>(dataGo, "payout");
		Inspector.Set(s.payout, "mLineTexts", Texts(s.payout.transform, 3));
		s.statistic = Inspector.Child<UIGame7DataStatistic>(dataGo, "statistic");
		Inspector.Set(s.statistic, "mCountTexts", Texts(s.statistic.transform, 3));
		s.history = Inspector.Child<UIGame7DataHistory>(dataGo, "history");
		s.contentH = Scroll("scrollH", s.history.transform);
		s.contentV = Scroll("scrollV", s.history.transform);
		// One inactive row template with a Button and five texts of 120 by 30. The same object
		// serves as both the H and the V prefab.
		GameObject row = Inspector.Child(s.history.gameObject, "row");
		row.SetActive(false);
		row.AddComponent<Button>();
		// The five texts are in this order, and Demo reads a built row's texts as row[0] to
		// row[4].
		foreach (string name in new[] { "text_game", "text_periode", "text_type", "text_amount", "text_balance" })
		{
			Inspector.Child<Text>(row, name).rectTransform.sizeDelta = new Vector2(120f, 30f);
		}
		Inspector.Set(s.history, "mContentH", s.contentH.gameObject);
		Inspector.Set(s.history, "mContentV", s.contentV.gameObject);
		Inspector.Set(s.history, "mItemPrefabH", row);
		Inspector.Set(s.history, "mItemPrefabV", row);
		s.limit = Inspector.Child<UIGame7DataPayout>(dataGo, "limit");
		Inspector.Set(s.limit, "mLineTexts", Texts(s.limit.transform, 3));

		GameObject tableGo = Inspector.Child(sceneGo, "table");
		s.table = tableGo.AddComponent<UIGame7TableChips>();
		s.mask = Inspector.Child(tableGo, "mask");
		s.frameH = Inspector.Child(tableGo, "frameH");
		s.frameV = Inspector.Child(tableGo, "frameV");
		s.shadow = Inspector.Child(tableGo, "shadow");
		// The frames and the shadow each get an Image and start hidden. Demo reads frameH's sprite
		// and its activeSelf later.
		foreach (GameObject go in new[] { s.frameH, s.frameV, s.shadow })
		{
			go.AddComponent<Image>();
			go.SetActive(false);
		}
		GameObject highLight = Inspector.Child(tableGo, "highlight");
		highLight.SetActive(false);
		// One chip sprite per blind, so Blinds and mChipsSprite have the same length.
		s.chips = new Sprite[Blinds.Length];
		for (int i = 0; i < s.chips.Length; i++)
		{
			s.chips[i] = new Sprite { name = "chip" + i };
		}
		s.tornH = new Sprite { name = "border_torn_h" };
		Inspector.Set(s.table, "mTableMaskGo", s.mask);
		Inspector.Set(s.table, "mTableFrameGoH", s.frameH);
		Inspector.Set(s.table, "mTableFrameGoV", s.frameV);
		Inspector.Set(s.table, "mTableShaodwGo", s.shadow);
		Inspector.Set(s.table, "mTableImgH", (RectTransform)Inspector.Child(tableGo, "imgH").transform);
		Inspector.Set(s.table, "mTableImgV", (RectTransform)Inspector.Child(tableGo, "imgV").transform);
		Inspector.Set(s.table, "mHighLightGo", highLight);
		Inspector.Set(s.table, "mChipsSprite", s.chips);
		Inspector.Set(s.table, "mErrorBetSprite", new Sprite { name = "chip_error" });
		Inspector.Set(s.table, "mBlueBkgSprite", new Sprite { name = "blue" });
		Inspector.Set(s.table, "mBorderFullSprite", new Sprite { name = "border_full" });
		Inspector.Set(s.table, "mBorderTornHSprite", s.tornH);
		Inspector.Set(s.table, "mBorderTornVSprite", new Sprite { name = "border_torn_v" });
		s.item24 = Item(s.table, "table24", 24);
		s.item36 = Item(s.table, "table36", 36);
		s.item50 = Item(s.table, "table50", 50);
		Inspector.Set(s.table, "mTableChipsItem24", s.item24);
		Inspector.Set(s.table, "mTableChipsItem36", s.item36);
		Inspector.Set(s.table, "mTableChipsItem50", s.item50);

		Inspector.Set(s.root, "mDataPanel", s.data);
		Inspector.Set(s.root, "mTableChips", s.table);
		sceneGo.SetActive(true);
		EngineLoop.Tick(0.02f);
		return s;
	}

	/// <summary>Numbered cells, then the extern cells (two here), each with chip, count and blue.</summary>
	static UIGame7TableChipsItem Item(UIGame7TableChips table, string name, int numbers)
	{
		GameObject go = Inspector.Child(table.gameObject, name);
		UIGame7TableChipsItem item = go.AddComponent<UIGame7TableChipsItem>();
		foreach (string side in new[] { "H", "V" })
		{
			Transform rect = Inspector.Child(go, "rect" + side).transform;
			// Makes numbers + 2 cells per side, named by index. For 36, that is cells "0" to "37",
			// and Demo clicks child 36 as the first extern cell.
			for (int i = 0; i < numbers + 2; i++)
			{
				GameObject cell = Inspector.Child(rect.gameObject, i.ToString());
				cell.AddComponent<Button>();
				Inspector.Child<Image>(cell, "chip").gameObject.SetActive(false);
				Inspector.Child<Text>(cell, "count");
				Inspector.Child<Image>(cell, "blue").gameObject.SetActive(false);
			}
			Inspector.Set(item, "mRect" + side, (RectTransform)rect);
		}
		Inspector.Set(item, "mTableChips", table);
		Inspector.Set(item, "mNumberCount", numbers);
		Inspector.Set(item, "mSpecialTransforms", new RectTransform[0]);
		return item;
	}

	static Transform Scroll(string name, Transform parent)
	{
		GameObject scroll = Inspector.Child(parent.gameObject, name);
		scroll.AddComponent<ScrollRect>();
		// The content lies at scroll/viewport/content, and that is where history rows are expected
		// to appear.
		return Inspector.Child(Inspector.Child(scroll, "viewport"), "content").transform;
	}

	static Text[] Texts(Transform parent, int count)
	{
		Text[] texts = new Text[count];
		for (int i = 0; i < count; i++)
		{
			texts[i] = Inspector.Child<Text>(parent.gameObject, "line" + i);
		}
		return texts;
	}

	public static void Click(Transform t)
	{
		t.GetComponent<Button>().OnPointerClick(new PointerEventData());
	}

	public static HistoryData Row(bool isAdd, string periode, long amount)
	{
		// balance is 25000 + amount; for example, Row(true, "1001", 1200) gives 26200, and
		// Row(false, "1003", -1234567) gives -1209567.
		return new HistoryData { isAdd = isAdd, game = "Roulette", periode = periode, type = "Bet", amount = amount, balance = 25000 + amount, roomId = 12 };
	}

	static string Active(params Component[] pages)
	{
		// Joins the names of the active pages, each followed by a space, or returns "(none)" when
		// none is active.
		string shown = "";
		foreach (Component p in pages)
		{
			shown += p.gameObject.activeSelf ? p.name + " " : "";
		}
		return shown == "" ? "(none)" : shown;
	}

	static void Sent()
	{
		foreach (GameServer.Message m in GameServer.TakeSent())
		{
			Console.WriteLine("  -> server: cmd " + m.cmd + " game " + m.gameId + " sub " + m.sub + " " + m.body);
		}
	}

	public static void Demo()
	{
		Console.WriteLine("== Game7: 36-number table ==");
		// Messages left over from earlier demos are taken and dropped, so Sent prints only this
		// table's messages.
		GameServer.TakeSent();
		Scene s = Build(enTableType.T36);
		Console.WriteLine("layout: " + Active(s.item24, s.item36, s.item50) + "| frame border " + s.frameH.GetComponent<Image>().sprite.name);

		Component[] pages = { s.payout, s.statistic, s.history, s.limit };
		// Each page type is opened twice with the same flag, printing the active pages after each
		// call.
		foreach (UIGame7DataBase.enDataPageType t in Enum.GetValues(typeof(UIGame7DataBase.enDataPageType)))
		{
			s.data.ShowDataPage(t, true);
			Console.Write("open " + t + ": " + Active(pages));
			s.data.ShowDataPage(t, true);
			Console.WriteLine("| again: " + Active(pages));
		}
		// OpenDefaultPage is called once in the Bet status and once in Prepare, to compare the
		// page each one opens.
		s.root.CurScenceStatus = enScenceStatus.Bet;
		s.data.OpenDefaultPage();
		Console.Write("default page while betting: " + Active(pages));
		s.root.CurScenceStatus = enScenceStatus.Prepare;
		s.data.OpenDefaultPage();
		Console.WriteLine("| in prepare: " + Active(pages));
		s.data.SetData(UIGame7DataBase.enDataPageType.Payout, new[] { "Number 35:1", "Red/Black 1:1" });
		Console.WriteLine("payout: " + s.payout.GetComponentsInChildren<Text>()[0].text + " / " + s.payout.GetComponentsInChildren<Text>()[1].text);

		s.data.ShowDataPage(UIGame7DataBase.enDataPageType.History, false);
		// Two rows go in with isAdd true, then a tick runs before the count. The third row goes in
		// with isAdd false, and Demo prints the count again under "after a new list".
		s.data.SetData(UIGame7DataBase.enDataPageType.History, Row(true, "1001", 1200));
		s.data.SetData(UIGame7DataBase.enDataPageType.History, Row(true, "1002", -35000));
		EngineLoop.Tick(0.02f);
		Console.WriteLine("history rows: " + s.contentH.childCount);
		s.data.SetData(UIGame7DataBase.enDataPageType.History, Row(false, "1003", -1234567));
		EngineLoop.Tick(0.02f);
		Text[] row = s.contentH.GetChild(0).GetComponentsInChildren<Text>();
		Console.WriteLine("after a new list: " + s.contentH.childCount + " row: " + row[0].text + " | " + row[1].text + " | " + row[2].text + " | " + row[3].text + " | " + row[4].text);
		Console.WriteLine("click the row:");
		Click(s.contentH.GetChild(0));
		Sent();

		s.table.StartBet();
		// The cells are children named by index, so GetChild(7) is number 7 and GetChild(36) is
		// the first extern cell on this 36 layout.
		Transform cells = s.item36.GetHorizontalRect();
		Console.WriteLine("betting: click number 7, then the first extern cell:");
		Click(cells.GetChild(7));
		Click(cells.GetChild(36));
		Sent();
		s.table.SetOneBet(7, 500, 200, 1700);
		Console.WriteLine("cell 7 shows chip " + cells.GetChild(7).Find("chip").GetComponent<Image>().sprite.name + ", amount " + cells.GetChild(7).Find("count").GetComponent<Text>().text);
		// After StopBet, a click on cell 8 is made, and Demo prints how many messages it sent.
		s.table.StopBet();
		Click(cells.GetChild(8));
		Console.WriteLine("bet stopped: a click sends " + GameServer.TakeSent().Count + " message(s)");

		s.table.TableTo3D(true, true);
		Console.WriteLine("3D tween started: frame shown " + s.frameH.activeSelf + ", mask shown " + s.mask.activeSelf);
		// Runs the tween time plus 0.1 s, so the 3D tween has finished before the frame, mask and
		// tilt are read.
		Inspector.Run(UIGame7Config.TweenTime + 0.1f);
		Console.WriteLine("3D tween ended: frame shown " + s.frameH.activeSelf + ", mask shown " + s.mask.activeSelf + ", table tilt " + s.table.transform.Find("imgH").localEulerAngles);
	}
}
