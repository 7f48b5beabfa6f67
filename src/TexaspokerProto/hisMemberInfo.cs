/*
 * One seat of a past hand: name, icon, chair, two flags, bet state as int, hand cards, win and
 * fee.
 */
namespace TexaspokerProto
{
    /// <summary>
    /// 历史牌局中的一个座位
    /// </summary>
    public class hisMemberInfo
    {
        public string name;
        public string icon;
        public int iChairId;
        public bool bIsSet;
        public bool bIsPlay;
        public int betState;
        public int[] handCards;
        public long winJetton;
        public long feeJetton;
    }
}
