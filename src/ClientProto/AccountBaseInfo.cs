namespace ClientProto
{
	/// <summary>
	/// The logged-in account.
	/// </summary>
	public class AccountBaseInfo
	{
		public long coin;
	}
}
