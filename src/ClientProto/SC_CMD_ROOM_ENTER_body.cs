namespace ClientProto
{
    /// <summary>
    /// 进入房间的回复
    /// </summary>
    public class SC_CMD_ROOM_ENTER_body
    {
        public string gameid;

        public string roomid;

        public bool isReconnect;

        /// <summary>
        /// UIGame4Root parses roomInfo.fixRoomPrivate as JSON to get minGold.
        /// </summary>
        public FixRoomInfo roomInfo;
    }
}
