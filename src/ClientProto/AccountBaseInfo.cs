namespace ClientProto
{
	/// <summary>
	/// The logged-in account.
	/// </summary>
	public class AccountBaseInfo
	{
		public string id;

		public long coin;
	}
}
