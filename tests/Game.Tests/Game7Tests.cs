/*
 * Exercises the game 7 table: its data pages, its history rows, bet cells on the 24, 36 and 50
 * layouts, chip sprites per bet, and the switch to the 3D view. Game7Scene.Build creates a scene
 * for one table type. Cell clicks reach GameServer as JSON bodies, and EngineLoop.Tick advances
 * tweens and deferred layout.
 */
using Game7;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using PageType = Game7.UIGame7DataBase.enDataPageType;

public class Game7Tests
{
	[Fact]
	public void DataPagesToggleAndDefaultPageOnlyInPrepare()
	{
		Game7Scene.Scene s = Game7Scene.Build(enTableType.T24);
		UIGame7DataBase[] pages = { s.payout, s.statistic, s.history, s.limit };
		for (int i = 0; i < pages.Length; i++)
		{
			// The loop casts the index to the page type, so the array order must match the enum.
			// Showing a page with the toggle on opens it alone and returns true; asking for it
			// again closes it and returns false.
			Assert.True(s.data.ShowDataPage((PageType)i, true));
			Assert.All(pages, p => Assert.Equal(p == pages[i], p.gameObject.activeSelf));
			Assert.False(s.data.ShowDataPage((PageType)i, true));
			Assert.All(pages, p => Assert.False(p.gameObject.activeSelf));
		}

		s.root.CurScenceStatus = enScenceStatus.Bet;
		// The default page opens only while the scene is in Prepare.
		s.data.OpenDefaultPage();
		Assert.False(s.payout.gameObject.activeSelf);
		s.root.CurScenceStatus = enScenceStatus.Prepare;
		s.data.OpenDefaultPage();
		Assert.True(s.payout.gameObject.activeSelf);
		Assert.False(s.data.SpecialOpen(PageType.History));
	}

	[Fact]
	public void HistoryRowsReplaceAndRowClickAsksForDetail()
	{
		Game7Scene.Scene s = Game7Scene.Build(enTableType.T24);
		GameServer.TakeSent();
		s.data.ShowDataPage(PageType.History, false);
		s.data.SetData(PageType.History, Game7Scene.Row(true, "1001", 1200));
		s.data.SetData(PageType.History, Game7Scene.Row(true, "1002", 300));
		Assert.Equal(2, s.contentH.childCount);
		s.data.SetData(PageType.History, Game7Scene.Row(false, "1003", -1234567));
		// A tick lets the losing row replace the two earlier rows, leaving one row in each
		// orientation. Amounts show thousands separators and a minus sign.
		EngineLoop.Tick(0.02f);

		Assert.Equal(1, s.contentH.childCount);
		Assert.Equal(1, s.contentV.childCount);
		Text[] texts = s.contentH.GetChild(0).GetComponentsInChildren<Text>();
		Assert.Equal("-1,234,567", texts[3].text);
		Assert.Equal("-1,209,567", texts[4].text);

		// Clicking a row sends SUB_HISTORY_DETAIL with periode 1003, read from the row's id.
		Game7Scene.Click(s.contentH.GetChild(0));
		GameServer.Message m = Assert.Single(GameServer.TakeSent());
		Assert.Equal(Game7Proto.SUB_HISTORY_DETAIL, m.sub);
		Game7Proto.HistoryDetailReq req = JsonUtility.FromJson<Game7Proto.HistoryDetailReq>(m.body);
		Assert.Equal((1003, "Bet", 12), (req.periode, req.type, req.roomId));
	}

	[Fact]
	public void Table36LayoutAndCellClicksSendBets()
	{
		Game7Scene.Scene s = Game7Scene.Build(enTableType.T36);
		GameServer.TakeSent();
		Assert.True(s.item36.gameObject.activeSelf);
		Assert.False(s.item24.gameObject.activeSelf || s.item50.gameObject.activeSelf);
		Assert.Same(s.tornH, s.frameH.GetComponent<Image>().sprite);
		Assert.False(s.shadow.GetComponent<Image>().enabled);

		Transform cells = s.item36.GetHorizontalRect();
		// Clicks before StartBet send nothing. After it, horizontal cell 5 bets the current chip,
		// 100, on number 5. The three actions produce only two messages: one number bet and one
		// extern bet on index 1.
		Game7Scene.Click(cells.GetChild(5));
		Assert.Empty(GameServer.TakeSent());
		s.table.StartBet();
		Game7Scene.Click(cells.GetChild(5));
		Game7Scene.Click(s.item36.GetVerticalRect().GetChild(37));
		s.item36.onNumberClickEvent(-1);
		var sent = GameServer.TakeSent();
		Assert.Equal(2, sent.Count);
		Assert.Equal((Game7Proto.SUB_NUMBER_BET, 5, 100L), (sent[0].sub, JsonUtility.FromJson<Game7Proto.BetReq>(sent[0].body).index, JsonUtility.FromJson<Game7Proto.BetReq>(sent[0].body).chips));
		Assert.Equal((Game7Proto.SUB_EXTERN_BET, 1), (sent[1].sub, JsonUtility.FromJson<Game7Proto.BetReq>(sent[1].body).index));
	}

	// Blinds {10,50,100,500,1000}, chip 100 selected
	[Theory]
	[InlineData(0, 30, 100, 0)]
	[InlineData(40, 20, 100, 1)]
	[InlineData(700, -1, 100, 3)]
	[InlineData(5, 0, 100, 4)]
	[InlineData(700, 0, 1000, 4)]
	public void SetOneBetShowsChipSpriteForTheBlinds(long bet, long newBet, long oneChips, int sprite)
	{
		Game7Scene.Scene s = Game7Scene.Build(enTableType.T24);
		s.root.CurOneChips = oneChips;
		// SetOneBet writes the last amount, 1700, as the count text and shows the blue marker only
		// when newBet is positive; the rows show which of the chip sprites each amount gets.
		s.table.SetOneBet(3, bet, newBet, 1700);

		Transform cell = s.item24.GetHorizontalRect().GetChild(3);
		Assert.Same(s.chips[sprite], cell.Find("chip").GetComponent<Image>().sprite);
		Assert.True(cell.Find("chip").gameObject.activeSelf);
		Assert.Equal("1,700", cell.Find("count").GetComponent<Text>().text);
		Assert.Equal(newBet > 0, cell.Find("blue").gameObject.activeSelf);
	}

	[Fact]
	public void TableTo3DSwitchesFramesAndMaskAfterTheTweens()
	{
		Game7Scene.Scene s = Game7Scene.Build(enTableType.T50);
		s.table.TableTo3D(true, true);
		// Halfway through the tween, the frames and shadow are hidden and the mask shows. After
		// the full TweenTime they return, the mask goes, and the vertical rect takes the 3D scale.
		EngineLoop.Tick(UIGame7Config.TweenTime / 2);
		Assert.False(s.frameH.activeSelf || s.frameV.activeSelf || s.shadow.activeSelf);
		Assert.True(s.mask.activeSelf);

		EngineLoop.Tick(UIGame7Config.TweenTime / 2);
		Assert.True(s.frameH.activeSelf && s.frameV.activeSelf && s.shadow.activeSelf);
		Assert.False(s.mask.activeSelf);
		Assert.Equal(UIGame7Config.Table3DScaleV, s.item50.GetVerticalRect().localScale);
	}
}
