/*
 * Stands in for the lottery bet page's scene and row prefab. Build wires one Game15Item template
 * under a UIGame40Root, giving each field by name through Inspector.Set as the Inspector would.
 * The other helpers find parts of the rows the root made by child path, so they can pick dropdown
 * options, click the stake button and read texts back. Demo ticks the engine twice before it asks
 * for a row, because the rows it reads are the ones the root built from the template.
 */
using System;
using LotteryProto;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Unity's part for the lottery bet page: the page root with its (inactive) row template, as the
/// scene and the row prefab hold them, and the player's clicks and picks.
/// </summary>
internal static class Game15Scene
{
	/// <summary>
	/// Handed to the root as its itemCount, so Row is meant for n of 0 and 1, which are children 1
	/// and 2 of Content.
	/// </summary>
	public const int Rows = 2;

	/// <summary>
	/// Builds the hierarchy page &gt; Content &gt; Game15Item, then the row's text and button
	/// parts, and the root last so that its itemTemplate can point at the finished row.
	/// </summary>
	public static UIGame40Root Build()
	{
		GameObject page = new GameObject("UIGame40Root");
		GameObject content = Inspector.Child(page, "Content");
		GameObject item = Inspector.Child(content, "Game15Item", false);
		Inspector.Child<Text>(item, "TextTitle");
		Text dis = Label(item, "TextDis");
		Text subtotal = Label(item, "TextSubtotal");
		Text odds = Inspector.Child<Text>(item, "TextOdds");
		GameObject bet = Inspector.Child(item, "ButtonBet");
		Inspector.Child(bet, "ImageBg", false);
		Inspector.Child<Text>(bet, "TextS").text = "|";
		Inspector.Child<Text>(bet, "TextNum");
		Inspector.Child<Text>(bet, "Texth").text = "Stake";
		// Each of the four position dropdowns gets four blank options and then a "?" option.
		// Setting value to 4 selects that fifth, last entry (index 4 of 0..4), so every position
		// starts on "?".
		Dropdown[] types = new Dropdown[4];
		for (int i = 0; i < types.Length; i++)
		{
			types[i] = Inspector.Child<Dropdown>(item, "Dropdown" + i);
			for (int j = 0; j < 4; j++)
			{
				types[i].options.Add(new Dropdown.OptionData(string.Empty));
			}
			types[i].options.Add(new Dropdown.OptionData("?"));
			types[i].value = 4;
			// Demo reads the ImageGuess label of position 0, and it later checks the ImageMask's
			// activeSelf to see whether the row masked a position.
			Inspector.Child<Text>(Inspector.Child(types[i].gameObject, "ImageGuess"), "Text");
			Inspector.Child(types[i].gameObject, "ImageMask", false);
		}
		Game15Item row = item.AddComponent<Game15Item>();
		Inspector.Set(row, "txtDiscount", dis);
		Inspector.Set(row, "txtSubtotal", subtotal);
		Inspector.Set(row, "txtOdds", odds);
		Inspector.Set(row, "payBet", bet.AddComponent<Button>());
		Inspector.Set(row, "typeObj", types);

		UIGame40Root root = page.AddComponent<UIGame40Root>();
		root.curCountryId = 1;
		root.curGameId = 2;
		root.speace4D = 7;
		root.betCount = 5;
		Inspector.Set(root, "itemTemplate", row);
		Inspector.Set(root, "itemCount", Rows);
		Inspector.Set(root, "multiple", 1000);
		Inspector.Set(root, "odds", 95);
		return root;
	}

	/// <summary>The n-th row the root made (child 0 is the template).</summary>
	public static Game15Item Row(UIGame40Root root, int n)
	{
		// Child 0 of Content is the template, so row n is child n + 1; for example, Row(root, 0)
		// reads child 1.
		return root.transform.Find("Content").GetChild(n + 1).GetComponent<Game15Item>();
	}

	public static Dropdown Position(Game15Item row, int position)
	{
		return row.transform.Find("Dropdown" + position).GetComponent<Dropdown>();
	}

	/// <summary>The player picks an option; a disabled dropdown takes no input.</summary>
	public static bool Pick(Game15Item row, int position, int option)
	{
		Dropdown dropdown = Position(row, position);
		// When the dropdown is not active and enabled, Pick returns false and leaves its value
		// alone. Demo prints this result for its third pick on KOP.
		if (!dropdown.isActiveAndEnabled)
		{
			return false;
		}
		dropdown.value = option;
		return true;
	}

	public static void ClickStake(Game15Item row)
	{
		// Sends a fresh PointerEventData through the Button's own click handling, the way a
		// player's tap would.
		row.transform.Find("ButtonBet").GetComponent<Button>().OnPointerClick(new PointerEventData());
	}

	public static Text TextOf(Game15Item row, string path)
	{
		return row.transform.Find(path).GetComponent<Text>();
	}

	public static bool Shown(Game15Item row, string path)
	{
		return row.transform.Find(path).gameObject.activeSelf;
	}

	public static void Demo()
	{
		UIGame40Root root = Build();
		EngineLoop.Tick(0.02f);
		EngineLoop.Tick(0.02f);
		Game15Item row = Row(root, 0);
		Console.WriteLine("Game15 row " + TextOf(row, "TextTitle").text + " options: " + string.Join(", ", Position(row, 0).options.ConvertAll(x => x.text)) + " / " + TextOf(row, "Dropdown0/ImageGuess/Text").text);
		Pick(row, 2, 1);
		Pick(row, 0, 3);
		Console.WriteLine("Picked KEPALA=Small, AS=Even: odds " + TextOf(row, "TextOdds").text + ", KOP masked " + Shown(row, "Dropdown1/ImageMask") + ", EKOR masked " + Shown(row, "Dropdown3/ImageMask"));
		Console.WriteLine("Third pick on KOP taken: " + Pick(row, 1, 0));
		row.SetDiscount(new roomDisc { disc_normal = 500 });
		ClickStake(row);
		Console.WriteLine("Stake field focused, flashing: " + Shown(row, "ButtonBet/TextS"));
		// Keys go to InputNumber in this order. Demo's printed label calls the -1 key "del".
		foreach (int key in new int[] { 2, 0, -1, 5 })
		{
			row.InputNumber(key);
		}
		Console.WriteLine("Typed 2, 0, del, 5: stake " + TextOf(row, "ButtonBet/TextNum").text + ", subtotal " + TextOf(row, "TextSubtotal").text + ", discount " + TextOf(row, "TextDis").text);
		oneBet bet = row.GetBet();
		Console.WriteLine("Bet: types " + bet.betType + "/" + bet.betType_2 + ", room " + bet.roomType + ", jetton " + bet.betJetton + "; amount " + row.GetBetAmount() + ", subtotal " + row.GetSubtotal() + ", discount " + row.GetDiscount());
		row.ResetItem();
		Console.WriteLine("Reset: odds " + TextOf(row, "TextOdds").text + ", picks " + row.GetTypeCount() + ", amount " + row.GetBetAmount());
	}

	// A shown amount with its "Texth" placeholder child.
	static Text Label(GameObject parent, string name)
	{
		Text text = Inspector.Child<Text>(parent, name);
		Inspector.Child<Text>(text.gameObject, "Texth").text = "-";
		return text;
	}
}
