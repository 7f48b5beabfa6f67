/*
 * Runs one seven-card poker table screen in Unity. It rebuilds the table from the room data held
 * by LobbyManager, turns server game messages into card, chip, button and sound updates, and sends
 * the player's call-in, call-out, bet, ful and stop requests through GameSocketSystem. Server
 * messages arrive through GlobalEventNotify at OnGameResultHandler, which checks each message's
 * logic sequence against mLastLogicSeq and asks the lobby to restore the game when the gap is too
 * large. The hand is drawn twice, in mCardPoker and mSprotPoker, and every card action goes to
 * both even though only one root is visible. Running coroutines are kept in fields so that
 * ShowOthersLable and OnDestroy can stop them, and MyStart must run first because it registers the
 * handlers and reads the initial room state.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using MessageCore;
using Poker7Proto;
using ProtoCommonBuf;
using ClientProto;
using LM7pMessageSystem;
using Game6;

public class UIGame6Root : MonoBehaviour
{
    /// <summary>
    /// Placeholder in the localized scale tip. MyStart replaces it with mCurConvert and replaces
    /// the {CHIPS} placeholder with the fixed text "1".
    /// </summary>
    private readonly string INFO_CASH = "{CASH}";

    private readonly string INFO_CHIPS = "{CHIPS}";

    #region 编辑器参数

    [SerializeField]
    private Button mRulerButton;

    [SerializeField]
    private Button mExitButton;

    /// <summary>
    /// Switches between the two poker views. OnSprotButtonClick puts mLYMBtnCardSpt or
    /// mLYMBtnManSpt on this button's second child Image to match the mode it switches to.
    /// </summary>
    [SerializeField]
    private Button mSprotButton;

    /// <summary>
    /// Turns the hand-type effect clips on and off through OnWinEffect. That method also swaps this
    /// button's second child Image between mWinEffectBGPlaySprite and mWinEffectBGMuteSprite.
    /// </summary>
    [SerializeField]
    private Button mWinEffectButton;

    /// <summary>
    /// MyStart shows this button only when LoginManager allows the bank icon and the auto-receipt
    /// rule is off.
    /// </summary>
    [SerializeField]
    private Button mCashierButton;

    /// <summary>
    /// OnResponseCompCards2 activates this button for the seated player, and
    /// UpdateCurRoomPrivateData and ResetPlayerView hide it again. Its clicks send a request only
    /// while IsCountWin is true.
    /// </summary>
    [SerializeField]
    private Button mStopWinButoon;


    [SerializeField]
    private Text mRoomIdText;

    [SerializeField]
    private Text mPlayerNameText;

    [SerializeField]
    private Text mUniqueIdText;

    /// <summary>
    /// UpdateCurRoomPrivateData shows this text only when nobody is seated. OnResponseSendHandCard
    /// and ResetPlayerView hide it.
    /// </summary>
    [SerializeField]
    private Text mTishiText;

    /// <summary>
    /// Shown when the seat belongs to another account, so the user sees they are only watching.
    /// </summary>
    [SerializeField]
    private Text mViewModeText;

    [SerializeField]
    private Animator mExitAni;

    /// <summary>
    /// Both poker views receive the same calls throughout this class. mCardPokerRoot and
    /// mSprotPokerRoot decide which of the two is on screen.
    /// </summary>
    [SerializeField]
    private UIGame6Poker mCardPoker;

    [SerializeField]
    private UIGame6Poker mSprotPoker;

    [SerializeField]
    private GameObject mCardPokerRoot;

    [SerializeField]
    private GameObject mSprotPokerRoot;

    [SerializeField]
    private UIGame6Chips mGameChips;

    [SerializeField]
    private UIGame6UserBar mUserBar;

    [SerializeField]
    private UIGame6ResultControl mGameResulet;

    /// <summary>
    /// Sprite tables that ShowLymRendMan indexes with the indices returned by
    /// UIGame6Config.GetSportModeImage. An index outside a table leaves the matching output null.
    /// </summary>
    [SerializeField]
    private Sprite[] mLYMNumAry;
    [SerializeField]
    private Sprite[] mLYMManAry;
    [SerializeField]
    private Sprite mLYMBtnCardSpt;
    [SerializeField]
    private Sprite mLYMBtnManSpt;


    /// <summary>
    /// A separate source for the four hand-type clips. Because it is separate, CheckGameBgSound can
    /// pause the background music exactly while one of these clips is playing.
    /// </summary>
    [SerializeField]
    private AudioSource mEffectAudioSource;

    [SerializeField]
    private AudioClip m4kAudioClip;

    [SerializeField]
    private AudioClip m5kAudioClip;

    [SerializeField]
    private AudioClip mRoyalFlushAudioClip;

    [SerializeField]
    private AudioClip mStrFlushAudioClip;

    [SerializeField]
    private Sprite mWinEffectBGPlaySprite;

    [SerializeField]
    private Sprite mWinEffectBGMuteSprite;

    /// <summary>
    /// Card sprites, exposed read-only through AllCardSprites.
    /// </summary>
    [SerializeField]
    private Sprite[] mAllCardsSpt;
    #endregion
    #region 字段

    /// <summary>
    /// 当前bonus的个数
    /// </summary>
    private long mCurBonusCount = 0;

    private int mCurState;

    /// <summary>
    /// Handles of the coroutines started by this class. ShowOthersLable and UnRegSaved stop each
    /// non-null handle and reset it to null, so a new animation never runs on top of an old one.
    /// </summary>
    Coroutine WaitAniCor = null;

    Coroutine ShowCardCor = null;

    Coroutine ShowCardCor2 = null;

    Coroutine SelecCardCor = null;

    Coroutine SelecCardCor2 = null;

    Coroutine EndWinCor = null;

    /// <summary>
    /// The last ful value shown. ShowFulLable stores it with 0 turned into 1, and OpenEditFulPage
    /// passes it to the edit page; it starts at 1.
    /// </summary>
    private int CurFulVal = 1;
    /// <summary>
    /// Marks whether a round accepts bets. OnResponseCallIN shows the bet buttons only while it is
    /// true. It is set true by hand cards and wait-bet states, and false after a bet reply, a
    /// comparison or an empty-table start.
    /// </summary>
    private bool IsStart = true;
    /// <summary>
    /// The user's choice for hand-type effect clips. OnWinEffect toggles it, CheckGameBgSound reads
    /// it every frame, and MyStart resets it to true.
    /// </summary>
    private bool IsPlayBGEffectSound = true;

    /// <summary>
    /// 是否是结算状态
    /// </summary>
    bool IsCountWin = false;

    /// <summary>
    /// Seat data sent by the server. A null playerid means nobody is seated, an id equal to the
    /// account id means this user plays, and any other id means watching.
    /// </summary>
    Poker7Proto.ChairStatus CurPlayerInfo;

    /// <summary>
    /// The current hand as last received. OnResponseCompCards uses it to rebuild both poker views
    /// after a comparison.
    /// </summary>
    public int[] CurCard;

    /// <summary>
    /// Set in Awake and returned by Instance(). It holds the most recently awakened root.
    /// </summary>
    private static UIGame6Root _instance;

    /// <summary>
    /// 当前状态
    /// </summary>
    public enum enGameState
    {
        NoPlayer = 0,
        Player = 1,
        Watcher = 2
    }

    /// <summary>
    /// 状态控制
    /// </summary>
    public enGameState mCurGameState = enGameState.Player;

    /// <summary>
    /// 单张还是散张模式
    /// </summary>
    internal enum enGameType
    {
        CARD = 0,
        SPROT = 1
    }
    /// <summary>
    /// MyStart sets this to SPROT and then calls OnSprotButtonClick, which flips it straight to
    /// CARD, so the card view is the one shown first.
    /// </summary>
    private enGameType CurGameType;

    #region 发牌字段
    /// <summary>
    /// 发牌动画的间隔时间
    /// </summary>
    float waitTime = 1f;

    /// <summary>
    /// 临时发牌计数
    /// </summary>
    int[] tempIndex = new int[] { 1, 2, 3, 4, 5, 6, 7, 0 };
    #endregion

    #endregion

    #region 属性

    /// <summary>
    /// 当前下注
    /// </summary>
    public int mCurBet { get; private set; }

    /// <summary>
    /// The coins-to-cash rate, read from the room's coinToCash. It is shown in the scale tip and on
    /// the bet text.
    /// </summary>
    public int mCurConvert { get; private set; }

    /// <summary>
    /// 当前玩家筹码
    /// </summary>
    public long mCurCoins { get; set; }

    /// <summary>
    /// 当前玩家现金
    /// </summary>
    public long mCurCash { get; set; }

    /// <summary>
    /// 玩家上一次叫钞额
    /// </summary>
    public int mCurCallVal { get; private set; }

    /// <summary>
    ///最后一次的logic ID
    /// </summary>
    public int mLastLogicSeq { get; private set; }

    /// <summary>
    /// 本次游戏唯一ID
    /// </summary>
    public int mCurUniqueID { get; private set; }

    /// <summary>
    /// A copy of gameStatus.mWinGet. ResetPlayerView passes it to SetJappyValue when it rebuilds
    /// the chips.
    /// </summary>
    public int[] mCurWinGet { get; private set; }
    /// <summary>
    /// A copy of the player's bet list. Every bet reply refreshes it, and so does room data that
    /// carries a list. OnResponseCompCards2 reuses it to redraw the chip counts.
    /// </summary>
    public int[] mCurBets { get; private set; }
    public int[] mReportSeq { get; private set; }

    /// <summary>
    /// mGameID is the routing id sent with every game message and with the leave request. mRoomID
    /// is shown on screen and passed to the bank page.
    /// </summary>
    public string mGameID { get; private set; }
    public string mRoomID { get; private set; }

    public Sprite[] AllCardSprites
    {
        get { return mAllCardsSpt; }
    }

    #endregion
    #region 函数

    /// <summary>
    /// Runs before Start. It stores the instance and picks the screen orientation. Any reading
    /// other than the two portrait values, including face-up or unknown, forces landscape-left. A
    /// portrait reading gets auto-rotation limited to the two landscape sides.
    /// </summary>
    private void Awake()
    {
        _instance = this;
        if (Input.deviceOrientation != DeviceOrientation.Portrait && Input.deviceOrientation != DeviceOrientation.PortraitUpsideDown)
        {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        }
        else
        {
            Screen.orientation = ScreenOrientation.AutoRotation;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            Screen.autorotateToPortraitUpsideDown = false;
        }
    }

    private void Start()
    {
        MyStart();
    }

    public static UIGame6Root Instance()
    {
        return _instance;
    }

    /// <summary>
    /// Sets up the whole table. It resets sound and rotation, registers three global events and the
    /// button listeners, wires the result-control callbacks, restores the table from room data and
    /// chooses the starting view. OnDestroy removes the same events and listeners.
    /// </summary>
    public void MyStart()
    {
        IsPlayBGEffectSound = true;
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortraitUpsideDown = false;

        LMMonoSingleton<SoundManager>.GetInstance().PlayMusic(LMMonoSingleton<LocManager>.GetInstance().GetAudioLanguageText(localizationAudito.SevenPoker_BG), true);

        LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioLanguageText(localizationAudito.SevenPoker_GAME_IN));

        // These three registrations are how server messages and room refreshes reach this class.
        // OnDestroy unregisters the same handlers.
        LMMonoSingleton<GlobalEventNotify>.GetInstance().registerEvent(GlobalEventNotifyType.REFRESH_ROOM_DATA, HandleUpdateRoomDataEvent);

        LMMonoSingleton<GlobalEventNotify>.GetInstance().registerEvent(GlobalEventNotifyType.ROOM_GAME_PROCCESS, OnGameResultHandler);

        LMMonoSingleton<GlobalEventNotify>.GetInstance().registerEvent(GlobalEventNotifyType.UPDATE_PLAYER_VOILENCE_REPORT, OnUpdateFromRefresh);

        //常规监听
        RegButtonListeners();


        // 游戏结束回调
        mGameResulet.mMurniWin = MurniWinCb;
        mGameResulet.mJpWin = JpWinCb;
        mGameResulet.mFullWin = FullWinCb;
        mGameResulet.mOnlyWin = OnlyWInCb;
        // The result control calls BackCard when it wants the final hand and the winning cards
        // laid out.
        mGameResulet.OnShowCard = BackCard;
        mGameResulet.mShadowWin = ShadowWinCb;

        //是否显示银行
        mCashierButton.gameObject.SetActive(LMMonoSingleton<LoginManager>.GetInstance().IsShowBankIcon());
        // The auto-receipt rule overrides the bank-icon setting and hides the button even when the
        // icon is allowed.
        if (LMMonoSingleton<LoginManager>.GetInstance().IsAutoReceiptRule())
            mCashierButton.gameObject.SetActive(false);
        //先读取数据信息还原相应的UI
        UpdateCurRoomPrivateData();
        LMMonoSingleton<LobbyManager>.GetInstance().mRoleMessageList.Clear();

        // This line relies on UpdateCurRoomPrivateData just above having set mCurConvert. For
        // example, with coinToCash 10 the tip shows "10" in place of {CASH} and "1" in place of
        // {CHIPS}.
        ShowTipsLog(LMMonoSingleton<LocManager>.GetInstance().GetText(Game6LocKey.KEY_GAME6_INFO_SCALE).Replace(INFO_CASH, mCurConvert.ToString()).Replace(INFO_CHIPS, "1"));

        CurGameType = enGameType.SPROT;

        // CurGameType is SPROT at this point, so the toggle activates the card root and leaves
        // CurGameType as CARD.
        OnSprotButtonClick();

    }

    private void Update()
    {
        // Escape, which is also the Android back key, opens the same leave confirmation as the
        // exit button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnExitBtnClick();
        }
        // Tilt is read only outside the Windows player and editor. Both axes are tested every
        // frame, so when x and y both reach a magnitude of 0.8, the horizontal layout call comes
        // last and is the one that takes effect.
        if (Application.platform != RuntimePlatform.WindowsPlayer && Application.platform != RuntimePlatform.WindowsEditor)
        {
            if (Input.acceleration.x >= 0.8f || Input.acceleration.x <= -0.8f)
            {
                LMMonoSingleton<UIGame6PositionChange>.GetInstance().UIPositionChange(UIGame6PositionChange.enPositionType.VerticalScreen);//竖屏
            }
            if (Input.acceleration.y >= 0.8f || Input.acceleration.y <= -0.8f)
            {
                LMMonoSingleton<UIGame6PositionChange>.GetInstance().UIPositionChange(UIGame6PositionChange.enPositionType.HorizontalScreen);//正常
            }
        }
        
        // Called every frame so the background music follows the effect source as clips start and
        // end.
        CheckGameBgSound();
    }
    /// <summary>
    /// While effect sounds are on, the background music is paused whenever mEffectAudioSource is
    /// playing and resumed once it stops. While they are off, the music is resumed whenever it is
    /// not playing. The method returns at once if no effect source is assigned.
    /// </summary>
    void CheckGameBgSound()
    {
        if (mEffectAudioSource == null)
            return;

        if (IsPlayBGEffectSound)
        {
            if (mEffectAudioSource.isPlaying)
            {
                if (LMMonoSingleton<SoundManager>.GetInstance().IsBGMusicPlaying())
                {
                    LMMonoSingleton<SoundManager>.GetInstance().PauseBGMusic();
                }
            }
            else
            {
                if (!LMMonoSingleton<SoundManager>.GetInstance().IsBGMusicPlaying())
                {
                    LMMonoSingleton<SoundManager>.GetInstance().ResumeBGMusic();
                }
            }
        }
        else
        {
            if (!LMMonoSingleton<SoundManager>.GetInstance().IsBGMusicPlaying())
            {
                LMMonoSingleton<SoundManager>.GetInstance().ResumeBGMusic();
            }
        }

    }
    /// <summary>
    /// Starts the idle dealing loop shown when nobody is seated. With no arguments it uses a
    /// built-in seven-card list, because ShowCard copies up to seven entries and needs at least
    /// that many.
    /// </summary>
    private void WaitSendCor(params int[] cardShow)
    {
        if (cardShow.Length == 0)
        {
            cardShow = new int[] { 66, 1, 65, 2, 13, 61, 45 };
        }
        WaitAniCor = StartCoroutine(ShowCard(cardShow));
    }

    /// <summary>
    /// Loops until it is stopped, first waiting waitTime (1 second) and then showing a growing
    /// prefix of the cards on both views. tempIndex {1,2,3,4,5,6,7,0} gives prefixes of 1 to 7
    /// cards and then 0, one step per second. A full cycle therefore takes eight seconds before it
    /// repeats.
    /// </summary>
    private IEnumerator ShowCard(int[] cards)
    {
        int[] _showCard = null;
        int _curNum = 0;
        int _needNum = 0;
        yield return new WaitForSeconds(waitTime);
        while (true)
        {
            // _curNum wraps with the modulo, so after index 7 (prefix 0) it returns to index 0
            // (prefix 1).
            _needNum = tempIndex[_curNum++];
            _curNum = _curNum % tempIndex.Length;
            _showCard = new int[_needNum];
            Array.Copy(cards, _showCard, _needNum);
            mCardPoker.ShowPokerAni(_showCard);
            mSprotPoker.ShowPokerAni(_showCard);
            yield return new WaitForSeconds(waitTime);
        }
    }

    /// <summary>
    /// 展示一些Log
    /// </summary>
    /// <param name="str"></param>
    public void ShowTipsLog(string str)
    {
        // Closes any open tips page first so that only one tip is ever shown and the new text
        // replaces the old.
        UIManager.GetInstance().CloseDialogByName(Game6.UIGame6Config.S_GAME6_TIPSPAGE);

        GameObject TipsPage = LMMonoSingleton<UIManager>.GetInstance().LgUiOpenPageByType(Game6.UIGame6Config.S_GAME6_TIPSPAGE, false);

        if (TipsPage != null)
        {
            UIGame6TipsPage tempCom = TipsPage.GetComponent<UIGame6TipsPage>();

            if (tempCom != null)
            {
                tempCom.OpenTipsPage(str);
            }
        }
    }

    /// <summary>
    /// 退出
    /// </summary>
    private void OnExitBtnClick()
    {
        // Only asks for confirmation here. The leave request itself is sent in
        // MessageBoxWindCallback when the user presses OK.
        LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioLanguageText(localizationAudito.SevenPoker_CLICK));
        LMMonoSingleton<GameManager>.GetInstance().SetCurFunction(enFunctionType.enFunc_SevenPage);
        LMMonoSingleton<GameManager>.GetInstance().SetCurRoomId(mGameID);
        ShowMessageBox(enMessageBoxType.enMessageBoxType_OK_CACNEL, LMMonoSingleton<LocManager>.GetInstance().GetText(CommonLocKey.KEY_NOTICE_TITLE), LMMonoSingleton<LocManager>.GetInstance().GetText(CommonLocKey.KEY_ESCAPE_TABLE), new MessageBoxCallback(MessageBoxWindCallback));
    }

    /// <summary>
    /// MessageBox回调
    /// </summary>
    /// <param name="bOk">If set to <c>true</c> b ok.</param>
    private void MessageBoxWindCallback(enMessageBoxResult bOk)
    {
        // Closes the prompt on either answer. On OK it opens the loading dialog and sends the
        // back-to-lobby request through LMHotUpdateManager. The loading dialog stays up until a
        // reply handler closes it or the scene changes.
        UIManager.GetInstance().CloseDialogByName(Game6.UIGame6Config.S_GAME6_TISHIPAGE);

        if (bOk == enMessageBoxResult.enMessageBoxType_OK)
        {
            LMMonoSingleton<GameManager>.GetInstance().SetCurFunction(enFunctionType.enFunc_SevenPage);
            LMMonoSingleton<GameManager>.GetInstance().SetCurRoomId(mGameID);
            LMMonoSingleton<UIManager>.GetInstance().LgUiOpenPageByType(UIManager.S_DIALOG_LOADING_NAME, false);
            ClientProto.CS_CMD_ROOM_BACKLOBBY _BackRoom = new ClientProto.CS_CMD_ROOM_BACKLOBBY();
            _BackRoom.cmd = 32;
            LMHotUpdateManager.sendMessage(JsonUtility.ToJson(_BackRoom), false);
        }
    }

    private void CallOutMessageBoxCallback(enMessageBoxResult bOk)
    {
        UIManager.GetInstance().CloseDialogByName(Game6.UIGame6Config.S_GAME6_TISHIPAGE);

        if (bOk == enMessageBoxResult.enMessageBoxType_OK)
        {
            SendCallOut(1);
        }
    }

    private void ShowMessageBox(enMessageBoxType _type, string _message, string _content, MessageBoxCallback _action)
    {
        Game6.UIGame6TishiPage _TishiMask = LMMonoSingleton<UIManager>.GetInstance().LgUiOpenPageByType(Game6.UIGame6Config.S_GAME6_TISHIPAGE, false).GetComponent<Game6.UIGame6TishiPage>();
        if (_TishiMask != null)
        {
            _TishiMask.OpenMessageBox(_type, _message, _content, _action);
        }
    }

    private void OnSprotButtonClick(){

        // Each click flips the view. CARD shows the sprot root and becomes SPROT, and SPROT shows
        // the card root and becomes CARD. Any other value would change nothing.
        if (CurGameType == enGameType.CARD)
        {
            mSprotPokerRoot.SetActive(true);
            mCardPokerRoot.SetActive(false);
            // GetComponentsInChildren lists the button's own Image first if it has one, so index 1
            // is the next Image in hierarchy order.
            mSprotButton.transform.GetComponentsInChildren<Image>()[1].sprite=mLYMBtnCardSpt;
            CurGameType = enGameType.SPROT;
        }else if (CurGameType == enGameType.SPROT)
        {
            mSprotPokerRoot.SetActive(false);
            mCardPokerRoot.SetActive(true);
            mSprotButton.transform.GetComponentsInChildren<Image>()[1].sprite = mLYMBtnManSpt;
            CurGameType = enGameType.CARD;
        }
    }

    void OnWinEffect()
    {
        // Flips IsPlayBGEffectSound and mutes or unmutes the effect source to match.
        if (IsPlayBGEffectSound)
        {
            IsPlayBGEffectSound = false;
            mWinEffectButton.GetComponentsInChildren<Image>()[1].sprite = mWinEffectBGMuteSprite;
            mEffectAudioSource.mute = true;
            // The music is swapped only when a clip is actually playing. Otherwise
            // CheckGameBgSound already keeps the background music running.
            if(mEffectAudioSource.isPlaying)
            LMMonoSingleton<SoundManager>.GetInstance().ResumeBGMusic();
        }
        else
        {
            IsPlayBGEffectSound = true;
            mWinEffectButton.GetComponentsInChildren<Image>()[1].sprite = mWinEffectBGPlaySprite;
            mEffectAudioSource.mute = false;
            if (mEffectAudioSource.isPlaying)
                LMMonoSingleton<SoundManager>.GetInstance().PauseBGMusic();
        }
    }
        /// <summary>
        /// 打开银行
        /// </summary>
    private void OnBankBtnClick() {
        // Opens one of three bank pages, always with mRoomID. The Windows player, or any app
        // identifier other than LoginManager.NORMAL_APP_LIVE_ID, gets the standard page. That page
        // uses the vertical or normal component depending on IsBankRequireRule. Every other case
        // gets the S_BANK_WMECHINE_PAGE page.
        LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioLanguageText(localizationAudito.SevenPoker_CLICK));
        print("cashier button click");
         if(Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || 
            Application.platform == RuntimePlatform.WindowsPlayer) {
            GameObject bankPage = UIManager.GetInstance().LgUiOpenPageByType(LobbyConfig.S_BANK_PAGE, false);
            if (bankPage != null) {
                if(LoginManager.IsBankRequireRule){
                    UIBankPageForVertical page = bankPage.GetComponent<UIBankPageForVertical>();
                    if(page != null){
                        page.OpenBankPage(true,false,mRoomID,false);
                    }
                }
                else{
                    UIBankPage page = bankPage.GetComponent<UIBankPage>();
                    if(page != null){
                        page.OpenBankPage(true, false,mRoomID);
                    }
                }
            }
         }
        else{
            GameObject bankPage = UIManager.GetInstance().LgUiOpenPageByType(LobbyConfig.S_BANK_WMECHINE_PAGE, false);
            if(bankPage != null){
                UIBankWlunixPage page = bankPage.GetComponent<UIBankWlunixPage>();
                if (page != null) {
                    page.OpenBankPage(true,false,mRoomID);
                }
            }
        }
    }
    #region 交互

    /// <summary>
    /// 显示发牌动画
    /// </summary>
    /// <param name="_startTime">开始时间</param>
    /// <param name="cardShow">要显示的牌组</param>
    public void ShowCardAni2(float _startTime, params int[] cardShow)
    {
        // Plays the deal animation on both views with the same start delay. It first stops any
        // earlier deal so that two animations never write to the same cards.
        CurCard = cardShow;
        if (ShowCardCor != null)
        {
            StopCoroutine(ShowCardCor);
        }
        ShowCardCor = null;

        if (ShowCardCor2 != null)
        {
            StopCoroutine(ShowCardCor2);
        }
        ShowCardCor2 = null;

        // With fewer than seven cards the bet and fold buttons appear straight away. The
        // completion callbacks below act only for a full seven-card hand.
        if (cardShow.Length != 7)
            mUserBar.ShowBetFoldButtonAfterSendCard();
        // After a seven-card deal, each view fixes the hand and reveals the last three cards once
        // its own animation ends.
        ShowCardCor = StartCoroutine(mCardPoker.ShowCardAni2(cardShow, _startTime, () =>
        {
            if (cardShow.Length != 7)
                return;

            mCardPoker.SetHandCard(cardShow);
            mCardPoker.ShowLastThreeCard(true);
        }));
        ShowCardCor2 = StartCoroutine(mSprotPoker.ShowCardAni2(cardShow, _startTime, () =>
        {
            if (cardShow.Length != 7)
                return;

            mSprotPoker.SetHandCard(cardShow);
            mSprotPoker.ShowLastThreeCard(true);
        }));
    }

    /// <summary>
    /// 牌局回调
    /// </summary>
    private void OnGameResultHandler(int type, object param)
    {
        // The GlobalEventNotify payload must be an SC_SUBS_RESPONSE_BODY. Any other type throws an
        // InvalidCastException here.
        SC_SUBS_RESPONSE_BODY _response = (SC_SUBS_RESPONSE_BODY)param;

        bool _IsProcessLogic = false;
        // Command types 1, 3, 4, 6, 7, 8, 9, 10 and 15 carry a logicSeq and are checked. Types 2,
        // 5 and 13 skip the check. Type 10 is only checked; the dispatch below has no case for it,
        // so it does nothing more than advance mLastLogicSeq.
        switch (_response.cmdType)
        {
            case 1:
                _IsProcessLogic = ProcessNeedRevertGame(_response.callIn.logicSeq);
                break;
            case 3:
                _IsProcessLogic = ProcessNeedRevertGame(_response.setFull.logicSeq);
                break;
            case 4:
                _IsProcessLogic = ProcessNeedRevertGame(_response.sendBet.logicSeq);
                break;
            case 6:
                _IsProcessLogic = ProcessNeedRevertGame(_response.sendHandCard.logicSeq);
                break;
            case 7:
                _IsProcessLogic = ProcessNeedRevertGame(_response.compCards.logicSeq);
                break;
            case 9:
                _IsProcessLogic = ProcessNeedRevertGame(_response.gameStart.logicSeq);
                break;
            case 10:
                _IsProcessLogic = ProcessNeedRevertGame(_response.sendWinJetton.logicSeq);
                break;
            case 8:
                _IsProcessLogic = ProcessNeedRevertGame(_response.compCardsNow.logicSeq);
                break;
            case 15:
                _IsProcessLogic = ProcessNeedRevertGame(_response.refreshBalance.logicSeq);
                break;
        }
        // When a restore has been requested the message is dropped, because the restored room data
        // will replace whatever it would have changed.
        if (_IsProcessLogic)
        {
            return;
        }

        // Call-in replies (1 and 2) share one handler, as do bet replies (4 and 5). Command 7 ends
        // a round through the result control, while command 8 settles it on the spot.
        switch (_response.cmdType)
        {
        case 1:
            OnResponseCallIN(_response.callIn);
            break;
        case 2:
            OnResponseCallIN(_response.callIn);
            break;
        case 3:
            OnResponseResponseSetFul(_response.setFull);
            break;
        case 4:
            OnResponseSendBet(_response.sendBet);
            break;
        case 5:
            OnResponseSendBet(_response.sendBet);
            break;
        case 6:
            OnResponseSendHandCard(_response.sendHandCard);
            break;
        case 7:
            OnResponseCompCards(_response.compCards, false);
            break;
        case 9:
            OnResponseGameStart(_response.gameStart);
            break;
        case 13:
            OnBackLobbyCallBack(_response.backLobby);
            break;
        case 8:
            OnResponseCompCards2(_response.compCardsNow);
            break;
        case 15:
            OnResponseRefreshBalance(_response.refreshBalance);
            break;
        }
    }

    /// <summary>
    /// 切屏重回
    /// </summary>
    /// <param name="_logicSeq">Logic seq.</param>
    private bool ProcessNeedRevertGame(int _logicSeq)
    {
        Debug.LogError("ISEQ:" + _logicSeq + ":" + mLastLogicSeq);
        // A message is accepted when its sequence equals mLastLogicSeq or is one or two ahead of
        // it. For example, with mLastLogicSeq 10, sequence 12 is accepted and stored, but 13 (or
        // 9) starts a restore.
        if (mLastLogicSeq != _logicSeq && mLastLogicSeq != _logicSeq - 1 && mLastLogicSeq != _logicSeq - 2)
        {
            Debug.LogError("ProcessNeedRevertGame:" + _logicSeq + ":" + mLastLogicSeq);
            // Setting -1 means only sequences -1 to 1 pass until UpdateCurRoomPrivateData reloads
            // the real value. The restore is timed two seconds after now.
            mLastLogicSeq = -1;
            LMMonoSingleton<LobbyManager>.GetInstance().SetRevertGameServerTime(Time.realtimeSinceStartup + 2);
            LMMonoSingleton<LobbyManager>.GetInstance().RequestRevertGame();
            return true;
        }
        mLastLogicSeq = _logicSeq;
        return false;
    }

    /// <summary>
    /// 上分/下分回调
    /// </summary>
    /// <param name="_response">Response.</param>
    private void OnResponseCallIN(SC_SUBS_CALL_IN _response)
    {
        // A reply with zero coins plays the take-out sound. Otherwise the bet and fold buttons
        // come back, but only while IsStart says a round accepts bets.
        if (_response.nowCoin == 0)
        {
            LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioLanguageText(localizationAudito.SevenPoker_CHIPS_TAKEOUT));
        }
        else
        {
            if (IsStart)//  显示下注按钮必须是游戏模式
            {
                mUserBar.ShowBFButton();
            }
        }
        UIManager.GetInstance().CloseDialogByName(UIManager.S_DIALOG_LOADING_NAME);
        mCurCoins = _response.nowCoin;
        mCurCash = _response.allPacketJetton;
        mGameChips.SetTFCrditValue(_response.nowCoin, true, true);
        mGameChips.SetCash(_response.allPacketJetton, true);
    }

    /// <summary>
    /// 下注回调
    /// </summary>
    /// <param name="_response">Response.</param>
    private void OnResponseSendBet(SC_SUBS_SEND_BET _response)
    {
        // Copies the bet list, stops the result display and the deal animations, and ends the
        // betting phase by clearing IsStart.
        mCurBets = new int[_response.betLists.Length];
        for (int i = 0; i < mCurBets.Length; i++)
        {
            mCurBets[i] = _response.betLists[i];
        }

        ShowOthersLable(true);
        mCardPoker.StopCardAnimator();
        mSprotPoker.StopCardAnimator();
        mGameChips.Init(false);
        IsStart = false;

        UIManager.GetInstance().CloseDialogByName(UIManager.S_DIALOG_LOADING_NAME);
        // Only bet type 5 carries balances and chip totals. Other bet replies leave the coins,
        // cash and chip texts unchanged.
        if (_response.betType == 5)
        {
            mCurCoins = _response.totalJetton;
            mCurCash = _response.allPacketJetton;
            //设置当前TotalCredit
            mGameChips.SetTFCrditValue(_response.totalJetton, true, true);
            mGameChips.SetCash(_response.allPacketJetton, false);
            mGameChips.SetChipsCount((enGameState_Server)_response.mGameState, true, _response.betLists);
            mGameChips.SetChipsPrize(_response.murniWinGet);
        }
    }

    private void BackCard(int[] _first, int[] _second)
    {
        // Passes false so the result control that called this is not stopped. It lays out the
        // final hand without a deal and then highlights the winning cards.
        ShowOthersLable(false);
        mCardPoker.GetPokerFromServer(_first,false);
        mSprotPoker.GetPokerFromServer(_first,false);
        mCardPoker.ShowLastThreeCard(true);
        mSprotPoker.ShowLastThreeCard(true);
        ShowWinCard(_second);
    }

    /// <summary>
    /// 玩家发手牌
    /// </summary>
    /// <param name="_response">Response.</param>
    private void OnResponseSendHandCard(SC_SUBS_SEND_HAND_CARD _response)
    {
        // Begins a new hand. It clears earlier animations, dialogs and the settlement flag, then
        // decides player versus watcher from CurPlayerInfo as last received.
        ShowOthersLable(true);
        mCardPoker.StopCardAnimator();
        mSprotPoker.StopCardAnimator();
        ResetRootView();
        IsCountWin = false;
        mTishiText.gameObject.SetActive(false);
        CurCard = _response.cardList;
        if (CurPlayerInfo.playerid.CompareTo(LMMonoSingleton<LoginManager>.GetInstance().mAccountBaseInfo.id) == 0)
        {
            mCurGameState = enGameState.Player;
        }
        else
        {
            mCurGameState = enGameState.Watcher;
        }

        IsStart = true;
        // The 6.5 start delay applies to both views. A seven-card list ends with the hand fixed
        // and the last three cards shown.
        ShowCardAni2(6.5f, _response.cardList);
        mUserBar.ShowFulButton(false);
    }
    /// <summary>
    /// 最后补牌返回协议
    /// </summary>
    /// <param name="_response">Response.</param>
    private void OnResponseCompCards(SC_SUBS_COMP_CARDS_RES _response,bool _IsShowResult = false)
    {
        // Ends a round through the result control. It resets both views to CurCard and the chips,
        // hides the bet and ful buttons, and takes the coin balance from the server's totalJetton.
        ShowOthersLable(true);
        ResetRootView();
        mUserBar.ShowFulButton(false);
        IsStart = false;
        // The sum of the five win kinds. A sum of zero or less marks the settlement as done at
        // once, because there is nothing for the result control to count up.
        long _AllShowWinNum = _response.nowPlayer.jpWin + _response.nowPlayer.murniWin + _response.nowPlayer.winJetton + _response.nowPlayer.fullWin + _response.nowPlayer.shadowWin;
        mCurCoins = _response.nowPlayer.totalJetton;
        IsCountWin = false;
        mCardPoker.Init(CurCard, false);
        mSprotPoker.Init(CurCard, false);
        mGameChips.Init(false);
        mUserBar.ShowBetFoldButton(false, false, false, false);

        if (_AllShowWinNum <= 0)
        {
            IsCountWin = true;
            mUserBar.ShowBetFoldButton(false, false, false, false);
        }


        // With _IsShowResult true, as when UpdateCurRoomPrivateData replays a comparison, the
        // result control receives that flag together with this root.
        mGameResulet.SetResultData(_response, this, _IsShowResult);

    }

    /// <summary>
    /// 直接结算返回协议
    /// </summary>
    /// <param name="_response">Response.</param>
    private void OnResponseCompCards2(SC_SUBS_COMP_CARDS_RES _response)
    {
        // Settles the round on the spot. It shows the stop button to the seated player, stops all
        // sounds and animations, draws every win amount directly, and then plays the win phases in
        // EndWinCoroutine.
        if (mCurGameState == enGameState.Player)
        {
            mStopWinButoon.gameObject.SetActive(true);
        }

        ShowOthersLable(true);
        ResetRootView();
        LMMonoSingleton<SoundManager>.GetInstance().StopAllSound();
        mUserBar.ShowFulButton(false);
        IsStart = false;
        long _AllShowWinNum = _response.nowPlayer.jpWin + _response.nowPlayer.murniWin + _response.nowPlayer.winJetton + _response.nowPlayer.fullWin + _response.nowPlayer.shadowWin;
        // Adds the wins to the current coins rather than reading a server total. For example, 1000
        // coins plus jpWin 200 and winJetton 50 gives 1250.
        mCurCoins = mCurCoins + _AllShowWinNum;
        IsCountWin = true;
        mGameChips.Init(false);
        // Redraws the chips from mCurBets, the last bet list received, using the sendCard_4 state.
        mGameChips.SetChipsCount(enGameState_Server.enGameState_sendCard_4, false, mCurBets);
        mUserBar.Init(enGameState.Watcher, false);
        mCardPoker.StopCardAnimator();
        mSprotPoker.StopCardAnimator();
        mCardPoker.ShowLastThreeCard(false);
        mSprotPoker.ShowLastThreeCard(false);
        ShowWinCard(_response.ShowKeyCard);
        mUserBar.ShowBetFoldButton(false, false, false, false);

        // The jackpot, red and only-win displays use 10 - cardType as their index. For example,
        // cardType 7 gives index 3, the value OnlyWInCb pairs with the four-of-a-kind sound.
        if (_response.nowPlayer.jpWin > 0)
        {
            mGameChips.SetJappyValue(10 - _response.cardType);
        }
        if (_response.nowPlayer.shadowWin > 0)
        {
            mGameChips.SetShadowBonusValue(_response.nowPlayer.shadowWin);
        }
        if (_response.nowPlayer.murniWin > 0)
        {
            mGameChips.SetMurinWin(_response.nowPlayer.murniWin, _response.cardType, _response.nowPlayer.winJetton);
        }
        if (_response.nowPlayer.winJetton > 0)
        {
            mGameChips.SetValueRed(10 - _response.cardType, _response.nowPlayer.winJetton);
        }

        LMMonoSingleton<SoundManager>.GetInstance().StopAllSound();
        EndWinMusic(_AllShowWinNum);
        // Stored in EndWinCor so that a following message can stop the sequence through
        // ShowOthersLable.
        EndWinCor = StartCoroutine(EndWinCoroutine(_response));
    }

    /// <summary>
    /// 修改Ful返回协议
    /// </summary>
    /// <param name="_response">Response.</param>
    private void OnResponseResponseSetFul(SC_SUBS_SET_FULL _response)
    {
        // Closes the loading and edit pages opened for the change, then shows the server's ful
        // value.
        UIManager.GetInstance().CloseDialogByName(UIManager.S_DIALOG_LOADING_NAME);
        UIManager.GetInstance().CloseDialogByName(Game6.UIGame6Config.S_GAME6_EDITFULPAGE);
        ShowFulLable(_response.card);
    }

    /// <summary>
    /// 游戏开始返回
    /// </summary>
    /// <param name="_response"></param>
    private void OnResponseGameStart(SC_SUBS_GAME_START _response)
    {
        // The game status decides the view. Start_0 shows the empty-table loop with zero credit,
        // waitBet_1 shows the betting view, and any other status rebuilds everything from room
        // data through OnUpdatePlayerView.
        CurPlayerInfo = _response.nowPlayer;
        mCurCoins = _response.nowPlayer.totalJetton;
        mCurUniqueID = _response.gameUniqueId;
        mGameChips.SetChipsPrize(_response.murniWinGet);

        if (_response.gameStatus == enGameState_Server.enGameState_start_0)
        {
            OnUpdateNoPlayerView();
            mGameChips.SetTFCrditValue(0, false, true);
        }
        else if (_response.gameStatus == enGameState_Server.enGameState_waitBet_1)
        {
            IsStart = true;
            OnUpdateStartView();
        }
        else
        {
            IsStart = true;
            CurPlayerInfo = _response.nowPlayer;
            OnUpdatePlayerView();
        }
    }

    private void OnResponseRefreshBalance(SC_SUBS_REFRESH_BALANCE _response)
    {
        // Closes the loading dialog by the same prefab path that RequestRefreshBalance opened it
        // with, then shows the new cash.
        UIManager.GetInstance().CloseDialogByName(UiPrefabPath.S_DIALOG_LOADING_PREFAB_PATH);

        mCurCash = _response.allPacketJetton;
        mGameChips.SetCash(_response.allPacketJetton, false);
    }

    /// <summary>
    /// 重置界面
    /// </summary>
    private void ResetRootView()
    {
        // Closes every dialog a state change can leave behind: tips, ful edit, chips page and
        // loading.
        UIManager.GetInstance().CloseDialogByName(Game6.UIGame6Config.S_GAME6_TIPSPAGE);
        UIManager.GetInstance().CloseDialogByName(Game6.UIGame6Config.S_GAME6_EDITFULPAGE);
        UIManager.GetInstance().CloseDialogByName(Game6.UIGame6Config.S_GAME6_CHIPSPAGE);
        UIManager.GetInstance().CloseDialogByName(UIManager.S_DIALOG_LOADING_NAME);

    }

    /// <summary>
    /// 按当前玩家信息重置界面
    /// </summary>
    private void ResetPlayerView()
    {
        // Rebuilds the labels, seat mode, both poker views, chips, user bar and ful label from
        // CurPlayerInfo. A null playerid gives NoPlayer and leaves the watch label as it was.
        ShowOthersLable(true);
        ResetRootView();
        mStopWinButoon.gameObject.SetActive(false);
        IsCountWin = false;
        mTishiText.gameObject.SetActive(false);
        CurCard = CurPlayerInfo.holeCards;

        mRoomIdText.text = LMMonoSingleton<LocManager>.GetInstance().GetText(Game6LocKey.KEY_GAME6_INFO_ROOM) + " " + mRoomID;
        mPlayerNameText.text = CurPlayerInfo.playerNickName;
        mUniqueIdText.text = UIGame6Config.GetPeriodeStr(mCurUniqueID);
        if (CurPlayerInfo.playerid != null && CurPlayerInfo.playerid.CompareTo(LMMonoSingleton<LoginManager>.GetInstance().mAccountBaseInfo.id) == 0)
        {
            mCurGameState = enGameState.Player;
            mViewModeText.gameObject.SetActive(false);
        }
        else if (CurPlayerInfo.playerid == null)
        {
            mCurGameState = enGameState.NoPlayer;
        }
        else
        {
            mCurGameState = enGameState.Watcher;
            mViewModeText.gameObject.SetActive(true);
        }

        mGameChips.SetJappyValue(mCurWinGet);
        mCardPoker.Init(CurPlayerInfo.holeCards, false);
        mSprotPoker.Init(CurPlayerInfo.holeCards, false);
        mGameChips.Init(true);
        mUserBar.Init(mCurGameState, true);
        ShowFulLable(CurPlayerInfo.fullSet);
    }
    #endregion

    #region Button

    /// <summary>
    /// 获取开始按钮回调
    /// </summary>
    private void OnUpdateStartView()
    {
        // Shows the betting view for a new round. The credit comes from mCurCoins, both views show
        // the logo, the coin and bet buttons are enabled, and the shadow bonus is cleared.
        LMMonoSingleton<SoundManager>.GetInstance().StopAllSound();
        ResetPlayerView();
        mGameChips.SetTFCrditValue(mCurCoins, false,true);//开局设置初始值
        mUserBar.SetGameStart();
        mUserBar.ShowCoinButton(false, true, 2);
        mUserBar.ShowBetFoldButton(false, true, true, false);
        mUserBar.ShowFulButton(true);
        mCardPoker.ShowLogo(true);
        mSprotPoker.ShowLogo(true);
        mGameChips.SetShadowBonusValue(0);
    }

    /// <summary>
    /// 返回没有玩家的界面
    /// </summary>
    private void OnUpdateNoPlayerView() {
        // Shows the empty table. It rebuilds from CurPlayerInfo, starts the idle dealing loop and
        // disables the coin, bet and ful controls.
        LMMonoSingleton<SoundManager>.GetInstance().StopAllSound();
        ResetPlayerView();
        WaitSendCor();

        mUserBar.ShowCoinButton(false, false, 1);
        mUserBar.ShowBetFoldButton(true, false, false, false);
        mUserBar.ShowFulButton(false);
    }
    /// <summary>
    /// 返回有玩家的回调
    /// </summary>
    private void OnUpdatePlayerView()
    {
        // Stops running animations and closes dialogs before UpdateCurRoomPrivateData rebuilds the
        // table from the lobby's latest room data.
        ShowOthersLable (true);
        ResetRootView();
        UpdateCurRoomPrivateData();
    }

    /// <summary>
    /// 响应Update的Event
    /// </summary>
    /// <param name="eventId"></param>
    /// <param name="obj"></param>
    private void HandleUpdateRoomDataEvent(int eventId, System.Object obj)
    {
        // Any room-data refresh event leads to a full rebuild. The event arguments are not read.
        Debug.Log("==========HandleUpdateRoomDataEvent=========");
        OnUpdatePlayerView();
    }

    /// <summary>
    /// 刷新房间数据，重连时若logic ID未变则忽略
    /// </summary>
    void OnUpdateFromRefresh(int eventId, System.Object obj)
    {
        // Refreshes the table from the lobby's room data after a report update, unless that data
        // is missing.
        ClientProto.SC_CMD_ROOM_ENTER_body roomEnterInfo = LMMonoSingleton<LobbyManager>.GetInstance().mRoomEnterInfo;

        if (roomEnterInfo == null)
        {
            return;
        }
        if (roomEnterInfo.isReconnect)
        {
            Poker7Proto.PveRoomPoker7Info _curRoomPrivate = JsonUtility.FromJson<Poker7Proto.PveRoomPoker7Info>(roomEnterInfo.roomInfo.fixRoomPrivate);
            // On a reconnect whose saved sequence is nonzero and equals mLastLogicSeq, the client
            // already matches the server, so the rebuild is skipped.
            if (_curRoomPrivate.gameStatus.logicSeq != 0 && _curRoomPrivate.gameStatus.logicSeq == mLastLogicSeq)
            {
                return;
            }
        }
        OnUpdatePlayerView();
    }

    /// <summary>
    /// 更新房间信息
    /// 第一，更新底分
    /// 第二，更新带多少点进cash带多少点转化为筹码
    /// 第三，更新当前本场游戏Id
    /// 第四，按游戏状态还原界面
    /// </summary>
    public void UpdateCurRoomPrivateData()
    {
        // Returns without changes when there is no room-enter data. Otherwise it parses the room's
        // JSON state and replaces all cached values and views; every path that restores the table
        // ends here.
        ClientProto.SC_CMD_ROOM_ENTER_body roomEnterInfo = LMMonoSingleton<LobbyManager>.GetInstance().mRoomEnterInfo;

        if (roomEnterInfo == null)
        {
            return;
        }
        ClientProto.FixRoomInfo _roomInfo = roomEnterInfo.roomInfo;

        if (_roomInfo == null)
        {
            UnityEngine.Debug.LogError("RoomInfo is null !!");
        }
        string _proomPrivate = _roomInfo.fixRoomPrivate;
        if (_proomPrivate == null)
        {
            UnityEngine.Debug.LogError("fixRoomPrivate is null !!");
        }
        // fixRoomPrivate is JSON text, parsed with JsonUtility into the room's full game state.
        Poker7Proto.PveRoomPoker7Info _curRoomPrivate = JsonUtility.FromJson<Poker7Proto.PveRoomPoker7Info>(_proomPrivate);
        this.mCurBet = _curRoomPrivate.blind;
        this.mCurConvert = _curRoomPrivate.coinToCash;
        this.mCurCallVal = _curRoomPrivate.callInCoin;
        this.mLastLogicSeq = _curRoomPrivate.gameStatus.logicSeq;
        this.CurPlayerInfo = _curRoomPrivate.gameStatus.nowPlayer;
        this.mCurUniqueID = _curRoomPrivate.gameStatus.gameUniqueId;
        this.mGameID = roomEnterInfo.gameid;
        this.mRoomID = roomEnterInfo.roomid;
        CurCard = CurPlayerInfo.holeCards;
        this.mCurCoins = CurPlayerInfo.totalJetton;
        // When the seat reports no pocket money, the account's coin balance is used as cash
        // instead.
        if (CurPlayerInfo.allPacketJetton == 0)
            this.mCurCash = LMMonoSingleton<LoginManager>.GetInstance().mAccountBaseInfo.coin;
        else
            this.mCurCash = CurPlayerInfo.allPacketJetton;

        mCurWinGet = new int[_curRoomPrivate.gameStatus.mWinGet.Length];
        for (int i = 0; i < _curRoomPrivate.gameStatus.mWinGet.Length; i++)
        {
            mCurWinGet[i] = _curRoomPrivate.gameStatus.mWinGet[i];
        }
        // A missing bet list keeps the previous mCurBets, which OnResponseCompCards2 reads later.
        if (_curRoomPrivate.gameStatus.nowPlayer.betLists != null)
        {
            mCurBets = new int[_curRoomPrivate.gameStatus.nowPlayer.betLists.Length];
            for (int i = 0; i < mCurBets.Length; i++)
            {
                mCurBets[i] = _curRoomPrivate.gameStatus.nowPlayer.betLists[i];
            }
        }

        mStopWinButoon.gameObject.SetActive(false);
        mTishiText.gameObject.SetActive(false);
        mViewModeText.gameObject.SetActive(false);

        mRoomIdText.text = LMMonoSingleton<LocManager>.GetInstance().GetText(Game6LocKey.KEY_GAME6_INFO_ROOM) + " " + mRoomID;
        mPlayerNameText.text = CurPlayerInfo.playerNickName;
        mUniqueIdText.text = UIGame6Config.GetPeriodeStr(mCurUniqueID);
        // Only the seated account sees its cash. An empty seat shows the waiting text, and another
        // account's seat switches to watch mode with a tip.
        if (CurPlayerInfo.playerid!=null &&  CurPlayerInfo.playerid.CompareTo(LMMonoSingleton<LoginManager>.GetInstance().mAccountBaseInfo.id) == 0)//我账户ID
        {
            mCurGameState = enGameState.Player;
            mGameChips.ShowCash();
        }
        else if (CurPlayerInfo.playerid == null)
        {
            mCurGameState = enGameState.NoPlayer;
            mTishiText.gameObject.SetActive(true);
            mGameChips.HideCash();
        }
        else
        {
            mGameChips.HideCash();
            mCurGameState = enGameState.Watcher;
            mViewModeText.gameObject.SetActive(true);
            ShowTipsLog(LMMonoSingleton<LocManager>.GetInstance().GetText(Game6LocKey.KEY_GAME6_INFO_PALYING));
        }

        mCardPoker.Init(CurPlayerInfo.holeCards, false);
        mSprotPoker.Init(CurPlayerInfo.holeCards, false);
        mGameChips.Init(true);
        mGameChips.SetChipsInfo(_curRoomPrivate.gameStatus);
        mGameChips.SetTFBetValue(mCurConvert.ToString());
        mUserBar.Init(mCurGameState, true);
        //开始游戏
        if (_curRoomPrivate.gameStatus.gameStatus == enGameState_Server.enGameState_start_0)
        {
            // An empty table starts the idle dealing loop and hides cash and all action buttons.
            IsStart = false;
            WaitSendCor();
            mGameChips.HideCash();
            
            mUserBar.ShowCoinButton(false, false, 1);
            mUserBar.ShowBetFoldButton(true, false, false, false);
            mUserBar.ShowFulButton(false);
        }
        else if (_curRoomPrivate.gameStatus.gameStatus == enGameState_Server.enGameState_waitBet_1)
        {
            // Waiting for a bet: the coin, bet and ful buttons are enabled and both views show the
            // logo.
            IsStart = true;
            mUserBar.ShowCoinButton(false, true, 2);
            mUserBar.ShowBetFoldButton(false, true, true, false);
            mUserBar.ShowFulButton(true);
            mCardPoker.ShowLogo(true);
            mSprotPoker.ShowLogo(true);
        }
        else if (_curRoomPrivate.gameStatus.gameStatus == enGameState_Server.enGameState_CompareCard)
        {
            // A restore during a comparison replays it through OnResponseCompCards with
            // _IsShowResult true, after the chips and credit are set from the saved result.
            CurCard = _curRoomPrivate.gameStatus.gameResult.cardList;
            mCurCoins = _curRoomPrivate.gameStatus.gameResult.nowPlayer.totalJetton;
            mUserBar.ShowCoinButton(false, false, 3);


            SC_SUBS_GAME_STATUS _pokerInfo = _curRoomPrivate.gameStatus;
            //直接设置chip上的文本
            mGameChips.SetChipsCount(enGameState_Server.enGameState_waitBet_3, false, _pokerInfo.nowPlayer.betLists);
            mGameChips.SetTFCrditValue(_pokerInfo.gameResult.nowPlayer.totalJetton, false, true);
            OnResponseCompCards(_pokerInfo.gameResult,true);
        }
        else if (_curRoomPrivate.gameStatus.gameStatus == enGameState_Server.enGameState_CompareCard_2)
        {
            // A restore during immediate settlement replays OnResponseCompCards2. That method adds
            // the wins to mCurCoins, so with totalJetton 1000 and wins of 300 the coins end at
            // 1300.
            CurCard = _curRoomPrivate.gameStatus.gameResult.cardList;
            mCurCoins = _curRoomPrivate.gameStatus.gameResult.nowPlayer.totalJetton;
            mUserBar.ShowCoinButton(false, false, 3);


            SC_SUBS_GAME_STATUS _pokerInfo = _curRoomPrivate.gameStatus;
            //直接设置chip上的文本
            mGameChips.SetChipsCount(enGameState_Server.enGameState_waitBet_3, false, _pokerInfo.nowPlayer.betLists);
            mGameChips.SetTFCrditValue(_pokerInfo.gameResult.nowPlayer.totalJetton, false, true);
            OnResponseCompCards2(_pokerInfo.gameResult);
        }
        else
        {
            // Any other status is mid-hand: bet and fold are shown and the ful button is hidden.
            IsStart = true;
            mUserBar.ShowCoinButton(false, false, 3);
            mUserBar.ShowBFButton();
            mUserBar.ShowFulButton(false);
        }

        //如果是重连过来的状态的话
        if (roomEnterInfo.isReconnect) {

            // Clearing the flag after the tip means later refreshes no longer take the reconnect
            // path in OnUpdateFromRefresh.
            ShowTipsLog(LMMonoSingleton<LocManager>.GetInstance().GetText(Game6LocKey.KEY_GAME6_REVERT_OVER));
            roomEnterInfo.isReconnect = false;
        }

        // With nobody seated the ful label comes from the game status. Otherwise it comes from the
        // seat.
        if (CurPlayerInfo.playerid == null)
        {
            ShowFulLable(_curRoomPrivate.gameStatus.fullSet);
        }
        else {
            ShowFulLable(CurPlayerInfo.fullSet);
        }
    }

    #endregion

    #region DOTWEEN Button

    /// <summary>
    /// 返回大厅回调
    /// </summary>
    /// <param name="_command">Command.</param>
    void OnBackLobbyCallBack(SC_SUBS_ROOM_BACKLOBBY _command) {

        // A failed leave closes the loading dialog and shows the server's reason as a toast.
        if (_command.result == false)
        {
            UIManager.GetInstance().CloseDialogByName(UIManager.S_DIALOG_LOADING_NAME);
            GameManager.ShowToast(_command.reason, GameManager.enToastType.enType_Tip, string.Empty);
        }
        else if (LMMonoSingleton<LoginManager>.GetInstance().mAccountBaseInfo.id.CompareTo(_command.levelPlayerId) == 0)
        {
            // The coin is updated only when jetton is above that bound. Leave replies for other
            // accounts are ignored.
            if(_command.jetton > -999999999)
            {
                LMMonoSingleton<LoginManager>.GetInstance().SetCoin(_command.jetton);
            }
            // Switches to the home scene only from the game scene and stores the reason text,
            // cleared first, that was mapped by GameManager.
            if (UIManager.GetInstance().GetCurSceneName() == "CStateGame")
            {
                UIManager.GetInstance().ChangeSceneState("CStateHome", false);
                LMMonoSingleton<LobbyManager>.GetInstance().SetBackReasonStr(string.Empty);
                LMMonoSingleton<LobbyManager>.GetInstance().SetBackReasonStr(global::GameManager.GetMoneyNotEnoughReason(_command.reason));
                Debug.LogError("backReason444:" + LMMonoSingleton<LobbyManager>.GetInstance().GetBackReasonStr()+":");
                // In vertical mode the orientation is restored from the last layout. A horizontal
                // layout goes back to landscape-left unless the device is held in portrait, and
                // any other layout goes to portrait.
                if (LoginManager.IsVerticalMode)
                {
                    if (LMMonoSingleton<UIGame6PositionChange>.GetInstance().CurPositionType == UIGame6PositionChange.enPositionType.HorizontalScreen)
                    {
                        if(Input.deviceOrientation != DeviceOrientation.Portrait && Input.deviceOrientation != DeviceOrientation.PortraitUpsideDown)
                            Screen.orientation = ScreenOrientation.LandscapeLeft;
                    }
                    else
                    {
                        Screen.orientation = ScreenOrientation.Portrait;
                    }
                }
            }
            LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioLanguageText(localizationAudito.SevenPoker_GAME_OUT));
        }
    }
   

    #endregion

    #region 对外api
    /// <summary>
    /// 点击上分/下分按钮
    /// </summary>
    public void OnCallCoinBtnClick(int _type)
    {
        // Type 2 sends a call-out. Every other type sends a call-in. DoCallCoin sends a count of 1
        // in both cases.
        if (_type == 2)
        {
            DoCallCoin(mCurConvert, mCurCallVal, mCurCoins, _type);
        }
        else
        {
            DoCallCoin(mCurConvert, mCurCallVal, mCurCash, _type);
        }
    }

    private void DoCallCoin(int _convert, int _callVal, long _coins, int _type)
    {
        if (_type == 2)
        {
            SendCallOut(1);
        }
        else
        {
            SendCallIn(1);
        }
    }

    /// <summary>
    /// 上分
    /// </summary>
    public void SendCallIn(int _count)
    {
        // Sends the current coins and a count under sub-command 1, which OnGameResultHandler
        // receives back as command type 1.
        Poker7Proto.CS_SUBS_CALL_IN _send_msg = new Poker7Proto.CS_SUBS_CALL_IN();
        _send_msg.nowCoin = mCurCoins;
        _send_msg.callCoinCount = _count;
        string _msg = JsonUtility.ToJson(_send_msg);
        LMMonoSingleton<GameSocketSystem>.GetInstance().SendMessage(((int)ECommandId.CMD_GAME_MESSAGE).ToString(), mGameID, 1, _msg);
        print("call in + " + _msg);
    }

    /// <summary>
    /// 下分
    /// </summary>
    public void SendCallOut(int _count)
    {
        // Uses the same call-in message body as SendCallIn. Only sub-command 2 marks it as a
        // call-out, and its reply also goes to OnResponseCallIN.
        Poker7Proto.CS_SUBS_CALL_IN _send_msg = new Poker7Proto.CS_SUBS_CALL_IN();
        _send_msg.nowCoin = mCurCoins;
        _send_msg.callCoinCount = _count;
        string _msg = JsonUtility.ToJson(_send_msg);
        LMMonoSingleton<GameSocketSystem>.GetInstance().SendMessage(((int)ECommandId.CMD_GAME_MESSAGE).ToString(), mGameID, 2, _msg);
        print("call out + " + _msg);
    }

    /// <summary>
    /// 下注，筹码不足时返回false
    /// </summary>
    public bool SendBet(int _betType)
    {
        // Refuses to bet when the coins are below the room blind, so nothing is sent. For example,
        // with blind 100 and 50 coins it returns false.
        if (mCurCoins < mCurBet)
        {
            return false;
        }
        print(DateTime.Now.Second + ":" + DateTime.Now.Millisecond + ":-----------------------send bet----------------------------------");
        Poker7Proto.CS_SUBS_SEND_BET _send_msg = new Poker7Proto.CS_SUBS_SEND_BET();
        _send_msg.betType = _betType;
        string _msg = JsonUtility.ToJson(_send_msg);
        LMMonoSingleton<GameSocketSystem>.GetInstance().SendMessage(((int)ECommandId.CMD_GAME_MESSAGE).ToString(), mGameID, 4, _msg);
        AfterSendBet();
        return true;
    }

    /// <summary>
    /// 下注，不检查筹码
    /// </summary>
    public bool SendBetDirect(int _betType)
    {
        // The same bet as SendBet without the coin check. It always returns true.
        Poker7Proto.CS_SUBS_SEND_BET _send_msg = new Poker7Proto.CS_SUBS_SEND_BET();
        _send_msg.betType = _betType;
        string _msg = JsonUtility.ToJson(_send_msg);
        LMMonoSingleton<GameSocketSystem>.GetInstance().SendMessage(((int)ECommandId.CMD_GAME_MESSAGE).ToString(), mGameID, 4, _msg);
        AfterSendBet();
        return true;
    }

    private void AfterSendBet()
    {
        // Hides the bet and fold buttons against double sends and advances mLastLogicSeq by one.
        // The reply's sequence then still falls inside the two-step window in
        // ProcessNeedRevertGame.
        mUserBar.HideBFButton();
        mLastLogicSeq = mLastLogicSeq + 1;
        LMMonoSingleton<LobbyManager>.GetInstance().SetRevertGameServerTime(Time.realtimeSinceStartup);
    }

    public void SendSave()
    {
        print("----------------------------send save-----------------------------");
        // Sends an empty bet body under sub-command 8. Command type 8 replies are handled by
        // OnResponseCompCards2.
        Poker7Proto.CS_SUBS_SEND_BET _send_msg = new Poker7Proto.CS_SUBS_SEND_BET();
        string _msg = JsonUtility.ToJson(_send_msg);
        LMMonoSingleton<GameSocketSystem>.GetInstance().SendMessage(((int)ECommandId.CMD_GAME_MESSAGE).ToString(), mGameID, 8, _msg);
    }

    /// <summary>
    /// 请求刷新余额
    /// </summary>
    public void RequestRefreshBalance()
    {
        // The loading dialog opened here is closed by OnResponseRefreshBalance when the type 15
        // reply arrives.
        UIManager.GetInstance().LgUiOpenPageByType(UiPrefabPath.S_DIALOG_LOADING_PREFAB_PATH, false);
        Poker7Proto.SC_SUBS_REFRESH_BALANCE _send_msg = new Poker7Proto.SC_SUBS_REFRESH_BALANCE();
        string _msg = JsonUtility.ToJson(_send_msg);
        LMMonoSingleton<GameSocketSystem>.GetInstance().SendMessage(((int)ECommandId.CMD_GAME_MESSAGE).ToString(), mGameID, 15, _msg);
    }

    public int GetLastLogicSeq()
    {
        return mLastLogicSeq;
    }

    void RecordLog()
    {
    }

    #endregion

    public static Sprite GetPokerSprite(int id)
    {
        // Maps a card id to a sprite loaded from Resources/Poker. Ids 1-13 map to D, 17-29 to H,
        // 33-45 to C and 49-61 to S, each with the rank as the offset in its block. For example,
        // id 20 loads "Poker/4H".
        Sprite sp = null;
        int value = 0;
        string color = string.Empty;
        if (id >= 1 && id <= 13)
        {
            value = id;
            color = "D";
        }
        else if (id >= 17 && id <= 29)
        {
            value = id - 16;
            color = "H";
        }
        else if (id >= 33 && id <= 45)
        {
            value = id - 32;
            color = "C";
        }
        else if (id >= 49 && id <= 61)
        {
            value = id - 48;
            color = "S";
        }

        // Ids outside the four blocks, such as 14, 0 or negatives, return null without loading
        // anything.
        if (value == 0 || color.Length == 0) {
            return null;
        }

        sp = Resources.Load("Poker/" + value + color, typeof(Sprite)) as Sprite;
        return sp;
    }

    internal void DoOnCardShow(string str)
    {
        // Matches a hand-type label against fixed sets of strings and plays the effect clip for
        // royal flush, five of a kind, straight flush or four of a kind. Empty and unmatched
        // labels play nothing.
        if (string.IsNullOrEmpty(str))
        {
            return;
        }
        if (str.CompareTo("mROYAL") == 0 || str.CompareTo("mROYALf") == 0 || str.CompareTo("ROYAL") == 0 || str.CompareTo("ROYALf") == 0)
        {
            PlayEffectAuioClip(UIGame6Chips.enJoppyType.RoyalFlush);
        }
        else if (str.CompareTo("5K") == 0 || str.CompareTo("5Kf") == 0)
        {
            PlayEffectAuioClip(UIGame6Chips.enJoppyType.FiveOfKind);
        }
        else if (str.CompareTo("mSTR") == 0 || str.CompareTo("mSTRf") == 0 || str.CompareTo("STR") == 0 || str.CompareTo("STRf") == 0)
        {
            PlayEffectAuioClip(UIGame6Chips.enJoppyType.StraightFlush);
        }
        else if (str.CompareTo("m4K") == 0 || str.CompareTo("m4Kf") == 0 || str.CompareTo("4K") == 0 || str.CompareTo("4Kf") == 0)
        {
            PlayEffectAuioClip(UIGame6Chips.enJoppyType.FourOfKind);
        }
    }

    public void ShowLymRendMan(int cardValue, out Sprite man, out Sprite num, out Color lableColor)
    {
        // Both outputs start as null, so an index that UIGame6Config returns outside either sprite
        // table leaves that output null. The label color comes straight from UIGame6Config.
        man = null;
        num = null;
        UIGame6Config.GetSportModeImage(cardValue, out int numIndex,out  int manIndex,out  lableColor);
        if(0<=numIndex && numIndex < mLYMNumAry.Length)
        {
            num = mLYMNumAry[numIndex];
        }
        if (0<=manIndex&& manIndex < mLYMManAry.Length)
        {
            man = mLYMManAry[manIndex];
        }
    }

    void OnDestroy()
    {
        // Gives control of the background music back and removes the three event handlers. Each
        // manager is reached only when GetInstanceWithoutCreate reports that it already exists.
        if (LMMonoSingleton<SoundManager>.GetInstanceWithoutCreate() != null)
        {
            LMMonoSingleton<SoundManager>.GetInstance().ResumeBGMusic();
        }
        if (LMMonoSingleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            LMMonoSingleton<GlobalEventNotify>.GetInstance().unregisterEvent(GlobalEventNotifyType.REFRESH_ROOM_DATA, HandleUpdateRoomDataEvent);

            LMMonoSingleton<GlobalEventNotify>.GetInstance().unregisterEvent(GlobalEventNotifyType.ROOM_GAME_PROCCESS, OnGameResultHandler);

            LMMonoSingleton<GlobalEventNotify>.GetInstance().unregisterEvent(GlobalEventNotifyType.UPDATE_PLAYER_VOILENCE_REPORT, OnUpdateFromRefresh);
        }
        // Listeners are removed before the button fields are nulled, since removal needs the same
        // buttons and method groups that RegButtonListeners used.
        UnRegButtonListeners();

        UnRegText();

        UnRegSaved();
    }

    #region Function

    private void UnRegSaved()
    {
        // Stops all six coroutine handles so none keeps running on a destroyed root.
        mExitAni = null;
        if (WaitAniCor != null)
            StopCoroutine(WaitAniCor);
        WaitAniCor = null;

        if (ShowCardCor != null)
            StopCoroutine(ShowCardCor);
        ShowCardCor = null;

        if (ShowCardCor2 != null)
            StopCoroutine(ShowCardCor2);
        ShowCardCor2 = null;

        if (SelecCardCor != null)
            StopCoroutine(SelecCardCor);
        SelecCardCor = null;

        if (SelecCardCor2 != null)
            StopCoroutine(SelecCardCor2);
        SelecCardCor2 = null;

        if (EndWinCor != null)
            StopCoroutine(EndWinCor);
        EndWinCor = null;
    }

    private void UnRegCmpt()
    {
        mCardPoker = null;
        mSprotPoker = null;
        mGameChips = null;
    }

    private void UnRegText()
    {
        mRoomIdText = null;
        mPlayerNameText = null;
        mUniqueIdText = null;
    }

    #endregion

    /// <summary>
    /// 注销常规监听
    /// </summary>
    private void UnRegButtonListeners()
    {
        // Removes exactly the listeners RegButtonListeners added, one per button, and then clears
        // each field.
        mRulerButton.onClick.RemoveListener(OnGoToRulerBtnClick);

        mRulerButton = null;

        mSprotButton.onClick.RemoveListener(OnSprotButtonClick);

        mSprotButton = null;

        mWinEffectButton.onClick.RemoveListener(OnWinEffect);

        mWinEffectButton = null;

        mExitButton.onClick.RemoveListener(OnExitBtnClick);

        mExitButton = null;

        mCashierButton.onClick.RemoveListener(OnBankBtnClick);

        mCashierButton = null;

        mStopWinButoon.onClick.RemoveListener(OnStopWinClick);

        mStopWinButoon = null;

    }

    /// <summary>
    /// 注册常规监听
    /// </summary>
    private void RegButtonListeners()
    {
        // MyStart calls this once. Each listener added here has a matching removal in
        // UnRegButtonListeners.
        mRulerButton.onClick.AddListener(OnGoToRulerBtnClick);


        mSprotButton.onClick.AddListener(OnSprotButtonClick);

        mWinEffectButton.onClick.AddListener(OnWinEffect);


        mExitButton.onClick.AddListener(OnExitBtnClick);

        mCashierButton.onClick.AddListener(OnBankBtnClick);

        mStopWinButoon.onClick.AddListener(OnStopWinClick);
    }

    #region 游戏逻辑
    /// <summary>
    /// 结算中点击停止按钮
    /// </summary>
    void OnStopWinClick()
    {
        // The stop request goes out only during settlement and only for the seated player. It
        // sends an empty ful message under sub-command 14.
        if (IsCountWin && mCurGameState == enGameState.Player)
        {
            Poker7Proto.CS_SUBS_SET_FULL _send_msg = new Poker7Proto.CS_SUBS_SET_FULL();
            string _msg = JsonUtility.ToJson(_send_msg);
            LMMonoSingleton<GameSocketSystem>.GetInstance().SendMessage(((int)ECommandId.CMD_GAME_MESSAGE).ToString(), mGameID, 14, _msg);
        }
    }


    /// <summary>
    /// 打开规则页
    /// </summary>
    void OnGoToRulerBtnClick()
    {
        GameObject _RulePage = UIManager.GetInstance().LgUiOpenPageByType(Game6.UIGame6Config.S_GAME6_RULERPAGE, false);
    }


    /// <summary>
    /// 点击fol的回调
    /// </summary>
    public void OnChangeFulBtnClick() {
        OpenEditFulPage();
    }

    private void OpenEditFulPage()
    {
        // Opens the ful editor with CurFulVal. The chosen value comes back through
        // DoCheckoutClick.
        GameObject editFullPage = LMMonoSingleton<UIManager>.GetInstance().LgUiOpenPageByType(Game6.UIGame6Config.S_GAME6_EDITFULPAGE, false);
        if (editFullPage != null)
        {
            UIGame6EditFULPage tempCom = editFullPage.GetComponent<UIGame6EditFULPage>();
            if (tempCom != null)
            {
                tempCom.OpenEidtFULPage(CurFulVal);
            }
        }
    }
    //设置ful
    public void DoCheckoutClick(int _ful)
    {
        // Sends the chosen ful under sub-command 3. The type 3 reply closes the editor and updates
        // the label in OnResponseResponseSetFul.
        Poker7Proto.CS_SUBS_SET_FULL _send_msg = new Poker7Proto.CS_SUBS_SET_FULL();
        _send_msg.card = _ful;
        string _msg = JsonUtility.ToJson(_send_msg);
        LMMonoSingleton<GameSocketSystem>.GetInstance().SendMessage(((int)ECommandId.CMD_GAME_MESSAGE).ToString(), mGameID, 3, _msg);
    }

    public void ShowSaveButton()
    {
        mUserBar.ShowSaveButton();
    }

    private void ShowAllBetFoldButton()
    {
        mUserBar.ShowBetFoldButton(false, true, true, true);
    }

    private void ShowServerCards(params int[] cardList)
    {
        ShowOthersLable(true);
        mCardPoker.GetPokerFromServer(cardList, true);
        mSprotPoker.GetPokerFromServer(cardList, true);
        mUserBar.ShowBetFoldButton(false, true, true, true);
        mUserBar.ShowFulButton(false);
    }

    private void ShowWinCard(params int[] cards)
    {
        // Both handles are stored so that ShowOthersLable can stop the highlight when the next
        // message arrives.
        SelecCardCor = StartCoroutine(mCardPoker.SelectWinCard(cards));
        SelecCardCor2 = StartCoroutine(mSprotPoker.SelectWinCard(cards));
    }

    private void ShowChips(params int[] chips)
    {
    }

    private void ShowFulLable(int _ful)
    {
        // A ful of 0 is shown and stored as 1, so the editor never opens with 0.
        _ful = _ful == 0 ? 1 : _ful;
        CurFulVal = _ful;
        mGameChips.SetFulShow(_ful);
    }

    /// <summary>
    /// 停止结算和所有发牌、选牌动画
    /// </summary>
    private void ShowOthersLable(bool _stopResult = true)
    {
        // Called at the start of most server handlers. It stops the result display when asked,
        // every deal and highlight coroutine and the settlement sequence, and clears the shadow
        // bonus.
        if (mGameResulet != null && _stopResult)
        {
            mGameResulet.Stop();
        }
        if (WaitAniCor != null)
        {
            StopCoroutine(WaitAniCor);
            WaitAniCor = null;
        }
        if (ShowCardCor != null)
        {
            StopCoroutine(ShowCardCor);
            ShowCardCor = null;
        }
        if (ShowCardCor2 != null)
        {
            StopCoroutine(ShowCardCor2);
            ShowCardCor2 = null;
        }
        if (SelecCardCor != null)
        {
            StopCoroutine(SelecCardCor);
            SelecCardCor = null;
        }
        if (SelecCardCor2 != null)
        {
            StopCoroutine(SelecCardCor2);
            SelecCardCor2 = null;
        }
        if (EndWinCor != null)
        {
            StopCoroutine(EndWinCor);
            EndWinCor = null;
        }
        if (mGameChips != null)
        {
            mGameChips.SetShadowBonusValue(0);
        }
    }
    #endregion

    #region 结算回调
    private void MurniWinCb(long _murniWin, int _cardType, long _winJetton)
    {
        // Result-control callback that marks a win on both views and shows the amounts.
        mCardPoker.ShowWinImg();
        mSprotPoker.ShowWinImg();
        mGameChips.SetMurinWin(_murniWin, _cardType, _winJetton);
    }

    private void JpWinCb(int _cardType, int _jpCardType, long _winValue)
    {
        mCardPoker.ShowWinImg();
        mSprotPoker.ShowWinImg();
        print("jppy win");
        // A card type of 0 is treated as 1 before the index 10 - type is taken, giving at most 9.
        // The effect clip for the final jackpot type plays when the chips' bonus animation calls
        // back.
        _cardType = _cardType == 0 ? 1 : _cardType;
        UIGame6Chips.enJoppyType JpWinType = (UIGame6Chips.enJoppyType)(10 - _cardType);
        UIGame6Chips.enJoppyType end = (UIGame6Chips.enJoppyType)(10 - _jpCardType);
        mGameChips.PlayJappyBonus(JpWinType, end, _winValue, () => PlayEffectAuioClip(end));
    }

    private void OnlyWInCb(long _winJetton, int _cardType)
    {
        // Results 0 to 3 of 10 - cardType each play a spoken hand-type sound and the matching
        // effect clip. Other card types play neither and only show the win.
        if (10 - _cardType == 0)
        {
            LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioLanguageText(localizationAudito.SevenPoker_CARDTYPE_ROYALFLUSH));
        }
        else if (10 - _cardType == 1)
        {
            LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioLanguageText(localizationAudito.SevenPoker_CARDTYPE_5OFKIND));
        }
        else if (10 - _cardType == 2)
        {
            LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioLanguageText(localizationAudito.SevenPoker_CARDTYPE_STRAIGHTFLUSH));
        }
        else if (10 - _cardType == 3)
        {
            LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioLanguageText(localizationAudito.SevenPoker_CARDTYPE_4OFKIND));
        }
        PlayEffectAuioClip((UIGame6Chips.enJoppyType)(10 - _cardType));
        mGameChips.SetOnlyWin(_winJetton, _cardType);
    }

    private void FullWinCb(long _fullWin)
    {
        // Plays the ful sound, marks the ful win on both views and shows the amount.
        LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioLanguageText(localizationAudito.SevenPoker_FUL_GOLD));
        mCardPoker.ShowFulWin();
        mSprotPoker.ShowFulWin();
        mGameChips.SetFullWin(_fullWin);
    }

    private void ShadowWinCb(long _shadowWin)
    {
        mGameChips.SetShadowWin(_shadowWin);
    }
    #endregion

    private void PlayEffectAuioClip(UIGame6Chips.enJoppyType type)
    {
        // Only these four types have a clip. Any other value plays nothing.
        if (type == UIGame6Chips.enJoppyType.RoyalFlush)
        {
            PlayEffectAudioClip(mRoyalFlushAudioClip);
        }
        else if (type == UIGame6Chips.enJoppyType.FiveOfKind)
        {
            PlayEffectAudioClip(m5kAudioClip);
        }
        else if (type == UIGame6Chips.enJoppyType.StraightFlush)
        {
            PlayEffectAudioClip(mStrFlushAudioClip);
        }
        else if (type == UIGame6Chips.enJoppyType.FourOfKind)
        {
            PlayEffectAudioClip(m4kAudioClip);
        }
    }

    void PlayEffectAudioClip(AudioClip _clip)
    {
        // Pauses the music only while effect sounds are on. The clip still plays when they are
        // off, but the source is muted, so nothing is heard and CheckGameBgSound keeps the music
        // going.
        if (IsPlayBGEffectSound)
        {
            LMMonoSingleton<SoundManager>.GetInstance().PauseBGMusic();
        }

        mEffectAudioSource.clip = _clip;
        mEffectAudioSource.Play();
    }
    void StopBGSound()
    {
        LMMonoSingleton<SoundManager>.GetInstance().ResumeBGMusic();
        mEffectAudioSource.Stop();
        mEffectAudioSource.clip = null;
    }

    private void EndWinMusic(long sumScore)
    {
        // Totals above 100000 get the big-win sound, and anything up to that, including zero, gets
        // the normal win sound.
        if (sumScore > 100000)
        {
            LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioLanguageText(localizationAudito.SevenPoker_GAME_WIN_BIG));
        }
        else
        {
            LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioLanguageText(localizationAudito.SevenPoker_GAME_WIN));
        }
    }

    private IEnumerator EndWinCoroutine(Poker7Proto.SC_SUBS_COMP_CARDS_RES _response)
    {
        // Plays the win phases one after another, in the order jackpot, ful, murni, shadow and
        // only-win. Each phase waits for the duration its chips call returns, and phases with no
        // amount are skipped.
        if (_response.nowPlayer.jpWin > 0)
        {
            print("jppy win");
            _response.cardType = _response.cardType == 0 ? 1 : _response.cardType;
            UIGame6Chips.enJoppyType JpWinType = (UIGame6Chips.enJoppyType)(10 - _response.cardType);//结算最好一次中的类型

            UIGame6Chips.enJoppyType end = (UIGame6Chips.enJoppyType)(10 - _response.jPCardType);//最后一次中的类型

            float jpWinTime = mGameChips.EndJappyWin(JpWinType, end, _response.nowPlayer.jpWin + _response.nowPlayer.winJetton);
            // Folds winJetton into the jackpot total and clears it, so the murni and only-win
            // phases see 0. For example, jpWin 500 and winJetton 200 show 700 as the jackpot and
            // skip the only-win phase.
            _response.nowPlayer.winJetton = 0;
            yield return new WaitForSeconds(jpWinTime);
        }
        if (_response.nowPlayer.fullWin > 0)
        {
            mCardPoker.ShowFulWin();
            mSprotPoker.ShowFulWin();
            float fulWinTime = mGameChips.EndFullWIn(_response.nowPlayer.fullWin);
            yield return new WaitForSeconds(fulWinTime);
        }
        if (_response.nowPlayer.murniWin > 0)
        {
            mCardPoker.ShowWinImg();
            mSprotPoker.ShowWinImg();
            float wintime = mGameChips.EndMurinWin(_response.nowPlayer.murniWin, _response.cardType, _response.nowPlayer.winJetton);
            yield return new WaitForSeconds(wintime);
        }
        if (_response.nowPlayer.shadowWin > 0)
        {
            float shadowWinTime = mGameChips.EndShadowWin(_response.nowPlayer.shadowWin);
            yield return new WaitForSeconds(shadowWinTime);
        }
        if (_response.nowPlayer.winJetton > 0)
        {
            float onlyWinTime = mGameChips.EndOnlyWin(_response.nowPlayer.winJetton, _response.cardType);
            yield return new WaitForSeconds(onlyWinTime);
        }
        // One more frame before the coroutine ends. EndWinCor still holds the handle until
        // ShowOthersLable or UnRegSaved clears it.
        yield return null;
    }

    /// <summary>
    /// 依次播放所有音效
    /// </summary>
    private IEnumerator TestAllSoundCoroutine()
    {
        localizationAudito _sound = localizationAudito.SevenPoker_GAME_IN;
        while (true)
        {
            string _soundPath = LMMonoSingleton<LocManager>.GetInstance().GetAudioLanguageText(_sound);
            LMMonoSingleton<SoundManager>.GetInstance().PlaySound(_soundPath);
            print("cur sound is " + _soundPath);
            yield return new WaitForSeconds(5f);
            if (_sound == localizationAudito.SevenPoker_JIPPY_LOOP)
            {
                break;
            }
            _sound++;
        }
        Debug.LogError("sound end");
    }

	#endregion
}
