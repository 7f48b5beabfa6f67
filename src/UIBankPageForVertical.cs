/// <summary>
/// The bank page laid out for the portrait screen, used where the bank-require rule holds.
/// </summary>
public class UIBankPageForVertical : UIBankPage
{
	public void OpenBankPage(bool isInGame, bool isLobby, string roomId, bool isRequire)
	{
		OpenBankPage(isInGame, isLobby, roomId);
	}
}
