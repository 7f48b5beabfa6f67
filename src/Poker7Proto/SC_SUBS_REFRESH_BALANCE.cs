namespace Poker7Proto
{
    /// <summary>
    /// Refresh the balance (sub-command 15) and its reply.
    /// </summary>
    public class SC_SUBS_REFRESH_BALANCE
    {
        public int logicSeq;

        public long allPacketJetton;
    }
}
