namespace Poker7Proto
{
    /// <summary>
    /// The table's state as the room holds it.
    /// </summary>
    public class SC_SUBS_GAME_STATUS
    {
        public int logicSeq;

        public ProtoCommonBuf.enGameState_Server gameStatus;

        public ChairStatus nowPlayer;

        public int gameUniqueId;

        public int[] mWinGet;

        public int[] murniWinGet;

        public int fullSet;

        public SC_SUBS_COMP_CARDS_RES gameResult;
    }
}
