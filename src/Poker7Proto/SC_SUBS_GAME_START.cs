/*
 * Round-start message: sequence number, server table state, seat status, round id and an int
 * array.
 */
namespace Poker7Proto
{
    /// <summary>
    /// A round starts.
    /// </summary>
    public class SC_SUBS_GAME_START
    {
        public int logicSeq;

        public ProtoCommonBuf.enGameState_Server gameStatus;

        public ChairStatus nowPlayer;

        public int gameUniqueId;

        public int[] murniWinGet;
    }
}
