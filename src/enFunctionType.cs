/// <summary>
/// The client's functions (pages or games) the player can be in.
/// </summary>
public enum enFunctionType
{
	enFunc_SevenPage,
}
