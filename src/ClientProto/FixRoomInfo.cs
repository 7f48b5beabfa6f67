namespace ClientProto
{
    /// <summary>
    /// 房间信息；fixRoomPrivate 是该游戏自己的房间 JSON
    /// </summary>
    public class FixRoomInfo
    {
        public string fixRoomPrivate;
    }
}
