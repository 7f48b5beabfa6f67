namespace Poker7Proto
{
    /// <summary>
    /// The win paid out.
    /// </summary>
    public class SC_SUBS_SEND_WIN_JETTON
    {
        public int logicSeq;
    }
}
