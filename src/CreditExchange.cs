/// <summary>
/// Formats amounts of money for display.
/// </summary>
public static class CreditExchange
{
	/// <summary>
	/// The amount with thousands separators, for example 20181123 as "20,181,123".
	/// </summary>
	public static string GetCurrencyStr(long value)
	{
		return value.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
	}
}
