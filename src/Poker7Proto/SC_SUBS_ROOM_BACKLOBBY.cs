namespace Poker7Proto
{
    /// <summary>
    /// Reply to going back to the lobby.
    /// </summary>
    public class SC_SUBS_ROOM_BACKLOBBY
    {
        public bool result;

        public string reason;

        public string levelPlayerId;

        public long jetton;
    }
}
