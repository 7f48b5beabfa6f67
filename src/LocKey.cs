/// <summary>
/// Keys of the lobby's texts (table Resources/Loc/LocKey.txt).
/// </summary>
public enum LocKey
{
	KEY_NONE = 0,
	KEY_LOBBY_TITLE = 1,
	KEY_LOBBY_RULE = 2,
}

/// <summary>
/// The localisation managers' kinds of lookup.
/// </summary>
public enum LOC_TYPE
{
}
