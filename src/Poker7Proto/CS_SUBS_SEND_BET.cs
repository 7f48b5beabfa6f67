namespace Poker7Proto
{
    /// <summary>
    /// A bet (sub-command 4); empty, it saves (sub-command 8).
    /// </summary>
    public class CS_SUBS_SEND_BET
    {
        public int betType;
    }
}
