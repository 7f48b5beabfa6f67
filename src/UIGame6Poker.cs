using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 七张牌的显示 (card view or sport view): seven card slots, logo, win and ful marks
/// </summary>
public class UIGame6Poker : MonoBehaviour
{
    [SerializeField]
    private Image[] mCardImages;

    [SerializeField]
    private Sprite mCardBackSprite;

    [SerializeField]
    private GameObject mLogo;

    [SerializeField]
    private GameObject mWinImg;

    [SerializeField]
    private GameObject mFulWinImg;

    [SerializeField]
    private Animator mCardAnimator;

    /// <summary>
    /// 发牌、选牌每一步的时间
    /// </summary>
    private readonly float mStepTime = 0.2f;

    private int[] mShowCards = new int[0];

    public void Init(int[] _cards, bool _showLogo)
    {
        ShowCards(_cards);
        mLogo.SetActive(_showLogo);
        mWinImg.SetActive(false);
        mFulWinImg.SetActive(false);
    }

    public void GetPokerFromServer(int[] _cards, bool _showLogo)
    {
        ShowCards(_cards);
        mLogo.SetActive(_showLogo);
    }

    /// <summary>
    /// 待机发牌: the first cards of the list face up, the other slots empty
    /// </summary>
    public void ShowPokerAni(int[] _cards)
    {
        ShowCards(_cards);
    }

    public void SetHandCard(int[] _cards)
    {
        ShowCards(_cards);
    }

    /// <summary>
    /// 后三张牌: face up (true) or back (false)
    /// </summary>
    public void ShowLastThreeCard(bool _show)
    {
        for (int i = 4; i < mShowCards.Length && i < mCardImages.Length; i++)
        {
            mCardImages[i].sprite = _show ? UIGame6Root.GetPokerSprite(mShowCards[i]) : mCardBackSprite;
        }
    }

    /// <summary>
    /// 发牌动画: one card a step over _startTime seconds, the last three face down, then _onEnd
    /// </summary>
    public IEnumerator ShowCardAni2(int[] _cards, float _startTime, Action _onEnd)
    {
        mCardAnimator.enabled = true;
        ShowCards(null);
        mShowCards = _cards;
        for (int i = 0; i < _cards.Length && i < mCardImages.Length; i++)
        {
            yield return new WaitForSeconds(_startTime / _cards.Length);
            mCardImages[i].gameObject.SetActive(true);
            mCardImages[i].sprite = i < 4 ? UIGame6Root.GetPokerSprite(_cards[i]) : mCardBackSprite;
        }
        _onEnd();
    }

    public void StopCardAnimator()
    {
        mCardAnimator.enabled = false;
    }

    /// <summary>
    /// 选出赢的牌: the cards not in _cards dim one by one
    /// </summary>
    public IEnumerator SelectWinCard(int[] _cards)
    {
        for (int i = 0; i < mShowCards.Length && i < mCardImages.Length; i++)
        {
            yield return new WaitForSeconds(mStepTime);
            mCardImages[i].color = Array.IndexOf(_cards, mShowCards[i]) >= 0 ? Color.white : new Color(0.5f, 0.5f, 0.5f);
        }
    }

    public void ShowWinImg()
    {
        mWinImg.SetActive(true);
    }

    public void ShowFulWin()
    {
        mFulWinImg.SetActive(true);
    }

    public void ShowLogo(bool _show)
    {
        mLogo.SetActive(_show);
    }

    private void ShowCards(int[] _cards)
    {
        mShowCards = _cards ?? new int[0];
        for (int i = 0; i < mCardImages.Length; i++)
        {
            mCardImages[i].gameObject.SetActive(i < mShowCards.Length);
            mCardImages[i].color = Color.white;
            if (i < mShowCards.Length)
            {
                mCardImages[i].sprite = UIGame6Root.GetPokerSprite(mShowCards[i]);
            }
        }
    }
}
