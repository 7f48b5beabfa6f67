/// <summary>
/// Re-exposes two LocConsts members as constants of the same value.
/// </summary>
public static class ProtoTable
{
    public const LocConsts KEY_GAME4_FEE = LocConsts.KEY_GAME4_FEE;
    public const LocConsts KEY_GAME4_USER_GOLD_ALLIN = LocConsts.KEY_GAME4_USER_GOLD_ALLIN;
}
