namespace MessageCore
{
    /// <summary>
    /// The socket's command ids.
    /// </summary>
    public enum ECommandId
    {
        CMD_ROOM_ENTER = 30,
        CMD_GAME_MESSAGE = 50,
    }
}
