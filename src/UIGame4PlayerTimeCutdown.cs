/*
 * Counts a seat's remaining seconds down every frame while active, clamped at zero and shown
 * rounded up. lmj sets remaining to maxTime minus time: 3 of 15 shows 12, and at 11.5 it still
 * shows 12.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 座位计时器：显示剩余秒数
/// </summary>
public class UIGame4PlayerTimeCutdown : MonoBehaviour
{
    [SerializeField]
    private Text mTimeText;

    private float mLeftTime;

    /// <summary>
    /// 已过 time 秒，共 maxTime 秒
    /// </summary>
    public void lmj(int time, int maxTime)
    {
        mLeftTime = maxTime - time;
        mTimeText.text = ((int)Math.Ceiling(mLeftTime)).ToString();
        gameObject.SetActive(true);
    }

    public void lml()
    {
        gameObject.SetActive(false);
    }

    void Update()
    {
        mLeftTime = Math.Max(0f, mLeftTime - Time.deltaTime);
        mTimeText.text = ((int)Math.Ceiling(mLeftTime)).ToString();
    }
}
