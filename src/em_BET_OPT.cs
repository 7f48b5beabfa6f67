/// <summary>
/// 下注操作，数值与 TexaspokerProto.enTPBetState 相同
/// </summary>
public enum em_BET_OPT
{
    /// <summary>
    /// Fold is 1 and the rest count up from it, so BIGBLIND_NEWPLAYER is 9 and no member is 0.
    /// </summary>
    BET_OPT_FOLD = 1,
    BET_OPT_CHECK,
    BET_OPT_CALL,
    BET_OPT_BET,
    BET_OPT_RAISE,
    BET_OPT_ALLIN,
    BET_OPT_SMALLBLIND,
    BET_OPT_BIGBLIND,
    BET_OPT_BIGBLIND_NEWPLAYER,
}
