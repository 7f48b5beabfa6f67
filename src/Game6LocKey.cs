/// <summary>
/// Keys of the seven poker table's texts (table Resources/Loc/Game6LocKey.txt).
/// </summary>
public enum Game6LocKey
{
	KEY_GAME6_INFO_SCALE,
	KEY_GAME6_INFO_ROOM,
	KEY_GAME6_INFO_PALYING,
	KEY_GAME6_REVERT_OVER,
}
