/// <summary>
/// Keys of Game15's texts (table Resources/Loc/o.txt).
/// </summary>
public enum o
{
	KEY_GAMETYPE_BIG = 0,
	KEY_GAMETYPE_SMALL = 1,
	KEY_GAMETYPE_ODD = 2,
	KEY_GAMETYPE_EVEN = 3,
	KEY_GAMETYPE_GUESS = 4,
}
