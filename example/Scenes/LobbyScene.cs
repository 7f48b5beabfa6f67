using System;
using PointGame;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Lobby widgets as their prefabs hold them: a bank record row, a Big2 move row, a point game card.
/// </summary>
internal static class LobbyScene
{
	/// <summary>A bank record row: the clickable cell beside its "time" label.</summary>
	public static UIBankRecordPageWlClick BankRecordRow(string time)
	{
		// The "time" label and the "detail" cell are siblings under one row object.
		GameObject row = new GameObject("row");
		Inspector.Child<Text>(row, "time").text = time;
		return Inspector.Child<UIBankRecordPageWlClick>(row, "detail");
	}

	public static UIBig2GameMoveItem Big2MoveRow()
	{
		GameObject go = new GameObject("item");
		// Inactive while Inspector.Set fills the private fields, so the item's Awake and OnEnable
		// see them set.
		go.SetActive(false);
		UIBig2GameMoveItem item = go.AddComponent<UIBig2GameMoveItem>();
		// "info" holds the head and move; "gameStart" sits beside it, not under it.
		GameObject info = Inspector.Child(go, "info");
		Inspector.Set(item, "gameStart", Inspector.Child<Text>(go, "gameStart"));
		Inspector.Set(item, "infoParent", info);
		Inspector.Set(item, "head", Inspector.Child<Image>(info, "head"));
		Inspector.Set(item, "playMove", Inspector.Child<Text>(info, "move"));
		go.SetActive(true);
		return item;
	}

	public static Point3DCardClick PointCard()
	{
		return new GameObject("card").AddComponent<Point3DCardClick>();
	}

	public static void Click(Component target)
	{
		// Calls the handler directly, as an EventSystem would after a raycast; only pointerEnter
		// is filled in.
		target.GetComponent<IPointerClickHandler>().OnPointerClick(new PointerEventData { pointerEnter = target.gameObject });
	}

	public static void Demo()
	{
		Console.WriteLine("== Bank record row");
		UIBankRecordPageWlClick row = BankRecordRow("2026-12-01 10:20");
		Click(row);
		GameObject page = UIManager.GetInstance().transform.Find(UIPageType.Lobby_BankDetail.ToString()).gameObject;
		// Index 1 is the second AudioSource SoundManager adds in Awake, the one PlaySound plays
		// on.
		Console.WriteLine("click sound: " + SoundManager.GetInstance().GetComponentsInChildren<AudioSource>()[1].clip + ", page " + page.name + " for " + page.GetComponent<UIBankDetailPage>().mDate);
		// After this, the same click opens the NumberGame_BankDetail page instead of the lobby
		// one.
		row.SetSource(UIBankRecordPageWlClick.RecordSource.NumberGame);
		Click(row);
		page = UIManager.GetInstance().transform.Find(UIPageType.NumberGame_BankDetail.ToString()).gameObject;
		Console.WriteLine("page " + page.name + " for " + page.GetComponent<UIBankDetailPage>().mDate);

		Console.WriteLine("== Big2 move row");
		UIBig2GameMoveItem item = Big2MoveRow();
		foreach (string line in new[] { "*/Game start", "*1/1/Pass", "0/Pair of 5" })
		{
			item.InitItem(line, 3);
			Text start = (Text)Inspector.Get(item, "gameStart");
			Text move = (Text)Inspector.Get(item, "playMove");
			Image head = (Image)Inspector.Get(item, "head");
			Console.WriteLine(line + " -> " + (start.gameObject.activeSelf ? "start line \"" + start.text + "\"" : "avatar " + head.sprite + ", move \"" + move.text + "\""));
		}

		Console.WriteLine("== Point game card");
		Point3DCardClick card = PointCard();
		int fired = 0;
		card.OnCardClicked = () => fired++;
		// Two pairs of clicks, 0.1 s and then 0.5 s apart, so the count shows which gap
		// EnableDoubleClick accepts.
		card.EnableDoubleClick();
		Click(card);
		EngineLoop.Tick(0.1f);
		Click(card);
		Console.WriteLine("two clicks 0.1 s apart: fired " + fired);
		Click(card);
		EngineLoop.Tick(0.5f);
		Click(card);
		Console.WriteLine("then two clicks 0.5 s apart: fired " + fired);
	}
}
