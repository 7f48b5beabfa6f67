public static class mp
{
    // Amounts are shown with thousands separators: 23750 -> "23,750".
    public static string bdr(int value)
    {
        return CreditExchange.GetCurrencyStr(value);
    }

    public static string bds(long value)
    {
        return CreditExchange.GetCurrencyStr(value);
    }
}
