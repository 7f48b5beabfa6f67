/// <summary>
/// Keys of the lobby's pages.
/// </summary>
public static class LobbyConfig
{
	public const string S_BANK_PAGE = "UIBankPage";

	public const string S_BANK_WMECHINE_PAGE = "UIBankWlunixPage";
}
