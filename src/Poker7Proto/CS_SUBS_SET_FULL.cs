namespace Poker7Proto
{
    /// <summary>
    /// Set the ful card (sub-command 3); empty, it stops the win count (sub-command 14).
    /// </summary>
    public class CS_SUBS_SET_FULL
    {
        public int card;
    }
}
