namespace ClientProto
{
	/// <summary>
	/// The logged-in account.
	/// </summary>
	public class AccountBaseInfo
	{
		public string id;

		public long coin;

		public bool showBankIcon = true;

		public bool autoReceiptRule;
	}
}
