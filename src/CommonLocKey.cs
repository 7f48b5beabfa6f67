/// <summary>
/// Keys of the texts all games share (table Resources/Loc/CommonLocKey.txt).
/// </summary>
public enum CommonLocKey
{
	KEY_NOTICE_TITLE,
	KEY_ESCAPE_TABLE,
}
