namespace Poker7Proto
{
    /// <summary>
    /// Reply to a call in or out.
    /// </summary>
    public class SC_SUBS_CALL_IN
    {
        public int logicSeq;

        public long nowCoin;

        public long allPacketJetton;
    }
}
