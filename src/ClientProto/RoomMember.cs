namespace ClientProto
{
    /// <summary>
    /// 房间成员
    /// </summary>
    public class RoomMember
    {
        public string id;
        public string name;
        public string icon;
        /// <summary>
        /// Held as long, like the other jetton fields in these messages.
        /// </summary>
        public long jetton;
        public int chair;
    }
}
