/// <summary>
/// The bank page of the live app's machines.
/// </summary>
public class UIBankWlunixPage : UIBankPage
{
}
