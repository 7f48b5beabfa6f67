namespace ClientProto
{
    /// <summary>
    /// Ask to enter a room; the server answers with the room-enter reply.
    /// </summary>
    public class CS_CMD_ROOM_ENTER
    {
        public int cmd;

        public string gameid;

        public string roomid;
    }
}
