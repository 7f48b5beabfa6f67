using LotteryProto;
using UnityEngine;
using Xunit;
using static Game15Scene;

public class Game15Tests
{
	// The root's Start makes the rows, whose Start runs a frame later.
	static Game15Item StartRow(UIGame40Root root)
	{
		EngineLoop.Tick(0.02f);
		EngineLoop.Tick(0.02f);
		return Row(root, 0);
	}

	[Fact]
	public void StartLocalisesOptionsAndNumbersRowsResetClears()
	{
		UIGame40Root root = Build();
		Game15Item row = StartRow(root);

		Assert.Equal(new[] { "Big", "Small", "Odd", "Even", "?" }, Position(row, 3).options.ConvertAll(x => x.text));
		Assert.Equal("Guess", TextOf(row, "Dropdown3/ImageGuess/Text").text);
		Assert.Equal("1.", TextOf(row, "TextTitle").text);
		Assert.Equal("2.", TextOf(Row(root, 1), "TextTitle").text);

		Pick(row, 1, 2);
		row.ResetItem();
		// Option 4 is "?" in the list checked above, so after the reset dropdown 1 holds no pick,
		// its guess image shows again, and the pick count and odds are cleared.
		Assert.Equal(4, Position(row, 1).value);
		Assert.True(Shown(row, "Dropdown1/ImageGuess"));
		Assert.Equal(0, row.GetTypeCount());
		Assert.Equal("-", TextOf(row, "TextOdds").text);
	}

	[Fact]
	public void TwoPicksMaskTheOthersWriteOddsAndRefuseAThird()
	{
		Game15Item row = StartRow(Build());

		Assert.True(Pick(row, 2, 1));
		// One pick still leaves the odds at "-"; the odds are written only once a second pick is
		// made.
		Assert.Equal("-", TextOf(row, "TextOdds").text);
		Assert.True(Pick(row, 0, 3));
		Assert.Equal("95", TextOf(row, "TextOdds").text);
		Assert.True(Shown(row, "Dropdown1/ImageMask"));
		Assert.True(Shown(row, "Dropdown3/ImageMask"));
		Assert.False(Shown(row, "Dropdown0/ImageMask"));

		// A third pick is refused while two are held, so the count stays at 2.
		Assert.False(Pick(row, 3, 0));
		Assert.Equal(2, row.GetTypeCount());

		// Taking a pick back lifts the masks and clears the odds.
		Assert.True(Pick(row, 2, 4));
		Assert.False(Shown(row, "Dropdown3/ImageMask"));
		Assert.Equal("-", TextOf(row, "TextOdds").text);
		// With one pick freed, dropdown 3 can now take a pick, and the count is back at 2.
		Assert.True(Pick(row, 3, 2));
		Assert.Equal(2, row.GetTypeCount());
	}

	[Fact]
	public void TypingIntoTheFocusedStakeShowsStakeSubtotalAndDiscount()
	{
		Game15Item row = StartRow(Build());
		row.SetDiscount(new roomDisc { disc_normal = 500 });

		ClickStake(row);
		Assert.True(Shown(row, "ButtonBet/ImageBg"));
		Assert.True(Shown(row, "ButtonBet/TextS"));
		// The TextS object shown by the click is hidden again once 0.75 s has been ticked.
		EngineLoop.Tick(0.75f);
		Assert.False(Shown(row, "ButtonBet/TextS"));

		// Key -1 deletes the last digit, so the keys run "2", then "20", then "2", then "25".
		foreach (int key in new[] { 2, 0, -1, 5 })
		{
			row.InputNumber(key);
		}
		Assert.Equal("25", TextOf(row, "ButtonBet/TextNum").text);
		Assert.True(Shown(row, "ButtonBet/TextNum"));
		// A stake of 25 makes a bet of 25,000, as GetBet shows below. The 1,250 taken off is 5% of
		// that, matching disc_normal 500, and 25,000 - 1,250 = 23,750.
		Assert.Equal("23,750", TextOf(row, "TextSubtotal").text);
		Assert.Equal("1,250", TextOf(row, "TextDis").text);
		Assert.True(TextOf(row, "TextSubtotal").enabled);
		Assert.False(TextOf(row, "TextSubtotal/Texth").enabled);

		// The amounts shown follow the row's multiple, as GetSubtotal does.
		row.SetMultiple(100);
		// Deleting the 5 and typing it again redraws the amounts at multiple 100. That gives 25 ×
		// 100 = 2,500, less 5% (125), which is 2,375.
		row.InputNumber(-1);
		row.InputNumber(5);
		Assert.Equal("2,375", TextOf(row, "TextSubtotal").text);
		Assert.Equal("125", TextOf(row, "TextDis").text);
	}

	// The stake takes no leading zero and no more digits than betCount.
	[Theory]
	[InlineData(new[] { 0, 3 }, "3")]
	[InlineData(new[] { 1, 2, 3, 4, 5, 6 }, "12345")]
	public void StakeEntryKeepsItsDigitRules(int[] keys, string shown)
	{
		Game15Item row = StartRow(Build());
		ClickStake(row);
		foreach (int key in keys)
		{
			row.InputNumber(key);
		}
		// With keys 0 and 3 the leading zero is dropped, leaving "3". With keys 1 to 6 the sixth
		// key is refused, so five digits are the limit here.
		Assert.Equal(shown, TextOf(row, "ButtonBet/TextNum").text);
	}

	// Game ids from 4 go as the room type, lower ones send speace4D.
	[Theory]
	[InlineData(2, 7)]
	[InlineData(5, 5)]
	public void GetBetPacksTheCodesRoomAndStake(int gameId, int roomType)
	{
		UIGame40Root root = Build();
		root.curGameId = gameId;
		Game15Item row = StartRow(root);
		row.SetDiscount(new roomDisc { disc_normal = 500 });
		// With no picks and no stake typed, the bet amount is 0.
		Assert.Equal(0, row.GetBetAmount());

		Pick(row, 2, 1);
		Pick(row, 0, 3);
		ClickStake(row);
		row.InputNumber(2);
		row.InputNumber(5);
		oneBet bet = row.GetBet();

		// The picks were option 1 on dropdown 2 and option 3 on dropdown 0; these are the codes
		// they pack to.
		Assert.Equal(2010, bet.betType);
		Assert.Equal(2004, bet.betType_2);
		Assert.Equal(roomType, bet.roomType);
		Assert.Equal(1, bet.countryType);
		// This is 25 × 1000. The subtotal and discount that follow are the same figures the text
		// fields showed in the typing test.
		Assert.Equal(25000, bet.betJetton);
		Assert.Equal(25000, row.GetBetAmount());
		Assert.Equal(23750, row.GetSubtotal());
		Assert.Equal(1250, row.GetDiscount());
		row.SetOdds(1500);
		// The odds text uses a thousands separator, like the amounts.
		Assert.Equal("1,500", TextOf(row, "TextOdds").text);
	}
}
