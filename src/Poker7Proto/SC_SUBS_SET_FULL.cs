namespace Poker7Proto
{
    /// <summary>
    /// Reply to setting the ful card.
    /// </summary>
    public class SC_SUBS_SET_FULL
    {
        public int logicSeq;

        public int card;
    }
}
