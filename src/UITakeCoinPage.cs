/*
 * Holds the parameters of a coin take-in request. SetPageIn overwrites all eight public fields at
 * once from its arguments, and the class does nothing else with them.
 */
using UnityEngine;

/// <summary>
/// 带入金币页
/// </summary>
public class UITakeCoinPage : MonoBehaviour
{
    public long mCoin;
    public long mMinGold;
    public long mMaxGold;
    public string mGameID;
    public string mRoomID;
    public int mType;
    public int mChairID;
    public bool mIsSitdown;

    public void SetPageIn(long coin, long minGold, long maxGold, string gameID, string roomID, int type, int chairID, bool isSitdown)
    {
        mCoin = coin;
        mMinGold = minGold;
        mMaxGold = maxGold;
        mGameID = gameID;
        mRoomID = roomID;
        mType = type;
        mChairID = chairID;
        mIsSitdown = isSitdown;
    }
}
