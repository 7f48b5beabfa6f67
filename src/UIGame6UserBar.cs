/*
 * Binds the seat's action buttons and switches which of them show. Awake attaches each button once
 * to a call on the UIGame6Root singleton, which is looked up when the button is clicked, not when
 * the bar wakes. The Show and Hide methods only toggle visibility and never rebind. Init picks the
 * player or watcher bar from the seat state and, when asked, hides every bet, ful and save button.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 玩家操作栏: the player's buttons (call in/out, the four bet buttons, ful, save) or the watcher's bar
/// </summary>
public class UIGame6UserBar : MonoBehaviour
{
    [SerializeField]
    private GameObject mPlayerBar;

    [SerializeField]
    private GameObject mWatcherBar;

    [SerializeField]
    private Button mCallInButton;

    [SerializeField]
    private Button mCallOutButton;

    [SerializeField]
    private Button[] mBetButtons;

    [SerializeField]
    private Button mFulButton;

    [SerializeField]
    private Button mSaveButton;

    private void Awake()
    {
        // Call-in and call-out reach the same handler, with 1 and 2 telling them apart.
        mCallInButton.onClick.AddListener(() => UIGame6Root.Instance().OnCallCoinBtnClick(1));
        mCallOutButton.onClick.AddListener(() => UIGame6Root.Instance().OnCallCoinBtnClick(2));
        // i is copied into _betType because a for-loop variable is one variable for the whole
        // loop: lambdas capturing i would all see its final value, mBetButtons.Length, and send
        // Length + 1.
        for (int i = 0; i < mBetButtons.Length; i++)
        {
            // 下注类型 1 to 4, one a button
            int _betType = i + 1;
            mBetButtons[i].onClick.AddListener(() => UIGame6Root.Instance().SendBet(_betType));
        }
        mFulButton.onClick.AddListener(() => UIGame6Root.Instance().OnChangeFulBtnClick());
        mSaveButton.onClick.AddListener(() => UIGame6Root.Instance().SendSave());
    }

    /// <summary>
    /// 按座位状态: a watcher gets the watcher's bar, a player or an empty seat the player's buttons
    /// </summary>
    public void Init(UIGame6Root.enGameState _state, bool _resetButton)
    {
        mPlayerBar.SetActive(_state != UIGame6Root.enGameState.Watcher);
        mWatcherBar.SetActive(_state == UIGame6Root.enGameState.Watcher);
        if (_resetButton)
        {
            ShowBetFoldButton(false, false, false, false);
            ShowFulButton(false);
            mSaveButton.gameObject.SetActive(false);
        }
    }

    public void SetGameStart()
    {
        mSaveButton.gameObject.SetActive(false);
    }

    public void ShowCoinButton(bool _hideCallIn, bool _showCallOut, int _type)
    {
        // The two flags work oppositely: call-in shows unless told to hide, while call-out shows
        // only when asked.
        mCallInButton.gameObject.SetActive(!_hideCallIn);
        mCallOutButton.gameObject.SetActive(_showCallOut);
    }

    /// <summary>
    /// Needs at least four bet buttons, or it throws; indexes 0 to 3 are the buttons Awake bound to
    /// bet types 1 to 4.
    /// </summary>
    public void ShowBetFoldButton(bool _bet1, bool _bet2, bool _bet3, bool _bet4)
    {
        mBetButtons[0].gameObject.SetActive(_bet1);
        mBetButtons[1].gameObject.SetActive(_bet2);
        mBetButtons[2].gameObject.SetActive(_bet3);
        mBetButtons[3].gameObject.SetActive(_bet4);
    }

    public void ShowBFButton()
    {
        ShowBetFoldButton(false, true, true, false);
    }

    public void HideBFButton()
    {
        ShowBetFoldButton(false, false, false, false);
    }

    /// <summary>
    /// The same as ShowBFButton with bet type 4 shown as well.
    /// </summary>
    public void ShowBetFoldButtonAfterSendCard()
    {
        ShowBetFoldButton(false, true, true, true);
    }

    public void ShowFulButton(bool _show)
    {
        mFulButton.gameObject.SetActive(_show);
    }

    public void ShowSaveButton()
    {
        mSaveButton.gameObject.SetActive(true);
    }
}
