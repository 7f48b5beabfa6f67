/// <summary>
/// 文字键，表在 Resources/Loc/LocConsts.txt
/// </summary>
public enum LocConsts
{
    KEY_GAME4_SITDOWN_MONEY_NOT_ENOUGH,
    KEY_GAME4_FEE,
    KEY_GAME4_USER_GOLD_ALLIN,
}
