/*
 * Toggles the chat bubble by bState and sets its text even when hiding it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 座位的聊天气泡
/// </summary>
public class UIGame4Talk : MonoBehaviour
{
    [SerializeField]
    private Text mContent;

    public void SetTalkState(bool bState, string content, Sprite[] res)
    {
        gameObject.SetActive(bState);
        mContent.text = content;
    }
}
