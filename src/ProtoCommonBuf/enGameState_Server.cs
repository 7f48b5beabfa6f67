namespace ProtoCommonBuf
{
    /// <summary>
    /// The table's state on the server.
    /// </summary>
    public enum enGameState_Server
    {
        enGameState_start_0 = 0,
        enGameState_waitBet_1 = 1,
        enGameState_CompareCard_2 = 2,
        enGameState_waitBet_3 = 3,
        enGameState_sendCard_4 = 4,
        enGameState_CompareCard = 5,
    }
}
