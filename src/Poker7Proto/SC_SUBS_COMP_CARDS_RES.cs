namespace Poker7Proto
{
    /// <summary>
    /// The round's result: cards, hand type and the wins of the player.
    /// </summary>
    public class SC_SUBS_COMP_CARDS_RES
    {
        public int logicSeq;

        public int[] cardList;

        public int[] ShowKeyCard;

        public int cardType;

        public int jPCardType;

        public ChairStatus nowPlayer;
    }
}
