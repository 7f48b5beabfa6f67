/*
 * Shows exactly one of the win and lose objects on an active root. lmg treats any nonzero notice
 * type, such as 2, as a win, and lmf hides the whole root.
 */
using UnityEngine;

/// <summary>
/// 结算特效：赢或输
/// </summary>
public class UIGame4PlayerResult : MonoBehaviour
{
    [SerializeField]
    private GameObject mWin;

    [SerializeField]
    private GameObject mLose;

    public void lmh(bool win)
    {
        gameObject.SetActive(true);
        mWin.SetActive(win);
        mLose.SetActive(!win);
    }

    /// <summary>
    /// 底池结果；winNoticeType 为 0 时没有赢
    /// </summary>
    public void lmg(int winNoticeType)
    {
        lmh(winNoticeType != 0);
    }

    public void lmf()
    {
        gameObject.SetActive(false);
    }
}
