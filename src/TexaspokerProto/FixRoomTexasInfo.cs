namespace TexaspokerProto
{
    /// <summary>
    /// 德州房间信息（房间 JSON）：带入金币的下限和上限
    /// </summary>
    public class FixRoomTexasInfo
    {
        public long minGold;
        public long maxGold;
    }
}
