/*
 * Checks lobby widgets directly: a bank record row that opens the detail page for its day, a Big2
 * move row that parses slash-separated lines, and a 3D point card that fires its callback only on
 * double clicks. Pages are found under the UIManager root by their UIPageType name.
 */
using System.Linq;
using PointGame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LobbyTests
{
	static UIBankDetailPage Page(UIPageType type)
	{
		return UIManager.GetInstance().transform.Find(type.ToString()).GetComponent<UIBankDetailPage>();
	}

	[Theory]
	[InlineData("2026-12-01 10:20", "2026-12-01")]
	[InlineData("2026-12-02", "2026-12-02")]
	public void BankRecordClickPlaysClickAndOpensThatDaysDetail(string time, string date)
	{
		// The row reads the time text at click time and keeps only the date part, so a time with a
		// clock part and a bare date both give the date.
		UIBankRecordPageWlClick row = LobbyScene.BankRecordRow(time);
		LobbyScene.Click(row);
		Assert.Contains(SoundManager.GetInstance().GetComponentsInChildren<AudioSource>(), a => a.isPlaying && a.clip.name == "Click");
		Assert.Equal(date, Page(UIPageType.Lobby_BankDetail).mDate);
		Assert.True(Page(UIPageType.Lobby_BankDetail).gameObject.activeSelf);

		// After the source switches to NumberGame, clicks open the NumberGame detail page and
		// leave the lobby page's date unchanged.
		row.SetSource(UIBankRecordPageWlClick.RecordSource.NumberGame);
		row.transform.parent.Find("time").GetComponent<Text>().text = "2026-11-30 08:00";
		row.HandleClick(new UnityEngine.EventSystems.PointerEventData { pointerEnter = row.gameObject });
		Assert.Equal("2026-11-30", Page(UIPageType.NumberGame_BankDetail).mDate);
		Assert.Equal(date, Page(UIPageType.Lobby_BankDetail).mDate);
	}

	[Fact]
	public void Big2MoveRowShowsEachLineForm()
	{
		UIBig2GameMoveItem item = LobbyScene.Big2MoveRow();
		// Inspector.Get reads the row's fields by name.
		Text start = (Text)Inspector.Get(item, "gameStart");
		Text move = (Text)Inspector.Get(item, "playMove");
		Image head = (Image)Inspector.Get(item, "head");
		GameObject info = (GameObject)Inspector.Get(item, "infoParent");

		item.InitItem("*/Game start", 4);
		Assert.Equal("Game start", start.text);
		Assert.True(start.gameObject.activeSelf);
		Assert.False(info.activeSelf);
		Assert.Equal("4", item.name);

		item.SetItem("*1/1/Pass", 5);
		Assert.False(start.gameObject.activeSelf);
		Assert.True(info.activeSelf);
		Assert.Equal("1", head.sprite.name);
		Assert.Equal("Pass", move.text);

		item.InitItem("0/Pair of 5", 6);
		Assert.Equal("0", head.sprite.name);
		Assert.Equal("Pair of 5", move.text);
	}

	[Fact]
	public void PointCardFiresOnceOnADoubleClickWhileEnabled()
	{
		Point3DCardClick card = LobbyScene.PointCard();
		int fired = 0;
		card.OnCardClicked = () => fired++;
		// Before EnableDoubleClick, two quick clicks fire nothing.
		LobbyScene.Click(card);
		EngineLoop.Tick(0.1f);
		LobbyScene.Click(card);
		Assert.Equal(0, fired);

		card.EnableDoubleClick();
		// Once enabled, clicks 0.1 s apart fire once, and a third click 0.05 s later does not fire
		// again. A click 0.5 s later starts a new pair.
		LobbyScene.Click(card);
		EngineLoop.Tick(0.1f);
		LobbyScene.Click(card);
		EngineLoop.Tick(0.05f);
		LobbyScene.Click(card);
		Assert.Equal(1, fired);

		EngineLoop.Tick(0.5f);
		LobbyScene.Click(card);
		Assert.Equal(1, fired);
		EngineLoop.Tick(0.1f);
		LobbyScene.Click(card);
		Assert.Equal(2, fired);

		LobbyScene.Click(card);
		// Toggling hover off and on between two clicks keeps them from pairing.
		card.DisableHover();
		card.EnableHover();
		LobbyScene.Click(card);
		Assert.Equal(2, fired);
	}
}
