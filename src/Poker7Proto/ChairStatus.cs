namespace Poker7Proto
{
    /// <summary>
    /// The seat's player and the round's state of that seat.
    /// </summary>
    public class ChairStatus
    {
        public string playerid;

        public string playerNickName;

        public int[] holeCards;

        public long totalJetton;

        public long allPacketJetton;

        public int[] betLists;

        public int fullSet;

        public long jpWin;

        public long murniWin;

        public long winJetton;

        public long fullWin;

        public long shadowWin;
    }
}
