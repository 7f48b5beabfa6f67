/*
 * Drives the game 6 table scene through simulated server replies, clicks, key presses and engine
 * time, then checks the visible widgets and the messages queued for the server. Each test builds a
 * table with Game6Scene.Build from a room-enter reply and feeds SC_SUBS_RESPONSE_BODY replies
 * whose cmdType selects which filled branch is applied. GameServer.TakeSent shows what went out.
 * Each reply carries a logicSeq that must stay just ahead of the last applied one, so consecutive
 * replies here count up by one from the entering state. LoginManager, UIManager and Application
 * are shared statics, so tests that change them put them back.
 */
using System.Collections.Generic;
using System.Linq;
using Game6;
using LM7pMessageSystem;
using Poker7Proto;
using ProtoCommonBuf;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Game6Tests
{
	/// <summary>
	/// Builds a seated table for the account in the bet-wait state and drains the messages sent
	/// while entering, so a later TakeSent only sees what the test itself caused.
	/// </summary>
	static Game6Scene.Scene Player(long coins = 1000)
	{
		Game6Scene.Scene s = Game6Scene.Build(Game6Scene.RoomEnter(Game6Scene.AccountId, enGameState_Server.enGameState_waitBet_1, coins));
		GameServer.TakeSent();
		return s;
	}

	/// <summary>
	/// Returns the component on a UI page found by name under the UIManager root, or null when that
	/// page is absent or inactive, so an assertion on it also proves the page is shown.
	/// </summary>
	static T Page<T>(string key) where T : Component
	{
		Transform page = UIManager.GetInstance().transform.Find(key);
		return page != null && page.gameObject.activeSelf ? page.GetComponent<T>() : null;
	}

	/// <summary>
	/// Lists the sprite name of every card image in child order, with "-" for an empty slot; for
	/// example an empty first and third slot read "- 1D - 2D".
	/// </summary>
	static string Cards(UIGame6Poker poker)
	{
		return string.Join(" ", poker.GetComponentsInChildren<Image>().Select(i => i.sprite == null ? "-" : i.sprite.name));
	}

	/// <summary>
	/// The rows cover the seated account, the seated account with an empty pocket, a watcher while
	/// another player holds the seat, and an empty table before start. With pocket 0 the cash field
	/// falls back to the account coin set below, so 4321 shows as "4,321"; the cash field appears
	/// only on the account's own seat.
	/// </summary>
	[Theory]
	[InlineData(Game6Scene.AccountId, enGameState_Server.enGameState_waitBet_1, "Nick_p100", true, 6400, "6,400")]
	[InlineData(Game6Scene.AccountId, enGameState_Server.enGameState_waitBet_1, "Nick_p100", true, 0, "4,321")]
	[InlineData("p7", enGameState_Server.enGameState_waitBet_1, "Nick_p7", false, 6400, null)]
	[InlineData(null, enGameState_Server.enGameState_start_0, "", true, 6400, null)]
	public void EnteringShowsRoomAndSeatState(string playerId, enGameState_Server state, string name, bool playerBar, long pocket, string cash)
	{
		// The account coin is set before building because entering with a zero pocket reads it.
		LoginManager.GetInstance().mAccountBaseInfo.coin = 4321;
		Game6Scene.Scene s = Game6Scene.Build(Game6Scene.RoomEnter(playerId, state, 800, pocket));

		Assert.Equal(cash, s.cash.gameObject.activeSelf ? s.cash.text : null);
		Assert.Equal("50,000 20,000 10,000 5,000", string.Join(" ", Enumerable.Range(0, 4).Select(i => s.chips.transform.Find("jackpot" + i).GetComponent<Text>().text)));
		Assert.Equal("Room 601", s.room.text);
		Assert.Equal(name, s.player.text ?? "");
		// gameUniqueId is shown zero-padded to eight digits after "PERIODE ".
		Assert.Equal("PERIODE 00001234", s.periode.text);
		Assert.Equal("800", s.credit.text);
		Assert.Equal(playerBar, s.playerBar.activeSelf);
		Assert.Equal(!playerBar, s.watcherBar.activeSelf);
		// The view-mode button appears only when someone other than the account holds the seat.
		Assert.Equal(playerId == "p7", s.viewMode.gameObject.activeSelf);
		Assert.True(s.cardRoot.activeSelf);
		Assert.False(s.sportRoot.activeSelf);
		// With no one seated, the hint shows first. After about four seconds of engine time, cards
		// fill the second and fourth slots and the first bet button appears.
		if (playerId == null)
		{
			Assert.True(s.tishi.gameObject.activeSelf);
			Inspector.Run(4.1f);
			Assert.Equal("- 1D - 2D", Cards(s.cardPoker));
			Assert.True(s.bets[0].gameObject.activeSelf);
		}
		else
		{
			// A seated table shows the entering reply's four cards at once and opens the tips
			// page.
			Assert.Equal("1D 2H 3C 4S", Cards(s.cardPoker));
			Assert.Equal("10 cash = 1 chip", Page<Text>(UIGame6Config.S_GAME6_TIPSPAGE).text);
		}
	}

	[Fact]
	public void ServerRepliesUpdateTheTable()
	{
		Game6Scene.Scene s = Player();
		// Card ids 1, 17, 33 and 49 show as the four suits of rank 1, and 13, 29 and 45 as rank
		// 13, so cardType 7 in the compare step matches the "4k" effect.
		int[] hand = { 1, 17, 33, 49, 13, 29, 45 };
		// cmdType 9 is game start: the periode follows gameUniqueId, and the credit follows the
		// seated player's totalJetton.
		Game6Scene.Reply(new SC_SUBS_RESPONSE_BODY { cmdType = 9, gameStart = new SC_SUBS_GAME_START { logicSeq = 11, gameStatus = enGameState_Server.enGameState_waitBet_1, gameUniqueId = 1235, nowPlayer = new ChairStatus { playerid = Game6Scene.AccountId, playerNickName = "Nick_p100", totalJetton = 900, fullSet = 2 } } });
		Assert.Equal("PERIODE 00001235", s.periode.text);
		Assert.Equal("900", s.credit.text);

		// cmdType 1 is call-in: nowCoin goes to the credit and allPacketJetton to the cash, both
		// with thousands separators.
		Game6Scene.Reply(new SC_SUBS_RESPONSE_BODY { cmdType = 1, callIn = new SC_SUBS_CALL_IN { logicSeq = 12, nowCoin = 1900, allPacketJetton = 7000 } });
		Assert.Equal("1,900", s.credit.text);
		Assert.Equal("7,000", s.cash.text);

		// Dealing is animated: two cards are face up after 2 s, and all seven after 5 s more.
		Game6Scene.Reply(new SC_SUBS_RESPONSE_BODY { cmdType = 6, sendHandCard = new SC_SUBS_SEND_HAND_CARD { logicSeq = 13, cardList = hand } });
		Inspector.Run(2f);
		Assert.Equal("1D 1H", Cards(s.cardPoker));
		Inspector.Run(5f);
		Assert.Equal("1D 1H 1C 1S 13D 13H 13C", Cards(s.cardPoker));

		ChairStatus wins = new ChairStatus { totalJetton = 2500, fullWin = 300, winJetton = 200 };
		// cmdType 7 compares cards. The effect clip is picked from cardType, and the win field
		// shows fullWin first, then winJetton about 1.6 s later, while prize3 turns red.
		Game6Scene.Reply(new SC_SUBS_RESPONSE_BODY { cmdType = 7, compCards = new SC_SUBS_COMP_CARDS_RES { logicSeq = 14, cardList = hand, ShowKeyCard = new[] { 1, 17, 33, 49 }, cardType = 7, nowPlayer = wins } });
		Assert.Equal("4k", s.effect.clip.name);
		Inspector.Run(1.6f);
		Assert.Equal("300", s.win.text);
		Inspector.Run(1.6f);
		Assert.Equal("200", s.win.text);
		Assert.Equal(Color.red, s.chips.transform.Find("prize3").GetComponent<Text>().color);

		// cmdType 8 shows the stop-win button and the watcher bar. The first four cards stay face
		// up and the rest turn to backs, and the win count again runs from fullWin to winJetton,
		// this time after about 2 s.
		Game6Scene.Reply(new SC_SUBS_RESPONSE_BODY { cmdType = 8, compCardsNow = new SC_SUBS_COMP_CARDS_RES { logicSeq = 15, cardList = hand, ShowKeyCard = new[] { 1, 17 }, cardType = 7, nowPlayer = wins } });
		Assert.True(s.stopWin.gameObject.activeSelf);
		Assert.True(s.watcherBar.activeSelf);
		Assert.Equal("1D 1H 1C 1S back back back", Cards(s.cardPoker));
		Assert.Equal("300", s.win.text);
		Inspector.Run(2.1f);
		Assert.Equal("200", s.win.text);

		// cmdType 15 refreshes only the cash.
		Game6Scene.Reply(new SC_SUBS_RESPONSE_BODY { cmdType = 15, refreshBalance = new SC_SUBS_REFRESH_BALANCE { logicSeq = 16, allPacketJetton = 7777 } });
		Assert.Equal("7,777", s.cash.text);

		// a new round on an empty table: no one seated, the start button is offered
		Game6Scene.Reply(new SC_SUBS_RESPONSE_BODY { cmdType = 9, gameStart = new SC_SUBS_GAME_START { logicSeq = 17, gameStatus = enGameState_Server.enGameState_start_0, nowPlayer = new ChairStatus() } });
		Assert.True(s.playerBar.activeSelf);
		Assert.False(s.viewMode.gameObject.activeSelf);
		Assert.True(s.bets[0].gameObject.activeSelf);
		// Nothing was sent during the whole run because each logicSeq was one more than the last,
		// so no revert was requested.
		Assert.Empty(GameServer.TakeSent());
	}

	// The sequence window: the last seen, one or two ahead pass; anything else asks for a revert
	// and the reply is dropped.
	[Theory]
	[InlineData(10, true)]
	[InlineData(12, true)]
	[InlineData(9, false)]
	[InlineData(13, false)]
	public void SequenceGapAsksForRevert(int seq, bool applied)
	{
		// Player() leaves 10 as the last applied logicSeq. So 10 (the same) and 12 (two ahead) are
		// applied, while 9 (behind) and 13 (three ahead) are dropped.
		Game6Scene.Scene s = Player();
		Game6Scene.Reply(new SC_SUBS_RESPONSE_BODY { cmdType = 15, refreshBalance = new SC_SUBS_REFRESH_BALANCE { logicSeq = seq, allPacketJetton = 4321 } });

		Assert.Equal(applied, s.cash.text == "4,321");
		List<GameServer.Message> sent = GameServer.TakeSent();
		Assert.Equal(applied ? 0 : 1, sent.Count);
		if (!applied)
		{
			// The revert request is command 30 naming game 6 and room 601. Answering it with a
			// fresh room-enter rebuilds the table, here with credit 555.
			Assert.Equal("{\"cmd\":30,\"gameid\":\"6\",\"roomid\":\"601\"}", sent[0].body);
			// the server's room-enter reply restores the table
			GameServer.Reply("30", Game6Scene.RoomEnter(Game6Scene.AccountId, enGameState_Server.enGameState_waitBet_1, 555));
			Assert.Equal("555", s.credit.text);
		}
	}

	// A reconnect reply restores the table only when its sequence is not the one already applied.
	[Theory]
	[InlineData(10, "1,000", "9,000")]
	[InlineData(11, "555", "6,400")]
	public void ReconnectSkipsTheStateAlreadyApplied(int seq, string credit, string cash)
	{
		// Player() applied seq 10, so a reply at 10 leaves credit at 1,000 and cash at its
		// entering value, while a reply at 11 takes both from the reply.
		Game6Scene.Scene s = Player();
		GameServer.Reply("30", Game6Scene.RoomEnter(Game6Scene.AccountId, enGameState_Server.enGameState_waitBet_1, 555, 6400, seq, true));

		Assert.Equal(credit, s.credit.text);
		Assert.Equal(cash, s.cash.text);
	}

	[Fact]
	public void CallInBetSaveAndRefreshSendTheirSubCommands()
	{
		// The coins, 40, go into the call-in and call-out bodies as nowCoin. The first bet click
		// comes before any call-in reply and sends nothing.
		Game6Scene.Scene s = Player(40);
		Game6Scene.Click(s.bets[1]);
		Assert.Empty(GameServer.TakeSent());

		Game6Scene.Click(s.callIn);
		Game6Scene.Click(s.playerBar.transform.Find("callOut").GetComponent<Button>());
		Game6Scene.Reply(new SC_SUBS_RESPONSE_BODY { cmdType = 1, callIn = new SC_SUBS_CALL_IN { logicSeq = 11, nowCoin = 1040, allPacketJetton = 8000 } });
		Game6Scene.Click(s.bets[1]);
		s.root.SendBetDirect(3);
		s.root.SendSave();
		s.root.RequestRefreshBalance();

		// Each message is cmd 50 for game 6 with a sub command: 1 call-in, 2 call-out, 4 bet, 8
		// save, 15 refresh. Bet button 1 sends betType 2, while SendBetDirect sends its argument
		// as given; the refresh body carries zeros.
		string[] sent = GameServer.TakeSent().Select(m => m.cmd + "/" + m.gameId + "/" + m.sub + " " + m.body).ToArray();
		Assert.Equal(new[]
		{
			"50/6/1 {\"nowCoin\":40,\"callCoinCount\":1}",
			"50/6/2 {\"nowCoin\":40,\"callCoinCount\":1}",
			"50/6/4 {\"betType\":2}",
			"50/6/4 {\"betType\":3}",
			"50/6/8 {\"betType\":0}",
			"50/6/15 {\"logicSeq\":0,\"allPacketJetton\":0}",
		}, sent);
		// After its bet was sent, that bet button is hidden.
		Assert.False(s.bets[1].gameObject.activeSelf);
	}

	[Fact]
	public void FulEditPageSendsTheNewValue()
	{
		Game6Scene.Scene s = Player();
		// The ful edit page opens at 3; one "+" makes 4, and ok sends sub 3 with card 4. The page
		// closes only when the matching cmdType 3 reply arrives, and that reply also updates
		// FulText.
		Game6Scene.Click(s.ful);
		Transform page = UIManager.GetInstance().transform.Find(UIGame6Config.S_GAME6_EDITFULPAGE);
		Assert.Equal("3", page.Find("value").GetComponent<Text>().text);
		Game6Scene.Click(page.Find("+").GetComponent<Button>());
		Game6Scene.Click(page.Find("ok").GetComponent<Button>());
		Assert.Equal("{\"card\":4}", GameServer.TakeSent().Single(m => m.sub == 3).body);

		Game6Scene.Reply(new SC_SUBS_RESPONSE_BODY { cmdType = 3, setFull = new SC_SUBS_SET_FULL { logicSeq = 11, card = 4 } });
		Assert.False(page.gameObject.activeSelf);
		Assert.Equal("4", s.chips.transform.Find("FulText").GetComponent<Text>().text);
	}

	[Fact]
	public void ExitConfirmSendsBackToLobbyAndReplyGoesHome()
	{
		Game6Scene.Scene s = Player();
		// Escape is read on the next engine tick and opens the leave confirmation; cancel closes
		// it without sending anything.
		Input.keysDown.Add(KeyCode.Escape);
		EngineLoop.Tick(0.02f);
		Transform box = UIManager.GetInstance().transform.Find(UIGame6Config.S_GAME6_TISHIPAGE);
		Assert.Equal("Leave the table?", box.Find("content").GetComponent<Text>().text);
		Game6Scene.Click(box.Find("cancel").GetComponent<Button>());
		Assert.False(box.gameObject.activeSelf);
		Assert.Empty(GameServer.TakeSent());

		Game6Scene.Click(s.exit);
		// Confirming sends command 32 and switches the current function to the seven page at once,
		// before any reply.
		Game6Scene.Click(box.Find("ok").GetComponent<Button>());
		GameServer.Message msg = GameServer.TakeSent().Single();
		Assert.Equal("32", msg.cmd);
		Assert.Equal("{\"cmd\":32}", msg.body);
		Assert.Equal(enFunctionType.enFunc_SevenPage, GameManager.GetInstance().mCurFunction);

		// A successful back-lobby reply for this account stores its jetton as the account coin and
		// moves to the home scene.
		Game6Scene.Reply(new SC_SUBS_RESPONSE_BODY { cmdType = 13, backLobby = new SC_SUBS_ROOM_BACKLOBBY { result = true, levelPlayerId = Game6Scene.AccountId, jetton = 12345 } });
		Assert.Equal(12345, LoginManager.GetInstance().mAccountBaseInfo.coin);
		Assert.Equal("CStateHome", UIManager.GetInstance().GetCurSceneName());
	}

	[Fact]
	public void ViewMuteCashierRulesAndStopWinButtons()
	{
		Game6Scene.Scene s = Player();
		// The sport button swaps the card and sport roots and its icon; the icon checked is the
		// second Image under the button.
		Game6Scene.Click(s.sport);
		Assert.True(s.sportRoot.activeSelf);
		Assert.False(s.cardRoot.activeSelf);
		Assert.Equal("btn_card", s.sport.GetComponentsInChildren<Image>()[1].sprite.name);
		Game6Scene.Click(s.winEffect);
		Assert.True(s.effect.mute);
		Assert.Equal("effect_off", s.winEffect.GetComponentsInChildren<Image>()[1].sprite.name);

		Game6Scene.Click(s.cashier);
		Assert.Equal("601", Page<UIBankPage>(LobbyConfig.S_BANK_PAGE).mRoomId);
		// With the live app identifier, the cashier opens the other bank page. The identifier is
		// reset right after the click because Application is shared by later tests.
		Application.identifier = LoginManager.NORMAL_APP_LIVE_ID;
		Game6Scene.Click(s.cashier);
		Application.identifier = string.Empty;
		Assert.Equal("601", Page<UIBankWlunixPage>(LobbyConfig.S_BANK_WMECHINE_PAGE).mRoomId);
		Game6Scene.Click(s.rule);
		Assert.NotNull(Page<Transform>(UIGame6Config.S_GAME6_RULERPAGE));

		// Stop-win sends nothing until a cmdType 8 reply has arrived; after that it sends sub 14.
		Game6Scene.Click(s.stopWin);
		Assert.Empty(GameServer.TakeSent());
		ChairStatus wins = new ChairStatus { winJetton = 200 };
		Game6Scene.Reply(new SC_SUBS_RESPONSE_BODY { cmdType = 8, compCardsNow = new SC_SUBS_COMP_CARDS_RES { logicSeq = 11, cardList = new[] { 1 }, ShowKeyCard = new[] { 1 }, cardType = 7, nowPlayer = wins } });
		Game6Scene.Click(s.stopWin);
		Assert.Equal(14, GameServer.TakeSent().Single().sub);
	}

	// The account's bank settings hide the cashier on entering.
	[Theory]
	[InlineData(false, false)]
	[InlineData(true, true)]
	public void AccountBankRulesHideTheCashier(bool showBankIcon, bool autoReceiptRule)
	{
		// Both setting pairs hide the cashier. The account info is replaced right after building
		// so these flags do not carry into other tests.
		LoginManager.GetInstance().mAccountBaseInfo = new ClientProto.AccountBaseInfo { showBankIcon = showBankIcon, autoReceiptRule = autoReceiptRule };
		Game6Scene.Scene s = Player();
		LoginManager.GetInstance().mAccountBaseInfo = new ClientProto.AccountBaseInfo();

		Assert.False(s.cashier.gameObject.activeSelf);
	}

	[Fact]
	public void HistoryRowShowsCaptionsAndValues()
	{
		UIGame6HistoryPageItem row = Game6Scene.HistoryRow();
		// Only Card is set; each id gets one active image, named card1 and card2 here, while the
		// other card images stay inactive.
		row.SetHistoryItemData(new UIGame6HistoryPage.HistoryItem { Card = new[] { 1, 2 } });
		string[] texts = row.GetComponentsInChildren<Text>().Select(t => t.text).ToArray();
		Assert.Equal(new[] { "我dsankdjlsndjksahcxznnfosia", "Type: Four of a kind", "Bet: 20,181,123", "Score: 2,200", "Date: 8102/9/28" }, texts);
		Assert.Equal(189f, row.transform.Find("PlayerText").GetComponent<RectTransform>().sizeDelta.x);
		Assert.Equal("card1 card2", string.Join(" ", row.GetComponentsInChildren<Image>().Where(i => i.gameObject.activeSelf).Select(i => i.sprite.name)));
	}

	[Theory]
	[InlineData(20, "4H", "num3", "man1")]
	[InlineData(1, "1D", "num0", "man0")]
	[InlineData(61, "13S", "num12", "man3")]
	[InlineData(14, null, null, null)]
	[InlineData(66, null, null, null)]
	public void PokerSpriteAndSportImages(int id, string card, string num, string man)
	{
		// Card ids come in blocks of 16 per suit: 1 to 13 are D, 17 to 29 H, 33 to 45 C and 49 to
		// 61 S, so 20 is 4H and 61 is 13S. Id 14 falls in a gap and 66 is past the end, and both
		// give no sprite. The number sprite is rank minus one, and the man sprite is the suit
		// index (D 0, H 1, S 3). The color is red for 1 and 20, black for 61, and white for
		// unmapped ids.
		Game6Scene.Scene s = Player();
		Assert.Equal(card, UIGame6Root.GetPokerSprite(id)?.name);
		s.root.ShowLymRendMan(id, out Sprite manSprite, out Sprite numSprite, out Color color);
		Assert.Equal(num, numSprite?.name);
		Assert.Equal(man, manSprite?.name);
		Assert.Equal(id == 61 ? Color.black : id == 20 || id == 1 ? Color.red : Color.white, color);
	}
}
