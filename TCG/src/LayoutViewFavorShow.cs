/*
 * Shows one hero's favor screen: experience, level, battle counts, unlock texts and a random
 * spoken line, plus a horizontally scrolling strip with one item per skin of that hero.
 * OnSafeStart fills the fixed captions, wires the buttons and the scroll view's callbacks, then
 * calls Init with the hero focused in the open LayoutGalUI. Init fills the labels, builds the skin
 * strip and centres it on the hero's current skin. Three skin IDs are kept apart: initSkinId is
 * the skin at Init, curHeroSkinID is the last skin sent to the server, and curSelectHeroStateID is
 * the skin whose item is centred or being moved to. Each strip item is named by its skin ID
 * string, which later handlers parse back to an ID. Update fades the items by their distance from
 * the centre only while isMoving is set.
 */
using UnityEngine;
using System.Collections.Generic;
using TCG;

/// <summary>
/// 通用显示界面，ViewFavorShow
/// </summary>
[BindInterface(typeof(ILayoutViewFavorShow))]
public class LayoutViewFavorShow : UIBase
{
    #region Constructors
    /// <summary>
    /// Creates the collections before anything else runs, because the component getters and
    /// FillScrollViewChild write into them straight away.
    /// </summary>
    public LayoutViewFavorShow() : base(UIDefine.LAYOUT_TYPE.LayoutViewFavorShow, UIDefine.UI_DEPTH.LAYOUT)
    {
        girls = new LinkedList<Transform>();
        girlDic = new Dictionary<int, Transform>();
        _componentCache = new System.Collections.Generic.Dictionary<System.String, System.WeakReference>();
    }
    #endregion

    #region Override Function
    /// <summary>
    /// Maps each element name to a weak reference to its resolved object, so a later lookup repeats
    /// the hierarchy search only when the target has been collected.
    /// </summary>
    public virtual Dictionary<string, System.WeakReference> componentCache
    {
        get
        {
            return _componentCache;
        }
    }

    /// <summary>
    /// Each element getter resolves its object on first use through searchComponent, keyed by its
    /// own name, with a path relative to this layout's transform, and reuses the cached reference
    /// after that.
    /// </summary>
    public virtual UIProgressBar m_HeartProgress
    {
        get
        {
            return this.searchComponent<UIProgressBar>("m_HeartProgress", m_HeartProgress_PATH);
        }
    }

    public virtual GameObject m_Back
    {
        get
        {
            return this.searchComponent("m_Back", m_Back_PATH);
        }
    }

    public virtual GameObject m_reward
    {
        get
        {
            return this.searchComponent("m_reward", m_reward_PATH);
        }
    }

    public virtual GameObject m_StoryBtn
    {
        get
        {
            return this.searchComponent("m_StoryBtn", m_StoryBtn_PATH);
        }
    }

    public virtual GameObject m_TrainStageBtn
    {
        get
        {
            return this.searchComponent("m_TrainStageBtn", m_TrainStageBtn_PATH);
        }
    }

    public virtual GameObject m_LockTip
    {
        get
        {
            return this.searchComponent("m_LockTip", m_LockTip_PATH);
        }
    }

    public virtual UIWidget m_TalkWidget
    {
        get
        {
            return this.searchComponent<UIWidget>("m_TalkWidget", m_TalkWidget_PATH);
        }
    }

    public virtual UILabel m_TalkLab
    {
        get
        {
            return this.searchComponent<UILabel>("m_TalkLab", m_TalkLab_PATH);
        }
    }

    public virtual UILabel m_TalkNameWidget
    {
        get
        {
            return this.searchComponent<UILabel>("m_TalkNameWidget", m_TalkNameWidget_PATH);
        }
    }

    public virtual UILabel m_BattleNum
    {
        get
        {
            return this.searchComponent<UILabel>("m_BattleNum", m_BattleNum_PATH);
        }
    }

    public virtual UILabel m_WinNum
    {
        get
        {
            return this.searchComponent<UILabel>("m_WinNum", m_WinNum_PATH);
        }
    }

    public virtual UILabel m_ArenaWinNum
    {
        get
        {
            return this.searchComponent<UILabel>("m_ArenaWinNum", m_ArenaWinNum_PATH);
        }
    }

    public virtual UILabel m_StoryHappenNum
    {
        get
        {
            return this.searchComponent<UILabel>("m_StoryHappenNum", m_StoryHappenNum_PATH);
        }
    }

    public virtual UILabel m_HeroName
    {
        get
        {
            return this.searchComponent<UILabel>("m_HeroName", m_HeroName_PATH);
        }
    }

    public virtual UILabel m_unlockFeature1
    {
        get
        {
            return this.searchComponent<UILabel>("m_unlockFeature1", m_unlockFeature1_PATH);
        }
    }

    public virtual UILabel m_unlockFeature2
    {
        get
        {
            return this.searchComponent<UILabel>("m_unlockFeature2", m_unlockFeature2_PATH);
        }
    }

    public virtual UILabel m_cv
    {
        get
        {
            return this.searchComponent<UILabel>("m_cv", m_cv_PATH);
        }
    }

    public virtual UILabel m_favorLv
    {
        get
        {
            return this.searchComponent<UILabel>("m_favorLv", m_favorLv_PATH);
        }
    }

    public virtual UIGrid m_heroStates
    {
        get
        {
            return this.searchComponent<UIGrid>("m_heroStates", m_heroStates_PATH);
        }
    }

    public virtual UIButton m_setState
    {
        get
        {
            return this.searchComponent<UIButton>("m_setState", m_setState_PATH);
        }
    }

    public virtual UIButton m_switchRightState
    {
        get
        {
            return this.searchComponent<UIButton>("m_switchRightState", m_switchRightState_PATH);
        }
    }

    public virtual UIButton m_switchLeftState
    {
        get
        {
            return this.searchComponent<UIButton>("m_switchLeftState", m_switchLeftState_PATH);
        }
    }

    /// <summary>
    /// On a cache miss, or when the weak reference's target has been collected, finds the child by
    /// path, takes its T component and stores a new weak reference under the name, replacing the
    /// old entry. If the path is missing, FindChild returns null and GetComponent throws a
    /// NullReferenceException.
    /// </summary>
    private T searchComponent<T>(System.String name, System.String path) where T : UnityEngine.Component
    {
        Object comp = null;
        System.WeakReference weakRef;
        this.componentCache.TryGetValue(name, out weakRef);
        if (object.Equals(null, weakRef) || object.Equals(null, weakRef.Target))
        {
            comp = this.transform.FindChild(path).GetComponent<T>();
            weakRef = new System.WeakReference(comp);
            this.componentCache[name] = weakRef;
        }
        else
        {
            comp = (T)weakRef.Target;
        }
        return (T)comp;
    }

    /// <summary>
    /// Same lookup as the generic version, but caches and returns the child's GameObject instead of
    /// a component on it.
    /// </summary>
    private GameObject searchComponent(System.String name, System.String path)
    {
        Object comp = null;
        System.WeakReference weakRef;
        this.componentCache.TryGetValue(name, out weakRef);
        if (object.Equals(null, weakRef) || object.Equals(null, weakRef.Target))
        {
            comp = this.transform.FindChild(path).gameObject;
            weakRef = new System.WeakReference(comp);
            this.componentCache[name] = weakRef;
        }
        else
        {
            comp = (GameObject)weakRef.Target;
        }
        return (GameObject)comp;
    }

    public virtual UIPanel m_bgPanel
    {
        get
        {
            return this.searchComponent<UIPanel>("m_bgPanel", m_bgPanel_PATH);
        }
    }
    #endregion

    #region Override Function
    private void RespondData_HeartProgress(IDataModule interestDataMdl, System.String interestDataField, ViewHandlerDelegate<UIProgressBar> responder)
    {
        RespondData<UIProgressBar>(m_HeartProgress_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_GrilIcon(IDataModule interestDataMdl, System.String interestDataField, ViewHandlerDelegate<UITexture> responder)
    {
        RespondData<UITexture>(m_GrilIcon_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_GirlFace(IDataModule interestDataMdl, System.String interestDataField, ViewHandlerDelegate<UITexture> responder)
    {
        RespondData<UITexture>(m_GirlFace_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_TalkWidget(IDataModule interestDataMdl, System.String interestDataField, ViewHandlerDelegate<UIWidget> responder)
    {
        RespondData<UIWidget>(m_TalkWidget_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_TalkLab(IDataModule interestDataMdl, System.String interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_TalkLab_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_TalkNameWidget(IDataModule interestDataMdl, System.String interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_TalkNameWidget_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_BattleNum(IDataModule interestDataMdl, System.String interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_BattleNum_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_WinNum(IDataModule interestDataMdl, System.String interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_WinNum_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_ArenaWinNum(IDataModule interestDataMdl, System.String interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_ArenaWinNum_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_StoryHappenNum(IDataModule interestDataMdl, System.String interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_StoryHappenNum_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_HeroName(IDataModule interestDataMdl, System.String interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_HeroName_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_unlockFeature1(IDataModule interestDataMdl, System.String interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_unlockFeature1_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_unlockFeature2(IDataModule interestDataMdl, System.String interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_unlockFeature2_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_cv(IDataModule interestDataMdl, System.String interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_cv_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_favorLv(IDataModule interestDataMdl, System.String interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_favorLv_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_heroStates(IDataModule interestDataMdl, System.String interestDataField, ViewHandlerDelegate<UIGrid> responder)
    {
        RespondData<UIGrid>(m_heroStates_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_setState(IDataModule interestDataMdl, System.String interestDataField, ViewHandlerDelegate<UIButton> responder)
    {
        RespondData<UIButton>(m_setState_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_switchRightState(IDataModule interestDataMdl, System.String interestDataField, ViewHandlerDelegate<UIButton> responder)
    {
        RespondData<UIButton>(m_switchRightState_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_switchLeftState(IDataModule interestDataMdl, System.String interestDataField, ViewHandlerDelegate<UIButton> responder)
    {
        RespondData<UIButton>(m_switchLeftState_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_bgPanel(IDataModule interestDataMdl, System.String interestDataField, ViewHandlerDelegate<UIPanel> responder)
    {
        RespondData<UIPanel>(m_bgPanel_PATH, interestDataMdl, interestDataField, responder);
    }
    #endregion

    #region Field
    /// <summary>
    /// Hierarchy paths below this layout's transform. The getters use them as the search path and
    /// keep the cache under a separate name key.
    /// </summary>
    private const System.String m_HeartProgress_PATH = "MainWidget/HeartWidget";

    private const System.String m_Back_PATH = "MainWidget/BackBtn";

    private const System.String m_reward_PATH = "MainWidget/BoxBtn";

    private const System.String m_GrilIcon_PATH = "MainWidget/IconWidget/GirlIcon";

    private const System.String m_GirlFace_PATH = "MainWidget/IconWidget/GirlIcon/FaceIcon";

    private const System.String m_StoryBtn_PATH = "MainWidget/StoryBtn";

    private const System.String m_TrainStageBtn_PATH = "MainWidget/TrainStageBtn";

    private const System.String m_LockTip_PATH = "MainWidget/StoryBtn/LockState";

    private const System.String m_TalkWidget_PATH = "MainWidget/TalkWidget";

    private const System.String m_TalkLab_PATH = "MainWidget/TalkWidget/TalkLab";

    private const System.String m_TalkNameWidget_PATH = "MainWidget/TalkWidget/TalkNameWidget/TalkNameLab";

    private const System.String m_BattleNum_PATH = "MainWidget/BattleNum";

    private const System.String m_WinNum_PATH = "MainWidget/WinNum";

    private const System.String m_ArenaWinNum_PATH = "MainWidget/ArenaWinNum";

    private const System.String m_StoryHappenNum_PATH = "MainWidget/StoryHappenNum";

    private const System.String m_HeroName_PATH = "MainWidget/HeroName";

    private const System.String m_unlockFeature1_PATH = "MainWidget/Unlock1";

    private const System.String m_unlockFeature2_PATH = "MainWidget/Unlock2";

    private const System.String m_cv_PATH = "MainWidget/CV";

    private const System.String m_favorLv_PATH = "MainWidget/FavorLv";

    private const System.String m_heroStates_PATH = "MainWidget/ScrollView/Grid";

    private const System.String m_setState_PATH = "MainWidget/SetState";

    private const System.String m_switchRightState_PATH = "MainWidget/RChangeStateBtn";

    private const System.String m_switchLeftState_PATH = "MainWidget/LChangeStateBtn";

    private const System.String m_bgPanel_PATH = "MainWidget/BG";
    /// <summary>
    /// Resource paths loaded through GameDataManager.LoadObject and then instantiated, not paths
    /// inside this layout.
    /// </summary>
    private const string tempalteFavorRewardPath = "Prefab/UI/TemplateUI/GALUI/TemplateFavorRewardUI";
    private const string tempalteHeroClothesItemPath = "Prefab/UI/TemplateUI/GALUI/TemplateHeroStateItem";
    private Dictionary<System.String, System.WeakReference> _componentCache;

    /// <summary>
    /// Set by Init and fillInfo, and read later by the button handlers, so each handler acts on the
    /// hero most recently filled in.
    /// </summary>
    private FavorData.FavorHeroData m_favorHeroData = null;

    /// <summary>
    /// Optional callback passed to Init. Close runs it and removes the OnHeroDataChanged
    /// subscription only when it is set.
    /// </summary>
    private System.Action onClose = null;
    /// <summary>
    /// Close compares this with curHeroSkinID to decide whether the gal screen must be told to
    /// refresh.
    /// </summary>
    private int initSkinId;
    /// <summary>
    /// Changed only by ClickSetStateBtn, right before the change-skin request is sent.
    /// </summary>
    private int curHeroSkinID;
    /// <summary>
    /// Skin of the centred or target item. It can differ from curHeroSkinID until the set button is
    /// pressed.
    /// </summary>
    private int curSelectHeroStateID;
    private UIScrollView scroll;
    /// <summary>
    /// Set on a drag start or an arrow switch, and cleared when the centring animation finishes.
    /// While it is set, Update recomputes item alphas every frame.
    /// </summary>
    private bool isMoving;
    /// <summary>
    /// Stores the previous random line, so RandomFavorTalk can try to avoid showing the same line
    /// twice in a row.
    /// </summary>
    private FavorData.FavorTalkData m_lastRandomFavorTalk = null;
    #endregion

    private UserSkinData userSkin;
    /// <summary>
    /// Strip items in creation order. The arrow buttons move through this list and wrap at both
    /// ends.
    /// </summary>
    private LinkedList<Transform> girls;
    /// <summary>
    /// Maps a skin ID to its strip item. Dictionary.Add throws if the same skin ID is added twice.
    /// </summary>
    private Dictionary<int, Transform> girlDic;
    private List<HeroSkinInfo> heroSkinList;
    /// <summary>
    /// Snapshot of the grid's children, taken after the items are built, which the alpha loop
    /// iterates every frame.
    /// </summary>
    private List<Transform> gridChildList;

    private void OnHeroDataChanged()
    {
    }

    protected override void OnSafeAwake()
    {
        base.OnSafeAwake();
    }

    /// <summary>
    /// Runs Close first, so the callback and the refresh events fire before the base back handling.
    /// </summary>
    public override void OnUIBack()
    {
        this.Close();

        base.OnUIBack();
    }

    /// <summary>
    /// The OnHeroDataChanged unsubscribe here sits inside the callback branch, so it happens only
    /// when a callback was supplied. OnSafeDestroy unsubscribes in every case.
    /// </summary>
    public override void Close()
    {
        if (onClose != null)
        {
            onClose();
            Globals.Instance.m_favorInfo.OnHeroDataChanged -= OnHeroDataChanged;
        }
        // Example: the view opens with skin 101 and the player sets 102, so curHeroSkinID is 102
        // and UI_REFRESH_GAL is sent. If the player switches back to 101 before closing, no event
        // is sent.
        if (!initSkinId.Equals(curHeroSkinID))
        {
            EventManager.SendEvent(GameEvent.EventType.UI_REFRESH_GAL);
        }
        // Tells the main tutorial flow that this layout was opened, but only while a main tutorial
        // step is active.
        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, -1, true))
        {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI,
                (int)UIDefine.LAYOUT_TYPE.LayoutViewFavorShow);
        }
    }

    /// <summary>
    /// Fills the fixed captions from the message table before anything reads favor data.
    /// </summary>
    protected override void OnSafeStart()
    {
        //胜场
        this.gameObject.GetCompt<UILabel>("MainWidget/FramWidget/WinFram/Label").text =
            MessageManager.Instance.GetMessageInfo((int)DataName.StaticMessageDataName.GAL_WIN_TEXT);
        this.gameObject.GetCompt<UILabel>("MainWidget/FramWidget/DateFram/Label").text =
            MessageManager.Instance.GetMessageInfo((int)DataName.StaticMessageDataName.GAL_DATE_TEXT);
        //竞技场胜场数
        this.gameObject.GetCompt<UILabel>("MainWidget/FramWidget/ArenaFram/Label").text =
                            MessageManager.Instance.GetMessageInfo((int)DataName.StaticMessageDataName.GAL_ARENAWIN_TEXT);
        //爬塔层数
        this.gameObject.GetCompt<UILabel>("MainWidget/FramWidget/LevelFram/Label").text =
                                    MessageManager.Instance.GetMessageInfo((int)DataName.StaticMessageDataName.GAL_LEVEL_TEXT);

        this.gameObject.GetCompt<UILabel>("MainWidget/TrainStageBtn/Label").text =
            MessageManager.Instance.GetMessageInfo((int)DataName.StaticMessageDataName.GAL_TRAIN_STAGE);
        this.gameObject.GetCompt<UILabel>("MainWidget/SetState/Label").text = MessageManager.Instance.GetMessageInfo(2954);
        // The scroll view is looked up here before Init, because CenterOn and both SwitchHeroSkin
        // overloads use it.
        scroll = m_heroStates.GetComponentInParent<UIScrollView>();
        LayoutGalUI gal = (LayoutGalUI)Singleton<UIManager>.Instance.GetOpenLayout(UIDefine.LAYOUT_TYPE.LayoutGalUI);

        RespondButtonClick(m_reward, (GameObject go) =>
        {
            onReviewReward(go, m_favorHeroData);
        });

        // Opens the stage-ready window for the hero's training stage. If the stage ID is not in
        // ms_dicEnterInfo, the click does nothing.
        RespondButtonClick(m_TrainStageBtn, (GameObject go) =>
        {
            BattleEnterInfo stageranklist;
            StaticData.ms_dicEnterInfo.TryGetValue(m_favorHeroData.curFavorHero.TrainStage, out stageranklist);
            if (stageranklist != null)
            {
                TemplateGroupChooseWindow.Create(TemplateGroupChooseWindow.SHOW_TYPE.PVE_READY, null, stageranklist.nPreStroyID, stageranklist.nID);
            }
        });

        RespondButtonClick(m_StoryBtn, (GameObject go) =>
        {
            TemplateFavorFun favorFun = TemplateFavorFun.Create(m_favorHeroData);
            // Setting transform.parent keeps the world scale, so the local scale is reset to one
            // to match the parent's scale.
            favorFun.transform.parent = this.gameObject.transform;
            favorFun.transform.localScale = Vector3.one;
        });
        // After a drag settles, the centred item decides the selection through the parameterless
        // SwitchHeroSkin.
        scroll.centerOnChild.onCenter += (center) => SwitchHeroSkin();
        // Hides the set button while dragging; RefreshHeroState shows it again once an item is
        // centred.
        scroll.onDragStarted += () =>
        {
            isMoving = true;
            SetChangeBtnState(false);
        };
        scroll.centerOnChild.onFinished += () =>
        {
            isMoving = false;
        };

        RespondButtonClick(m_setState.gameObject, (GameObject go) => ClickSetStateBtn());
        RespondButtonClick(m_switchLeftState.gameObject, (GameObject go) => ClickLeftChangeState());
        RespondButtonClick(m_switchRightState.gameObject, (GameObject go) => ClickRightChangeState());

        // No close callback is passed here, so Close does not invoke one for a view opened this
        // way.
        Init(gal.GetFocusedHero());
    }

    protected override void OnSafeDestroy()
    {
        Globals.Instance.m_favorInfo.OnHeroDataChanged -= OnHeroDataChanged;
    }

    /// <summary>
    /// Copies the hero data into the labels, picks a random line and builds the skin strip. The
    /// strip is built last because Init's CenterOn needs girlDic filled.
    /// </summary>
    private void fillInfo(FavorData.FavorHeroData favorHeroData)
    {
        m_favorHeroData = favorHeroData;
        this.gameObject.GetCompt<UILabel>("MainWidget/ExpNow").text = favorHeroData.Exp.ToString();
        this.gameObject.GetCompt<UILabel>("MainWidget/ExpNeed").text = favorHeroData.NextExpRequire;
        this.gameObject.GetCompt<UISlider>("MainWidget/Slider").value = favorHeroData.ExpProgress;

        // The heart bar is the level times 0.2; for example, level 3 gives 0.6.
        m_HeartProgress.value = favorHeroData.Lv * 0.2f;

        m_TalkNameWidget.text = "[ " + favorHeroData.CurHeroSkin.strHeroName + " ]";
        RandomFavorTalk(favorHeroData);
        m_HeroName.text = favorHeroData.CurHeroSkin.strHeroName;
        m_cv.text = favorHeroData.CurHeroSkin.CV;
        m_WinNum.text = "" + favorHeroData.arenaWinCount;
        m_BattleNum.text = "" + favorHeroData.stairWinCount;
        m_ArenaWinNum.text = "" + favorHeroData.useCardCount;
        m_unlockFeature1.text = favorHeroData.Feature1UnlockStr;
        m_unlockFeature2.text = favorHeroData.Feature2UnlockStr;
        m_favorLv.text = "" + favorHeroData.Lv;
        FillScrollViewChild(favorHeroData.curFavorHero);
    }

    /// <summary>
    /// Loads the skin's full-body texture into the item. The face overlay comes from the hero data
    /// rather than the skin, so every item gets the same face, or none when hasFaceIcon is false.
    /// </summary>
    private void FillHeroIconAndFace(FavorData.FavorHeroData favorHeroData, UITexture m_GrilIcon, UITexture m_GirlFace, HeroSkinInfo heroInfo)
    {
        m_GrilIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Hero/HeroIcon/" + heroInfo.strFullBody);
        m_GrilIcon.MakePixelPerfect();
        if (favorHeroData.hasFaceIcon)
        {
            m_GirlFace.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Hero/HeroIcon/" +
                                                                favorHeroData.FaceIcon);
            m_GirlFace.MakePixelPerfect();
            m_GirlFace.gameObject.SetActive(true);
            m_GirlFace.enabled = true;
        }
        else
        {
            m_GirlFace.gameObject.SetActive(false);
            m_GirlFace.enabled = false;
        }
        // Clicking an item finishes any running typewriter reveal first, then starts a new random
        // line.
        RespondButtonClick(m_GrilIcon.gameObject, (GameObject btn) =>
        {
            m_TalkLab.gameObject.GetComponent<TypewriterEffect>().Finish();
            RandomFavorTalk(favorHeroData);
        });
    }

    /// <summary>
    /// The skin IDs must be set before fillInfo and CenterOn run. CenterOn looks up initSkinId in
    /// girlDic, which throws KeyNotFoundException if the hero's skin list has no item with that ID.
    /// </summary>
    public void Init(FavorData.FavorHeroData favorHeroData, System.Action onClose = null)
    {
        m_favorHeroData = favorHeroData;
        initSkinId = m_favorHeroData.skinId;
        curHeroSkinID = initSkinId;
        Globals.Instance.m_favorInfo.OnHeroDataChanged += OnHeroDataChanged;
        this.onClose = onClose;
        fillInfo(favorHeroData);
        CenterOn(initSkinId);
    }

    /// <summary>
    /// Draws lines from the hero's talk pool, retrying while the draw matches the previous line,
    /// for at most 20 draws. If the pool holds a single line, the loop stops after 20 draws and
    /// shows that line again.
    /// </summary>
    private void RandomFavorTalk(FavorData.FavorHeroData favorHeroData)
    {
        FavorData.FavorTalkData favorTalkData = null;
        uint LogicProtection = 20;
        do
        {
            favorTalkData = Globals.Instance.m_favorInfo.RandomFavorTalk(favorHeroData.FavorTalkId, FavorData.FavorTalkData.FavorTalkUsage.DateGirl, FavorData.HeroBody.None);
            --LogicProtection;
        } while (LogicProtection > 0 && m_lastRandomFavorTalk != null && m_lastRandomFavorTalk.favorTalk == favorTalkData.favorTalk);
        // Stored even when null, so the next call makes no repeat check.
        m_lastRandomFavorTalk = favorTalkData;
        if (favorTalkData != null)
        {
            m_TalkLab.text = favorTalkData.favorTalk.TalkTXT;
            // Restarts the typewriter reveal for the new text and hides the arrow. A voice clip
            // plays only when the line names one.
            m_TalkLab.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
            this.gameObject.GetObj("MainWidget/FramWidget/Arrow").SetActive(false);
            if (!string.IsNullOrEmpty(favorTalkData.favorTalk.Sound))
            {
                Singleton<SoundManager>.Instance.PlayCV(favorTalkData.favorTalk.Sound);
            }
        }
    }


    /// <summary>
    /// Opens the reward view for the given hero, attached under this layout with its local scale
    /// reset after reparenting.
    /// </summary>
    private void onReviewReward(GameObject go, FavorData.FavorHeroData favorHeroData)
    {
        TemplateFavorRewardView tempView = TemplateFavorRewardView.Create();
        tempView.ReInit(favorHeroData);
        tempView.transform.parent = transform;
        tempView.transform.localScale = Vector3.one;
    }


    private void onReward(FavorData.FavorHeroData favorHeroData)
    {
        GameObject model = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(tempalteFavorRewardPath);
        GameObject go = Instantiate(model) as GameObject;
        TemplateFavorRewardUI temUI = go.GetComponent<TemplateFavorRewardUI>();
        temUI.DisplayReward(favorHeroData);
        go.transform.parent = transform;
        go.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Builds one strip item per skin from the template. For example, skins 101, 102 and 103 give
    /// items named "101", "102" and "103", added to the grid, girlDic and girls in that order. Each
    /// item starts fully transparent. The face texture is expected on the item's first child. Skins
    /// the user does not own are drawn grayed.
    /// </summary>
    private void FillScrollViewChild(FavorData.FavorHeroData curHero)
    {
        userSkin = Globals.Instance.m_userSkinData;
        heroSkinList = userSkin.GetHeroSkinInfoList(curHero.curFavorHero.ID);

        for (int i = 0; i < heroSkinList.Count; i++)
        {
            HeroSkinInfo hero = heroSkinList[i];
            GameObject model = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(tempalteHeroClothesItemPath);
            GameObject go = Instantiate(model) as GameObject;
            m_heroStates.AddChild(go.transform);
            girlDic.Add(hero.skinID, go.transform);
            go.transform.localScale = Vector3.one;

            go.name = hero.skinID.ToString();
            go.GetComponent<UIWidget>().alpha = 0;
            UITexture girl = go.GetComponent<UITexture>();
            UITexture face = go.transform.GetChild(0).GetComponent<UITexture>();
            FillHeroIconAndFace(curHero, girl, face, hero);
            LinkedListNode<Transform> node = new LinkedListNode<Transform>(go.transform);
            girls.AddLast(node);
            if (!userSkin.IsUserHaveSkin(hero.skinID))
            {
                girl.Gray = true;
            }
        }
        // Taken after every item has been added, so the alpha loop sees the full strip.
        gridChildList = m_heroStates.GetChildList();
    }

    /// <summary>
    /// Shows the set button only when the selected skin is owned and is not already the applied
    /// skin. It also updates both name labels.
    /// </summary>
    void RefreshHeroState()
    {
        SetChangeBtnState(CanChangeSkin(curSelectHeroStateID));
        SetHeroName();
    }

    void SetHeroName()
    {
        HeroSkinInfo curhero = Globals.Instance.m_userSkinData.GetSkinInfo(curSelectHeroStateID);
        m_HeroName.text = curhero.strHeroName;
        m_TalkNameWidget.text = "[ " + curhero.strHeroName + " ]";
    }

    /// <summary>
    /// Example: the applied skin is 101 and the player owns 102. Selecting 102 gives true;
    /// selecting 101 gives false because it is already applied. Every caller passes
    /// curSelectHeroStateID as skinId.
    /// </summary>
    bool CanChangeSkin(int skinId)
    {
        return userSkin.IsUserHaveSkin(skinId) && !curSelectHeroStateID.Equals(curHeroSkinID);
    }

    void SetChangeBtnState(bool enabled)
    {
        m_setState.gameObject.SetActive(enabled);        
    }

    /// <summary>
    /// Records the new skin locally before sending the request, so Close sees the change even
    /// though no reply is handled here.
    /// </summary>
    void ClickSetStateBtn()
    {
        curHeroSkinID = curSelectHeroStateID;
        Singleton<NetSender>.Instance.CS_CHANGE_SKIN(m_favorHeroData.curFavorHero.ID, curHeroSkinID);
        SetChangeBtnState(false);
    }

    void ClickLeftChangeState()
    {
        SwitchHeroSkin(false);
    }

    void ClickRightChangeState()
    {
        SwitchHeroSkin(true);
    }

    /// <summary>
    /// Moves to the next or previous item, wrapping at the ends. With items 101, 102 and 103,
    /// moving right from 103 goes to 101, and moving left from 101 goes to 103. Setting isMoving
    /// lets Update fade the items during the animation.
    /// </summary>
    void SwitchHeroSkin(bool toRight)
    {
        isMoving = true;
        SetChangeBtnState(false);
        Transform curSkin = girlDic[curSelectHeroStateID];
        LinkedListNode<Transform> curNode = girls.Find(curSkin);
        Transform centered;
        if (toRight)
        {
            centered = girls.First.Value;
            if (curNode.Next != null)
            {
                centered = curNode.Next.Value;
            }
        }
        else
        {
            centered = girls.Last.Value;
            if (curNode.Previous != null)
            {
                centered = curNode.Previous.Value;
            }
        }
        // Reads the skin ID back from the item name set in FillScrollViewChild.
        curSelectHeroStateID = int.Parse(centered.name);
        RefreshHeroState();
        scroll.centerOnChild.CenterOn(centered);
    }

    /// <summary>
    /// Called when the scroll view centres an item, and takes the selection from whichever item
    /// ended up centred.
    /// </summary>
    void SwitchHeroSkin()
    {
        Transform centered = scroll.centerOnChild.centeredObject.transform;
        curSelectHeroStateID = int.Parse(centered.name);
        RefreshHeroState();
    }

    /// <summary>
    /// Makes the starting item fully visible right away. Every item starts transparent and isMoving
    /// is false at this point, so Update would not fade it in.
    /// </summary>
    void CenterOn(int skinId)
    {
        girlDic[skinId].GetComponent<UIWidget>().alpha = 1;
        curSelectHeroStateID = skinId;
        RefreshHeroState();
        scroll.centerOnChild.CenterOn(girlDic[skinId]);
    }

    void Update()
    {
        SetScrollItemAlpha();
    }

    /// <summary>
    /// Alpha depends on the item's distance from the scroll position, in units of half a cell
    /// width, clamped to 1. Example: cellWidth 400, item x 600 and scroll x -500 give |600 - 500| =
    /// 100, and 100 / 200 = 0.5, so alpha is 0.5. Items half a cell away or more become fully
    /// transparent.
    /// </summary>
    void SetScrollItemAlpha()
    {
        if (!isMoving)
        {
            return;
        }
        for (int i = 0; i < gridChildList.Count; i++)
        {
            Transform child = gridChildList[i];
            float dis = Mathf.Abs(child.localPosition.x - Mathf.Abs(scroll.transform.localPosition.x));
            dis /= (m_heroStates.cellWidth * 0.5f);
            dis = dis > 1 ? 1 : dis;
            child.GetComponent<UIWidget>().alpha = 1 - dis;
        }
    }
}
