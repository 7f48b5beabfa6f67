/// <summary>
/// The logged-in account.
/// </summary>
public class LoginManager : LMMonoSingleton<LoginManager>
{
	public ClientProto.AccountBaseInfo mAccountBaseInfo = new ClientProto.AccountBaseInfo();

	public ClientProto.AccountBaseInfo GetLocalUserData()
	{
		return mAccountBaseInfo;
	}

	/// <summary>
	/// The live app's identifier; that app's cashier opens the machine bank page.
	/// </summary>
	public const string NORMAL_APP_LIVE_ID = "game.client.live";

	public static bool IsBankRequireRule;

	public static bool IsVerticalMode;

	public bool IsShowBankIcon()
	{
		return mAccountBaseInfo.showBankIcon;
	}

	public bool IsAutoReceiptRule()
	{
		return mAccountBaseInfo.autoReceiptRule;
	}

	public void SetCoin(long coin)
	{
		mAccountBaseInfo.coin = coin;
	}
}
