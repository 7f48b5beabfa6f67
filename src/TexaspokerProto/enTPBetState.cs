/*
 * Bet states numbered from 1: FOLD is 1, CHECK 2, CALL 3 and so on up to BIGBLIND_NEWPLAYER at 9.
 */
namespace TexaspokerProto
{
    /// <summary>
    /// 下注状态（1 为放弃）
    /// </summary>
    public enum enTPBetState
    {
        enTPBetState_FOLD = 1,
        enTPBetState_CHECK,
        enTPBetState_CALL,
        enTPBetState_BET,
        enTPBetState_RAISE,
        enTPBetState_ALLIN,
        enTPBetState_SMALLBLIND,
        enTPBetState_BIGBLIND,
        enTPBetState_BIGBLIND_NEWPLAYER,
    }
}
