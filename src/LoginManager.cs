using ClientProto;
using UnityEngine;

/// <summary>
/// The logged-in account and the rules the login gave this client.
/// </summary>
public class LoginManager : LMMonoSingleton<LoginManager>
{
	/// <summary>
	/// The live app's identifier; that app's cashier opens the machine bank page.
	/// </summary>
	public const string NORMAL_APP_LIVE_ID = "com.lm.live";

	public static bool IsBankRequireRule;

	public static bool IsVerticalMode;

	public AccountBaseInfo mAccountBaseInfo = new AccountBaseInfo();

	private bool mShowBankIcon = true;

	private bool mAutoReceiptRule;

	public bool IsShowBankIcon()
	{
		return mShowBankIcon;
	}

	public bool IsAutoReceiptRule()
	{
		return mAutoReceiptRule;
	}

	public void SetCoin(long coin)
	{
		mAccountBaseInfo.coin = coin;
	}
}
