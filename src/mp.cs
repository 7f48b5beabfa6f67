using System.Globalization;

public static class mp
{
    // Amounts are shown with thousands separators: 23750 -> "23,750".
    public static string bdr(int value)
    {
        return value.ToString("#,0", CultureInfo.InvariantCulture);
    }

    public static string bds(long value)
    {
        return value.ToString("#,0", CultureInfo.InvariantCulture);
    }
}
