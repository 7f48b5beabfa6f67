/*
 * Checks a poker seat built by Game4Scene in both player modes. It covers which root and which
 * mode view a member appears in, and the invite or sit-down choice for an empty seat against the
 * room's coins and minimum. It also covers the chip shown across bet, pool and leave, and cards,
 * results, gold, countdown and dealer marks, with clicks that open pages or play sounds. Each test
 * first calls Game4Scene.EnterRoom, whose two numbers behave as the player's coins and the room
 * minimum. UIManager, SoundManager and UIGame4Root are shared instances, so the tests close pages
 * or stop sounds left from earlier tests. Time-based effects are advanced with EngineLoop.Tick
 * before they are read.
 */
using System.Linq;
using ClientProto;
using DG.Tweening;
using TexaspokerProto;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Game4Tests
{
	const em_UIPlayerMode GameMode = em_UIPlayerMode.enPlayerMode_Game;
	const em_UIPlayerMode WatchMode = em_UIPlayerMode.enPlayerMode_Watch;

	/// <summary>
	/// Forwards to Game4Scene.Part so the tests can write Part&lt;T&gt;(owner, name) without the
	/// class prefix.
	/// </summary>
	static T Part<T>(Component owner, string field)
	{
		return Game4Scene.Part<T>(owner, field);
	}

	static bool Shown(Component owner, string field)
	{
		// Reads only the object's own active flag, not whether its parents are active.
		return Part<GameObject>(owner, field).activeSelf;
	}

	/// <summary>
	/// Sets the mode, then seats the member on chair 3 of room "R1"; null gives an empty seat. The
	/// take-coin page later reports these as mChairID and mRoomID.
	/// </summary>
	static UIGame4Player SeatIn(em_UIPlayerMode mode, RoomMember member)
	{
		UIGame4Player seat = Game4Scene.Seat();
		seat.SetGameStatus(mode, true);
		seat.OnEnterRoom(member, 3, "R1");
		return seat;
	}

	[Theory]
	[InlineData(GameMode)]
	[InlineData(WatchMode)]
	public void EnteringMemberShowsInTheViewOfTheMode(em_UIPlayerMode mode)
	{
		Game4Scene.EnterRoom(500, 100);
		UIGame4Player seat = SeatIn(mode, Game4Scene.Member("Ann", 1500));
		UIGame4PlayerPoker view = Game4Scene.View(seat, mode);
		// The view of the other mode must stay hidden while this mode's view shows.
		UIGame4PlayerPoker other = Game4Scene.View(seat, mode == GameMode ? WatchMode : GameMode);

		Assert.True(view.gameObject.activeSelf);
		Assert.False(other.gameObject.activeSelf);
		Assert.True(Shown(seat, "mPokerRootObj"));
		Assert.False(Shown(seat, "mInviteRootObj") || Shown(seat, "mSitdownRootObj"));
		Assert.Equal("Ann", Part<Text>(view, "mNickName").text);
		// Chip counts are shown with a thousands separator.
		Assert.Equal("1,500", Part<Text>(view, "mChipsText").text);
		Assert.Equal("1", Part<Image>(view, "mHeadImage").sprite.name);
		Assert.Equal("id-Ann", seat.GetPlayerID());
	}

	[Theory]
	[InlineData(GameMode, 500, true, false, false)]
	[InlineData(WatchMode, 199, false, true, false)]
	[InlineData(WatchMode, 200, false, true, true)]
	public void EmptySeatShowsInviteOrSitdownWithArrowFromTwiceTheMinimum(em_UIPlayerMode mode, long coin, bool invite, bool sitdown, bool arrow)
	{
		Game4Scene.EnterRoom(coin, 100);
		UIGame4Player seat = SeatIn(mode, null);

		Assert.False(Shown(seat, "mPokerRootObj"));
		Assert.Equal(invite, Shown(seat, "mInviteRootObj"));
		Assert.Equal(sitdown, Shown(seat, "mSitdownRootObj"));
		// With a minimum of 100, coins of 199 leave the "jiantou" child hidden and 200 shows it.
		// The arrow appears from twice the minimum, that value included.
		Assert.Equal(arrow, Part<GameObject>(seat, "mSitdownRootObj").transform.Find("jiantou").gameObject.activeSelf);
	}

	[Theory]
	[InlineData(99, false)]
	[InlineData(100, true)]
	public void SitdownChecksCoinsAgainstTheRoomsMinGold(long coin, bool opens)
	{
		Game4Scene.EnterRoom(coin, 100);
		UIGame4Player seat = SeatIn(WatchMode, null);
		// Closes any take-coin page left open on the shared UIManager, so the checks below see
		// only what this click opens.
		UIManager.GetInstance().CloseDialogByName(UIManager.GetTakeCoinPageRes());
		Text popup = Part<Text>(UIGame4Root.GetInstance(), "mPopupText");

		Game4Scene.Click(Part<Button>(seat, "mSitdownButton"));

		Transform page = UIManager.GetInstance().transform.Find(UIManager.GetTakeCoinPageRes());
		// The popup shows only on refusal: 99 is below the minimum of 100, while 100 is enough to
		// open the page.
		Assert.Equal(!opens, popup.gameObject.activeSelf);
		if (!opens)
		{
			Assert.Equal("Not enough coins to sit down", popup.text);
			// On refusal the page may not exist at all, or may exist but be inactive.
			Assert.True(page == null || !page.gameObject.activeSelf);
			return;
		}
		// Opening the page also plays the "xs" clip.
		Assert.Contains(SoundManager.GetInstance().GetComponentsInChildren<AudioSource>(), a => a.isPlaying && a.clip.name == "xs");
		UITakeCoinPage take = page.GetComponent<UITakeCoinPage>();
		Assert.True(take.gameObject.activeSelf);
		// The tuple compares every page field at once: coins 100, minimum 100, maximum 1000, game
		// "4", room "R1", type 1, chair 3 and sit-down true.
		Assert.Equal((100L, 100L, 1000L, "4", "R1", 1, 3, true), (take.mCoin, take.mMinGold, take.mMaxGold, take.mGameID, take.mRoomID, take.mType, take.mChairID, take.mIsSitdown));
	}

	[Fact]
	public void BetsAccumulateIntoOneBetChipAndLeavingKeepsAFoldChip()
	{
		Game4Scene.EnterRoom(500, 100);
		UIGame4Player seat = SeatIn(GameMode, Game4Scene.Member("Ann", 1500));
		UIGame4PlayerChip chip = Part<UIGame4PlayerChip>(Game4Scene.View(seat, GameMode), "mPlayerChip");
		UIGame4PlayerChip startUp = Part<UIGame4PlayerChip>(seat, "mPlayerStartUpChip");

		seat.AddTurnChip(em_BET_OPT.BET_OPT_BET, 20);
		seat.SetTurnChip(em_BET_OPT.BET_OPT_CALL, 30);
		EngineLoop.Tick(0.3f);
		// A BET of 20 followed by a CALL of 30 shows one chip reading CALL 50: the amounts add up
		// and the label follows the latest option.
		Assert.Equal("CALL chip 50", Game4Scene.ChipText(chip));
		Assert.Equal((int)em_BET_OPT.BET_OPT_CALL, seat.GetBetState());

		// Sending the chip to the pool empties the seat's chip once 0.4 s has been ticked.
		seat.ChipToPool();
		EngineLoop.Tick(0.4f);
		Assert.Equal("no chip", Game4Scene.ChipText(chip));
		seat.ClearTurnChip();
		seat.AddTurnChip(em_BET_OPT.BET_OPT_RAISE, 40);
		EngineLoop.Tick(0.3f);
		Assert.Equal("RIASE chip 40", Game4Scene.ChipText(chip));

		// Leaving the seat moves the last bet, shown as FOLD 40, onto the start-up chip. The seat
		// itself goes back to the empty invite state, with no player id and a turn chip of 0.
		seat.SendPlayerData(40);
		Assert.Equal("FOLD chip 40", Game4Scene.ChipText(startUp));
		Assert.False(Shown(seat, "mPokerRootObj"));
		Assert.True(Shown(seat, "mInviteRootObj"));
		Assert.Equal("", seat.GetPlayerID());
		Assert.Equal(0, seat.GetTurnChip());

		// Reopening the seat empty in watch mode and calling ColseState(0) clears that fold chip
		// and shows the sit-down root instead.
		seat.SetGameStatus(WatchMode, true);
		seat.OnEnterRoom(null, 3, "R1");
		seat.ColseState(0);
		Assert.Equal("no chip", Game4Scene.ChipText(startUp));
		Assert.True(Shown(seat, "mSitdownRootObj"));
	}

	[Fact]
	public void CardsResultsTimerAndDealerActOnTheSeat()
	{
		Game4Scene.EnterRoom(500, 100);
		UIGame4Player seat = SeatIn(GameMode, Game4Scene.Member("Ann", 1500));
		UIGame4PlayerPoker view = Game4Scene.View(seat, GameMode);
		Image[] hand = Part<Image[]>(view, "mUnOpenPokerArray");
		Image[] shown = Part<Image[]>(view, "mOpenPokerArray");

		// The shown cards 30 and 44 go into mOpenPokerArray and the held cards 3 and 17 into
		// mUnOpenPokerArray; each sprite is named "card_" plus its card id.
		seat.CardAnimationForIsNumMove(new[] { 30, 44 }, true, 0.5f);
		seat.SetMyHoldInitCard(new[] { 3, 17 }, true);
		Assert.Equal(new[] { "card_30", "card_44" }, shown.Select(c => c.sprite.name));
		Assert.Equal(new[] { "card_3", "card_17" }, hand.Select(c => c.sprite.name));
		Assert.All(hand, c => Assert.True(c.gameObject.activeSelf));
		Assert.True(Part<Animator>(view, "mAnimator").enabled);

		// Opening returns a tween, and after 0.4 s the hand card root is back at an x scale of 1.
		// Closing returns null and hides the root.
		Tween open = seat.OpenCard(true, null);
		Assert.NotNull(open);
		EngineLoop.Tick(0.4f);
		Assert.Equal(1f, Part<GameObject>(view, "mHandCardRoot").transform.localScale.x);
		Assert.Null(seat.OpenCard(false, null));
		Assert.False(Shown(view, "mHandCardRoot"));

		// Only card 3 is in the chosen list, so hand[0] gets its SelectPoker mark and stays white,
		// while card 17 in hand[1] is tinted.
		seat.ShowNumStatus(new CmpPlayer { holeCards = new[] { 3, 17 }, cardList = new[] { 3, 30, 44, 51, 9 } }, new[] { 3 });
		Assert.True(hand[0].transform.Find("SelectPoker").gameObject.activeSelf);
		Assert.False(hand[1].transform.Find("SelectPoker").gameObject.activeSelf);
		Assert.Equal(Color.white, hand[0].color);
		Assert.NotEqual(Color.white, hand[1].color);

		// A winNoticeType of 1 shows the result's mWin object.
		seat.ShowPotCmpRes(new PotCmpRes { winNoticeType = 1 });
		Assert.True(Shown(Part<UIGame4PlayerResult>(view, "mPlayerResult"), "mWin"));

		// The arguments act as the new total, the win and the fee: "+500" shows first, and after a
		// further 1.5 s the chips read 2,000 and the fee text reads "Fee 10".
		seat.AddPlayerGold(2000, 500, 10);
		EngineLoop.Tick(0.1f);
		Assert.Equal("+500", Part<Text>(Part<UIGame4GetChipsAnimation>(view, "mGetChipsAnimation"), "mWinText").text);
		EngineLoop.Tick(1f);
		EngineLoop.Tick(0.5f);
		Assert.Equal("2,000", Part<Text>(view, "mChipsText").text);
		Assert.Equal(2000, seat.GetPlayerChip());
		Assert.Equal("Fee 10", Part<Text>(view, "mCardTypeAndFee").text);

		seat.SetNoActionTime(5, 15);
		EngineLoop.Tick(1f);
		// The countdown text is read after one ticked second.
		Assert.Equal("9", Part<Text>(Part<UIGame4PlayerTimeCutdown>(view, "mTimeCutdown"), "mTimeText").text);

		seat.SetManager(true);
		Assert.True(Part<Image>(view, "mZhangJiaImage").gameObject.activeSelf);
		seat.SetScoreStatus("Two pair", 0);
		Assert.Equal("Two pair", Part<Text>(view, "mCardTypeAndFee").text);

		// A chip count of 0 reads "ALL IN" and shows the "touxiang" child of the head image.
		seat.SetPlayerChip(0);
		Assert.Equal("ALL IN", Part<Text>(view, "mChipsText").text);
		Assert.True(Part<Image>(view, "mHeadImage").transform.Find("touxiang").gameObject.activeSelf);

		// Replaying a history entry with betState 1 and winJetton -30 shows a FOLD chip with no
		// amount, "-30" and mLose. The dealer mark set earlier is cleared.
		seat.SetPlayerData(new hisMemberInfo { name = "Bob", icon = "0", bIsSet = true, betState = 1, handCards = new int[0], winJetton = -30, feeJetton = 0 }, false);
		Assert.Equal("Bob", Part<Text>(view, "mNickName").text);
		Assert.Equal("-30", Part<Text>(view, "mChipsText").text);
		Assert.Equal("FOLD chip ", Game4Scene.ChipText(Part<UIGame4PlayerChip>(view, "mPlayerChip")));
		Assert.True(Shown(Part<UIGame4PlayerResult>(view, "mPlayerResult"), "mLose"));
		Assert.False(Part<Image>(view, "mZhangJiaImage").gameObject.activeSelf);

		// every card of the deck has its face
		for (int id = 0; id < 52; id += 2)
		{
			seat.SetMyHoldInitCard(new[] { id, id + 1 }, true);
			// A missing sprite maps to null, so the comparison fails on the name instead of
			// throwing.
			Assert.Equal(new[] { "card_" + id, "card_" + (id + 1) }, hand.Select(c => c.sprite == null ? null : c.sprite.name));
		}
	}

	[Fact]
	public void InviteClickPlaysSoundAndHeadClickOpensTheProfilePage()
	{
		Game4Scene.EnterRoom(500, 100);
		UIGame4Player seat = SeatIn(GameMode, null);
		// Stopping every sound first means the "xs" check can pass only through this click.
		SoundManager.GetInstance().StopAllSound();
		Game4Scene.Click(Part<Button>(seat, "mInviteButton"));
		Assert.Contains(SoundManager.GetInstance().GetComponentsInChildren<AudioSource>(), a => a.isPlaying && a.clip.name == "xs");

		RoomMember ann = Game4Scene.Member("Ann", 1500);
		// Seating Ann gives the head click a member for the profile page.
		seat.OnEnterRoom(ann, 3, "R1");
		Game4Scene.Click(Part<Image>(Game4Scene.View(seat, GameMode), "mHeadImage"));
		// The profile page is found on UIManager under the name that mn.bab() gives.
		UIGame4ProfilePage profile = UIManager.GetInstance().transform.Find(mn.bab()).GetComponent<UIGame4ProfilePage>();
		Assert.True(profile.gameObject.activeSelf);
		Assert.Same(ann, profile.mMember);

		// A second click on the head keeps the same member on the page.
		Game4Scene.Click(Part<Image>(Game4Scene.View(seat, GameMode), "mHeadImage"));
		Assert.Same(ann, profile.mMember);
		Assert.Equal(mn.bab(), mn.bau());
	}
}
