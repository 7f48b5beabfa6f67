/// <summary>
/// The seven poker table's sounds in the player's language (table Resources/Loc/localizationAudito.txt
/// gives each its sound under Resources/Sound). The values from SevenPoker_GAME_IN to
/// SevenPoker_JIPPY_LOOP follow one another.
/// </summary>
public enum localizationAudito
{
	SevenPoker_BG,
	SevenPoker_GAME_IN,
	SevenPoker_GAME_OUT,
	SevenPoker_CLICK,
	SevenPoker_CHIPS_TAKEOUT,
	SevenPoker_FUL_GOLD,
	SevenPoker_CARDTYPE_ROYALFLUSH,
	SevenPoker_CARDTYPE_5OFKIND,
	SevenPoker_CARDTYPE_STRAIGHTFLUSH,
	SevenPoker_CARDTYPE_4OFKIND,
	SevenPoker_GAME_WIN,
	SevenPoker_GAME_WIN_BIG,
	SevenPoker_JIPPY_LOOP,
}
