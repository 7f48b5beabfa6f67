namespace Poker7Proto
{
    /// <summary>
    /// The hand's cards.
    /// </summary>
    public class SC_SUBS_SEND_HAND_CARD
    {
        public int logicSeq;

        public int[] cardList;
    }
}
