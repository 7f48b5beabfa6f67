namespace Poker7Proto
{
    /// <summary>
    /// The room's private data (the room-enter reply's fixRoomPrivate JSON).
    /// </summary>
    public class PveRoomPoker7Info
    {
        public int blind;

        public int coinToCash;

        public int callInCoin;

        public SC_SUBS_GAME_STATUS gameStatus;
    }
}
