namespace Game7
{
	public static class Utility
	{
		/// <summary>
		/// 金额加千分位，如 -1,200
		/// </summary>
		public static string GetCurrencyString(long a)
		{
			// Only forwards, so the format is whatever CreditExchange returns.
			return CreditExchange.GetCurrencyStr(a);
		}
	}
}
