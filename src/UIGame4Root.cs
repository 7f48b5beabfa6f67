/*
 * Table singleton that sets the popup bubble text, checks the banker chair and reports the room's
 * minimum buy-in. The minimum is parsed from the stored room-enter reply's fixRoomPrivate JSON on
 * every call.
 */
using ClientProto;
using TexaspokerProto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 德州牌桌
/// </summary>
public class UIGame4Root : LMMonoSingleton<UIGame4Root>
{
    /// <summary>
    /// 提示气泡
    /// </summary>
    [SerializeField]
    private Text mPopupText;

    /// <summary>
    /// 庄家座位
    /// </summary>
    private int mBankerChair = -1;

    public static UIGame4Root lpp()
    {
        return GetInstance();
    }

    public bool lqe(int chair)
    {
        // While mBankerChair holds its initial -1, no chair of 0 or above matches.
        return chair == mBankerChair;
    }

    /// <summary>
    /// 房间的最低带入（房间 JSON 的 minGold）
    /// </summary>
    public long GetMinimun()
    {
        SC_CMD_ROOM_ENTER_body lRespRoomEnterBody = LobbyManager.GetInstance().GetRespRoomEnterData();
        return JsonUtility.FromJson<FixRoomTexasInfo>(lRespRoomEnterBody.roomInfo.fixRoomPrivate).minGold;
    }

    public void ShowPopupBubbles(string content)
    {
        mPopupText.text = content;
        mPopupText.gameObject.SetActive(true);
    }
}
