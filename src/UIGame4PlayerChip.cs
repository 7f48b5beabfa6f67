/*
 * Drives a seat's bet chip with DOTween. lkr shows a type mark and an amount at the home position
 * and grows it in over 0.2 s unless immediate is true. MoveToPool flies the chip to the pool over
 * 0.3 s and then calls Init, which snaps it home at zero scale. All of these share one tween
 * handle, and each action kills the running tween before it starts its own.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 座位前的筹码：类型标示和数额。缩放为 1 时可见，为 0 时隐藏。
/// </summary>
public class UIGame4PlayerChip : MonoBehaviour
{
    public enum eChipType
    {
        FOLD,
        CHECK,
        CALL,
        RIASE,
        MIN_BLIND,
        BIG_BLIND,
    }

    /// <summary>
    /// 数额
    /// </summary>
    [SerializeField]
    private Text mChipText;

    /// <summary>
    /// 每种类型的标示，按 eChipType 排列
    /// </summary>
    [SerializeField]
    private GameObject[] mTypeMarks;

    /// <summary>
    /// 底池位置
    /// </summary>
    [SerializeField]
    private Transform mPoolTransform;

    private Vector3 mHomePos;

    private Tween mTween;

    void Awake()
    {
        // The home position is captured once, and Init and lkr snap back to it, which undoes a
        // flight to the pool.
        mHomePos = transform.localPosition;
    }

    /// <summary>
    /// 回到原位并隐藏
    /// </summary>
    public void Init()
    {
        mTween.Kill();
        transform.localPosition = mHomePos;
        lkt();
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void lkt()
    {
        transform.localScale = Vector3.zero;
    }

    /// <summary>
    /// 只显示类型标示
    /// </summary>
    public void lkq(eChipType type)
    {
        for (int i = 0; i < mTypeMarks.Length; i++)
        {
            // Only one mark is active, the one whose index equals the type's number; for example
            // CALL (2) lights mTypeMarks[2].
            mTypeMarks[i].SetActive(i == (int)type);
        }
        mChipText.text = string.Empty;
        transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 显示类型和数额；immediate 为 false 时放大出现
    /// </summary>
    public void lkr(eChipType type, long chip, bool immediate)
    {
        mTween.Kill();
        transform.localPosition = mHomePos;
        lkq(type);
        mChipText.text = mp.bds(chip);
        // lkq has already set the scale to one, so this branch drops it back to zero to animate
        // the growth.
        if (!immediate)
        {
            transform.localScale = Vector3.zero;
            mTween = transform.DOScale(Vector3.one, 0.2f);
        }
    }

    public void SetChip(em_ChipType type, long chip, bool immediate = false)
    {
        lkr((eChipType)type, chip, immediate);
    }

    /// <summary>
    /// 飞到底池后隐藏
    /// </summary>
    public void MoveToPool()
    {
        mTween.Kill();
        mTween = transform.DOMove(mPoolTransform.position, 0.3f).OnComplete(Init);
    }
}

/// <summary>
/// 数值与 UIGame4PlayerChip.eChipType 相同
/// </summary>
public enum em_ChipType
{
    FOLD,
}
