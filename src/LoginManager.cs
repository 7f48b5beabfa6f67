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
}
