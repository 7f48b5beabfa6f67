/*
 * Builds a Texas poker seat the way its prefab holds it, and drives it the way the engine would.
 * EnterRoom primes the lobby and login singletons with a room-enter reply and a coin balance, and
 * Demo's sit-down clicks run against that state. Seat finds or creates the UIGame4Root and hangs a
 * player under it, with game and watch views, chips and a talk bubble set by field name through
 * Inspector.Set. The reading helpers get the same private fields back with Inspector.Get to
 * describe what a player sees. Demo takes the seat through entering, betting, dealing, result,
 * timer and leaving, and ticks the engine so that tweens move on.
 */
using System;
using ClientProto;
using DG.Tweening;
using TexaspokerProto;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A Texas poker seat as its prefab holds it: the seat with its game and watch views, the invite
/// and sit-down buttons, talk bubble and start-up chip, on the table root with its popup and pool.
/// </summary>
public static class Game4Scene
{
	/// <summary>What the lobby holds once it entered a room: the reply with the room JSON, the balance.</summary>
	public static void EnterRoom(long coin, long minGold)
	{
		// The room JSON sets maxGold to ten times minGold; for example, EnterRoom(250, 100) gives
		// {"minGold":100,"maxGold":1000}.
		string json = "{\"minGold\":" + minGold + ",\"maxGold\":" + minGold * 10 + "}";
		LobbyManager.GetInstance().mRoomEnterInfo = new SC_CMD_ROOM_ENTER_body { gameid = "4", roomInfo = new FixRoomInfo { fixRoomPrivate = json } };
		LoginManager.GetInstance().mAccountBaseInfo.coin = coin;
	}

	public static RoomMember Member(string name, long jetton)
	{
		// Each member sits on chair 3 and gets the id "id-" plus its name; for example,
		// Member("Ann", 1500) has id "id-Ann".
		return new RoomMember { id = "id-" + name, name = name, jetton = jetton, icon = "1", chair = 3 };
	}

	public static UIGame4Player Seat()
	{
		// Seat looks the root up first, so calls after the first hang their parts on the same root
		// instead of a second one.
		UIGame4Root root = UnityEngine.Object.FindObjectOfType<UIGame4Root>();
		if (root == null)
		{
			root = new GameObject("UIGame4Root").AddComponent<UIGame4Root>();
		}
		Text popup = Inspector.Child<Text>(root.gameObject, "popup");
		// The popup starts hidden. Demo reads its text after a sit-down click made with too few
		// coins.
		popup.gameObject.SetActive(false);
		Inspector.Set(root, "mPopupText", popup);
		Transform pool = Inspector.Child(root.gameObject, "pool").transform;
		// Both views' mTargetTransform and each chip's mPoolTransform point at this one pool
		// transform.
		pool.position = new Vector3(0, 300, 0);

		GameObject go = Inspector.Child(root.gameObject, "Player", false);
		UIGame4Player seat = go.AddComponent<UIGame4Player>();
		GameObject poker = Inspector.Child(go, "poker");
		Inspector.Set(seat, "mPokerRootObj", poker);
		Inspector.Set(seat, "mUIGame4PlayerPokerGame", View(poker, "game", pool));
		Inspector.Set(seat, "mUIGame4PlayerPokerWatch", View(poker, "watch", pool));
		GameObject invite = Inspector.Child(go, "invite");
		Inspector.Set(seat, "mInviteRootObj", invite);
		Inspector.Set(seat, "mInviteButton", invite.AddComponent<Button>());
		GameObject sitdown = Inspector.Child(go, "sitdown");
		// Seen adds "with arrow" to the sit-down button only while this jiantou child is active.
		Inspector.Child(sitdown, "jiantou", false);
		Inspector.Set(seat, "mSitdownRootObj", sitdown);
		Inspector.Set(seat, "mSitdownButton", sitdown.AddComponent<Button>());
		UIGame4Talk talk = Inspector.Child<UIGame4Talk>(go, "talk");
		Inspector.Set(talk, "mContent", Inspector.Child<Text>(talk.gameObject, "text"));
		Inspector.Set(seat, "mTalk", talk);
		Inspector.Set(seat, "mPlayerStartUpChip", Chip(go, "startUpChip", pool));
		return seat;
	}

	/// <summary>
	/// Builds one of the two poker views with the same layout for game and watch. Seat calls it
	/// once for each, and both share the single pool transform.
	/// </summary>
	static UIGame4PlayerPoker View(GameObject parent, string name, Transform pool)
	{
		UIGame4PlayerPoker view = Inspector.Child<UIGame4PlayerPoker>(parent, name);
		GameObject go = view.gameObject;
		Image head = Inspector.Child<Image>(go, "head");
		Inspector.Child(head.gameObject, "touxiang", false);
		Inspector.Set(view, "mHeadImage", head);
		Inspector.Set(view, "mHeadButton", head.gameObject.AddComponent<Button>());
		Inspector.Set(view, "mNickName", Inspector.Child<Text>(go, "name"));
		Inspector.Set(view, "mChipsText", Inspector.Child<Text>(go, "chips"));
		Inspector.Set(view, "mCardTypeAndFee", Inspector.Child<Text>(go, "cardType"));
		Image banker = Inspector.Child<Image>(go, "zhuang");
		banker.gameObject.SetActive(false);
		Inspector.Set(view, "mZhangJiaImage", banker);
		Inspector.Set(view, "mWaitText", Inspector.Child(go, "wait", false));
		UIGame4PlayerTimeCutdown timer = Inspector.Child<UIGame4PlayerTimeCutdown>(go, "timer");
		Inspector.Set(timer, "mTimeText", Inspector.Child<Text>(timer.gameObject, "text"));
		Inspector.Set(view, "mTimeCutdown", timer);
		GameObject hand = Inspector.Child(go, "handCards");
		hand.AddComponent<Animator>();
		Inspector.Set(view, "mHandCardRoot", hand);
		// The two Poker images under handCards become mOpenPokerArray. The card0 and card1 images
		// directly under the view become mUnOpenPokerArray, and each of those gets a SelectPoker
		// child that Cards reads to mark a card with "*".
		Inspector.Set(view, "mOpenPokerArray", new[] { Inspector.Child<Image>(hand, "Poker0"), Inspector.Child<Image>(hand, "Poker1") });
		Image[] mine = { Inspector.Child<Image>(go, "card0"), Inspector.Child<Image>(go, "card1") };
		foreach (Image card in mine)
		{
			Inspector.Child(card.gameObject, "SelectPoker", false);
		}
		Inspector.Set(view, "mUnOpenPokerArray", mine);
		Inspector.Set(view, "mOpenPokerMaskArray", new[] { Inspector.Child<Image>(go, "mask0"), Inspector.Child<Image>(go, "mask1") });
		UIGame4PlayerResult result = Inspector.Child<UIGame4PlayerResult>(go, "result");
		Inspector.Set(result, "mWin", Inspector.Child(result.gameObject, "win"));
		Inspector.Set(result, "mLose", Inspector.Child(result.gameObject, "lose"));
		// The result and getChips objects start inactive. Demo reads the result's mWin after
		// ShowPotCmpRes and the getChips text after AddPlayerGold.
		result.gameObject.SetActive(false);
		Inspector.Set(view, "mPlayerResult", result);
		Inspector.Set(view, "mAnimator", go.AddComponent<Animator>());
		Inspector.Set(view, "mTargetTransform", pool);
		Inspector.Set(view, "mPlayerChip", Chip(go, "chip", pool));
		UIGame4GetChipsAnimation getChips = Inspector.Child<UIGame4GetChipsAnimation>(go, "getChips");
		Inspector.Set(getChips, "mWinText", Inspector.Child<Text>(getChips.gameObject, "text"));
		getChips.gameObject.SetActive(false);
		Inspector.Set(view, "mGetChipsAnimation", getChips);
		Inspector.Set(view, "mSendCardAnimation", Inspector.Child<UIGame4SendCardAnimation>(go, "sendCard"));
		return view;
	}

	/// <summary>
	/// Gives the chip one child per eChipType name, in enum order, as mTypeMarks. It starts the
	/// chip at zero scale, which ChipText reports as "no chip".
	/// </summary>
	static UIGame4PlayerChip Chip(GameObject parent, string name, Transform pool)
	{
		UIGame4PlayerChip chip = Inspector.Child<UIGame4PlayerChip>(parent, name);
		Inspector.Set(chip, "mChipText", Inspector.Child<Text>(chip.gameObject, "text"));
		string[] types = Enum.GetNames(typeof(UIGame4PlayerChip.eChipType));
		Inspector.Set(chip, "mTypeMarks", Array.ConvertAll(types, t => Inspector.Child(chip.gameObject, t)));
		Inspector.Set(chip, "mPoolTransform", pool);
		chip.transform.localScale = Vector3.zero;
		return chip;
	}

	public static UIGame4PlayerPoker View(UIGame4Player seat, em_UIPlayerMode mode)
	{
		// Any mode other than enPlayerMode_Game returns the watch view.
		return (UIGame4PlayerPoker)Inspector.Get(seat, mode == em_UIPlayerMode.enPlayerMode_Game ? "mUIGame4PlayerPokerGame" : "mUIGame4PlayerPokerWatch");
	}

	public static T Part<T>(Component owner, string field)
	{
		return (T)Inspector.Get(owner, field);
	}

	public static void Click(Component button)
	{
		button.GetComponent<Button>().OnPointerClick(new PointerEventData());
	}

	/// <summary>A chip as a player sees it: hidden, or its type and amount.</summary>
	public static string ChipText(UIGame4PlayerChip chip)
	{
		// A zero y scale counts as hidden, matching the zero scale Chip gives every chip at build
		// time.
		if (chip.transform.localScale.y == 0)
		{
			return "no chip";
		}
		GameObject[] marks = Part<GameObject[]>(chip, "mTypeMarks");
		// Array.Find returns the first active mark in eChipType order, so if more than one is
		// active, only the first is named.
		GameObject mark = Array.Find(marks, m => m.activeSelf);
		return mark.name + " chip " + Part<Text>(chip, "mChipText").text;
	}

	/// <summary>
	/// Checks in priority order: the invite button, then the sit-down button, then a view. An
	/// active game view wins over the watch view.
	/// </summary>
	static string Seen(UIGame4Player seat)
	{
		if (Part<GameObject>(seat, "mInviteRootObj").activeSelf)
		{
			return "invite button";
		}
		GameObject sitdown = Part<GameObject>(seat, "mSitdownRootObj");
		if (sitdown.activeSelf)
		{
			return "sit-down button" + (sitdown.transform.Find("jiantou").gameObject.activeSelf ? " with arrow" : "");
		}
		UIGame4PlayerPoker view = View(seat, em_UIPlayerMode.enPlayerMode_Game).gameObject.activeSelf ? View(seat, em_UIPlayerMode.enPlayerMode_Game) : View(seat, em_UIPlayerMode.enPlayerMode_Watch);
		return view.name + " view: " + Part<Text>(view, "mNickName").text + ", chips " + Part<Text>(view, "mChipsText").text + ", avatar " + Part<Image>(view, "mHeadImage").sprite;
	}

	static string Cards(Image[] cards)
	{
		// A hidden card reads "-". A shown card reads as its sprite, plus "*" when it has an
		// active SelectPoker child. The null check lets the open-card images, which have no such
		// child, pass through too.
		return string.Join(" ", Array.ConvertAll(cards, c => c.gameObject.activeSelf ? c.sprite + (c.transform.Find("SelectPoker") != null && c.transform.Find("SelectPoker").gameObject.activeSelf ? "*" : "") : "-"));
	}

	public static void Demo()
	{
		Console.WriteLine("== Game4 seat");
		// The 250 coins and 100 minimum are the values the "watch mode, empty" line names.
		EnterRoom(250, 100);
		UIGame4Player seat = Seat();
		seat.SetGameStatus(em_UIPlayerMode.enPlayerMode_Game, true);
		seat.OnEnterRoom(Member("Ann", 1500), 3, "R1");
		Console.WriteLine("game mode, Ann enters: " + Seen(seat));
		seat.SetPlayerMode(em_UIPlayerMode.enPlayerMode_Watch, true);
		seat.OnEnterToRoom(Member("Bob", 800), 3, "R1");
		Console.WriteLine("watch mode, Bob enters: " + Seen(seat));
		seat.SetGameStatus(em_UIPlayerMode.enPlayerMode_Game, true);
		seat.OnEnterRoom(null, 3, "R1");
		Console.WriteLine("game mode, empty: " + Seen(seat));
		seat.SetGameStatus(em_UIPlayerMode.enPlayerMode_Watch, true);
		seat.OnEnterRoom(null, 3, "R1");
		Console.WriteLine("watch mode, empty, 250 coins, minimum 100: " + Seen(seat));

		// Two sit-down clicks follow, the first with 60 coins and the second with 250. The first
		// prints the popup text, and the second prints the fields of the take-coin page found
		// under UIManager.
		LoginManager.GetInstance().mAccountBaseInfo.coin = 60;
		Click(Part<Button>(seat, "mSitdownButton"));
		Console.WriteLine("sit down with 60 coins: popup \"" + Part<Text>(UIGame4Root.GetInstance(), "mPopupText").text + "\"");
		LoginManager.GetInstance().mAccountBaseInfo.coin = 250;
		Click(Part<Button>(seat, "mSitdownButton"));
		UITakeCoinPage take = UIManager.GetInstance().transform.Find(UIManager.GetTakeCoinPageRes()).GetComponent<UITakeCoinPage>();
		Console.WriteLine("sit down with 250 coins: take-coin page (" + string.Join(", ", take.mCoin, take.mMinGold, take.mMaxGold, take.mGameID, take.mRoomID, take.mType, take.mChairID, take.mIsSitdown) + ")");

		seat.SetGameStatus(em_UIPlayerMode.enPlayerMode_Game, true);
		seat.OnEnterRoom(Member("Ann", 1500), 3, "R1");
		UIGame4PlayerPoker view = View(seat, em_UIPlayerMode.enPlayerMode_Game);
		UIGame4PlayerChip chip = Part<UIGame4PlayerChip>(view, "mPlayerChip");
		// A bet of 20 is added and then the turn chip is set to 30. The 0.3 s tick lets the chip's
		// tween move on before ChipText reads its scale.
		seat.AddTurnChip(em_BET_OPT.BET_OPT_BET, 20);
		seat.SetTurnChip(em_BET_OPT.BET_OPT_CALL, 30);
		EngineLoop.Tick(0.3f);
		Console.WriteLine("bets of 20 then 30: " + ChipText(chip));
		// After ChipToPool, a 0.4 s tick runs before the chip and the turn total are read again.
		seat.ChipToPool();
		EngineLoop.Tick(0.4f);
		Console.WriteLine("chips to the pool: " + ChipText(chip) + " at the seat, turn total " + seat.GetTurnChip());

		seat.CardAnimationForIsNumMove(new[] { 30, 44 }, true, 0.5f);
		Console.WriteLine("dealt: " + string.Join(" ", Array.ConvertAll(Part<Image[]>(view, "mOpenPokerArray"), c => c.sprite)) + ", hand cards " + Cards(Part<Image[]>(view, "mUnOpenPokerArray")));
		seat.SetMyHoldInitCard(new[] { 3, 17 }, true);
		// OpenCard's tween is kept to print whether one was returned. The 0.4 s tick lets it run
		// before the hand-card root's scale is read.
		Tween open = seat.OpenCard(true, null);
		EngineLoop.Tick(0.4f);
		Console.WriteLine("opened: hand " + Cards(Part<Image[]>(view, "mUnOpenPokerArray")) + ", open tween " + (open != null) + ", cards at scale " + Part<GameObject>(view, "mHandCardRoot").transform.localScale.x);
		seat.ShowNumStatus(new CmpPlayer { holeCards = new[] { 3, 17 }, cardList = new[] { 3, 30, 44, 51, 9 } }, new[] { 3 });
		Console.WriteLine("best cards marked (*): " + Cards(Part<Image[]>(view, "mUnOpenPokerArray")) + ", card 17 grey " + (Part<Image[]>(view, "mUnOpenPokerArray")[1].color != Color.white));
		seat.ShowPotCmpRes(new PotCmpRes { winNoticeType = 1 });
		UIGame4PlayerResult result = Part<UIGame4PlayerResult>(view, "mPlayerResult");
		Console.WriteLine("pot result: " + (Part<GameObject>(result, "mWin").activeSelf ? "win" : "lose") + " effect");
		// After AddPlayerGold, the first read comes 0.1 s later, while the win text is flying. The
		// later reads come after another 1.5 s.
		seat.AddPlayerGold(2000, 500, 10);
		EngineLoop.Tick(0.1f);
		Console.WriteLine("win chips: " + Part<Text>(Part<UIGame4GetChipsAnimation>(view, "mGetChipsAnimation"), "mWinText").text + " flying");
		EngineLoop.Tick(1f);
		EngineLoop.Tick(0.5f);
		Console.WriteLine("then chips " + Part<Text>(view, "mChipsText").text + ", \"" + Part<Text>(view, "mCardTypeAndFee").text + "\"");
		// The countdown text is read after one 1 s tick.
		seat.SetNoActionTime(5, 15);
		EngineLoop.Tick(1f);
		Console.WriteLine("timer: " + Part<Text>(Part<UIGame4PlayerTimeCutdown>(view, "mTimeCutdown"), "mTimeText").text + " s left");
		seat.SetManager(true);
		Console.WriteLine("dealer mark shown: " + Part<Image>(view, "mZhangJiaImage").gameObject.activeSelf);

		Click(Part<Image>(view, "mHeadImage"));
		// The head click opens a profile page. Demo finds it under UIManager's transform and
		// prints the member it holds.
		UIGame4ProfilePage profile = UIManager.GetInstance().transform.Find(mn.bab()).GetComponent<UIGame4ProfilePage>();
		Console.WriteLine("head click: profile page of " + profile.mMember.name);

		// SendPlayerData(50) is the leaving case. Demo prints what the seat shows and the start-up
		// chip left behind.
		seat.SendPlayerData(50);
		Console.WriteLine("Ann leaves with a stake of 50: " + Seen(seat) + ", " + ChipText(Part<UIGame4PlayerChip>(seat, "mPlayerStartUpChip")) + " left");
	}
}
