namespace ClientProto
{
    /// <summary>
    /// Leave the room for the lobby.
    /// </summary>
    public class CS_CMD_ROOM_BACKLOBBY
    {
        public int cmd;
    }
}
