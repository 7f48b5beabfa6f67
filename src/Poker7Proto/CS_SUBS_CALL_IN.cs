namespace Poker7Proto
{
    /// <summary>
    /// Call coins in (sub-command 1) or out (sub-command 2).
    /// </summary>
    public class CS_SUBS_CALL_IN
    {
        public long nowCoin;

        public int callCoinCount;
    }
}
