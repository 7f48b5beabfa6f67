/*
 * Plays the lobby and the engine around a seven-poker table. RoomEnter builds the room-enter reply
 * as JSON, with the room's private data nested inside it as a second JSON string. Build delivers
 * that reply through GameServer.Reply before it builds the scene, then sets every part by field
 * name while the scene object is inactive, and activates it for one ticked frame at the end. Reply
 * sends later game messages through the same receive path under GameCmd, Sent prints what the
 * client sent, and Seen joins the visible texts, cards and bar into one line. One scene lives at a
 * time: sLast holds it, and the next Build destroys it.
 */
using System;
using System.Linq;
using ClientProto;
using Game6;
using LM7pMessageSystem;
using MessageCore;
using Poker7Proto;
using ProtoCommonBuf;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A Game6 (seven poker) table as its scene holds it, entered with a room-enter reply.
/// </summary>
public static class Game6Scene
{
	/// <summary>
	/// Handles to the parts Demo clicks and reads, filled by Build.
	/// </summary>
	public sealed class Scene
	{
		public UIGame6Root root;
		public UIGame6Poker cardPoker;
		public GameObject cardRoot;
		public GameObject sportRoot;
		public UIGame6Chips chips;
		public UIGame6UserBar userBar;
		public GameObject playerBar;
		public GameObject watcherBar;
		public Button callIn;
		public Button[] bets;
		public Button ful;
		public Button rule, exit, sport, winEffect, cashier, stopWin;
		public Text room, player, periode, tishi, viewMode;
		public Text credit, cash, win;
		public AudioSource effect;
	}

	/// <summary>
	/// Build sets this as the login account id. Demo passes it as the seat's player for the seated
	/// case, and another id such as "p7" for its watcher case.
	/// </summary>
	public const string AccountId = "p100";
	/// <summary>
	/// Every game message that Reply delivers goes under this command string.
	/// </summary>
	public const string GameCmd = "50";
	/// <summary>
	/// The last scene object Build made, destroyed at the start of the next Build.
	/// </summary>
	static GameObject sLast;

	/// <summary>The room-enter reply: the seat's player (null for an empty seat), the table's state, coins, pocket cash, sequence, reconnect.</summary>
	public static string RoomEnter(string playerId, enGameState_Server state, long coins, long pocket = 9000, int logicSeq = 10, bool reconnect = false)
	{
		// The nickname is "Nick_" plus the id, or null for an empty seat; for example, "p7" gives
		// "Nick_p7". The hole cards, bet list and fullSet are fixed for every call.
		ChairStatus seat = new ChairStatus { playerid = playerId, playerNickName = playerId == null ? null : "Nick_" + playerId, holeCards = new[] { 1, 18, 35, 52 }, totalJetton = coins, allPacketJetton = pocket, betLists = new[] { 50 }, fullSet = 3 };
		// The four mWinGet values feed the four jackpot texts. murniWinGet is 1000 / i for i from
		// 1 to 10 with integer division: 1000, 500, 333, 250, 200, 166, 142, 125, 111, 100, one
		// value for each of the ten prize texts.
		SC_SUBS_GAME_STATUS status = new SC_SUBS_GAME_STATUS { logicSeq = logicSeq, gameStatus = state, nowPlayer = seat, gameUniqueId = 1234, mWinGet = new[] { 50000, 20000, 10000, 5000 }, murniWinGet = Enumerable.Range(1, 10).Select(i => 1000 / i).ToArray(), fullSet = 2 };
		PveRoomPoker7Info room = new PveRoomPoker7Info { blind = 50, coinToCash = 10, callInCoin = 1000, gameStatus = status };
		// The room info is serialized first and stored in fixRoomPrivate as a string, so the reply
		// is JSON that carries JSON in one field.
		return JsonUtility.ToJson(new SC_CMD_ROOM_ENTER_body { gameid = "6", roomid = "601", isReconnect = reconnect, roomInfo = new FixRoomInfo { fixRoomPrivate = JsonUtility.ToJson(room) } });
	}

	/// <summary>A game message from the server, through the client's receive path.</summary>
	public static void Reply(SC_SUBS_RESPONSE_BODY body)
	{
		GameServer.Reply(GameCmd, JsonUtility.ToJson(body));
	}

	public static void Click(Button b)
	{
		b.OnPointerClick(new PointerEventData());
	}

	/// <summary>The lobby's room-enter reply arrives, then the scene loads and runs its first frame.</summary>
	public static Scene Build(string roomEnterJson)
	{
		// Unity's Destroy takes effect at the end of a frame, so a tick follows to have the old
		// scene gone before the new one is built.
		if (sLast != null)
		{
			UnityEngine.Object.Destroy(sLast);
			EngineLoop.Tick(0.02f);
		}
		// A GameSocketSystem is added only when none exists, so repeated Builds share one.
		if (UnityEngine.Object.FindObjectOfType<GameSocketSystem>() == null)
		{
			new GameObject("GameSocketSystem").AddComponent<GameSocketSystem>();
		}
		LoginManager.GetInstance().mAccountBaseInfo.id = AccountId;
		GameServer.Reply(((int)ECommandId.CMD_ROOM_ENTER).ToString(), roomEnterJson);

		Scene s = new Scene();
		GameObject go = new GameObject("Game6Scene");
		// On an inactive object, Unity holds back Awake and OnEnable for added components until
		// activation. This lets every field be set before the scene's own code runs.
		go.SetActive(false);
		sLast = go;
		s.root = go.AddComponent<UIGame6Root>();
		s.rule = Btn(go, "rule", false);
		s.exit = Btn(go, "exit", false);
		s.sport = Btn(go, "sport", true);
		s.winEffect = Btn(go, "winEffect", true);
		s.cashier = Btn(go, "cashier", false);
		s.stopWin = Btn(go, "stopWin", false);
		s.room = Inspector.Child<Text>(go, "room");
		s.player = Inspector.Child<Text>(go, "player");
		s.periode = Inspector.Child<Text>(go, "periode");
		s.tishi = Inspector.Child<Text>(go, "tishi");
		s.viewMode = Inspector.Child<Text>(go, "viewMode");
		s.effect = go.AddComponent<AudioSource>();
		s.cardRoot = Inspector.Child(go, "cardRoot");
		s.sportRoot = Inspector.Child(go, "sportRoot");
		s.cardPoker = Poker(s.cardRoot);
		UIGame6Poker sportPoker = Poker(s.sportRoot);

		s.chips = Inspector.Child<UIGame6Chips>(go, "chips");
		s.credit = Inspector.Child<Text>(s.chips.gameObject, "credit");
		s.cash = Inspector.Child<Text>(s.chips.gameObject, "cash");
		s.win = Inspector.Child<Text>(s.chips.gameObject, "win");
		Inspector.Set(s.chips, "mCreditText", s.credit);
		Inspector.Set(s.chips, "mCashText", s.cash);
		Inspector.Set(s.chips, "mWinText", s.win);
		// Each field name without its leading "m" is the child's name; for example, mScaleText is
		// wired to "ScaleText".
		foreach (string f in new[] { "mScaleText", "mFulText", "mBetText", "mShadowBonusText" })
		{
			Inspector.Set(s.chips, f, Inspector.Child<Text>(s.chips.gameObject, f.Substring(1)));
		}
		Inspector.Set(s.chips, "mPrizeTexts", Enumerable.Range(0, 10).Select(i => Inspector.Child<Text>(s.chips.gameObject, "prize" + i)).ToArray());
		Inspector.Set(s.chips, "mJappyTexts", Enumerable.Range(0, 4).Select(i => Inspector.Child<Text>(s.chips.gameObject, "jackpot" + i)).ToArray());

		s.userBar = Inspector.Child<UIGame6UserBar>(go, "userBar");
		s.playerBar = Inspector.Child(s.userBar.gameObject, "playerBar");
		s.watcherBar = Inspector.Child(s.userBar.gameObject, "watcherBar");
		s.callIn = Btn(s.playerBar, "callIn", false);
		// The buttons are named bet1 to bet4, so s.bets[1] is "bet2".
		s.bets = Enumerable.Range(1, 4).Select(i => Btn(s.playerBar, "bet" + i, false)).ToArray();
		s.ful = Btn(s.playerBar, "ful", false);
		Inspector.Set(s.userBar, "mPlayerBar", s.playerBar);
		Inspector.Set(s.userBar, "mWatcherBar", s.watcherBar);
		Inspector.Set(s.userBar, "mCallInButton", s.callIn);
		Inspector.Set(s.userBar, "mCallOutButton", Btn(s.playerBar, "callOut", false));
		Inspector.Set(s.userBar, "mBetButtons", s.bets);
		Inspector.Set(s.userBar, "mFulButton", s.ful);
		Inspector.Set(s.userBar, "mSaveButton", Btn(s.playerBar, "save", false));

		// Set takes alternating field names and values for the root.
		Set(s.root, "mRulerButton", s.rule, "mExitButton", s.exit, "mSprotButton", s.sport, "mWinEffectButton", s.winEffect,
			"mCashierButton", s.cashier, "mStopWinButoon", s.stopWin, "mRoomIdText", s.room, "mPlayerNameText", s.player,
			"mUniqueIdText", s.periode, "mTishiText", s.tishi, "mViewModeText", s.viewMode, "mCardPoker", s.cardPoker,
			"mSprotPoker", sportPoker, "mCardPokerRoot", s.cardRoot, "mSprotPokerRoot", s.sportRoot, "mGameChips", s.chips,
			"mUserBar", s.userBar, "mGameResulet", Inspector.Child<UIGame6ResultControl>(go, "result"),
			"mEffectAudioSource", s.effect, "mLYMBtnCardSpt", new Sprite { name = "btn_card" }, "mLYMBtnManSpt", new Sprite { name = "btn_man" },
			"mWinEffectBGPlaySprite", new Sprite { name = "effect_on" }, "mWinEffectBGMuteSprite", new Sprite { name = "effect_off" },
			"mLYMNumAry", Sprites("num", 13), "mLYMManAry", Sprites("man", 4),
			"m4kAudioClip", new AudioClip { name = "4k" });
		// Activating the object and ticking once runs the scene's first frame with all fields
		// already set.
		go.SetActive(true);
		EngineLoop.Tick(0.02f);
		return s;
	}

	static UIGame6Poker Poker(GameObject parent)
	{
		UIGame6Poker p = Inspector.Child<UIGame6Poker>(parent, "poker");
		p.gameObject.AddComponent<Animator>();
		Set(p, "mCardImages", Enumerable.Range(0, 7).Select(i => Inspector.Child<Image>(p.gameObject, "card" + i)).ToArray(),
			"mCardBackSprite", new Sprite { name = "back" }, "mLogo", Inspector.Child(p.gameObject, "logo"),
			"mWinImg", Inspector.Child(p.gameObject, "win"), "mFulWinImg", Inspector.Child(p.gameObject, "fulWin"),
			"mCardAnimator", p.GetComponent<Animator>());
		return p;
	}

	/// <summary>A button; with an icon, its child Image is the second Image under it.</summary>
	static Button Btn(GameObject parent, string name, bool icon)
	{
		Button b = Inspector.Child<Button>(parent, name);
		b.gameObject.AddComponent<Image>();
		if (icon)
		{
			Inspector.Child<Image>(b.gameObject, "icon");
		}
		return b;
	}

	static Sprite[] Sprites(string name, int count)
	{
		return Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();
	}

	static void Set(object target, params object[] pairs)
	{
		// Steps through the arguments in pairs. An odd count makes pairs[i + 1] go past the end
		// and throw IndexOutOfRangeException.
		for (int i = 0; i < pairs.Length; i += 2)
		{
			Inspector.Set(target, (string)pairs[i], pairs[i + 1]);
		}
	}

	/// <summary>A history row with its captions and value texts.</summary>
	public static UIGame6HistoryPageItem HistoryRow()
	{
		GameObject row = new GameObject("historyRow");
		UIGame6HistoryPageItem item = row.AddComponent<UIGame6HistoryPageItem>();
		// Gives the row 62 card sprites and seven card images. Demo later sends it a history item
		// with only three cards.
		Set(item, "mCardSprite", Sprites("card", 62), "mCardImage", Enumerable.Range(0, 7).Select(i => Inspector.Child<Image>(row, "card" + i)).ToArray());
		foreach (string f in new[] { "mPlayerText", "mTypeText", "mBetText", "mScoreText", "mDateText" })
		{
			Inspector.Set(item, f, Inspector.Child<Text>(row, f.Substring(1)));
		}
		return item;
	}

	static string Seen(Scene s)
	{
		// Reads every Image under the card poker, writing "-" for one without a sprite and the
		// sprite's name otherwise.
		string cards = string.Join(" ", s.cardPoker.GetComponentsInChildren<Image>().Select(i => i.sprite == null ? "-" : i.sprite.name));
		// While the player bar is active, Seen lists the names of its buttons; otherwise it reads
		// "watching".
		string bar = s.playerBar.activeSelf ? "buttons [" + string.Join(" ", s.playerBar.GetComponentsInChildren<Button>().Select(b => b.name)) + "]" : "watching";
		// A hidden cash text shows as "-". The jackpots are read from the jackpot0 to jackpot3
		// children.
		return s.room.text + " | " + s.player.text + " | " + s.periode.text + " | credit " + s.credit.text + " cash " + (s.cash.gameObject.activeSelf ? s.cash.text : "-") + " | jackpots " + string.Join(" ", Enumerable.Range(0, 4).Select(i => s.chips.transform.Find("jackpot" + i).GetComponent<Text>().text)) + " | win " + s.win.text + " | cards " + cards + " | " + bar;
	}

	static void Sent()
	{
		// Prints each message GameServer.TakeSent returns, with its command, sub and body.
		foreach (GameServer.Message m in GameServer.TakeSent())
		{
			Console.WriteLine("  -> server: cmd " + m.cmd + " sub " + m.sub + " " + m.body);
		}
	}

	public static void Demo()
	{
		Console.WriteLine("== Game6: seven poker table ==");
		// An empty seat (null player) in the start state with 0 coins. Inspector.Run(3f) follows
		// before the first read.
		Scene s = Build(RoomEnter(null, enGameState_Server.enGameState_start_0, 0));
		Inspector.Run(3f);
		Console.WriteLine("empty seat: " + Seen(s) + " | tip shown " + s.tishi.gameObject.activeSelf);
		// s is assigned inside the expression, so the next Build destroys this watcher scene
		// through sLast.
		Console.WriteLine("watcher: " + Seen(s = Build(RoomEnter("p7", enGameState_Server.enGameState_waitBet_1, 800))));
		s = Build(RoomEnter(AccountId, enGameState_Server.enGameState_waitBet_1, 0));
		Console.WriteLine("player: " + Seen(s));
		Console.WriteLine("tip: " + UIManager.GetInstance().transform.Find(UIGame6Config.S_GAME6_TIPSPAGE).GetComponent<Text>().text);
		// With 0 coins, the bet is tried against the blind of 50 that RoomEnter puts in the room.
		Console.WriteLine("bet with 0 coins (blind 50):");
		Click(s.bets[1]);
		Sent();
		Console.WriteLine("call in:");
		Click(s.callIn);
		Sent();
		// Reply sequences run on from the 10 in RoomEnter: this one is 11, and later ones are 12,
		// 13, 14 and 15.
		Reply(new SC_SUBS_RESPONSE_BODY { cmdType = 1, callIn = new SC_SUBS_CALL_IN { logicSeq = 11, nowCoin = 1000, allPacketJetton = 8000 } });
		Console.WriteLine("reply 1: " + Seen(s));
		Console.WriteLine("bet:");
		Click(s.bets[1]);
		Sent();
		Reply(new SC_SUBS_RESPONSE_BODY { cmdType = 6, sendHandCard = new SC_SUBS_SEND_HAND_CARD { logicSeq = 12, cardList = new[] { 1, 17, 33, 49, 13, 29, 45 } } });
		Inspector.Run(7f);
		Console.WriteLine("dealt: " + Seen(s));
		// The same result object is sent again as compCardsNow, with logicSeq moved on to 14 so
		// that the second reply carries the next sequence.
		SC_SUBS_COMP_CARDS_RES result = new SC_SUBS_COMP_CARDS_RES { logicSeq = 13, cardList = new[] { 1, 17, 33, 49, 13, 29, 45 }, ShowKeyCard = new[] { 1, 17, 33, 49 }, cardType = 7, nowPlayer = new ChairStatus { totalJetton = 1500, fullWin = 300, winJetton = 200 } };
		Reply(new SC_SUBS_RESPONSE_BODY { cmdType = 7, compCards = result });
		Inspector.Run(6f);
		Console.WriteLine("reply 7, result: " + Seen(s));
		result.logicSeq = 14;
		Reply(new SC_SUBS_RESPONSE_BODY { cmdType = 8, compCardsNow = result });
		Console.WriteLine("reply 8, settle: stop-win shown " + s.stopWin.gameObject.activeSelf + " | " + Seen(s));
		Inspector.Run(5f);
		Reply(new SC_SUBS_RESPONSE_BODY { cmdType = 15, refreshBalance = new SC_SUBS_REFRESH_BALANCE { logicSeq = 15, allPacketJetton = 7777 } });
		Console.WriteLine("reply 15: cash " + s.cash.text);
		Console.WriteLine("reply with a sequence gap (20):");
		// Sequence 20 jumps from the last 15, the gap Demo's label names. Sent then prints what
		// the client sends in answer.
		Reply(new SC_SUBS_RESPONSE_BODY { cmdType = 9, gameStart = new SC_SUBS_GAME_START { logicSeq = 20 } });
		Sent();
		// Two reconnect replies with the same sequence 20 follow. Only the coins differ (600, then
		// 700), and Demo prints the credit after the second.
		GameServer.Reply("30", RoomEnter(AccountId, enGameState_Server.enGameState_waitBet_1, 600, 6400, 20, true));
		Console.WriteLine("reconnect reply, sequence 20: " + Seen(s));
		GameServer.Reply("30", RoomEnter(AccountId, enGameState_Server.enGameState_waitBet_1, 700, 6400, 20, true));
		Console.WriteLine("reconnect reply, sequence 20 again: credit " + s.credit.text + " (unchanged)");
		Click(s.sport);
		Click(s.winEffect);
		Console.WriteLine("view toggle: sport view " + s.sportRoot.activeSelf + " | mute: effect muted " + s.effect.mute);
		Click(s.cashier);
		Console.WriteLine("cashier: bank page for room " + UIManager.GetInstance().transform.Find(LobbyConfig.S_BANK_PAGE).GetComponent<UIBankPage>().mRoomId);
		Console.WriteLine("exit -> OK:");
		Click(s.exit);
		// The OK button is found at S_GAME6_TISHIPAGE plus "/ok" under UIManager.
		Click(UIManager.GetInstance().transform.Find(UIGame6Config.S_GAME6_TISHIPAGE + "/ok").GetComponent<Button>());
		Sent();
		Reply(new SC_SUBS_RESPONSE_BODY { cmdType = 13, backLobby = new SC_SUBS_ROOM_BACKLOBBY { result = true, levelPlayerId = AccountId, jetton = 12345 } });
		Console.WriteLine("reply 13: coin " + LoginManager.GetInstance().mAccountBaseInfo.coin + ", scene " + UIManager.GetInstance().GetCurSceneName());
		// The auto-receipt rule is switched on for this one Build only, then switched off so the
		// scenes built after it are not affected.
		LoginManager.GetInstance().mAccountBaseInfo.autoReceiptRule = true;
		Console.WriteLine("account with the auto-receipt rule: cashier shown " + Build(RoomEnter(AccountId, enGameState_Server.enGameState_waitBet_1, 0)).cashier.gameObject.activeSelf);
		LoginManager.GetInstance().mAccountBaseInfo.autoReceiptRule = false;
		UIGame6HistoryPageItem row = HistoryRow();
		row.SetHistoryItem(new UIGame6HistoryPage.HistoryItem { Card = new[] { 1, 2, 3 } });
		Console.WriteLine("history row: " + string.Join(" | ", row.GetComponentsInChildren<Text>().Select(t => t.text)));
	}
}
