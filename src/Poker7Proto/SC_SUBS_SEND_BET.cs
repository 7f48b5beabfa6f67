/*
 * Bet reply: sequence, bet type, bet list, two jetton totals, state as a plain int and an int
 * array.
 */
namespace Poker7Proto
{
    /// <summary>
    /// Reply to a bet.
    /// </summary>
    public class SC_SUBS_SEND_BET
    {
        public int logicSeq;

        public int betType;

        public int[] betLists;

        public long totalJetton;

        public long allPacketJetton;

        public int mGameState;

        public int[] murniWinGet;
    }
}
