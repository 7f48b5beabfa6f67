/*
 * Shows the win text and grows the object from zero to full scale over one second with DOTween. It
 * then hides the object and sets the seat's chip total.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 获得筹码的动画：显示赢得的数额，结束后更新座位的筹码
/// </summary>
public class UIGame4GetChipsAnimation : MonoBehaviour
{
    [SerializeField]
    private Text mWinText;

    public void Play(long chips, long winChips, UIGame4PlayerPoker seat)
    {
        gameObject.SetActive(true);
        mWinText.text = "+" + mp.bds(winChips);
        transform.localScale = Vector3.zero;
        transform.DOScale(Vector3.one, 1f).OnComplete(() =>
        {
            gameObject.SetActive(false);
            seat.SetPlayerChip(chips);
        });
    }
}
