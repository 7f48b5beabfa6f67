/// <summary>
/// Keys of the table Resources/Loc/c.txt.
/// </summary>
public enum c
{
	KEY_GAME6_HISTORYPAGE_TIPE,
	KEY_GAME6_HISTORY_4Kf,
	KEY_GAME6_HISTORYPAGE_BET,
	KEY_GAME6_HISTORYPAGE_SCORE,
	KEY_GAME6_HISTORYPAGE_DATE,
}
