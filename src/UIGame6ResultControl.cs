/*
 * Plays one round's settlement as a timed sequence on this component. SetResultData cancels any
 * sequence still running and starts a coroutine. The coroutine hands the cards to OnShowCard and
 * announces a hand name through the root for the four top card types. It then calls one callback
 * for each of the current player's wins above zero, in a fixed order: jackpot, full, murni,
 * shadow, then plain win. A wait of one step (1.5 s, or 0 s for a restored result) follows the
 * card show and each win except the plain win.
 */
using System;
using System.Collections;
using Poker7Proto;
using UnityEngine;

/// <summary>
/// 结算表现: shows the result's cards, then each win kind of the result through its callback
/// </summary>
public class UIGame6ResultControl : MonoBehaviour
{
    /// <summary>
    /// No callback is null-checked before use: OnShowCard runs for every result, and each win
    /// callback runs whenever its win is above zero, so each must be set before such a result
    /// arrives.
    /// </summary>
    public Action<long, int, long> mMurniWin;

    public Action<int, int, long> mJpWin;

    public Action<long> mFullWin;

    public Action<long, int> mOnlyWin;

    public Action<int[], int[]> OnShowCard;

    public Action<long> mShadowWin;

    /// <summary>
    /// 牌型 names by 10 - cardType, as the card show names them
    /// </summary>
    private static readonly string[] sCardShowNames = { "ROYAL", "5K", "STR", "4K" };

    /// <summary>
    /// 每一步的时间
    /// </summary>
    private readonly float mStepTime = 1.5f;

    private Coroutine mResultCor;

    /// <summary>
    /// _IsShowResult (a restored result) shows every step at once
    /// </summary>
    public void SetResultData(SC_SUBS_COMP_CARDS_RES _response, UIGame6Root _root, bool _IsShowResult)
    {
        // Stopping first keeps two results from playing over each other; a new result drops the
        // callbacks the old sequence had not reached yet.
        Stop();
        mResultCor = StartCoroutine(ShowResult(_response, _root, _IsShowResult ? 0f : mStepTime));
    }

    public void Stop()
    {
        if (mResultCor != null)
        {
            StopCoroutine(mResultCor);
            mResultCor = null;
        }
    }

    private IEnumerator ShowResult(SC_SUBS_COMP_CARDS_RES _response, UIGame6Root _root, float _step)
    {
        ChairStatus _player = _response.nowPlayer;
        OnShowCard(_response.cardList, _response.ShowKeyCard);
        // sCardShowNames is indexed by 10 - cardType, so cardType 10 gives "ROYAL" and 7 gives
        // "4K"; types outside 7..10 fall outside the array and announce nothing.
        int _show = 10 - _response.cardType;
        if (0 <= _show && _show < sCardShowNames.Length)
        {
            _root.DoOnCardShow(sCardShowNames[_show]);
        }
        yield return new WaitForSeconds(_step);
        if (_player.jpWin > 0)
        {
            mJpWin(_response.cardType, _response.jPCardType, _player.jpWin);
            yield return new WaitForSeconds(_step);
        }
        if (_player.fullWin > 0)
        {
            mFullWin(_player.fullWin);
            yield return new WaitForSeconds(_step);
        }
        if (_player.murniWin > 0)
        {
            // Murni is the one win callback that also gets the plain win amount, winJetton.
            mMurniWin(_player.murniWin, _response.cardType, _player.winJetton);
            yield return new WaitForSeconds(_step);
        }
        if (_player.shadowWin > 0)
        {
            mShadowWin(_player.shadowWin);
            yield return new WaitForSeconds(_step);
        }
        if (_player.winJetton > 0)
        {
            mOnlyWin(_player.winJetton, _response.cardType);
        }
        // Clearing the handle when the sequence ends normally lets a later Stop skip
        // StopCoroutine.
        mResultCor = null;
    }
}
