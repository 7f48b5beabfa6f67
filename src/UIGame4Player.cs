/*
 * Controls one table seat: it stores the seat's chair ID, room ID, player ID and name, and
 * switches between an occupied-seat panel, an invite panel and a sit-down panel. Most public
 * methods pass the call to one of two UIGame4PlayerPoker views, chosen by mMode, and do nothing
 * when that view is unassigned or the mode matches neither branch. The turn chip total, bet state
 * and playing flag are kept here rather than in the views, and several methods read or reset them.
 * SetGameStatus or SetPlayerMode must run before OnEnterRoom, because both clear the player ID and
 * name that OnEnterRoom fills in.
 */
using UnityEngine;
using UnityEngine.UI;

using ClientProto;
using DG.Tweening;
using TexaspokerProto;

public class UIGame4Player : MonoBehaviour
{

    /// <summary>
    /// View that receives forwarded calls while mMode is Game. SetPlayerData, SetRoundPlayerData
    /// and the empty-seat path of OnEnterRoom activate it whatever the mode. Several methods
    /// compare it with the watch view by reference, so both fields may point at the same object.
    /// </summary>
    [SerializeField]
    private UIGame4PlayerPoker mUIGame4PlayerPokerGame;

    /// <summary>
    /// View that receives forwarded calls while mMode is Watch. SendPlayerData, ColseState and
    /// SetPlayerData hide its GameObject.
    /// </summary>
    [SerializeField]
    private UIGame4PlayerPoker mUIGame4PlayerPokerWatch;

    /// <summary>
    /// Panel shown while the seat holds a member (OnEnterRoom with a member, or SetPlayerData with
    /// bIsSet) and hidden when the seat is emptied.
    /// </summary>
    [SerializeField]
    private GameObject mPokerRootObj;

    /// <summary>
    /// Invite panel. When the seat is empty it is shown in Game mode and hidden in Watch mode;
    /// SetInviteState swaps it with the sit-down panel.
    /// </summary>
    [SerializeField]
    private GameObject mInviteRootObj;

    /// <summary>
    /// Sit-down panel. Methods that show it do so through ShowSitdown, which also updates its child
    /// marker from the local coin balance.
    /// </summary>
    [SerializeField]
    private GameObject mSitdownRootObj;

    /// <summary>
    /// Its click listener is OnViteButtonClick, added in OnEnable or SetEvent and removed in
    /// OnDisable or InitEvent.
    /// </summary>
    [SerializeField]
    private Button mInviteButton;

    /// <summary>
    /// Its click listener is SitDown. ShowSitdown sets its enabled flag to true in both of its
    /// branches.
    /// </summary>
    [SerializeField]
    private Button mSitdownButton;

    /// <summary>
    /// Target of UITalk and SetTalk, which call it without a null check.
    /// </summary>
    [SerializeField]
    private UIGame4Talk mTalk;

    /// <summary>
    /// Chip widget outside both views. It is filled as a FOLD chip when a bet arrives while neither
    /// view is active, or when the seat is emptied with a positive jetton. ResetChipPool and
    /// ResetChipAndCardPoolBtnRoot re-initialise it.
    /// </summary>
    [SerializeField]
    private UIGame4PlayerChip mPlayerStartUpChip;

    /// <summary>
    /// Picks which poker view gets forwarded calls. It is assigned only in SetGameStatus and
    /// SetPlayerMode.
    /// </summary>
    private em_UIPlayerMode mMode;

    /// <summary>
    /// Set by OnEnterRoom and OnEnterToRoom, and passed to the take-coin page when the sit-down
    /// button is clicked.
    /// </summary>
    private string mRoomID;

    /// <summary>
    /// Chip total for the current turn. AddTurnChip and the two-argument SetTurnChip add to it; the
    /// one-argument SetTurnChip and SetPlayerTurnChip overwrite it; Clear, ClearTurnChip and
    /// SetTurnChipZero set it to 0.
    /// </summary>
    private long mTurnAllChip = 0;


    // 下注状态
    private int mBetState;


    /// <summary>
    /// Playing flag read by GetAnimationBusy and passed to the views with new-pot values. Clear,
    /// SendPlayerData and ColseState reset it to false; SetState and SetPlayerState set it
    /// directly.
    /// </summary>
    private bool mIsPlaying = false;

    /// <summary>
    /// Stays -1 until OnEnterRoom or OnEnterToRoom stores the chair index. Clear does not reset it,
    /// so it survives a seat being emptied.
    /// </summary>
    private int mChairID = -1;
    /// <summary>
    /// Filled from RoomMember.id when a member enters, and set back to empty by Clear and
    /// ClearPlayer.
    /// </summary>
    private string mID = string.Empty;
    private string mName = string.Empty;

    /// <summary>
    /// Uses the dispatch pattern most methods here follow: Game mode goes to the game view, Watch
    /// mode goes to the watch view, and a null view is skipped without error. The current playing
    /// flag is sent along with the pot value.
    /// </summary>
    public void AnimationNewPot(long iNewPot)
    {

        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.AnimationNewPot(iNewPot, mIsPlaying);
            }

        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.AnimationNewPot(iNewPot, mIsPlaying);
            }
        }
    }

    /// <summary>
    /// Makes the same view call as AnimationNewPot, so the new pot is animated here too.
    /// </summary>
    public void ShowNewPot(long iNewPot)
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.AnimationNewPot(iNewPot, mIsPlaying);
            }
        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.AnimationNewPot(iNewPot, mIsPlaying);
            }
        }
    }

    // Use this for initialization


    void Start()
    {

    }


    /// <summary>
    /// Has the same branches and results as OpenCard.
    /// </summary>
    public Tween SetCardScaleToOrg(bool bOpen, Transform parent, bool needPos = false)
    {
        if (bOpen)
        {
            if (mMode == em_UIPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.OpenCard(true, parent, needPos);
                }
            }
            else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.OpenCard(true, parent, needPos);
                }
            }
        }
        else
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.OpenCard(false, null);
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.OpenCard(false, null);
            }
        }

        return null;
    }

    /// <summary>
    /// When bOpen is true, returns the tween from the view for the current mode, or null if that
    /// view is missing or the mode matches neither branch. When bOpen is false, closes the cards on
    /// both views whatever the mode and returns null. Callers must check for null before chaining
    /// on the result.
    /// </summary>
    public Tween OpenCard(bool bOpen, Transform parent, bool needPos = false)
    {
        if (bOpen)
        {
            if (mMode == em_UIPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.OpenCard(true, parent, needPos);
                }
            }
            else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.OpenCard(true, parent, needPos);
                }
            }
        }
        else
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.OpenCard(false, null);
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.OpenCard(false, null);
            }
        }

        return null;
    }

    /// <summary>
    /// The IsWatcher check only logs an error; the cards are still passed to the view for the
    /// current mode.
    /// </summary>
    public void SetMyHoldInitCard(int[] cards, bool b)
    {
        if (IsWatcher())
        {
            Debug.LogError("该Player是0的玩家:" + mChairID + ":" + mID + ":");
        }
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.SetMyHoldInitCard(cards, b);
            }
        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.SetMyHoldInitCard(cards, b);
            }
        }
    }

    /// <summary>
    /// Passes the manager flag to the view for the current mode; SetIsManager does exactly the
    /// same.
    /// </summary>
    public void SetManager(bool manager)
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.SetManager(manager);
            }
        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.SetManager(manager);
            }
        }
    }

    public void SetIsManager(bool manager)
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.SetManager(manager);
            }
        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.SetManager(manager);
            }
        }
    }

    /// <summary>
    /// Unlike most forwarders here it does not check for null, so the view for the current mode
    /// must be assigned or the call throws.
    /// </summary>
    public void SetStatus(float multiple = 0)
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            mUIGame4PlayerPokerGame.SetStatus(multiple);
        }

        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            mUIGame4PlayerPokerWatch.SetStatus(multiple);
        }
    }

    /// <summary>
    /// Same forwarding as SetStatus, also without a null check.
    /// </summary>
    public void SetPlayerStatus(float multiple = 0)
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            mUIGame4PlayerPokerGame.SetStatus(multiple);
        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            mUIGame4PlayerPokerWatch.SetStatus(multiple);
        }
    }

    /// <summary>
    /// Passes the comparison data and hole cards to ShowStatusNum on the view for the current mode.
    /// </summary>
    public void ShowNumStatus(CmpPlayer rNepCmpPlayer, int[] rHoldCards)
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowStatusNum(rNepCmpPlayer, rHoldCards);
            }
        }

        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowStatusNum(rNepCmpPlayer, rHoldCards);
            }
        }
    }

    /// <summary>
    /// Passes both timer values to the view's SetTime; SetPlayerChips makes the same call.
    /// </summary>
    public void SetNoActionTime(int time, int needTime)
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.SetTime(time, needTime);
            }
        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.SetTime(time, needTime);
            }
        }
    }

    /// <summary>
    /// Returns the seat to its empty state. ColseState has the same body.
    /// </summary>
    public void SendPlayerData(long iTurnJetton)
    {

        // Cleared first, so GetAnimationBusy reports false as soon as the seat starts emptying.
        mIsPlaying = false;

        if (mPokerRootObj != null)
        {
            mPokerRootObj.gameObject.SetActive(false);
        }
        // Game mode offers the invite panel for the empty seat; Watch mode offers the sit-down
        // panel through ShowSitdown, which also sets the marker child from the coin balance.
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mInviteRootObj != null)
            {
                mInviteRootObj.gameObject.SetActive(true);
            }
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(false);
            }


        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mInviteRootObj != null)
            {
                mInviteRootObj.gameObject.SetActive(false);
            }
            if (mSitdownRootObj != null)
            {
                ShowSitdown();
            }

        }


        // ResetData clears both views before Clear wipes this object's ID, name, turn chip and
        // playing flag; the chair ID and room ID are kept.
        ResetData();
        Clear();



        Debug.LogError("iTurnJetton:" + iTurnJetton);
        // Only a positive jetton is shown on the standalone chip, as a FOLD chip with the extra
        // flag set; for example 300 shows a 300 chip, while 0 leaves the widget as it is.
        if (iTurnJetton > 0)
        {
            mPlayerStartUpChip.SetChip(em_ChipType.FOLD, iTurnJetton, true);
        }

        if (mUIGame4PlayerPokerWatch != null)
        {
            mUIGame4PlayerPokerWatch.ClearMyHoldCard();
        }
        // The reference comparison stops the same view from being cleared twice when both fields
        // point at one object. If the watch field is null and the game field is not, they differ,
        // so the game view is cleared.
        if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch)
        {
            mUIGame4PlayerPokerGame.ClearMyHoldCard();
        }

        // The watch view is hidden last, after its hold cards have been cleared.
        if (mUIGame4PlayerPokerWatch != null)
        {
            mUIGame4PlayerPokerWatch.gameObject.SetActive(false);

        }
    }

    /// <summary>
    /// Swaps the two empty-seat panels only when the panel being replaced is active. For example,
    /// isShow true with the invite panel visible hides it and shows the sit-down panel; if the
    /// invite panel is already hidden, nothing changes. ChangeInviteState has the same body.
    /// </summary>
    public void SetInviteState(bool isShow)
    {
        if (isShow)
        {
            if (mInviteRootObj != null)
            {
                if (mInviteRootObj.gameObject.activeSelf)
                {
                    mInviteRootObj.gameObject.SetActive(false);

                    if (mSitdownRootObj != null)
                    {
                        ShowSitdown();
                    }
                }
            }
        }
        else
        {
            if (mSitdownRootObj != null)
            {
                if (mSitdownRootObj.gameObject.activeSelf)
                {
                    mSitdownRootObj.gameObject.SetActive(false);

                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only re-initialises the standalone chip; views and stored fields are left as they are.
    /// </summary>
    public void ResetChipAndCardPoolBtnRoot()
    {
        mPlayerStartUpChip.Init();

    }

    /// <summary>
    /// Resets chip and card display for a new hand without touching the player ID, name, turn chip
    /// total or playing flag. ResetPlayerData has the same body.
    /// </summary>
    public void ClearPlayerData()
    {
        ResetChipAndCardPoolBtnRoot();
        if (mUIGame4PlayerPokerGame != null)
        {
            mUIGame4PlayerPokerGame.ClearMyHoldCard();
        }

        // Skips the watch view when it is the same object as the game view (already cleared above)
        // or when it is unassigned.
        if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame && mUIGame4PlayerPokerWatch != null)
        {

            mUIGame4PlayerPokerWatch.ClearMyHoldCard();
        }

        ResetData();
    }

    /// <summary>
    /// Shows the game view and hides the watch view whatever mMode is, then picks the panels from
    /// the member's bIsSet flag. Both branches call the game view without a null check, so it must
    /// be assigned.
    /// </summary>
    public void SetPlayerData(TexaspokerProto.hisMemberInfo rRoundMemberInfo, bool b)
    {
        if (mUIGame4PlayerPokerWatch != null)
        {
            mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
        }

        if (mUIGame4PlayerPokerGame != null)
        {
            mUIGame4PlayerPokerGame.gameObject.SetActive(true);
        }

        // bIsSet true shows the occupied-seat panel and passes the member data to the game view.
        // False shows the invite panel and clears the game view's player data.
        if (rRoundMemberInfo.bIsSet)
        {
            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(true);
            }
            if (mInviteRootObj != null)
            {
                mInviteRootObj.gameObject.SetActive(false);
            }
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(false);
            }

            mUIGame4PlayerPokerGame.SetPlayerData(rRoundMemberInfo, b);
        }
        else
        {
            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(false);
            }
            if (mInviteRootObj != null)
            {
                mInviteRootObj.gameObject.SetActive(true);
            }
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(false);
            }
            mUIGame4PlayerPokerGame.ClearPlayerData();
        }
    }

    /// <summary>
    /// Same steps as SetPlayerData, with the same requirement that the game view be assigned.
    /// </summary>
    public void SetRoundPlayerData(TexaspokerProto.hisMemberInfo rRoundMemberInfo, bool b)
    {
        if (mUIGame4PlayerPokerWatch != null)
        {
            mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
        }

        if (mUIGame4PlayerPokerGame != null)
        {
            mUIGame4PlayerPokerGame.gameObject.SetActive(true);
        }

        if (rRoundMemberInfo.bIsSet)
        {
            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(true);
            }
            if (mInviteRootObj != null)
            {
                mInviteRootObj.gameObject.SetActive(false);
            }
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(false);
            }

            mUIGame4PlayerPokerGame.SetPlayerData(rRoundMemberInfo, b);
        }
        else
        {
            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(false);
            }
            if (mInviteRootObj != null)
            {
                mInviteRootObj.gameObject.SetActive(true);
            }
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(false);
            }
            mUIGame4PlayerPokerGame.ClearPlayerData();
        }
    }

    /// <summary>
    /// Gets the send-card animation from the view for the current mode and stops it; a missing view
    /// or animation is skipped. ResetSendCardAnimation does the same.
    /// </summary>
    public void StopSendCardAnimation()
    {
        UIGame4SendCardAnimation cSendCardAnimation = GetSendCardAnimation();
        if (cSendCardAnimation != null)
        {
            cSendCardAnimation.StopAnimation();
        }
    }

    public void ResetSendCardAnimation()
    {
        UIGame4SendCardAnimation cSendCardAnimation = GetSendCardAnimation();
        if (cSendCardAnimation != null)
        {
            cSendCardAnimation.StopAnimation();
        }
    }

    /// <summary>
    /// Same body as ShowSitdown. The button is enabled in both branches; only the marker child's
    /// visibility depends on the balance.
    /// </summary>
    public void ShowSitdownChip()
    {
        if (mSitdownRootObj != null)
        {
            mSitdownRootObj.gameObject.SetActive(true);
            // Compares the local coin balance with twice the room minimum. For example, a minimum
            // of 100 gives a threshold of 200: 150 coins hide the marker, while 200 or more show
            // it.
            if (LoginManager.GetInstance().GetLocalUserData().coin < UIGame4Root.GetInstance().GetMinimun() * 2)
            {
                mSitdownButton.enabled = true;
                // Transform.Find returns null when no direct child has that name, and the
                // following .gameObject access would then throw; the sit-down panel needs that
                // child.
                mSitdownRootObj.transform.Find("jiantou").gameObject.SetActive(false);
            }
            else
            {

                mSitdownButton.enabled = true;
                mSitdownRootObj.transform.Find("jiantou").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Returns the view's card pool transform, or null when the view for the current mode is
    /// missing. GetChipPoolTransform makes the same call.
    /// </summary>
    public Transform GetCardPoolTransform()
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                return mUIGame4PlayerPokerGame.GetCardPoolTransform();
            }
        }

        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                return mUIGame4PlayerPokerWatch.GetCardPoolTransform();
            }
        }
        return null;
    }

    /// <summary>
    /// Replaces the turn total instead of adding to it; compare the two-argument SetTurnChip, which
    /// adds.
    /// </summary>
    public void SetTurnChip(long chip)
    {
        Debug.LogError("SetTurnChip：" + chip);
        mTurnAllChip = chip;
    }


    /// <summary>
    /// Resets identity, turn total and playing flag, as Clear does, but not the chair ID, room ID,
    /// mode or bet state.
    /// </summary>
    private void ClearPlayer()
    {
        mID = string.Empty;
        mName = string.Empty;
        mTurnAllChip = 0;
        mIsPlaying = false;
    }

    /// <summary>
    /// Sets the flag directly, as SetPlayerState does; GetIsPlay and IsPlaying read it back.
    /// </summary>
    public void SetState(bool state)
    {
        mIsPlaying = state;
    }

    public bool GetIsPlay()
    {
        return mIsPlaying;
    }

    public bool IsPlaying()
    {
        return mIsPlaying;
    }


    /// <summary>
    /// Sets the turn total to 0; ClearTurnChip does the same. The bet state and the views are not
    /// touched.
    /// </summary>
    public void SetTurnChipZero()
    {
        Debug.LogError("clearTurnChip");
        mTurnAllChip = 0;
    }

    /// <summary>
    /// Passes the chip amount to the view for the current mode after logging it with the chair ID;
    /// UpdatePlayerChip has the same body.
    /// </summary>
    public void SetPlayerChip(long chip)
    {
        Debug.LogError("SetChips:" + GetChairID() + ":" + chip);

        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.SetPlayerChip(chip);
            }
        }

        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.SetPlayerChip(chip);
            }
        }


    }

    /// <summary>
    /// Passes the talk state, text and sprites straight to mTalk; SetTalk is the same.
    /// </summary>
    public void UITalk(bool bState, string content, Sprite[] res)
    {
        mTalk.SetTalkState(bState, content, res);
    }

    public void SetTalk(bool bState, string content, Sprite[] res)
    {
        mTalk.SetTalkState(bState, content, res);
    }

    /// <summary>
    /// The log check is the reverse of SetMyHoldInitCard: here the error is logged when IsWatcher
    /// is false. Either way the call continues to the view without a null check, as in
    /// SetPlayerIsHold.
    /// </summary>
    public void CardAnimationForIsNumMove(int[] SpareCards, bool bOpenNow = false, float moveNum = 0)
    {
        if (!IsWatcher())
        {
            Debug.LogError("该Player不是0的玩家:" + mChairID + ":" + mID + ":");
        }

        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            mUIGame4PlayerPokerGame.CardAnimationForIsNumMove(SpareCards, bOpenNow, moveNum);
        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            mUIGame4PlayerPokerWatch.CardAnimationForIsNumMove(SpareCards, bOpenNow, moveNum);
        }
    }

    /// <summary>
    /// Passes current, won and fee amounts to the view's UpdatePot; UpdatePlayerGold makes the same
    /// call.
    /// </summary>
    public void AddPlayerGold(long cur, long winChips, long fee)
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.UpdatePot(cur, winChips, fee);
            }
        }

        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.UpdatePot(cur, winChips, fee);
            }
        }
    }

    public void UpdatePlayerGold(long cur, long winChips, long fee)
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.UpdatePot(cur, winChips, fee);
            }
        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.UpdatePot(cur, winChips, fee);
            }
        }
    }

    /// <summary>
    /// Reads the chip count from the view for the current mode, and returns 0 when that view is
    /// missing or the mode matches neither branch. GetCurrentChip does the same.
    /// </summary>
    public long GetPlayerChip()
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                return mUIGame4PlayerPokerGame.GetPlayerChip();
            }

        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                return mUIGame4PlayerPokerWatch.GetPlayerChip();
            }
        }
        return 0;
    }

    public long GetCurrentChip()
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                return mUIGame4PlayerPokerGame.GetPlayerChip();
            }
        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                return mUIGame4PlayerPokerWatch.GetPlayerChip();
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns the send-card animation of the view for the current mode, or null;
    /// GetSendCardAnimation is the same and is the one the stop and reset methods use.
    /// </summary>
    public UIGame4SendCardAnimation GetUIGame4SendCardAnimation()
    {

        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                return mUIGame4PlayerPokerGame.GetUIGame4SendCardAnimation();
            }

        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                return mUIGame4PlayerPokerWatch.GetUIGame4SendCardAnimation();
            }
        }


        return null;

    }

    public UIGame4SendCardAnimation GetSendCardAnimation()
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                return mUIGame4PlayerPokerGame.GetUIGame4SendCardAnimation();
            }
        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                return mUIGame4PlayerPokerWatch.GetUIGame4SendCardAnimation();
            }
        }

        return null;
    }


    /// <summary>
    /// GetChairID and GetSeatID both return the stored chair index, which is -1 before the seat has
    /// entered a room.
    /// </summary>
    public int GetChairID()
    {
        return mChairID;
    }

    public int GetSeatID()
    {
        return mChairID;
    }

    /// <summary>
    /// Returns false for every instance; nothing in this class marks a seat as AI.
    /// </summary>
    public bool IsAIPlayer()
    {
        return false;
    }

    /// <summary>
    /// Passes the call to CardEliminateAll on the view for the current mode; EliminateAllCards is
    /// the same.
    /// </summary>
    public void CardEliminateAll()
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.CardEliminateAll();
            }

        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.CardEliminateAll();
            }
        }
    }

    public void EliminateAllCards()
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.CardEliminateAll();
            }
        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.CardEliminateAll();
            }
        }
    }

    /// <summary>
    /// Same body as SitDown, but only SitDown is registered as a button listener in the code shown
    /// here.
    /// </summary>
    void OnToporDown()
    {

        // The room limits come from the stored room-enter response, whose fixRoomPrivate JSON is
        // parsed with JsonUtility into FixRoomTexasInfo on every call.
        SC_CMD_ROOM_ENTER_body lRespRoomEnterBody = LobbyManager.GetInstance().GetRespRoomEnterData();

        //房间信息
        FixRoomTexasInfo lTexasInfo = JsonUtility.FromJson<FixRoomTexasInfo>(lRespRoomEnterBody.roomInfo.fixRoomPrivate);


        // The balance must be at least the room's minGold. For example, with minGold 1000, 800
        // coins show the not-enough-money bubble and stop; 5000 coins continue.
        if (LoginManager.GetInstance().GetLocalUserData().coin < lTexasInfo.minGold)
        {
            UIGame4Root.GetInstance().ShowPopupBubbles(LocManager.GetInstance().GetString(LocConsts.KEY_GAME4_SITDOWN_MONEY_NOT_ENOUGH));
            return;
        }


        Debug.Log("坐下:" + mChairID);

        SoundManager.GetInstance().PlayAudio(AudioType.xs);

        // The whole local balance becomes the upper bound handed to the take-coin page, together
        // with the room's min and max gold.
        long enterCoinMaxValue = LoginManager.GetInstance().GetLocalUserData().coin;

        // Opening the page can return null, or a page without UITakeCoinPage; either case ends the
        // method after the sound has already played.
        GameObject goSendCoinObj = UIManager.OpenUIPage(UIManager.GetTakeCoinPageRes(), false);
        if (goSendCoinObj != null)
        {
            UITakeCoinPage cUITakeCoinPage = goSendCoinObj.GetComponent<UITakeCoinPage>();
            if (cUITakeCoinPage != null)
            {
                // Passes the game ID from the response, this seat's room ID and chair ID, and the
                // literal 1 and true flags, so the page knows which seat is being taken.
                cUITakeCoinPage.SetPageIn(enterCoinMaxValue, lTexasInfo.minGold, lTexasInfo.maxGold, lRespRoomEnterBody.gameid, mRoomID, 1, mChairID, true);
            }
        }
    }

    /// <summary>
    /// Click handler for the sit-down button. It checks that the balance meets the room minimum,
    /// then opens the take-coin page for this chair.
    /// </summary>
    void SitDown()
    {
        SC_CMD_ROOM_ENTER_body lRespRoomEnterBody = LobbyManager.GetInstance().GetRespRoomEnterData();

        //房间信息
        FixRoomTexasInfo lTexasInfo = JsonUtility.FromJson<FixRoomTexasInfo>(lRespRoomEnterBody.roomInfo.fixRoomPrivate);

        if (LoginManager.GetInstance().GetLocalUserData().coin < lTexasInfo.minGold)
        {
            UIGame4Root.GetInstance().ShowPopupBubbles(LocManager.GetInstance().GetString(LocConsts.KEY_GAME4_SITDOWN_MONEY_NOT_ENOUGH));
            return;
        }


        Debug.Log("坐下:" + mChairID);

        SoundManager.GetInstance().PlayAudio(AudioType.xs);

        long enterCoinMaxValue = LoginManager.GetInstance().GetLocalUserData().coin;

        GameObject goSendCoinObj = UIManager.OpenUIPage(UIManager.GetTakeCoinPageRes(), false);
        if (goSendCoinObj != null)
        {
            UITakeCoinPage cUITakeCoinPage = goSendCoinObj.GetComponent<UITakeCoinPage>();
            if (cUITakeCoinPage != null)
            {
                cUITakeCoinPage.SetPageIn(enterCoinMaxValue, lTexasInfo.minGold, lTexasInfo.maxGold, lRespRoomEnterBody.gameid, mRoomID, 1, mChairID, true);
            }
        }
    }

    /// <summary>
    /// Passes the call to HideSendCard on the view for the current mode; HideSendCards is
    /// identical.
    /// </summary>
    public void HideSendCard()
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.HideSendCard();
            }

        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.HideSendCard();
            }
        }
    }

    public void HideSendCards()
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.HideSendCard();
            }
        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.HideSendCard();
            }
        }
    }

    /// <summary>
    /// Called by OnEnterRoom and OnEnterToRoom before new member data is applied, so the previous
    /// hand's chip and cards are cleared first.
    /// </summary>
    public void ResetPlayerData()
    {
        ResetChipAndCardPoolBtnRoot();
        if (mUIGame4PlayerPokerGame != null)
        {
            mUIGame4PlayerPokerGame.ClearMyHoldCard();
        }

        if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame && mUIGame4PlayerPokerWatch != null)
        {

            mUIGame4PlayerPokerWatch.ClearMyHoldCard();
        }

        ResetData();

    }


    /// <summary>
    /// Adds one bet to the turn total and starts the view's chip animation with the new total;
    /// AddTurnChip has the same body.
    /// </summary>
    public void SetTurnChip(em_BET_OPT state, long chip)
    {
        // The seat counts as having no visible view only if neither the game view nor the watch
        // view GameObject is active (activeSelf). In that case the chip is shown on the standalone
        // widget instead.
        bool isWatcher = true;
        if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf == true)
        {
            isWatcher = false;
        }

        if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf == true)
        {
            isWatcher = false;
        }
        // A zero or negative chip never reaches the standalone widget, but it is still added to
        // the total below.
        if (isWatcher && chip > 0)
        {
            mPlayerStartUpChip.SetChip(em_ChipType.FOLD, chip);
        }

        Debug.LogError("AddTurnChip：" + chip);
        // Total before the animation: with 200 already stored and a bet of 300, the view receives
        // 500 together with the bet option.
        mTurnAllChip = mTurnAllChip + chip;
        // The bet option is kept as its integer value so GetBetState and GetBetStatus can return
        // it.
        mBetState = (int)state;
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.Start_ChipFinalToTurn(state, mTurnAllChip);
            }
        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.Start_ChipFinalToTurn(state, mTurnAllChip);
            }
        }
    }

    /// <summary>
    /// Same swap logic as SetInviteState: the replacement panel is shown only if the panel being
    /// hidden was active.
    /// </summary>
    public void ChangeInviteState(bool isShow)
    {
        if (isShow)
        {
            if (mInviteRootObj != null)
            {
                if (mInviteRootObj.gameObject.activeSelf)
                {
                    mInviteRootObj.gameObject.SetActive(false);

                    if (mSitdownRootObj != null)
                    {
                        ShowSitdown();
                    }
                }
            }
        }
        else
        {
            if (mSitdownRootObj != null)
            {
                if (mSitdownRootObj.gameObject.activeSelf)
                {
                    mSitdownRootObj.gameObject.SetActive(false);

                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Passes the time values to the view's SetTime, exactly as SetNoActionTime does.
    /// </summary>
    public void SetPlayerChips(int time, int needTime)
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.SetTime(time, needTime);
            }
        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.SetTime(time, needTime);
            }
        }
    }

    /// <summary>
    /// Same logging and forwarding as SetPlayerChip.
    /// </summary>
    public void UpdatePlayerChip(long chip)
    {
        Debug.LogError("SetChips:" + GetChairID() + ":" + chip);

        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.SetPlayerChip(chip);
            }
        }

        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.SetPlayerChip(chip);
            }
        }


    }

    /// <summary>
    /// Busy only when this seat's own GameObject is active (activeSelf, not activeInHierarchy) and
    /// the playing flag is set. GetAnimationBusyForDeal returns the same value.
    /// </summary>
    public bool GetAnimationBusy()
    {
        bool isBusy = false;
        if (gameObject.activeSelf && mIsPlaying)
        {
            isBusy = true;
        }

        return isBusy;
    }

    /// <summary>
    /// Moves both the standalone chip and the view's turn chip to the pool. MoveChipToPool has the
    /// same body.
    /// </summary>
    public void ChipToPool()
    {
        // The standalone chip moves only when its local Y scale is exactly 1f; any other scale,
        // for example 0 after it has been hidden, skips that move.
        if (mPlayerStartUpChip.transform.localScale.y == 1f)
        {
            mPlayerStartUpChip.MoveToPool();
        }
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ChipTurnToPool();
            }
        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ChipTurnToPool();
            }
        }
    }

    public void MoveChipToPool()
    {
        if (mPlayerStartUpChip.transform.localScale.y == 1f)
        {
            mPlayerStartUpChip.MoveToPool();
        }
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ChipTurnToPool();
            }
        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ChipTurnToPool();
            }
        }
    }


    /// <summary>
    /// Shows the sit-down panel and keeps the button enabled. The marker child is hidden when the
    /// balance is below twice the room minimum and shown otherwise.
    /// </summary>
    public void ShowSitdown()
    {
        if (mSitdownRootObj != null)
        {
            mSitdownRootObj.gameObject.SetActive(true);
            // Same threshold as ShowSitdownChip: a minimum of 50 makes 100 coins the point where
            // the marker appears.
            if (LoginManager.GetInstance().GetLocalUserData().coin < UIGame4Root.GetInstance().GetMinimun() * 2)
            {
                mSitdownButton.enabled = true;
                mSitdownRootObj.transform.Find("jiantou").gameObject.SetActive(false);
            }
            else
            {

                mSitdownButton.enabled = true;
                mSitdownRootObj.transform.Find("jiantou").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Resets identity, turn total and playing flag. SetGameStatus, SetPlayerMode, SendPlayerData
    /// and ColseState call it, which is why member data must be applied after the mode is set.
    /// </summary>
    private void Clear()
    {
        mID = string.Empty;
        mName = string.Empty;
        mTurnAllChip = 0;
        mIsPlaying = false;
    }

    public void SetPlayerState(bool state)
    {
        mIsPlaying = state;
    }

    /// <summary>
    /// True whenever the two view fields do not reference the same object, including when only one
    /// of them is null. IsOwner gives the same result.
    /// </summary>
    public bool IsWatcher()
    {

        if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Calls the view's HideTime with true; ShowPlayTime makes the same call.
    /// </summary>
    public void ShowTime()
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.HideTime(true);
            }

        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.HideTime(true);
            }
        }
    }

    public void ShowPlayTime()
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.HideTime(true);
            }
        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.HideTime(true);
            }
        }
    }

    /// <summary>
    /// Sets only the turn total to 0.
    /// </summary>
    public void ClearTurnChip()
    {
        Debug.LogError("clearTurnChip");
        mTurnAllChip = 0;
    }

    /// <summary>
    /// Resets both views whatever the mode, skipping unassigned ones. A shared object is reset
    /// twice, since there is no equality check here.
    /// </summary>
    public void ResetData()
    {
        if (mUIGame4PlayerPokerGame != null)
        {
            mUIGame4PlayerPokerGame.ResetData();
        }
        if (mUIGame4PlayerPokerWatch != null)
        {
            mUIGame4PlayerPokerWatch.ResetData();
        }
    }

    /// <summary>
    /// Calls ResetData, not ClearMyHoldCard, on both views, so it has the same effect as ResetData.
    /// </summary>
    public void ClearMyHoldCard()
    {
        if (mUIGame4PlayerPokerGame != null)
        {
            mUIGame4PlayerPokerGame.ResetData();
        }

        if (mUIGame4PlayerPokerWatch != null)
        {
            mUIGame4PlayerPokerWatch.ResetData();
        }

    }

    void shotAutoRemove()
    {

    }

    /// <summary>
    /// Passes the call to OpenMyCardAnimation on the view for the current mode; HideSelect makes
    /// the same call.
    /// </summary>
    public void OpenMyCardAnimation()
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.OpenMyCardAnimation();
            }

        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.OpenMyCardAnimation();
            }
        }
    }

    /// <summary>
    /// Passes the call to ClearTips on the view for the current mode; ShowActorHoldCards makes the
    /// same call.
    /// </summary>
    public void ClearTips()
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ClearTips();
            }
        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ClearTips();
            }
        }
    }


    /// <summary>
    /// GetTurnChip and GetAllTurnChip both return the stored turn total.
    /// </summary>
    public long GetTurnChip()
    {
        return mTurnAllChip;
    }

    public long GetAllTurnChip()
    {
        return mTurnAllChip;
    }

    /// <summary>
    /// Listener for the invite button. It only plays the click sound and writes a log line;
    /// OnInviteClick has the same body.
    /// </summary>
    void OnViteButtonClick()
    {
        SoundManager.GetInstance().PlayAudio(AudioType.xs);
        Debug.Log("邀请好友");
    }

    void OnInviteClick()
    {
        SoundManager.GetInstance().PlayAudio(AudioType.xs);
        Debug.Log("邀请好友");
    }

    /// <summary>
    /// Passes the comparison data and cards to the view's ShowStatusNum, the same call
    /// ShowNumStatus makes.
    /// </summary>
    public void SetMyHoldCard(CmpPlayer rNepCmpPlayer, int[] cards)
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowStatusNum(rNepCmpPlayer, cards);
            }

        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowStatusNum(rNepCmpPlayer, cards);
            }
        }
    }

    /// <summary>
    /// Returns the view's card pool transform, the same call GetCardPoolTransform makes, or null.
    /// </summary>
    public Transform GetChipPoolTransform()
    {

        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                return mUIGame4PlayerPokerGame.GetCardPoolTransform();
            }

        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                return mUIGame4PlayerPokerWatch.GetCardPoolTransform();
            }
        }
        return null;

    }

    /// <summary>
    /// Same steps as the two-argument SetTurnChip: show the chip on the standalone widget if no
    /// view is active and the chip is positive, add it to the total, store the bet option, then
    /// animate with the total. For example, bets of 100 and 250 pass 100 and then 350.
    /// </summary>
    public void AddTurnChip(em_BET_OPT state, long chip)
    {
        bool isWatcher = true;
        if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf == true)
        {
            isWatcher = false;
        }

        if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf == true)
        {
            isWatcher = false;
        }
        if (isWatcher && chip > 0)
        {
            mPlayerStartUpChip.SetChip(em_ChipType.FOLD, chip);
        }

        Debug.LogError("AddTurnChip：" + chip);
        mTurnAllChip = mTurnAllChip + chip;
        mBetState = (int)state;
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.Start_ChipFinalToTurn(state, mTurnAllChip);
            }
        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.Start_ChipFinalToTurn(state, mTurnAllChip);
            }
        }
    }

    /// <summary>
    /// Runs only in Game mode and only when the two view fields reference different objects;
    /// otherwise the call is dropped. The game view must then be assigned, as it is called without
    /// a null check.
    /// </summary>
    public void SetActiveUserProp(string propIndex, float fX)
    {
        if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch && mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            mUIGame4PlayerPokerGame.SetScoreState(propIndex, fX);
        }
    }

    /// <summary>
    /// Returns false for every instance.
    /// </summary>
    public bool GetIsActive()
    {
        return false;
    }

    /// <summary>
    /// Logs when IsWatcher is true, like SetMyHoldInitCard, and then makes the same
    /// SetMyHoldInitCard call on the view for the current mode.
    /// </summary>
    public void CardAnimationForNoMove(int[] SpareCards, bool bOpenNow)
    {
        if (IsWatcher())
        {
            Debug.LogError("该Player是0的玩家:" + mChairID + ":" + mID + ":");
        }

        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.SetMyHoldInitCard(SpareCards, bOpenNow);
            }
        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.SetMyHoldInitCard(SpareCards, bOpenNow);
            }
        }
    }

    /// <summary>
    /// Overwrites the turn total, like the one-argument SetTurnChip.
    /// </summary>
    public void SetPlayerTurnChip(long iTurnAllChip)
    {
        Debug.LogError("SetTurnChip：" + iTurnAllChip);
        mTurnAllChip = iTurnAllChip;
    }

    /// <summary>
    /// Same reference test as IsWatcher.
    /// </summary>
    public bool IsOwner()
    {
        if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// GetName and GetPlayerName both return the stored name, which is empty until a member enters
    /// and after Clear.
    /// </summary>
    public string GetName()
    {
        return mName;
    }

    public string GetPlayerName()
    {
        return mName;
    }

    public void HideSelect()
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.OpenMyCardAnimation();
            }

        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.OpenMyCardAnimation();
            }
        }
    }

    public void ShowActorHoldCards()
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ClearTips();
            }

        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ClearTips();
            }
        }
    }

    /// <summary>
    /// Passes the pot comparison result to the view for the current mode; ShowPotResult is
    /// identical.
    /// </summary>
    public void ShowPotCmpRes(TexaspokerProto.PotCmpRes potCmpRes)
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowPotCmpRes(potCmpRes);
            }
        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowPotCmpRes(potCmpRes);
            }
        }
    }

    public void ShowPotResult(TexaspokerProto.PotCmpRes potCmpRes)
    {
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowPotCmpRes(potCmpRes);
            }
        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowPotCmpRes(potCmpRes);
            }
        }
    }

    /// <summary>
    /// Unity calls this whenever the component becomes enabled and active, including through
    /// SetActive(true) in SetGameStatus. OnDisable removes the same listeners, so each
    /// enable/disable cycle registers them once.
    /// </summary>
    private void OnEnable()
    {
        if (mInviteButton != null)
        {
            mInviteButton.onClick.AddListener(OnViteButtonClick);

        }
        if (mSitdownButton != null)
        {
            mSitdownButton.onClick.AddListener(SitDown);

        }
    }

    /// <summary>
    /// Re-initialises the standalone chip, as ResetChipAndCardPoolBtnRoot does.
    /// </summary>
    public void ResetChipPool()
    {
        mPlayerStartUpChip.Init();
    }

    /// <summary>
    /// GetID and GetPlayerID both return the stored member ID.
    /// </summary>
    public string GetID()
    {
        return mID;
    }

    public string GetPlayerID()
    {
        return mID;
    }

    /// <summary>
    /// Sets the mode and turns the seat on or off. SetPlayerMode is identical.
    /// </summary>
    public void SetGameStatus(em_UIPlayerMode eMode, bool bActive)
    {
        // Clear runs before the mode changes, so any member ID, name, turn total and playing flag
        // from before are dropped; the chair ID, room ID and bet state stay.
        Clear();
        mMode = eMode;

        // Activating or deactivating this GameObject fires OnEnable or OnDisable, which adds or
        // removes the button listeners.
        gameObject.SetActive(bActive);
    }

    public void SetPlayerMode(em_UIPlayerMode eMode, bool bActive)
    {
        Clear();
        mMode = eMode;

        gameObject.SetActive(bActive);
    }



    /// <summary>
    /// GetBetState and GetBetStatus both return the stored integer bet option.
    /// </summary>
    public int GetBetState()
    {
        return mBetState;
    }

    public int GetBetStatus()
    {
        return mBetState;
    }

    /// <summary>
    /// SetBetState and SetBetStatus both store the value as given; nothing checks it against the
    /// bet option range.
    /// </summary>
    public void SetBetState(int dBetState)
    {
        mBetState = dBetState;
    }

    public void SetBetStatus(int dBetState)
    {
        mBetState = dBetState;
    }

    /// <summary>
    /// ResetBetState and ClearBetState both set the bet state to 0; Clear does not touch it.
    /// </summary>
    public void ResetBetState()
    {
        mBetState = 0;
    }

    public void ClearBetState()
    {
        mBetState = 0;
    }



    /// <summary>
    /// Removes both button listeners, the same work OnDisable does.
    /// </summary>
    void InitEvent()
    {
        if (mInviteButton != null)
        {
            mInviteButton.onClick.RemoveListener(OnViteButtonClick);

        }
        if (mSitdownButton != null)
        {
            mSitdownButton.onClick.RemoveListener(SitDown);

        }


    }


    /// <summary>
    /// Drops the serialized references to the views, panels and buttons, as OnDestroy does; any
    /// method that forwards to a view afterwards either skips it or throws where there is no null
    /// check.
    /// </summary>
    void ClearRef()
    {
        mUIGame4PlayerPokerGame = null;
        mUIGame4PlayerPokerWatch = null;
        mPokerRootObj = null;
        mInviteRootObj = null;
        mSitdownRootObj = null;
        mInviteButton = null;
        mSitdownButton = null;
    }


    /// <summary>
    /// Empties the seat in the same order as SendPlayerData: panels by mode, ResetData, Clear,
    /// optional FOLD chip for a positive jetton, hold cards cleared, watch view hidden.
    /// </summary>
    public void ColseState(long iTurnJetton)
    {
        mIsPlaying = false;
        if (mPokerRootObj != null)
        {
            mPokerRootObj.gameObject.SetActive(false);
        }
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            if (mInviteRootObj != null)
            {
                mInviteRootObj.gameObject.SetActive(true);
            }
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(false);
            }


        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            if (mInviteRootObj != null)
            {
                mInviteRootObj.gameObject.SetActive(false);
            }
            if (mSitdownRootObj != null)
            {
                ShowSitdown();
            }

        }


        ResetData();
        Clear();



        Debug.LogError("iTurnJetton:" + iTurnJetton);
        if (iTurnJetton > 0)
        {
            mPlayerStartUpChip.SetChip(em_ChipType.FOLD, iTurnJetton, true);
        }

        if (mUIGame4PlayerPokerWatch != null)
        {
            mUIGame4PlayerPokerWatch.ClearMyHoldCard();
        }
        if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch)
        {
            mUIGame4PlayerPokerGame.ClearMyHoldCard();
        }

        if (mUIGame4PlayerPokerWatch != null)
        {
            mUIGame4PlayerPokerWatch.gameObject.SetActive(false);

        }
    }

    /// <summary>
    /// Same body as OnEnterRoom: stores the chair and room, resets chip and cards, then builds the
    /// seat from the member or shows the empty-seat panels.
    /// </summary>
    public void OnEnterToRoom(ClientProto.RoomMember RoomMember, int iChairID, string iRoomID)
    {
        // Chair and room are stored before anything else, so a null member still leaves the seat
        // with its index and room for a later sit-down.
        mChairID = iChairID;
        mRoomID = iRoomID;

        //  做一些初始化
        ResetPlayerData();

        // With a member, the occupied panel is shown, the view matching mMode is activated and
        // given the member, and the other view is hidden; if mMode matches neither branch, both
        // views keep their active state.
        if (RoomMember != null)
        {
            mID = RoomMember.id;
            mName = RoomMember.name;

            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(true);
            }
            if (mInviteRootObj != null)
            {
                mInviteRootObj.gameObject.SetActive(false);
            }
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(false);
            }
            if (mMode == em_UIPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                }
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.gameObject.SetActive(true);
                    mUIGame4PlayerPokerGame.SetPlayerData(RoomMember);
                }


            }
            else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                }
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.gameObject.SetActive(true);
                    mUIGame4PlayerPokerWatch.SetPlayerData(RoomMember);
                }


            }
        }
        else
        {
            // Without a member, the game view is activated and the watch view hidden whatever the
            // mode; the mode only decides whether the invite panel (Game) or sit-down panel
            // (Watch) is shown.
            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(false);
            }
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.gameObject.SetActive(true);
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }

            if (mMode == em_UIPlayerMode.enPlayerMode_Game)
            {
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(true);
                }
                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }


            }
            else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
            {
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                }
                if (mSitdownRootObj != null)
                {
                    ShowSitdown();
                }

            }
        }
    }

    /// <summary>
    /// Fills a seat when a room is entered. mMode must already be set, because it picks the view
    /// that gets the member and the panel shown for an empty seat. A later SetGameStatus would
    /// clear the ID and name stored here.
    /// </summary>
    public void OnEnterRoom(ClientProto.RoomMember RoomMember, int iChairID, string iRoomID)
    {
        mChairID = iChairID;
        mRoomID = iRoomID;

        ResetPlayerData();

        // RoomMember.id and name are stored only on this path; a null member leaves them as
        // ResetPlayerData found them, since ResetPlayerData does not clear them.
        if (RoomMember != null)
        {
            mID = RoomMember.id;
            mName = RoomMember.name;

            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(true);
            }
            if (mInviteRootObj != null)
            {
                mInviteRootObj.gameObject.SetActive(false);
            }
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(false);
            }
            if (mMode == em_UIPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                }
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.gameObject.SetActive(true);
                    mUIGame4PlayerPokerGame.SetPlayerData(RoomMember);
                }
            }
            else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                }
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.gameObject.SetActive(true);
                    mUIGame4PlayerPokerWatch.SetPlayerData(RoomMember);
                }
            }
        }
        else
        {
            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(false);
            }
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.gameObject.SetActive(true);
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }

            if (mMode == em_UIPlayerMode.enPlayerMode_Game)
            {
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(true);
                }
                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
            }
            else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
            {
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                }
                if (mSitdownRootObj != null)
                {
                    ShowSitdown();
                }
            }
        }
    }

    /// <summary>
    /// Removes the listeners that OnEnable added, so a later re-enable does not stack a second copy
    /// of each.
    /// </summary>
    private void OnDisable()
    {
        if (mInviteButton != null)
        {
            mInviteButton.onClick.RemoveListener(OnViteButtonClick);

        }
        if (mSitdownButton != null)
        {
            mSitdownButton.onClick.RemoveListener(SitDown);

        }
    }

    /// <summary>
    /// Unity calls this when the component is destroyed. The same fields are released as in
    /// ClearRef; mTalk and mPlayerStartUpChip keep their references.
    /// </summary>
    private void OnDestroy()
    {
        mUIGame4PlayerPokerGame = null;
        mUIGame4PlayerPokerWatch = null;
        mPokerRootObj = null;
        mInviteRootObj = null;
        mSitdownRootObj = null;
        mInviteButton = null;
        mSitdownButton = null;
    }

    /// <summary>
    /// Same test as GetAnimationBusy: the seat's own GameObject is active and the playing flag is
    /// true.
    /// </summary>
    public bool GetAnimationBusyForDeal()
    {
        bool isBusy = false;
        if (gameObject.activeSelf && mIsPlaying)
        {
            isBusy = true;
        }

        return isBusy;
    }

    /// <summary>
    /// Adds the same listeners as OnEnable. If they are already registered, each button gets a
    /// second entry and its handler runs twice per click, so call it only when they have been
    /// removed.
    /// </summary>
    private void SetEvent()
    {
        if (mInviteButton != null)
        {
            mInviteButton.onClick.AddListener(OnViteButtonClick);

        }
        if (mSitdownButton != null)
        {
            mSitdownButton.onClick.AddListener(SitDown);

        }
    }

    /// <summary>
    /// Runs only in Game mode with two distinct view objects, passing the content and seconds to
    /// the game view's SetScoreState; otherwise nothing happens.
    /// </summary>
    public void SetScoreStatus(string content, float fSecs)
    {
        if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch && mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            mUIGame4PlayerPokerGame.SetScoreState(content, fSecs);
        }
    }

    /// <summary>
    /// Same body as CardAnimationForIsNumMove: logs when IsWatcher is false, then forwards to the
    /// view for the current mode without a null check.
    /// </summary>
    public void SetPlayerIsHold(int[] SpareCards, bool bOpenNow = false, float moveNum = 0)
    {
        if (!IsWatcher())
        {
            Debug.LogError("该Player不是0的玩家:" + mChairID + ":" + mID + ":");
        }
        if (mMode == em_UIPlayerMode.enPlayerMode_Game)
        {
            mUIGame4PlayerPokerGame.CardAnimationForIsNumMove(SpareCards, bOpenNow, moveNum);
        }
        else if (mMode == em_UIPlayerMode.enPlayerMode_Watch)
        {
            mUIGame4PlayerPokerWatch.CardAnimationForIsNumMove(SpareCards, bOpenNow, moveNum);
        }
    }

}
