/*
 * Plain data class with two int card arrays and no logic.
 */
namespace TexaspokerProto
{
    /// <summary>
    /// 比牌的玩家：手牌和组成牌型的牌
    /// </summary>
    public class CmpPlayer
    {
        public int[] holeCards;
        public int[] cardList;
    }
}
