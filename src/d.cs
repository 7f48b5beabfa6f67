/// <summary>
/// Keys of Game10's texts (table Resources/Loc/d.txt).
/// </summary>
public enum d
{
	KEY_NONE = 0,
	KEY_GAME10_TITLE = 1,
	KEY_GAME10_RULE = 2,
}
