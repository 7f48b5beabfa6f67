/// <summary>
/// Pages that the lobby opens by kind.
/// </summary>
public enum UIPageType
{
	Lobby_BankDetail,
	NumberGame_BankDetail,
}
