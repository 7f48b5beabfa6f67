using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 提示信息页: one line of text over the table
/// </summary>
public class UIGame6TipsPage : MonoBehaviour
{
    private Text mTipsText;

    private void Awake()
    {
        mTipsText = gameObject.AddComponent<Text>();
    }

    public void OpenTipsPage(string str)
    {
        mTipsText.text = str;
    }
}
