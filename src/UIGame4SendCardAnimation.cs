/*
 * Stops the deal animation by deactivating its object, and lhd does the same.
 */
using UnityEngine;

/// <summary>
/// 发牌动画
/// </summary>
public class UIGame4SendCardAnimation : MonoBehaviour
{
    public void StopAnimation()
    {
        gameObject.SetActive(false);
    }

    public void lhd()
    {
        StopAnimation();
    }
}
