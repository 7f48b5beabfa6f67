/*
 * Drives the display of one seat at a poker table: avatar, nickname, chip count, dealer marker,
 * countdown, bet chips, result effect, and three image arrays of cards (mOpenPokerArray,
 * mUnOpenPokerArray, mOpenPokerMaskArray). InitMember or SetPlayerData(RoomMember) fills a live
 * seat and keeps the RoomMember. SetChips and SetPlayerChip write to it, and GetChips,
 * GetPlayerChip and GetMemberId read it. Replay records go through SetHistoryMember or
 * SetPlayerData(hisMemberInfo). SetCardTypeText can delay the card-type and fee label: it stores
 * the text and a Time.time deadline, and Update writes the text once that deadline passes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static LMNetIOCPGameCommProtoResolveExpand;
using static ProtoTable;
using TexaspokerProto;

public class UIGame4PlayerPoker : MonoBehaviour
{
    /// <summary>
    /// 牌灰度颜色
    /// </summary>
    private Color mColorCardGray = new Color(0.49019608f, 0.49019608f, 0.49019608f, 1f);

    /// <summary>
    /// 牌白色颜色
    /// </summary>
    private Color mColorCardWhite = new Color(1f, 1f, 1f, 1f);

    /// <summary>
    /// 头像灰度颜色
    /// </summary>
    private Color mColorHeadGray = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);

    /// <summary>
    /// Text waiting to be shown on mCardTypeAndFee. SetCardTypeText or SetScoreState stores it when
    /// called with a positive delay, and Update copies it to the label when mCardTypeAndFeeShowTime
    /// passes.
    /// </summary>
    private string mCardTypeAndFeeShowStr = string.Empty;

    /// <summary>
    /// Time.time after which the pending text is shown; -1 means nothing is pending. For example, a
    /// delay of 1.5 at Time.time 10 stores 11.5, and the first frame after 11.5 writes the text.
    /// The reset methods set it back to -1 so a stale pending text cannot overwrite a label they
    /// just cleared.
    /// </summary>
    private float mCardTypeAndFeeShowTime = -1f;

    /// <summary>
    /// Realtime stamp taken when the isTest toggle fires. Update keeps logging the Poker0 and
    /// Poker1 transforms while less than 0.7 seconds have passed since then.
    /// </summary>
    public float testStartTime = -1f;

    /// <summary>
    /// 庄家标示的初始位置
    /// </summary>
    private Vector3 mInitPos = Vector3.zero;

    /// <summary>
    /// 头像
    /// </summary>
    [SerializeField]
    private Image mHeadImage;

    /// <summary>
    /// 昵称
    /// </summary>
    [SerializeField]
    private Text mNickName;

    /// <summary>
    /// 牌型和服务费
    /// </summary>
    [SerializeField]
    private Text mCardTypeAndFee;

    /// <summary>
    /// 庄家标示
    /// </summary>
    [SerializeField]
    private Image mZhangJiaImage;

    /// <summary>
    /// 等待
    /// </summary>
    [SerializeField]
    private GameObject mWaitText;

    /// <summary>
    /// 筹码
    /// </summary>
    [SerializeField]
    private Text mChipsText;

    /// <summary>
    /// 计时器
    /// </summary>
    [SerializeField]
    private UIGame4PlayerTimeCutdown mTimeCutdown;

    /// <summary>
    /// 手牌显示牌背
    /// </summary>
    [SerializeField]
    private GameObject mHandCardRoot;

    /// <summary>
    /// 别人的手牌
    /// </summary>
    [SerializeField]
    private Image[] mOpenPokerArray;

    /// <summary>
    /// 自己的手牌
    /// </summary>
    [SerializeField]
    private Image[] mUnOpenPokerArray;

    /// <summary>
    /// 用于结算时展示输赢牌
    /// </summary>
    [SerializeField]
    private Image[] mOpenPokerMaskArray;

    /// <summary>
    /// 头像点击按钮
    /// </summary>
    [SerializeField]
    private Button mHeadButton;

    /// <summary>
    /// 结算特效
    /// </summary>
    [SerializeField]
    private UIGame4PlayerResult mPlayerResult;

    /// <summary>
    /// 手牌动画
    /// </summary>
    [SerializeField]
    private Animator mAnimator;

    /// <summary>
    /// 手牌移动目标
    /// </summary>
    [SerializeField]
    private Transform mTargetTransform;

    /// <summary>
    /// 筹码动画。
    /// </summary>
    [SerializeField]
    private UIGame4PlayerChip mPlayerChip;

    /// <summary>
    /// 获得筹码的动画。
    /// </summary>
    [SerializeField]
    private UIGame4GetChipsAnimation mGetChipsAnimation;

    /// <summary>
    /// Card-dealing animation for this seat. GetSendCardAnimation and GetUIGame4SendCardAnimation
    /// return it, ResetSeat and ClearMyHoldCard call its lhd, and HideSendCard stops it. None of
    /// these paths null-check it.
    /// </summary>
    [SerializeField]
    private UIGame4SendCardAnimation mSendCardAnimation;

    /// <summary>
    /// 角色信息（相关）
    /// </summary>
    private ClientProto.RoomMember mRoomMember;

    /// <summary>
    /// Inspector toggle. Update consumes it on the next frame and resets it to false, so the test
    /// run fires once per toggle.
    /// </summary>
    public bool isTest = false;

    /// <summary>
    /// Chip amount shown through SetChipsText when the isTest toggle fires.
    /// </summary>
    public int testChips;

    /// <summary>
    /// 设置明牌
    /// </summary>
    /// <param name="cards">牌</param>
    /// <param name="isCardArrange">播放整牌动画</param>
    /// <param name="delayTime">整牌动画播放时间</param>
    public void ShowOpenCards(int[] cards, bool isCardArrange = false, float delayTime = 0)
    {
        // Showing cards means the seat is active again, so the avatar is restored from grey first.
        SetHeadGray(false);
        // Only slots with a matching entry in cards get a new sprite. Extra slots keep their
        // previous sprite and are not activated here. A null cards array throws.
        for (int i = 0; i < mOpenPokerArray.Length; i++)
        {
            if (i < cards.Length)
            {
                mOpenPokerArray[i].sprite = om.lgm(cards[i]);
            }
        }
        // The arrange step needs both the flag and a hand-card root. ShowHandCards then reveals
        // the mUnOpenPokerArray images and hides the masks.
        if (mHandCardRoot != null && isCardArrange)
        {
            ShowHandCards(delayTime);
        }
    }

    /// <summary>
    /// 设置明牌
    /// </summary>
    /// <param name="cards">牌</param>
    /// <param name="isCardArrange">播放整牌动画</param>
    /// <param name="delayTime">整牌动画播放时间</param>
    public void CardAnimationForIsNumMove(int[] cards, bool isCardArrange = false, float delayTime = 0)
    {
        // Same steps as ShowOpenCards: un-gray the avatar, assign the sprite returned by om.lgm
        // for each available card, and optionally call ShowHandCards.
        SetHeadGray(false);
        for (int i = 0; i < mOpenPokerArray.Length; i++)
        {
            if (i < cards.Length)
            {
                mOpenPokerArray[i].sprite = om.lgm(cards[i]);
            }
        }
        if (mHandCardRoot != null && isCardArrange)
        {
            ShowHandCards(delayTime);
        }
    }

    private void UpdateTestCards()
    {
        // Runs the same per-frame steps as Update: it applies a pending label text, then handles
        // the isTest toggle and logging.
        if (mCardTypeAndFeeShowTime > 0 && Time.time > mCardTypeAndFeeShowTime)
        {
            mCardTypeAndFeeShowTime = -1;
            mCardTypeAndFee.text = mCardTypeAndFeeShowStr;
        }
        if (isTest)
        {
            isTest = false;
            SetChipsText(testChips);
            testStartTime = Time.realtimeSinceStartup;
            for (int i = 0; i < mOpenPokerArray.Length; i++)
            {
                mOpenPokerArray[i].gameObject.SetActive(true);
            }
            Animator tmpAnimator = mHandCardRoot.GetComponent<Animator>();
            if (tmpAnimator != null)
            {
                tmpAnimator.Play("chuxian", 0, 0f);
            }
            Transform tmpTransform = mHandCardRoot.transform.Find("Poker0");
            Debug.LogError("chuxian:" + tmpTransform.transform.localPosition.x + ":" + tmpTransform.transform.localPosition.y + ":" + tmpTransform.transform.localScale.x + ":" + tmpTransform.transform.localScale.y + ":" + (Time.realtimeSinceStartup - testStartTime));
            tmpTransform = mHandCardRoot.transform.Find("Poker1");
            Debug.LogError("chuxian2:" + tmpTransform.transform.localPosition.x + ":" + tmpTransform.transform.localPosition.y + ":" + tmpTransform.transform.localScale.x + ":" + tmpTransform.transform.localScale.y + ":" + (Time.realtimeSinceStartup - testStartTime));
        }
        else if ((Time.realtimeSinceStartup - testStartTime) < 0.7f)
        {
            Transform tmpTransform = mHandCardRoot.transform.Find("Poker0");
            Debug.LogError("chuxian:" + tmpTransform.transform.localPosition.x + ":" + tmpTransform.transform.localPosition.y + ":" + tmpTransform.transform.localScale.x + ":" + tmpTransform.transform.localScale.y + ":" + (Time.realtimeSinceStartup - testStartTime));
            tmpTransform = mHandCardRoot.transform.Find("Poker1");
            Debug.LogError("chuxian2:" + tmpTransform.transform.localPosition.x + ":" + tmpTransform.transform.localPosition.y + ":" + tmpTransform.transform.localScale.x + ":" + tmpTransform.transform.localScale.y + ":" + (Time.realtimeSinceStartup - testStartTime));
        }
    }

    private void Update()
    {
        // Applies delayed label text. The check against a positive deadline skips the -1 "nothing
        // pending" state. Resetting the deadline to -1 makes the text apply once rather than every
        // frame.
        if (mCardTypeAndFeeShowTime > 0 && Time.time > mCardTypeAndFeeShowTime)
        {
            mCardTypeAndFeeShowTime = -1;
            mCardTypeAndFee.text = mCardTypeAndFeeShowStr;
        }
        // One-shot test path. It shows testChips, activates every open card, restarts the chuxian
        // state on the hand-card root's Animator, and logs the position and scale of the Poker0
        // and Poker1 children. Those children must exist under mHandCardRoot.
        if (isTest)
        {
            isTest = false;
            SetChipsText(testChips);
            testStartTime = Time.realtimeSinceStartup;
            for (int i = 0; i < mOpenPokerArray.Length; i++)
            {
                mOpenPokerArray[i].gameObject.SetActive(true);
            }
            Animator tmpAnimator = mHandCardRoot.GetComponent<Animator>();
            if (tmpAnimator != null)
            {
                tmpAnimator.Play("chuxian", 0, 0f);
            }
            Transform tmpTransform = mHandCardRoot.transform.Find("Poker0");
            Debug.LogError("chuxian:" + tmpTransform.transform.localPosition.x + ":" + tmpTransform.transform.localPosition.y + ":" + tmpTransform.transform.localScale.x + ":" + tmpTransform.transform.localScale.y + ":" + (Time.realtimeSinceStartup - testStartTime));
            tmpTransform = mHandCardRoot.transform.Find("Poker1");
            Debug.LogError("chuxian2:" + tmpTransform.transform.localPosition.x + ":" + tmpTransform.transform.localPosition.y + ":" + tmpTransform.transform.localScale.x + ":" + tmpTransform.transform.localScale.y + ":" + (Time.realtimeSinceStartup - testStartTime));
        }
        else if ((Time.realtimeSinceStartup - testStartTime) < 0.7f)
        {
            Transform tmpTransform = mHandCardRoot.transform.Find("Poker0");
            Debug.LogError("chuxian:" + tmpTransform.transform.localPosition.x + ":" + tmpTransform.transform.localPosition.y + ":" + tmpTransform.transform.localScale.x + ":" + tmpTransform.transform.localScale.y + ":" + (Time.realtimeSinceStartup - testStartTime));
            tmpTransform = mHandCardRoot.transform.Find("Poker1");
            Debug.LogError("chuxian2:" + tmpTransform.transform.localPosition.x + ":" + tmpTransform.transform.localPosition.y + ":" + tmpTransform.transform.localScale.x + ":" + tmpTransform.transform.localScale.y + ":" + (Time.realtimeSinceStartup - testStartTime));
        }
    }

    /// <summary>
    /// Same as the OnDisable body. It detaches OnHeadClick from the avatar button if the button is
    /// assigned.
    /// </summary>
    private void RemoveHeadListener()
    {
        if (mHeadButton != null)
        {
            mHeadButton.onClick.RemoveListener(OnHeadClick);
        }
    }

    /// <summary>
    /// Same as the OnEnable body. It attaches OnHeadClick to the avatar button if the button is
    /// assigned.
    /// </summary>
    private void AddHeadListener()
    {
        if (mHeadButton != null)
        {
            mHeadButton.onClick.AddListener(OnHeadClick);
        }
    }

    /// <summary>
    /// Pairs with OnEnable. Removing the listener on every disable stops repeated enable/disable
    /// cycles from stacking duplicate OnHeadClick calls on one click.
    /// </summary>
    private void OnDisable()
    {
        if (mHeadButton != null)
        {
            mHeadButton.onClick.RemoveListener(OnHeadClick);
        }
    }

    /// <summary>
    /// Adds the click handler each time the component becomes active. OnDisable removes it, so the
    /// button holds at most one copy while the component is enabled.
    /// </summary>
    private void OnEnable()
    {
        if (mHeadButton != null)
        {
            mHeadButton.onClick.AddListener(OnHeadClick);
        }
    }

    /// <summary>
    /// 设置头像灰色
    /// </summary>
    /// <param name="gray">是否置灰</param>
    public void GrayHead(bool gray)
    {
        // Thin wrapper so callers can tint the avatar. SetHeadGray is private.
        SetHeadGray(gray);
    }

    private void OnDestroy()
    {
        // Drops every serialized reference when the component is destroyed. Any method called
        // afterwards that touches these fields throws.
        this.mHeadImage = null;
        this.mZhangJiaImage = null;
        this.mChipsText = null;
        this.mTimeCutdown = null;
        this.mHandCardRoot = null;
        this.mOpenPokerArray = null;
        this.mUnOpenPokerArray = null;
        this.mOpenPokerMaskArray = null;
        this.mHeadButton = null;
        this.mPlayerResult = null;
        this.mAnimator = null;
        this.mTargetTransform = null;
        this.mPlayerChip = null;
        this.mGetChipsAnimation = null;
    }

    /// <summary>
    /// 开始游戏时重置座位显示（手牌显示牌背，无牌型，服务费无）
    /// </summary>
    public void ResetSeat()
    {
        // Disables the seat Animator so the kaipaifanpai open-card animation no longer drives the
        // card images being reset. PlayOpenCardAnimation re-enables it.
        if (mAnimator != null)
        {
            mAnimator.enabled = false;
        }
        // The card-back sprite is loaded from Resources on every reset. If the asset is missing,
        // the "as Sprite" cast yields null and the images get no sprite.
        Sprite poker = Resources.Load("Poker/card_back", typeof(Sprite)) as Sprite;
        for (int i = 0; i < mOpenPokerArray.Length; i++)
        {
            mOpenPokerArray[i].sprite = poker;
            mOpenPokerArray[i].gameObject.SetActive(false);
            // Restores white in case GrayHandCards, FoldGray or MarkBestCards tinted these images
            // in the previous hand.
            mOpenPokerArray[i].color = mColorCardWhite;
        }
        // Cancels any delayed label text so Update does not repaint the label after it is cleared
        // below.
        mCardTypeAndFeeShowTime = -1;
        if (mCardTypeAndFee != null)
        {
            mCardTypeAndFee.text = string.Empty;
        }
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            mUnOpenPokerArray[i].sprite = poker;
            mUnOpenPokerArray[i].gameObject.SetActive(false);
            mUnOpenPokerArray[i].color = mColorCardWhite;
            // Turns off the SelectPoker highlight that MarkBestCards or ShowStatusNum may have
            // switched on. Every hole-card image must have a child with that name.
            mUnOpenPokerArray[i].transform.Find("SelectPoker").gameObject.SetActive(false);
        }
        for (int i = 0; i < mOpenPokerMaskArray.Length; i++)
        {
            mOpenPokerMaskArray[i].sprite = poker;
            mOpenPokerMaskArray[i].gameObject.SetActive(false);
        }
        if (mHandCardRoot != null)
        {
            Animator tmpAnimator = mHandCardRoot.GetComponent<Animator>();
            tmpAnimator.enabled = false;
        }
        // The dealing animation is not null-checked here, unlike mPlayerChip below.
        mSendCardAnimation.lhd();
        SetHeadGray(false);
        SetWaiting(false);
        // Hides the touxiang overlay that SetChips and SetPlayerChip show when a player goes all
        // in.
        this.mHeadImage.transform.Find("touxiang").gameObject.SetActive(false);

        if (mPlayerChip != null)
        {
            mPlayerChip.Init();
        }
    }

    /// <summary>
    /// 设置玩家等待显示
    /// </summary>
    public void SetWaiting(bool show)
    {
        // Safe to call on seats built without a waiting label; the call then does nothing.
        if (mWaitText == null)
        {
            return;
        }
        mWaitText.SetActive(show);
    }

    /// <summary>
    /// 释放引用
    /// </summary>
    private void ReleaseReferences()
    {
        // Nulls the same serialized references that OnDestroy clears.
        mHeadImage = null;
        mZhangJiaImage = null;
        mChipsText = null;
        mTimeCutdown = null;
        mHandCardRoot = null;
        mOpenPokerArray = null;
        mUnOpenPokerArray = null;
        mOpenPokerMaskArray = null;
        mHeadButton = null;
        mPlayerResult = null;
        mAnimator = null;
        mTargetTransform = null;
        mPlayerChip = null;
        mGetChipsAnimation = null;
    }

    /// <summary>
    /// 播动画（开牌）
    /// </summary>
    public void PlayOpenCardAnimation()
    {
        // The Animator is enabled first because ResetSeat and ClearMyHoldCard leave it disabled.
        // Play with normalized time 0 restarts the kaipaifanpai state from its first frame even if
        // it already ran.
        if (mAnimator != null)
        {
            mAnimator.enabled = true;
            mAnimator.Play("kaipaifanpai", 0, 0);
        }
    }

    /// <summary>
    /// 根据历史成员信息设置座位。
    /// </summary>
    /// <param name="memberInfo">成员信息</param>
    /// <param name="isBanker">是否显示庄家标示</param>
    public void SetHistoryMember(hisMemberInfo memberInfo, bool isBanker)
    {
        int[] handCards = memberInfo.handCards;
        string icon = memberInfo.icon;
        long winCoin = memberInfo.winJetton;
        int chair = memberInfo.iChairId;
        bool isSet = memberInfo.bIsSet;
        bool isPlay = memberInfo.bIsPlay;
        // Logs the player name at error level before it is displayed.
        Debug.LogError("SetNickName;" + memberInfo.name);
        SetNickName(memberInfo.name);
        // The label shows this record's winJetton, not a chip stack, and no RoomMember is updated.
        SetChipsText(winCoin);
        // When bIsSet is false, only the name and chip text above change, and the rest of the seat
        // keeps whatever it showed before.
        if (isSet)
        {
            SetHeadGray(false);
            if (mPlayerChip != null)
            {
                mPlayerChip.Init();
            }
            // Clears the label immediately, which also cancels any pending delayed text. The fee
            // line then replaces it only when a fee was charged.
            SetCardTypeText(string.Empty, -1f);
            if (memberInfo.feeJetton > 0)
            {
                // The localized template's {MONEY} placeholder is replaced with the fee. For
                // example, feeJetton 20 turns "{MONEY}" into "20".
                SetCardTypeText(LMMonoSingleton<LocManager>.GetInstance().btu(KEY_GAME4_FEE).Replace("{MONEY}", memberInfo.feeJetton.ToString()), -1f);
            }
            // Passes to the result effect whether this record won anything. winJetton 0 or below
            // counts as not winning.
            mPlayerResult.lmh(winCoin > 0);
            int headIndex = 0;
            // An empty or null icon selects head index 0. Any other value goes through int.Parse,
            // which throws a FormatException on non-numeric text.
            if (icon == null || (icon != null && icon.Length == 0))
            {
                headIndex = 0;
            }
            else
            {
                headIndex = int.Parse(icon);
            }
            mHeadImage.sprite = mn.baz(headIndex);
            if (mZhangJiaImage != null)
            {
                if (isBanker)
                {
                    mZhangJiaImage.gameObject.SetActive(true);
                }
                else
                {
                    mZhangJiaImage.gameObject.SetActive(false);
                }
            }
            mTimeCutdown.gameObject.SetActive(false);
            // The stored betState is an int, so it is compared against the FOLD enum value cast to
            // int. A folded player takes this branch even if bIsPlay is true.
            if (memberInfo.betState == (int)enTPBetState.enTPBetState_FOLD)// 放弃。
            {
                for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                {
                    mUnOpenPokerArray[i].gameObject.SetActive(false);
                }
                SetHeadGray(true);
                if (mPlayerChip != null)
                {
                    mPlayerChip.lkq(UIGame4PlayerChip.eChipType.FOLD);
                }
            }
            else if (isPlay)
            {
                // Shows up to the available hand cards and hides the remaining slots. With two
                // slots and one card, slot 0 shows that card and slot 1 is hidden.
                for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                {
                    if (i < handCards.Length)
                    {
                        mUnOpenPokerArray[i].sprite = om.lgm(handCards[i]);
                        mUnOpenPokerArray[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        mUnOpenPokerArray[i].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // A seated player who did not play in this record gets no cards and a greyed
                // avatar.
                for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                {
                    mUnOpenPokerArray[i].gameObject.SetActive(false);
                }
                SetHeadGray(true);
            }
        }
    }

    /// <summary>
    /// Hides the head cover.
    /// </summary>
    public void HideAllInMark()
    {
        // Hides the touxiang overlay that the chip setters show on an all-in.
        this.mHeadImage.transform.Find("touxiang").gameObject.SetActive(false);

    }

    /// <summary>
    /// 设置头像颜色
    /// </summary>
    /// <param name="gray">If set to <c>true</c>, the head is gray.</param>
    private void SetHeadGray(bool gray)
    {
        // Both outcomes overwrite the avatar tint, so the last call wins. Ungraying uses the card
        // white.
        if (gray)
        {
            mHeadImage.color = mColorHeadGray;
        }
        else
        {
            mHeadImage.color = mColorCardWhite;
        }
    }

    /// <summary>
    /// 显示结算时别人的牌
    /// </summary>
    /// <param name="cards">牌</param>
    /// <param name="flag">未使用</param>
    public void ShowResultCards(int[] cards, bool flag)
    {
        // Hides every open card, then activates every hole-card slot. Slots beyond cards.Length
        // become visible with their previous sprite.
        for (int i = 0; i < mOpenPokerArray.Length; i++)
        {
            mOpenPokerArray[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            if (i < cards.Length)
            {
                mUnOpenPokerArray[i].sprite = om.lgm(cards[i]);
            }
            mUnOpenPokerArray[i].gameObject.SetActive(true);
        }
        // Starts the open-card animation. It then clears the label and cancels any pending delayed
        // text so old type or fee text does not appear over the revealed cards.
        PlayOpenCardAnimation();
        mCardTypeAndFeeShowTime = -1;
        if (mCardTypeAndFee != null)
        {
            mCardTypeAndFee.text = string.Empty;
        }
    }

    /// <summary>
    /// 隐藏结算效果
    /// </summary>
    public void HideResult()
    {
        // Does nothing on seats without a result effect.
        if (mPlayerResult != null)
        {
            mPlayerResult.lmf();
        }
    }

    /// <summary>
    /// 设置玩家筹码
    /// </summary>
    /// <param name="chips">筹码</param>
    /// <param name="checkAllIn">为零时显示全下</param>
    public void SetChips(long chips, bool checkAllIn)
    {
        // The chip count is written back into the shared RoomMember, so GetChips and GetPlayerChip
        // return this value afterwards.
        if (mRoomMember != null)
        {
            // Written before the label check, so the stored value updates even on seats without a
            // chip label.
            mRoomMember.jetton = chips;
        }
        if (mChipsText != null)
        {
            SetChipsText(chips);
            // Zero chips with checkAllIn set replaces the number just written by SetChipsText with
            // the localized all-in text, and turns on the touxiang overlay. HideHeadCover,
            // HideAllInMark or a reset hides the overlay again.
            if (checkAllIn && chips == 0)
            {
                mChipsText.text = LMMonoSingleton<LocManager>.GetInstance().btu(KEY_GAME4_USER_GOLD_ALLIN);
                HeadShader();
                mHeadImage.transform.Find("touxiang").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 设置玩家等待显示
    /// </summary>
    public void ShowWaiting(bool show)
    {
        // Same as SetWaiting: it shows or hides the waiting object and ignores seats without one.
        if (mWaitText == null)
        {
            return;
        }
        mWaitText.SetActive(show);
    }

    /// <summary>
    /// 获取UI显示的金币
    /// </summary>
    public long GetChips()
    {
        // Returns the last value stored by SetChips, SetPlayerChip or InitMember, which may differ
        // from what the label shows. With no member, it logs and returns 0.
        if (mRoomMember != null)
        {
            return mRoomMember.jetton;
        }
        Debug.LogError("mRoomMember is NULL!!!!");
        return 0;
    }

    /// <summary>
    /// 显示计时器
    /// </summary>
    public void ShowTimer(int time, int maxTime)
    {
        // Forwards the time and maxTime values to the countdown's lmj, or does nothing if there is
        // no countdown.
        if (mTimeCutdown != null)
        {
            mTimeCutdown.lmj(time, maxTime);
        }
    }

    /// <summary>
    /// 设置牌型
    /// </summary>
    /// <param name="text">文字</param>
    /// <param name="delay">延迟显示时间</param>
    public void SetCardTypeText(string text, float delay = -1)
    {
        // A positive delay only stores the text and deadline for Update to apply. For example,
        // delay 1.5 at Time.time 4 shows the text just after 5.5.
        if (delay > 0)
        {
            mCardTypeAndFeeShowStr = text;
            mCardTypeAndFeeShowTime = Time.time + delay;
        }
        else
        {
            // Zero or negative delay writes immediately and cancels any pending text. Otherwise an
            // earlier delayed call would overwrite this text when its deadline passed.
            mCardTypeAndFee.text = text;
            mCardTypeAndFeeShowTime = -1;
        }
    }

    /// <summary>
    /// 设置昵称
    /// </summary>
    /// <param name="nickName">昵称</param>
    public void SetNickNameText(string nickName)
    {
        //超过一定长度就减小文字
        mNickName.fontSize = 24;
        // The text must be assigned before reading preferredWidth, because the width is measured
        // for the current text at size 24.
        mNickName.text = nickName;

        // A single step down: names wider than 150 at size 24 drop to size 20. Nothing shrinks
        // them further if they are still too wide at 20.
        if (mNickName.preferredWidth > 150)
        {
            mNickName.fontSize = 20;
        }
    }

    /// <summary>
    /// Applies the same two tints as SetHeadGray.
    /// </summary>
    private void WinLoseHeadShader(bool gray)
    {
        if (gray)
        {
            mHeadImage.color = mColorHeadGray;
        }
        else
        {
            mHeadImage.color = mColorCardWhite;
        }
    }

    private void ShowProfileOnClick()
    {
        // Plays a click sound. It then compares mn.bau() with mn.bab() to choose between calling
        // lgu on one profile page and passing mRoomMember to every profile page found under
        // another object.
        LMMonoSingleton<SoundManager>.GetInstance().cbb(mt.xs);
        if (mn.bau().Equals(mn.bab()))
        {
            GameObject pr2_prefab = mn.bav();
            if (pr2_prefab != null)
            {
                UIGame4ProfilePage profilePage = pr2_prefab.GetComponent<UIGame4ProfilePage>();
                if (profilePage != null)
                {
                    profilePage.lgu();
                }
            }
        }
        else
        {
            GameObject pr2_prefab = mn.bax(mn.bab(), false);
            if (pr2_prefab != null)
            {
                // Every UIGame4ProfilePage under the returned object receives the seat's member,
                // which may be null on an empty seat.
                UIGame4ProfilePage[] profilePages = pr2_prefab.GetComponentsInChildren<UIGame4ProfilePage>();
                if (profilePages != null)
                {
                    foreach (UIGame4ProfilePage profilePage in profilePages)
                    {
                        if (profilePage != null)
                        {
                            profilePage.lgt(mRoomMember);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 设置头像灰色
    /// </summary>
    /// <param name="gray">If set to <c>true</c>, the head is gray.</param>
    public void DimHead(bool gray)
    {
        // Public alias for SetHeadGray.
        SetHeadGray(gray);
    }

    /// <summary>
    /// Returns the serialized dealing animation; callers may receive null if it was not assigned or
    /// OnDestroy has not run yet… it is never reassigned here.
    /// </summary>
    public UIGame4SendCardAnimation GetSendCardAnimation()
    {
        return mSendCardAnimation;
    }

    /// <summary>
    /// 别人弃牌，设置手牌为灰色
    /// </summary>
    public void GrayHandCards()
    {
        // Greys the hole-card images (mUnOpenPokerArray). The open cards keep their tint, and
        // ResetSeat or ClearMyHoldCard restores white.
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            mUnOpenPokerArray[i].color = mColorCardGray;
        }
    }

    void Start()
    {

    }

    /// <summary>
    /// 显示结算时别人的牌
    /// </summary>
    /// <param name="cards">牌</param>
    /// <param name="flag">未使用</param>
    public void SetMyHoldInitCard(int[] cards, bool flag)
    {
        // Same steps as ShowResultCards: hide open cards, show every hole-card slot with the given
        // sprites, play the open animation, and clear the label and pending text.
        for (int i = 0; i < mOpenPokerArray.Length; i++)
        {
            mOpenPokerArray[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            if (i < cards.Length)
            {
                mUnOpenPokerArray[i].sprite = om.lgm(cards[i]);
            }
            mUnOpenPokerArray[i].gameObject.SetActive(true);
        }
        PlayOpenCardAnimation();
        mCardTypeAndFeeShowTime = -1;
        if (mCardTypeAndFee != null)
        {
            mCardTypeAndFee.text = string.Empty;
        }
    }

    /// <summary>
    /// 下注显示
    /// </summary>
    /// <param name="betState">下注状态</param>
    /// <param name="amount">下注额</param>
    public void ShowBetChip(enTPBetState betState, long amount)
    {
        // BIG_BLIND is the fallback, so any bet state not listed below also shows as a big blind.
        UIGame4PlayerChip.eChipType chipType = UIGame4PlayerChip.eChipType.BIG_BLIND;
        switch (betState)
        {
            // All-in, bet and raise share the raise chip display.
            case enTPBetState.enTPBetState_ALLIN:
            case enTPBetState.enTPBetState_BET:
            case enTPBetState.enTPBetState_RAISE:
                chipType = UIGame4PlayerChip.eChipType.RIASE;
                break;
            case enTPBetState.enTPBetState_BIGBLIND:
                chipType = UIGame4PlayerChip.eChipType.BIG_BLIND;
                break;
            case enTPBetState.enTPBetState_SMALLBLIND:
                chipType = UIGame4PlayerChip.eChipType.MIN_BLIND;
                break;
            case enTPBetState.enTPBetState_CHECK:
                chipType = UIGame4PlayerChip.eChipType.CHECK;
                break;
            case enTPBetState.enTPBetState_CALL:
                chipType = UIGame4PlayerChip.eChipType.CALL;
                break;
            case enTPBetState.enTPBetState_FOLD:
                chipType = UIGame4PlayerChip.eChipType.FOLD;
                break;
            // A new player's forced big blind uses the same display as the normal big blind.
            case enTPBetState.enTPBetState_BIGBLIND_NEWPLAYER:
                chipType = UIGame4PlayerChip.eChipType.BIG_BLIND;
                break;
        }
        if (mPlayerChip != null)
        {
            // The amount is passed through unchanged, with the third argument always false on this
            // path.
            mPlayerChip.lkr(chipType, amount, false);
        }
    }

    public void HideHeadShader()
    {
    }

    /// <summary>
    /// 设置玩家筹码
    /// </summary>
    /// <param name="chips">筹码</param>
    /// <param name="checkAllIn">为零时显示全下</param>
    public void SetPlayerChip(long chips, bool checkAllIn = true)
    {
        // Same steps as SetChips, but checkAllIn defaults to true, so a bare call with 0 shows the
        // all-in text and overlay.
        if (mRoomMember != null)
        {
            mRoomMember.jetton = chips;
        }
        if (mChipsText != null)
        {
            SetChipsText(chips);
            if (checkAllIn && chips == 0)
            {
                mChipsText.text = LMMonoSingleton<LocManager>.GetInstance().btu(KEY_GAME4_USER_GOLD_ALLIN);
                HeadShader();
                mHeadImage.transform.Find("touxiang").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Hides the chip.
    /// </summary>
    public void HideChip()
    {
        // Does nothing on seats without a chip display.
        if (mPlayerChip != null)
        {
            mPlayerChip.lkt();
        }
    }

    /// <summary>
    /// 下注显示
    /// </summary>
    /// <param name="betState">下注状态</param>
    /// <param name="amount">下注额</param>
    public void Start_ChipFinalToTurn(em_BET_OPT betState, long amount)
    {
        // em_BET_OPT is cast to enTPBetState by numeric value, so this mapping holds only where
        // both enums give the same state the same number. Unmatched values fall back to BIG_BLIND.
        UIGame4PlayerChip.eChipType chipType = UIGame4PlayerChip.eChipType.BIG_BLIND;
        switch ((enTPBetState)betState)
        {
            case enTPBetState.enTPBetState_ALLIN:
            case enTPBetState.enTPBetState_BET:
            case enTPBetState.enTPBetState_RAISE:
                chipType = UIGame4PlayerChip.eChipType.RIASE;
                break;
            case enTPBetState.enTPBetState_BIGBLIND:
                chipType = UIGame4PlayerChip.eChipType.BIG_BLIND;
                break;
            case enTPBetState.enTPBetState_SMALLBLIND:
                chipType = UIGame4PlayerChip.eChipType.MIN_BLIND;
                break;
            case enTPBetState.enTPBetState_CHECK:
                chipType = UIGame4PlayerChip.eChipType.CHECK;
                break;
            case enTPBetState.enTPBetState_CALL:
                chipType = UIGame4PlayerChip.eChipType.CALL;
                break;
            case enTPBetState.enTPBetState_FOLD:
                chipType = UIGame4PlayerChip.eChipType.FOLD;
                break;
            case enTPBetState.enTPBetState_BIGBLIND_NEWPLAYER:
                chipType = UIGame4PlayerChip.eChipType.BIG_BLIND;
                break;
        }
        if (mPlayerChip != null)
        {
            mPlayerChip.lkr(chipType, amount, false);
        }
    }

    /// <summary>
    /// 隐藏筹码
    /// </summary>
    public void HideBetChip()
    {
        // Same call as HideChip.
        if (mPlayerChip != null)
        {
            mPlayerChip.lkt();
        }
    }

    /// <summary>
    /// 新一轮开始时重置座位显示
    /// </summary>
    public void ClearMyHoldCard()
    {
        // Performs the same full reset as ResetSeat: animators off, card backs, white tint,
        // highlights off, masks hidden, label cleared, avatar ungrayed, waiting hidden, all-in
        // overlay hidden, and bet chips reinitialized. ClearPlayerData relies on this.
        if (mAnimator != null)
        {
            mAnimator.enabled = false;
        }
        Sprite poker = Resources.Load("Poker/card_back", typeof(Sprite)) as Sprite;
        for (int i = 0; i < mOpenPokerArray.Length; i++)
        {
            mOpenPokerArray[i].sprite = poker;
            mOpenPokerArray[i].gameObject.SetActive(false);
            mOpenPokerArray[i].color = mColorCardWhite;
        }
        mCardTypeAndFeeShowTime = -1;
        if (mCardTypeAndFee != null)
        {
            mCardTypeAndFee.text = string.Empty;
        }
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            mUnOpenPokerArray[i].sprite = poker;
            mUnOpenPokerArray[i].gameObject.SetActive(false);
            mUnOpenPokerArray[i].color = mColorCardWhite;
            mUnOpenPokerArray[i].transform.Find("SelectPoker").gameObject.SetActive(false);
        }
        for (int i = 0; i < mOpenPokerMaskArray.Length; i++)
        {
            mOpenPokerMaskArray[i].sprite = poker;
            mOpenPokerMaskArray[i].gameObject.SetActive(false);
        }
        if (mHandCardRoot != null)
        {
            Animator tmpAnimator = mHandCardRoot.GetComponent<Animator>();
            tmpAnimator.enabled = false;
        }
        mSendCardAnimation.lhd();
        SetHeadGray(false);
        SetWaiting(false);
        this.mHeadImage.transform.Find("touxiang").gameObject.SetActive(false);

        if (mPlayerChip != null)
        {
            mPlayerChip.Init();
        }
    }

    /// <summary>
    /// 显示庄家标示并移动到初始位置
    /// </summary>
    public Tween ShowBankerMove(bool show, Transform targetTransform, bool isFast = false)
    {
        // Showing the marker makes it visible, jumps it to the start point, and tweens it back to
        // its resting spot. The returned DOTween Tween lets callers chain or wait on the move.
        if (show)
        {
            mZhangJiaImage.gameObject.SetActive(true);
            // The resting position is captured before the marker is moved, so it stays the place
            // the tween returns to.
            if (mInitPos == Vector3.zero)
            {
                mInitPos = mZhangJiaImage.transform.position;
            }
            // 先设置起始位置
            if (targetTransform != null)
            {
                mZhangJiaImage.transform.position = targetTransform.position;
            }
            else
            {
                mZhangJiaImage.transform.position = mInitPos;
            }
            // Fast mode moves in 0.1 seconds instead of 0.6 seconds.
            if (isFast)
            {
                return mZhangJiaImage.rectTransform.DOMove(mInitPos, 0.1f);
            }
            else
            {
                return mZhangJiaImage.rectTransform.DOMove(mInitPos, 0.6f);
            }
        }
        else
        {
            // Hiding returns null, so callers must null-check before chaining.
            mZhangJiaImage.gameObject.SetActive(false);
            return null;
        }
    }

    /// <summary>
    /// 标出组成最终牌型的手牌
    /// </summary>
    public void MarkBestCards(CmpPlayer player, int[] bestCards)
    {
        // Requires player.holeCards to have at least as many entries as there are hole-card slots,
        // or indexing throws.
        int[] handCards = player.cardList;
        // 分隔
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            // tmpChooseIndex only records whether a match was found. A hole card present in
            // player.cardList stays white, and one absent from it is greyed.
            int tmpChooseIndex = -1;
            for (int j = 0; j < handCards.Length; j++)
            {
                if (handCards[j] == player.holeCards[i])
                {
                    tmpChooseIndex = i;
                    break;
                }
            }
            if (tmpChooseIndex == -1)
            {
                mUnOpenPokerArray[i].color = mColorCardGray;
            }
            else
            {
                mUnOpenPokerArray[i].color = mColorCardWhite;
            }
        }
        // 加蓝。
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            // Highlights each hole card that appears in bestCards. For example, with holeCards
            // [12, 40] and 40 in bestCards, only slot 1's SelectPoker turns on. Highlights are
            // never switched off here; that is left to the reset methods.
            int tmpChooseIndex = -1;
            for (int j = 0; j < bestCards.Length; j++)
            {
                if (bestCards[j] == player.holeCards[i])
                {
                    tmpChooseIndex = i;
                    break;
                }
            }
            if (tmpChooseIndex >= 0)
            {
                mUnOpenPokerArray[i].transform.Find("SelectPoker").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 设置筹码文字
    /// </summary>
    /// <param name="chips">筹码</param>
    public void SetChipsText(long chips)
    {
        // Writes the string that mp.bds returns for the amount. The chip label is not null-checked
        // here, unlike in SetChips.
        mChipsText.text = mp.bds(chips);
        HeadShader();
    }

    /// <summary>
    /// 显示庄家标示并移动到初始位置
    /// </summary>
    public Tween SetManager(bool show, Transform targetTransform = null, bool isFast = false)
    {
        // Same behaviour as ShowBankerMove, but targetTransform defaults to null, so a bare
        // SetManager(true) shows the marker at its resting position.
        if (show)
        {
            mZhangJiaImage.gameObject.SetActive(true);
            if (mInitPos == Vector3.zero)
            {
                mInitPos = mZhangJiaImage.transform.position;
            }
            // 先设置起始位置
            if (targetTransform != null)
            {
                mZhangJiaImage.transform.position = targetTransform.position;
            }
            else
            {
                mZhangJiaImage.transform.position = mInitPos;
            }
            if (isFast)
            {
                return mZhangJiaImage.rectTransform.DOMove(mInitPos, 0.1f);
            }
            else
            {
                return mZhangJiaImage.rectTransform.DOMove(mInitPos, 0.6f);
            }
        }
        else
        {
            mZhangJiaImage.gameObject.SetActive(false);
            return null;
        }
    }

    /// <summary>
    /// 庄家标示位置
    /// </summary>
    public Transform GetBankerTransform()
    {
        // activeSelf checks only the marker's own flag, not its parents. Returns null when the
        // marker is hidden.
        if (mZhangJiaImage.gameObject.activeSelf)
        {
            return mZhangJiaImage.transform;
        }
        return null;
    }

    /// <summary>
    /// 庄家标示位置
    /// </summary>
    public Transform GetBankerPos()
    {
        // Same check as GetBankerTransform.
        if (mZhangJiaImage.gameObject.activeSelf)
        {
            return mZhangJiaImage.transform;
        }
        return null;
    }

    /// <summary>
    /// Shows the hand card.
    /// </summary>
    public void ShowHandCardsNow(float delayTime = 0)
    {
        // Logs at error level, then reveals every hole-card slot and hides every mask.
        Debug.LogError("showHandCard");
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            mUnOpenPokerArray[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < mOpenPokerMaskArray.Length; i++)
        {
            mOpenPokerMaskArray[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 播放获得筹码动画并显示服务费
    /// </summary>
    public void PlayWinChips(long chips, long winChips, long fee)
    {
        // Runs the win-chip animation if present and schedules the fee text 1.5 seconds later. For
        // example, with fee 30 at Time.time 20, the text appears after 21.5 unless a reset or
        // immediate label write cancels it first.
        if (mGetChipsAnimation != null)
        {
            mGetChipsAnimation.Play(chips, winChips, this);
        }
        SetCardTypeText(LMMonoSingleton<LocManager>.GetInstance().btu(KEY_GAME4_FEE).Replace("{MONEY}", fee.ToString()), 1.5f);
    }

    /// <summary>
    /// Same as GetChips: returns the stored jetton, or logs and returns 0 when no member is set.
    /// </summary>
    public long GetPlayerChip()
    {
        if (mRoomMember != null)
        {
            return mRoomMember.jetton;
        }
        Debug.LogError("mRoomMember is NULL!!!!");
        return 0;
    }

    /// <summary>
    /// Hides the head cover.
    /// </summary>
    public void HideHeadCover()
    {
        // Same as HideAllInMark.
        this.mHeadImage.transform.Find("touxiang").gameObject.SetActive(false);
    }

    /// <summary>
    /// Same as PlayOpenCardAnimation: enable the Animator, then restart kaipaifanpai from the
    /// beginning.
    /// </summary>
    public void OpenMyCardAnimation()
    {
        if (mAnimator != null)
        {
            mAnimator.enabled = true;
            mAnimator.Play("kaipaifanpai", 0, 0);
        }
    }

    /// <summary>
    /// 播放获得筹码动画并显示服务费
    /// </summary>
    public void UpdatePot(long chips, long winChips, long fee)
    {
        // Same as PlayWinChips: plays the chip animation and queues the fee text for 1.5 seconds
        // later.
        if (mGetChipsAnimation != null)
        {
            mGetChipsAnimation.Play(chips, winChips, this);
        }
        SetCardTypeText(LMMonoSingleton<LocManager>.GetInstance().btu(KEY_GAME4_FEE).Replace("{MONEY}", fee.ToString()), 1.5f);
    }

    /// <summary>
    /// Hides the timer.
    /// </summary>
    public void HideTimer()
    {
        // Calls the countdown's lml if a countdown is assigned.
        if (mTimeCutdown != null)
        {
            mTimeCutdown.lml();
        }
    }

    /// <summary>
    /// Registered by OnEnable and removed by OnDisable. It runs the same sound and profile-page
    /// steps as ShowProfileOnClick.
    /// </summary>
    void OnHeadClick()
    {
        LMMonoSingleton<SoundManager>.GetInstance().cbb(mt.xs);
        if (mn.bau().Equals(mn.bab()))
        {
            GameObject pr2_prefab = mn.bav();
            if (pr2_prefab != null)
            {
                UIGame4ProfilePage profilePage = pr2_prefab.GetComponent<UIGame4ProfilePage>();
                if (profilePage != null)
                {
                    profilePage.lgu();
                }
            }
        }
        else
        {
            GameObject pr2_prefab = mn.bax(mn.bab(), false);
            if (pr2_prefab != null)
            {
                UIGame4ProfilePage[] profilePages = pr2_prefab.GetComponentsInChildren<UIGame4ProfilePage>();
                if (profilePages != null)
                {
                    foreach (UIGame4ProfilePage profilePage in profilePages)
                    {
                        if (profilePage != null)
                        {
                            profilePage.lgt(mRoomMember);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 根据历史成员信息设置座位。
    /// </summary>
    public void SetPlayerData(hisMemberInfo tmpMemberInfo, bool show)
    {
        // Runs the same steps as SetHistoryMember, with the show flag controlling the dealer
        // marker.
        int[] handCards = tmpMemberInfo.handCards;
        string icon = tmpMemberInfo.icon;
        long winCoin = tmpMemberInfo.winJetton;
        int chair = tmpMemberInfo.iChairId;
        bool isSet = tmpMemberInfo.bIsSet;
        bool isPlay = tmpMemberInfo.bIsPlay;
        Debug.LogError("SetNickName;" + tmpMemberInfo.name);
        SetNickName(tmpMemberInfo.name);
        SetChipsText(winCoin);
        if (isSet)
        {
            SetHeadGray(false);
            if (mPlayerChip != null)
            {
                mPlayerChip.Init();
            }
            SetCardTypeText(string.Empty, -1f);
            if (tmpMemberInfo.feeJetton > 0)
            {
                SetCardTypeText(LMMonoSingleton<LocManager>.GetInstance().btu(KEY_GAME4_FEE).Replace("{MONEY}", tmpMemberInfo.feeJetton.ToString()), -1f);
            }
            mPlayerResult.lmh(winCoin > 0);
            int headIndex = 0;
            if (icon == null || (icon != null && icon.Length == 0))
            {
                headIndex = 0;
            }
            else
            {
                // An icon that is not a number makes int.Parse throw before the avatar is set.
                headIndex = int.Parse(icon);
            }
            mHeadImage.sprite = mn.baz(headIndex);
            if (mZhangJiaImage != null)
            {
                if (show)
                {
                    mZhangJiaImage.gameObject.SetActive(true);
                }
                else
                {
                    mZhangJiaImage.gameObject.SetActive(false);
                }
            }
            mTimeCutdown.gameObject.SetActive(false);
            // The fold check comes before bIsPlay, so a folded record always hides cards and greys
            // the avatar.
            if (tmpMemberInfo.betState == (int)enTPBetState.enTPBetState_FOLD)// 放弃。
            {
                for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                {
                    mUnOpenPokerArray[i].gameObject.SetActive(false);
                }
                SetHeadGray(true);
                if (mPlayerChip != null)
                {
                    mPlayerChip.lkq(UIGame4PlayerChip.eChipType.FOLD);
                }
            }
            else if (isPlay)
            {
                for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                {
                    if (i < handCards.Length)
                    {
                        mUnOpenPokerArray[i].sprite = om.lgm(handCards[i]);
                        mUnOpenPokerArray[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        mUnOpenPokerArray[i].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                {
                    mUnOpenPokerArray[i].gameObject.SetActive(false);
                }
                SetHeadGray(true);
            }
        }
    }

    /// <summary>
    /// 设置房间成员。
    /// </summary>
    public void InitMember(ClientProto.RoomMember member)
    {
        // Stores the member reference itself, so later SetChips calls change this same object's
        // jetton.
        mRoomMember = member;
        SetNickName(member.name);
        SetChipsText(member.jetton);
        int headIndex = 0;
        // A null or empty icon selects head 0; otherwise the text must parse as an int.
        if (member.icon == null || (member.icon != null && member.icon.Length == 0))
        {
            headIndex = 0;
        }
        else
        {
            headIndex = int.Parse(member.icon);
        }
        mHeadImage.sprite = mn.baz(headIndex);
        if (mZhangJiaImage != null)
        {
            bool tmpShow = UIGame4Root.lpp().lqe(mRoomMember.chair);
        }
        // Puts card backs on all three arrays and hides them. Unlike ResetSeat, it leaves tints
        // and SelectPoker highlights as they were.
        Sprite poker = Resources.Load("Poker/card_back", typeof(Sprite)) as Sprite;
        for (int i = 0; i < mOpenPokerArray.Length; i++)
        {
            mOpenPokerArray[i].sprite = poker;
            mOpenPokerArray[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            mUnOpenPokerArray[i].sprite = poker;
            mUnOpenPokerArray[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < mOpenPokerMaskArray.Length; i++)
        {
            mOpenPokerMaskArray[i].sprite = poker;
            mOpenPokerMaskArray[i].gameObject.SetActive(false);
        }
        // Hides the countdown, clears the label and cancels any pending delayed text.
        mTimeCutdown.gameObject.SetActive(false);
        mCardTypeAndFeeShowTime = -1;
        if (mCardTypeAndFee != null)
        {
            mCardTypeAndFee.text = string.Empty;
        }
    }

    /// <summary>
    /// Returns the same object as GetSendCardAnimation.
    /// </summary>
    public UIGame4SendCardAnimation GetUIGame4SendCardAnimation()
    {
        return mSendCardAnimation;
    }

    /// <summary>
    /// 显示结算效果
    /// </summary>
    public void ShowResult(PotCmpRes result)
    {
        // Passes the result's winNoticeType to the effect's lmg. A null result throws.
        if (mPlayerResult != null)
        {
            mPlayerResult.lmg(result.winNoticeType);
        }
    }

    /// <summary>
    /// 设置玩家弃牌显示
    /// </summary>
    public void FoldGray()
    {
        // Greys the avatar and the open cards (mOpenPokerArray). GrayHandCards is the method that
        // greys the hole cards.
        SetHeadGray(true);
        for (int i = 0; i < mOpenPokerArray.Length; i++)
        {
            mOpenPokerArray[i].color = mColorCardGray;
        }
    }

    private void OnIdle()
    {
    }

    /// <summary>
    /// Returns the member id, or an empty string when the seat has no member.
    /// </summary>
    public string GetMemberIdText()
    {
        if (mRoomMember != null)
        {
            return mRoomMember.id;
        }
        return string.Empty;
    }

    /// <summary>
    /// Hides the timer.
    /// </summary>
    public void HideTime(bool hide)
    {
        // Calls lml the same way HideTimer does.
        if (mTimeCutdown != null)
        {
            mTimeCutdown.lml();
        }
    }

    /// <summary>
    /// 设置玩家名字
    /// </summary>
    /// <param name="nickName">名字</param>
    public void SetNickName(string nickName)
    {
        //超过一定长度就减小文字
        mNickName.fontSize = 24;
        // Resets the font to 24 before measuring, so a short name after a long one does not stay
        // at size 20.
        mNickName.text = nickName;

        if (mNickName.preferredWidth > 150)
        {
            mNickName.fontSize = 20;
        }
    }

    /// <summary>
    /// 显示手牌
    /// </summary>
    public void ShowHandCards(float delayTime = 0)
    {
        // Called by ShowOpenCards and CardAnimationForIsNumMove when arranging. It logs at error
        // level, activates every hole-card slot and hides every mask.
        Debug.LogError("showHandCard");
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            mUnOpenPokerArray[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < mOpenPokerMaskArray.Length; i++)
        {
            mOpenPokerMaskArray[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Same as GetMemberIdText.
    /// </summary>
    public string GetMemberId()
    {
        if (mRoomMember != null)
        {
            return mRoomMember.id;
        }
        return string.Empty;
    }

    private void HeadShader()
    {
    }

    /// <summary>
    /// 隐藏结算效果
    /// </summary>
    public void HideResultGold()
    {
        // Same as HideResult.
        if (mPlayerResult != null)
        {
            mPlayerResult.lmf();
        }
    }

    /// <summary>
    /// 设置玩家弃牌显示
    /// </summary>
    public void SetFold()
    {
        // Same as FoldGray: greys the avatar and the open cards.
        SetHeadGray(true);
        for (int i = 0; i < mOpenPokerArray.Length; i++)
        {
            mOpenPokerArray[i].color = mColorCardGray;
        }
    }

    /// <summary>
    /// 显示计时器
    /// </summary>
    public void SetTime(int time, int maxTime)
    {
        // Same as ShowTimer.
        if (mTimeCutdown != null)
        {
            mTimeCutdown.lmj(time, maxTime);
        }
    }

    public void ClearHeadShader()
    {
    }

    /// <summary>
    /// 显示结算效果
    /// </summary>
    public void ShowPotCmpRes(PotCmpRes result)
    {
        // Same as ShowResult; a null result throws.
        if (mPlayerResult != null)
        {
            mPlayerResult.lmg(result.winNoticeType);
        }
    }

    /// <summary>
    /// 设置筹码文字
    /// </summary>
    /// <param name="chips">筹码</param>
    public void ShowChipsText(long chips)
    {
        // Same as SetChipsText: the label gets mp.bds's string for the amount.
        mChipsText.text = mp.bds(chips);
        HeadShader();
    }

    /// <summary>
    /// Hides the banker pos.
    /// </summary>
    public void HideBanker()
    {
        // After hiding, GetBankerTransform and GetBankerPos return null for this seat.
        mZhangJiaImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the banker pos.
    /// </summary>
    public void HideBankerMark()
    {
        // Same as HideBanker.
        mZhangJiaImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// 别人弃牌，设置手牌为灰色
    /// </summary>
    public void DimHandCards()
    {
        // Same as GrayHandCards: greys the hole-card images only.
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            mUnOpenPokerArray[i].color = mColorCardGray;
        }
    }

    private void OnChoice()
    {
    }

    /// <summary>
    /// 标出组成最终牌型的手牌
    /// </summary>
    public void ShowStatusNum(CmpPlayer player, int[] bestCards)
    {
        // Same two passes as MarkBestCards. The first greys hole cards missing from cardList, and
        // the second highlights hole cards present in bestCards. holeCards must cover every slot.
        int[] handCards = player.cardList;
        // 分隔
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            int tmpChooseIndex = -1;
            for (int j = 0; j < handCards.Length; j++)
            {
                if (handCards[j] == player.holeCards[i])
                {
                    tmpChooseIndex = i;
                    break;
                }
            }
            if (tmpChooseIndex == -1)
            {
                mUnOpenPokerArray[i].color = mColorCardGray;
            }
            else
            {
                mUnOpenPokerArray[i].color = mColorCardWhite;
            }
        }
        // 加蓝。
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            int tmpChooseIndex = -1;
            for (int j = 0; j < bestCards.Length; j++)
            {
                if (bestCards[j] == player.holeCards[i])
                {
                    tmpChooseIndex = i;
                    break;
                }
            }
            if (tmpChooseIndex >= 0)
            {
                mUnOpenPokerArray[i].transform.Find("SelectPoker").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 设置牌型
    /// </summary>
    /// <param name="text">文字</param>
    /// <param name="delay">延迟显示时间</param>
    public void SetScoreState(string text, float delay = -1f)
    {
        // Same as SetCardTypeText: a positive delay defers the text to Update, and any other value
        // writes now and cancels the pending text.
        if (delay > 0)
        {
            mCardTypeAndFeeShowStr = text;
            mCardTypeAndFeeShowTime = Time.time + delay;
        }
        else
        {
            mCardTypeAndFee.text = text;
            mCardTypeAndFeeShowTime = -1;
        }
    }

    /// <summary>
    /// 设置房间成员。
    /// </summary>
    public void SetPlayerData(ClientProto.RoomMember member)
    {
        // Same steps as InitMember: store the member, show name, chips and avatar, reset the card
        // images to hidden backs, hide the timer and clear the label.
        mRoomMember = member;
        SetNickName(member.name);
        SetChipsText(member.jetton);
        int headIndex = 0;
        if (member.icon == null || (member.icon != null && member.icon.Length == 0))
        {
            headIndex = 0;
        }
        else
        {
            headIndex = int.Parse(member.icon);
        }
        mHeadImage.sprite = mn.baz(headIndex);
        if (mZhangJiaImage != null)
        {
            bool tmpShow = UIGame4Root.lpp().lqe(mRoomMember.chair);
        }
        Sprite poker = Resources.Load("Poker/card_back", typeof(Sprite)) as Sprite;
        for (int i = 0; i < mOpenPokerArray.Length; i++)
        {
            mOpenPokerArray[i].sprite = poker;
            mOpenPokerArray[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            mUnOpenPokerArray[i].sprite = poker;
            mUnOpenPokerArray[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < mOpenPokerMaskArray.Length; i++)
        {
            mOpenPokerMaskArray[i].sprite = poker;
            mOpenPokerMaskArray[i].gameObject.SetActive(false);
        }
        mTimeCutdown.gameObject.SetActive(false);
        mCardTypeAndFeeShowTime = -1;
        if (mCardTypeAndFee != null)
        {
            mCardTypeAndFee.text = string.Empty;
        }
    }

    /// <summary>
    /// 新底池：在玩的座位把下注筹码收进底池
    /// </summary>
    public void AnimationNewPot(long newPot, bool isPlaying)
    {
        // Only seats still in play sweep their bet chips to the pot; for others the call does
        // nothing.
        if (isPlaying)
        {
            ChipTurnToPool();
        }
    }

    /// <summary>
    /// 开牌：手牌从零放大到原大小（needPos 时先放到 parent 的位置）并返回该动画；关牌时隐藏手牌并返回 null
    /// </summary>
    public Tween OpenCard(bool bOpen, Transform parent, bool needPos = false)
    {
        if (bOpen)
        {
            // The hand-card root is activated and shrunk to zero scale before the tween, so the
            // cards grow from nothing to full size over 0.3 seconds.
            mHandCardRoot.SetActive(true);
            if (needPos)
            {
                // With needPos set, parent must be non-null, because its position is read.
                mHandCardRoot.transform.position = parent.position;
            }
            mHandCardRoot.transform.localScale = Vector3.zero;
            return mHandCardRoot.transform.DOScale(Vector3.one, 0.3f);
        }
        // Closing hides the root and returns null, so callers must null-check before chaining on
        // the result.
        mHandCardRoot.SetActive(false);
        return null;
    }

    /// <summary>
    /// 设置玩家状态：倍数大于零时显示等待，否则隐藏
    /// </summary>
    public void SetStatus(float multiple)
    {
        // For example, a multiple of 2 shows the waiting object, and 0 or a negative value hides
        // it.
        SetWaiting(multiple > 0);
    }

    /// <summary>
    /// 清空座位上的玩家
    /// </summary>
    public void ClearPlayerData()
    {
        // After this, GetChips and GetPlayerChip log and return 0, and GetMemberId returns an
        // empty string. The text is cleared here because ClearMyHoldCard does not touch the name
        // or chip labels.
        mRoomMember = null;
        mNickName.text = string.Empty;
        mChipsText.text = string.Empty;
        ClearMyHoldCard();
    }

    /// <summary>
    /// 手牌移动目标
    /// </summary>
    public Transform GetCardPoolTransform()
    {
        // Returns the serialized hand-card move target, which may be null if it was not assigned.
        return mTargetTransform;
    }

    /// <summary>
    /// 隐藏所有牌
    /// </summary>
    public void CardEliminateAll()
    {
        // Only deactivates the images. Sprites and tints stay as they are, so a later activation
        // shows the old faces.
        for (int i = 0; i < mOpenPokerArray.Length; i++)
        {
            mOpenPokerArray[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            mUnOpenPokerArray[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < mOpenPokerMaskArray.Length; i++)
        {
            mOpenPokerMaskArray[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 停止发牌动画
    /// </summary>
    public void HideSendCard()
    {
        // mSendCardAnimation is not null-checked here.
        mSendCardAnimation.StopAnimation();
    }

    /// <summary>
    /// 下注筹码移到底池
    /// </summary>
    public void ChipTurnToPool()
    {
        if (mPlayerChip != null)
        {
            // Does nothing on seats without a chip display.
            mPlayerChip.MoveToPool();
        }
    }

    /// <summary>
    /// 隐藏计时器、结算效果和下注筹码
    /// </summary>
    public void ResetData()
    {
        // Hides the countdown, the result effect and the bet chips, while cards, label and avatar
        // stay as they are.
        HideTime(true);
        HideResult();
        HideBetChip();
    }

    /// <summary>
    /// 清除牌型提示
    /// </summary>
    public void ClearTips()
    {
        // Uses the default delay of -1, so the label clears at once and any pending delayed text
        // is cancelled.
        SetCardTypeText(string.Empty);
    }
}
