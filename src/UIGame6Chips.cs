/*
 * Renders the table's chip panel from Poker7Proto data. SetChipsInfo spreads a game-status message
 * over the credit, prize rows, jackpot rows and bet total. The End*Win methods light a row, write
 * the win text and return the fixed show time. Every amount goes through
 * CreditExchange.GetCurrencyStr. Init clears the win and the red highlights between rounds.
 */
using System;
using ProtoCommonBuf;
using Poker7Proto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 筹码区: credit, cash, scale, ful, bet, the prize and jackpot tables and the win
/// </summary>
public class UIGame6Chips : MonoBehaviour
{
    /// <summary>
    /// 牌型 (index of the prize and jackpot rows)
    /// </summary>
    public enum enJoppyType
    {
        RoyalFlush = 0,
        FiveOfKind = 1,
        StraightFlush = 2,
        FourOfKind = 3
    }

    [SerializeField]
    private Text mCreditText;

    [SerializeField]
    private Text mCashText;

    [SerializeField]
    private Text mScaleText;

    [SerializeField]
    private Text mFulText;

    [SerializeField]
    private Text mBetText;

    [SerializeField]
    private Text mWinText;

    [SerializeField]
    private Text mShadowBonusText;

    [SerializeField]
    private Text[] mPrizeTexts;

    [SerializeField]
    private Text[] mJappyTexts;

    /// <summary>
    /// 每种赢分显示的时间
    /// </summary>
    private readonly float mWinShowTime = 2f;

    /// <summary>
    /// Resets the highlights to white and clears the win text. The bet total resets only when
    /// _resetBet is true, so otherwise it carries over into the next round.
    /// </summary>
    public void Init(bool _resetBet)
    {
        mWinText.text = string.Empty;
        foreach (Text _text in mPrizeTexts)
        {
            _text.color = Color.white;
        }
        foreach (Text _text in mJappyTexts)
        {
            _text.color = Color.white;
        }
        if (_resetBet)
        {
            mBetText.text = "0";
        }
    }

    public void SetTFCrditValue(long _value, bool _isAni, bool _show)
    {
        mCreditText.text = CreditExchange.GetCurrencyStr(_value);
        mCreditText.gameObject.SetActive(_show);
    }

    public void SetCash(long _value, bool _isAni)
    {
        mCashText.text = CreditExchange.GetCurrencyStr(_value);
    }

    /// <summary>
    /// The table's cash (UIGame6Root.mCurCash) shows
    /// </summary>
    public void ShowCash()
    {
        SetCash(UIGame6Root.Instance().mCurCash, false);
        mCashText.gameObject.SetActive(true);
    }

    public void HideCash()
    {
        mCashText.gameObject.SetActive(false);
    }

    public void SetTFBetValue(string _value)
    {
        mScaleText.text = _value;
    }

    public void SetFulShow(int _ful)
    {
        mFulText.text = _ful.ToString();
    }

    /// <summary>
    /// 下注总额 of the round's bets
    /// </summary>
    public void SetChipsCount(enGameState_Server _state, bool _isAni, int[] _bets)
    {
        // Sums into a long so that many int bets cannot overflow, and null bets show zero; {100,
        // 250, 50} shows the currency text of 400.
        long _sum = 0;
        if (_bets != null)
        {
            foreach (int _bet in _bets)
            {
                _sum += _bet;
            }
        }
        mBetText.text = CreditExchange.GetCurrencyStr(_sum);
    }

    public void SetChipsPrize(int[] _prize)
    {
        // Stops at the shorter of the two arrays. A null array writes nothing, and rows past its
        // length keep their old text.
        for (int i = 0; _prize != null && i < _prize.Length && i < mPrizeTexts.Length; i++)
        {
            mPrizeTexts[i].text = CreditExchange.GetCurrencyStr(_prize[i]);
        }
    }

    /// <summary>
    /// 桌面筹码信息: the seat's credit and bets, the prize and jackpot tables
    /// </summary>
    public void SetChipsInfo(SC_SUBS_GAME_STATUS _status)
    {
        SetTFCrditValue(_status.nowPlayer.totalJetton, false, true);
        // murniWinGet fills the prize rows and mWinGet fills the jackpot rows.
        SetChipsPrize(_status.murniWinGet);
        SetJappyValue(_status.mWinGet);
        SetChipsCount(_status.gameStatus, false, _status.nowPlayer.betLists);
    }

    public void SetJappyValue(int[] _values)
    {
        // Also bounded by the shorter length, and callers must pass a non-null array.
        for (int i = 0; i < _values.Length && i < mJappyTexts.Length; i++)
        {
            mJappyTexts[i].text = CreditExchange.GetCurrencyStr(_values[i]);
        }
    }

    /// <summary>
    /// 中奖的jackpot行变红
    /// </summary>
    public void SetJappyValue(int _index)
    {
        // Out-of-range indexes are ignored, and the red stays until Init sets the row back to
        // white.
        if (0 <= _index && _index < mJappyTexts.Length)
        {
            mJappyTexts[_index].color = Color.red;
        }
    }

    public void SetValueRed(int _index, long _win)
    {
        // The row and the win are independent, so an out-of-range row still shows the win.
        if (0 <= _index && _index < mPrizeTexts.Length)
        {
            mPrizeTexts[_index].color = Color.red;
        }
        ShowWin(_win);
    }

    public void SetShadowBonusValue(long _value)
    {
        // Zero or negative values blank the text instead of showing an amount.
        mShadowBonusText.text = _value > 0 ? CreditExchange.GetCurrencyStr(_value) : string.Empty;
    }

    public void SetMurinWin(long _murniWin, int _cardType, long _winJetton)
    {
        // The prize row is 10 minus the card type: card type 9 lights row 1 and card type 7 lights
        // row 3. The win shown is _murniWin plus _winJetton.
        SetValueRed(10 - _cardType, _murniWin + _winJetton);
    }

    public void SetOnlyWin(long _winJetton, int _cardType)
    {
        // Same row rule as SetMurinWin, but only _winJetton is shown.
        SetValueRed(10 - _cardType, _winJetton);
    }

    public void SetFullWin(long _fullWin)
    {
        ShowWin(_fullWin);
    }

    public void SetShadowWin(long _shadowWin)
    {
        ShowWin(_shadowWin);
    }

    /// <summary>
    /// jackpot: the row of _end lights, the win shows, then _onEnd
    /// </summary>
    public void PlayJappyBonus(enJoppyType _start, enJoppyType _end, long _winValue, Action _onEnd)
    {
        // _onEnd runs synchronously before this method returns.
        SetJappyValue((int)_end);
        ShowWin(_winValue);
        _onEnd();
    }

    /// <summary>
    /// Each End* method applies its display at once and returns the fixed 2 seconds for the caller
    /// to wait.
    /// </summary>
    public float EndJappyWin(enJoppyType _start, enJoppyType _end, long _winValue)
    {
        SetJappyValue((int)_end);
        ShowWin(_winValue);
        return mWinShowTime;
    }

    public float EndFullWIn(long _fullWin)
    {
        SetFullWin(_fullWin);
        return mWinShowTime;
    }

    public float EndMurinWin(long _murniWin, int _cardType, long _winJetton)
    {
        SetMurinWin(_murniWin, _cardType, _winJetton);
        return mWinShowTime;
    }

    public float EndShadowWin(long _shadowWin)
    {
        SetShadowWin(_shadowWin);
        return mWinShowTime;
    }

    public float EndOnlyWin(long _winJetton, int _cardType)
    {
        SetOnlyWin(_winJetton, _cardType);
        return mWinShowTime;
    }

    private void ShowWin(long _win)
    {
        // There is one win text, so each win display overwrites the previous one.
        mWinText.text = CreditExchange.GetCurrencyStr(_win);
    }
}
