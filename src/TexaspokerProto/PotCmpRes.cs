namespace TexaspokerProto
{
    /// <summary>
    /// 一个底池的比牌结果
    /// </summary>
    public class PotCmpRes
    {
        public int winNoticeType;
    }
}
