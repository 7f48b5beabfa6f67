using UnityEngine;

/// <summary>
/// 玩家资料页
/// </summary>
public class UIGame4ProfilePage : MonoBehaviour
{
    public ClientProto.RoomMember mMember;

    /// <summary>
    /// 显示该成员
    /// </summary>
    public void lgt(ClientProto.RoomMember member)
    {
        mMember = member;
    }

    /// <summary>
    /// 已打开时再显示一次
    /// </summary>
    public void lgu()
    {
        gameObject.SetActive(true);
    }
}
