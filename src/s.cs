/// <summary>
/// Keys of Game19's texts (table Resources/Loc/s.txt).
/// </summary>
public enum s
{
	KEY_NONE = 0,
	KEY_GAME19_TITLE = 1,
	KEY_GAME19_RULE = 2,
}
