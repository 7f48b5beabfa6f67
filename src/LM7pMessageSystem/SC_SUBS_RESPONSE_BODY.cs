using Poker7Proto;

namespace LM7pMessageSystem
{
    /// <summary>
    /// A seven poker game message from the server: cmdType says which of the fields it carries.
    /// </summary>
    public class SC_SUBS_RESPONSE_BODY
    {
        public int cmdType;

        public SC_SUBS_CALL_IN callIn;

        public SC_SUBS_SET_FULL setFull;

        public SC_SUBS_SEND_BET sendBet;

        public SC_SUBS_SEND_HAND_CARD sendHandCard;

        public SC_SUBS_COMP_CARDS_RES compCards;

        public SC_SUBS_GAME_START gameStart;

        public SC_SUBS_SEND_WIN_JETTON sendWinJetton;

        public SC_SUBS_COMP_CARDS_RES compCardsNow;

        public SC_SUBS_REFRESH_BALANCE refreshBalance;

        public SC_SUBS_ROOM_BACKLOBBY backLobby;
    }
}
