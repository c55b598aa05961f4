/*
 * Drives the battle screen while a recorded battle is replayed. OnSafeAwake caches the widgets it
 * uses by path, fills portraits and names from BattleData, wires button and press handlers, and
 * has RegInit subscribe handlers to battle UI events. Most handlers start coroutines that enable
 * Animators and set their integer parameters through SoundManager.PlaySFXWithAnim. When a stage
 * finishes they raise follow-up events, either after fixed waits, from Update polling an Animator,
 * from Spine callbacks or from a delayed Invoke. Flags such as m_isShowIcon, m_isHideIcon,
 * m_isShowBattleRound and m_isWinOrLose carry state between handlers, and a record toolbar pauses,
 * speeds up or closes the replay by changing the global game rate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine;

/// <summary>
/// Registered as the LayoutBattleMainUI layout at LAYOUT depth by its constructor, so code that
/// looks up the battle main screen through UIManager gets this replay screen instead.
/// </summary>
public class LayoutRecordBattleUI : UIBase
{
    /// <summary>
    /// The result animation prefab that GameEndUI instantiates and renames to TemplateBattleEndAni,
    /// the exact name BattleSettlement later searches for to hide it.
    /// </summary>
    const string BATTLEEND_PATH = @"Prefab/UI/TemplateUI/AfterBattleUI/TemplateBattleEndAni";
    const string LEVELUP_PATH = @"Prefab/UI/TemplateUI/AfterBattleUI/TemplateLevelUpWindow";
    /// <summary>
    /// Every speech bubble comes from this prefab: the six quick-chat options, the line the player
    /// sends, the enemy's line and each queued boss talk entry.
    /// </summary>
    const string TALK_UI_PATH = @"Prefab/UI/TemplateUI/TalkUI/TemplateTalkUI";
    /// <summary>
    /// Prefix of an anchor path under this screen. TalkUIPosition appends a two-character grid code
    /// from strSelfTalk or strEnemyTalk and reparents the bubble to the resulting child.
    /// </summary>
    const string TALK_UI_POSITION_PATH = @"TemplateTalkAreaUI/MainWidget/";
    /// <summary>
    /// Codes for own bubbles, indexed by grid 0..7. Each code both names the anchor child and,
    /// parsed as an integer, becomes the talk Animator's State value. For grid 3 the anchor is
    /// MainWidget/03 and the State is 3, because the parse drops the leading zero.
    /// </summary>
    string[] strSelfTalk = new string[] { "20", "01", "02", "03", "04", "05", "06", "07" };
    /// <summary>
    /// Flip values for own bubbles, indexed by the same grid as strSelfTalk. They are cast to
    /// TALKUI_DEFLECTION and then to UIBasicSprite.Flip, so both arrays must keep eight entries in
    /// step.
    /// </summary>
    int[] intSelfDic = new int[] { 2, 0, 0, 1, 0, 0, 1, 3 };
    /// <summary>
    /// Enemy counterpart of strSelfTalk. Enemy grid 1 gives anchor MainWidget/11 and Animator State
    /// 11, and grid 0 gives MainWidget/21 and State 21.
    /// </summary>
    string[] strEnemyTalk = new string[] { "21", "11", "12", "13", "14", "15", "16", "17" };
    /// <summary>
    /// Enemy flip values per grid. They differ from intSelfDic only at grid 0, so own and enemy
    /// grid-0 bubbles face different ways.
    /// </summary>
    int[] intEnemyDic = new int[] { 0, 0, 0, 1, 0, 0, 1, 3 };
    /// <summary>
    /// The text placed before the big round number in the centre round label. ROUNDLABBEHIND
    /// follows the number, so round 3 is written as this prefix, then "3", then the suffix.
    /// </summary>
    const string ROUNDLABFRONT = "第";
    const string ROUNDLABBEHIND = "回合";
    /// <summary>
    /// Wait-tip prefab. OnSafeAwake instantiates it once under this screen, and handlers later swap
    /// its Label text and toggle it.
    /// </summary>
    const string WAITTIPPATH = "Prefab/UI/TemplateUI/TemplateWaitTip";
    /// <summary>
    /// Fallback frame sprite that TalkUIPosition uses when the requested frame name is missing from
    /// the bubble's atlas.
    /// </summary>
    const string HERO_ENEMY_SAY_BG = "0";
    #region DECLARE
    [System.Serializable]
    public class Fields
    {
        
    }
    /// <summary>
    /// Static so other code can read it without a reference to this screen. Each OnSafeAwake resets
    /// it to false, and OnShowBattleEnd sets it to true just before the result coroutine starts.
    /// </summary>
    public static bool bIsShowBattleEnd = false;
    public Fields fields;
    #region Game Object
    //=====================组件
    GameObject setBtn;
    GameObject friendsBtn;
    GameObject startBattleBtn;
    GameObject finishBtn;
    GameObject enemyLifeBtn;
    GameObject enemyMagicBtn;
    GameObject m_objTopRight;
    GameObject objRollBackBtn;
    GameObject tipsObj;
    GameObject enemyCardBag;
    GameObject selfCardBg;
    GameObject selfLifeBtn;
    GameObject selfMagicBtn;
    GameObject selfLifeAndMdt;
    GameObject mdt_Right;

    GameObject spEnemyIcon;
    GameObject spineEnemy;
    GameObject spineSelf;
    GameObject spEnemyCardBag;
    GameObject spSelfMagicBtn;
    GameObject spSelfIcon;

    GameObject winUIObj;
    GameObject loseUIObj;
    GameObject blackBG;
    GameObject setBlackBG;
    GameObject sprBg;
    GameObject setPourTime;
    GameObject battleBtnEffect;

    GameObject m_objBattleRound;
    GameObject m_spnStrategyEffect;

    GameObject m_spnEnemyMagicBg;
    GameObject m_spnEnemyLifeBg;
    GameObject m_spnSelfLifeBg;
    GameObject m_objTextBG;
    GameObject m_setObjTextBG;
    GameObject m_objBtnShadow;
    GameObject m_objTemplateWaitTip;
    GameObject m_objSelfSay;
    GameObject m_objSelfClick;
    GameObject m_objSelfText;
    GameObject m_objEnemyText;
    /// <summary>
    /// The four change-card markers ChangeCard0..3. OnShowIsChose toggles one of them by grid, and
    /// several handlers hide all four.
    /// </summary>
    List<GameObject> m_listIsChoseCard = new List<GameObject>();
    /// <summary>
    /// Texts of quick-chat messages 500..505, filled in OnSafeAwake. Bubble i in OnClickSelfIcon
    /// shows entry i, so the list must hold six items before the self icon is clicked.
    /// </summary>
    List<string> m_listHeroTextMenu = new List<string>();
    /// <summary>
    /// The six anchors MainWidget/01..06 under the self talk area, one per quick-chat bubble.
    /// </summary>
    GameObject[] m_objSelfSayPos = new GameObject[6];
    /// <summary>
    /// Quick-chat bubbles, created on the first self-icon click and later only shown or hidden. An
    /// entry stays null until that first click.
    /// </summary>
    GameObject[] m_objSelfTalkText = new GameObject[6];
    /// <summary>
    /// Root of this screen. Every path lookup in OnSafeAwake and TalkUIPosition starts from it.
    /// </summary>
    GameObject m_obj;
    SkeletonAnimation m_spnSelfDead;
    SkeletonAnimation m_spnSelfDeadText;
    SkeletonAnimation m_spnEnemyDead;
    SkeletonAnimation m_spnEnemyDeadText;
    SkeletonAnimation m_spnPourTime;
    SkeletonAnimation m_spnSelfAddMp;
    SkeletonAnimation m_spnEnemyAddMp;

    UnityEngine.Animator m_aniTopRight;
    UnityEngine.Animator m_aniBottomLeft;
    UnityEngine.Animator m_aniBottomRight;
    Animator m_aniSelfSpine;
    Animator m_aniEnemySpine;
    Animator m_aniEneryBall;
    Animator m_aniCenterRight;
    Animator m_aniCenter;
    Animator m_aniTopCenter;
    Animator m_aniBottomCenter;
    Animator m_aniBlackMask;
    Animator m_aniBattleMain;
    Animator m_aniTalkUI;
    Animator m_aniEnemyCardNum;

    StartShow m_StartShowSelf;
    StartShow m_StartShowEnemy;
    ShowIcon m_ShowIconSelf;
    ShowIcon m_ShowIconEnemy;

    UILabel roundNum;
    UILabel bottomRoundNum;
    UILabel enemyLifeNum;
    UILabel enemyMagicNum;//敌方魔力数

    UILabel selfLifeNum;//己方生命数
    UILabel m_spnSelfMagicNum;
    UILabel m_labEnemyName;
    UILabel m_labSelfName;
    UILabel m_labSelfMagicNum;
    UISprite eneryBall;
    UISprite m_sprRoundBg;
    UILabel m_spnEnemyMagicNum;
    UILabel m_spnEnemyLifeNum;
    UILabel m_spnSelfLifeNum;
    UITexture m_sprSelfFaceIcon;
    UITexture m_sprEnemyFaceIcon;

    /// <summary>
    /// True while ShowTalkUI is draining m_queueTalkData. It lets OnShowTalkUI only enqueue instead
    /// of starting a second drain that would overlap bubbles.
    /// </summary>
    bool m_bIsProcessBattleTalk = false;

    /// <summary>
    /// FIFO of pending talk entries. OnShowTalkUI appends whole lists, and ShowTalkUI removes one
    /// entry every 3.5 s.
    /// </summary>
    Queue<BatTalkData> m_queueTalkData = new Queue<BatTalkData>();
    #endregion

    #region INT
    int m_nlastselfMagicCurNum = 0;
    int m_nlastselfMagicMaxNum = 0;
    /// <summary>
    /// Result taken from the game-end event. In GameEndUI, 1 counts as a win and any other value as
    /// a loss.
    /// </summary>
    int winorlose = 0;
    #endregion
    #region BOOL
    /// <summary>
    /// Set by showRoundAndStartBattleBtn once the centre round animation starts. Update clears it
    /// when that clip reaches normalized time 1, so PLAY_ROUND_END fires once per round display.
    /// </summary>
    bool m_baniCenterCompleted = false;//检查动画动作列表
    /// <summary>
    /// Set by SelfSpineShowEnd when the self portrait clip ends. SendIconEnd only raises its event
    /// if this is already true. Nothing in this class sets it back to false, so after the first
    /// intro it stays true.
    /// </summary>
    bool m_bIconEnd = false;
    /// <summary>
    /// Armed by OnShowVS. Update clears it, disables the main Animator and raises PLAY_VS_END once
    /// the EmeryComin state finishes.
    /// </summary>
    bool m_baniBattleMainEnd = false;
    /// <summary>
    /// True from the battle-round start until ShowBattleRound's 1.6 s wait ends. While it is set,
    /// OnClickFinish and OnClickStartBattleBtn do not show the wait tip over the banner.
    /// </summary>
    bool m_isShowBattleRound = false;
    /// <summary>
    /// Set when the game-end event arrives. After that, ShowStrategy leaves the black background up
    /// instead of hiding it.
    /// </summary>
    bool m_isWinOrLose = false;
    /// <summary>
    /// Set on first entry when the enemy id is a key of ms_dicEnterInfo. While it is true, a win
    /// does not request the enemy death effect.
    /// </summary>
    bool m_isHideIcon = false;
    /// <summary>
    /// True between the show-icon and close-icon events. At game end the death effect is only
    /// requested while the portraits are out.
    /// </summary>
    bool m_isShowIcon = false;
    #endregion
    #region VecTor3
    Vector3 vec1;
    Vector3 vec2;
    Vector3 vec3;
    Vector3 vec4;
    Vector3 vec5;
    Vector3 vec6;
    #endregion
    /// <summary>
    /// Replay speed step 1..4, chosen by OnSpeedRecord. setSpeed maps it back to a game rate after
    /// a pause or a cancelled close.
    /// </summary>
    int speed = 1;
    GameObject closeBtn;
    GameObject speedBtn;
    GameObject pauseBtn;
    #endregion
    public LayoutRecordBattleUI()
        : base(UIDefine.LAYOUT_TYPE.LayoutBattleMainUI, UIDefine.UI_DEPTH.LAYOUT)
    {
        
    }
    /// <summary>
    /// Must complete before any registered event arrives. It caches widgets, seeds portraits from
    /// BattleData, hides effects, wires input and only then subscribes to events.
    /// </summary>
    protected override void OnSafeAwake()
    {
        // Resetting the static flag keeps a previous battle's end state from carrying into this
        // replay.
        bIsShowBattleEnd = false;
        m_obj = this.gameObject;
        // The replay scene's screen is the battle screen that the replayed battle asks for (BattleMain).
        Singleton<UIManager>.Instance.DicComp[UIDefine.LAYOUT_TYPE.LayoutBattleMainUI] = this;
        // The SetActive calls and listener assignments below dereference these cached objects, so
        // a renamed prefab path fails there rather than here.
        objRollBackBtn = MGUtility.GetObj(m_obj, "Center-Left/StartRollBack");
        setBtn = MGUtility.GetObj(m_obj, "Top-Left/Set");
        friendsBtn = MGUtility.GetObj(m_obj, "Top-Left/Friends");
        startBattleBtn = MGUtility.GetObj(m_obj, "Center-Right/Center-Right/StartBatleBtn/StartBattle");
        finishBtn = MGUtility.GetObj(m_obj, "Top-Center/Finish");
        enemyLifeBtn = MGUtility.GetObj(m_obj, "Top-Right/Top-Right/Emerytk/LifeBg");
        enemyMagicBtn = MGUtility.GetObj(m_obj, "Top-Right/Top-Right/Emerytk/Magic");
        enemyCardBag = MGUtility.GetObj(m_obj, "Top-Right/Top-Right/Emerytk/CardBag");
        m_objTopRight = MGUtility.GetObj(m_obj, "Top-Right");
        selfCardBg = MGUtility.GetObj(m_obj, "Bottom-Right/Bottom-Right/CardBag");
        selfLifeBtn = MGUtility.GetObj(m_obj, "Bottom-Left/Life");
        mdt_Right = MGUtility.GetObj(m_obj, "Bottom-Center/Bottom-Center/Mldt-Right");
        m_labSelfMagicNum = MGUtility.GetCompt<UILabel>(mdt_Right, "UseManaLabel");
        // HeroFrameAni and PlayerFrameAni hold the Spine portrait clips kz1/kz2 and tk1/tk2 that
        // ShowAllIcon, CloseAllIcon and OnShowChangeIcon switch between.
        spineSelf = MGUtility.GetObj(m_obj, "HeroFrameAni");
        spineEnemy = MGUtility.GetObj(m_obj, "PlayerFrameAni");
        selfLifeAndMdt = MGUtility.GetObj(m_obj, "Bottom-Left");
        spEnemyCardBag = MGUtility.GetObj(m_obj,"EnemySpine/CardBag2");
        spEnemyIcon = MGUtility.GetObj(m_obj, "EnemySpine/Mask/Icon");
        spSelfIcon = MGUtility.GetObj(m_obj, "SelfSpine/Mask/Icon");
        spSelfMagicBtn = MGUtility.GetObj(m_obj, "SelfSpine/Magic");
        winUIObj = MGUtility.GetObj(m_obj, "WinUI");
        loseUIObj = MGUtility.GetObj(m_obj, "LoseUI");
        blackBG = MGUtility.GetObj(m_obj, "BackgroundPanel");
        sprBg = MGUtility.GetObj(m_obj, "BackgroundPanel/BlackBG");
        m_spnPourTime = MGUtility.GetCompt<SkeletonAnimation>(m_obj,"PourTime/PourTimeAnimation");
        battleBtnEffect = MGUtility.GetObj(m_obj, "Center-Right/Center-Right/KaiZhanAnNiu");
        m_objBattleRound = MGUtility.GetObj(m_obj,"BattleRound");
        m_spnStrategyEffect = MGUtility.GetObj(m_obj,"StrategyEffect");
        m_spnEnemyLifeBg = MGUtility.GetObj(m_obj, "EnemySpine/LifeBg");
        m_spnEnemyMagicBg = MGUtility.GetObj(m_obj, "EnemySpine/Magic");
        m_spnSelfLifeBg = MGUtility.GetObj(m_obj,"SelfSpine/LifeBg");
        m_objTextBG = MGUtility.GetObj(m_obj,"BackgroundPanel/Hint text");
        m_objBtnShadow = MGUtility.GetObj(m_obj,"Center-Right/Center-Right/StartBatleBtn/StarBattleShadow");
        m_listIsChoseCard.Add(MGUtility.GetObj(m_obj,"ChangeCard/ChangeCard0"));
        m_listIsChoseCard.Add(MGUtility.GetObj(m_obj,"ChangeCard/ChangeCard1"));
        m_listIsChoseCard.Add(MGUtility.GetObj(m_obj, "ChangeCard/ChangeCard2"));
        m_listIsChoseCard.Add(MGUtility.GetObj(m_obj, "ChangeCard/ChangeCard3"));
        m_spnSelfDead = MGUtility.GetCompt<SkeletonAnimation>(m_obj,"SelfDead");
        m_spnSelfDeadText = MGUtility.GetCompt<SkeletonAnimation>(m_obj,"SelfDeadZi");
        m_spnEnemyDead = MGUtility.GetCompt<SkeletonAnimation>(m_obj,"EnemyDead");
        m_spnEnemyDeadText = MGUtility.GetCompt<SkeletonAnimation>(m_obj, "EnemyDeadZi");
        m_spnSelfAddMp = MGUtility.GetCompt<SkeletonAnimation>(m_obj, "SelfSpine/eff56MlSuiJing");
        m_spnEnemyAddMp = MGUtility.GetCompt<SkeletonAnimation>(m_obj, "EnemySpine/eff56MlSuiJing");
        m_sprSelfFaceIcon = MGUtility.GetCompt<UITexture>(m_obj,"SelfSpine/Mask/Icon/Face");
        m_sprEnemyFaceIcon = MGUtility.GetCompt<UITexture>(m_obj,"EnemySpine/Mask/Icon/Face");
        m_objSelfClick = MGUtility.GetObj(spSelfIcon, "ClickIcon");
        m_objSelfSay = MGUtility.GetObj(m_obj,"SelfSpine/TemplatePVPTalkAreaUI");
        // The anchors are named 01 to 06, so index i maps to "0" + (i + 1). For example, i = 5
        // gives MainWidget/06.
        for (int i = 0; i < 6; i++)
        {
            m_objSelfSayPos[i] = MGUtility.GetObj(m_objSelfSay, "MainWidget/0" + (i+1));
        }
        m_aniTopRight = MGUtility.GetCompt<UnityEngine.Animator>(m_obj,"Top-Right/Top-Right");
        m_aniBottomLeft = MGUtility.GetCompt<UnityEngine.Animator>(m_obj,"Bottom-Left");
        m_aniBottomRight = MGUtility.GetCompt<UnityEngine.Animator>(m_obj, "Bottom-Right/Bottom-Right");
        m_aniSelfSpine = MGUtility.GetCompt<Animator>(m_obj,"SelfSpine");
        m_aniEnemySpine = MGUtility.GetCompt<Animator>(m_obj,"EnemySpine");
        m_aniCenterRight = MGUtility.GetCompt<Animator>(m_obj, "Center-Right/Center-Right");
        m_aniBottomCenter = MGUtility.GetCompt<Animator>(m_obj, "Bottom-Center/Bottom-Center");
        m_aniCenter = MGUtility.GetCompt<UnityEngine.Animator>(m_obj,"Center/Center");
        m_aniTopCenter = MGUtility.GetCompt<UnityEngine.Animator>(m_obj,"Top-Center");
        m_aniBlackMask = MGUtility.GetCompt<UnityEngine.Animator>(m_obj,"BlackMask/BlackMaskPic");
        m_aniBattleMain = m_obj.GetComponent<Animator>();
        m_aniEnemyCardNum = MGUtility.GetCompt<Animator>(m_obj,"Cardback-in-top");
        m_sprRoundBg = MGUtility.GetCompt<UISprite>(m_obj, "Center/Center/RoundBg");

        //头像初始化
        m_StartShowSelf = MGUtility.GetCompt<StartShow>(m_obj,"VSSelf/VSSelf");
        // When m_battleInfo is null, each head icon falls back to an empty string and the enemy
        // open-talk value falls back to 0. The same null guard repeats for the ShowIcon components
        // below.
        m_StartShowSelf.SetData(BattleData.Instance.m_heroData.m_nJob,
                                BattleData.Instance.m_battleInfo == null ? string.Empty : BattleData.Instance.m_battleInfo.strUserHeadIcon,
                                BattleData.Instance.m_heroData.m_skinId,
                                0);
        m_StartShowEnemy = MGUtility.GetCompt<StartShow>(m_obj,"Top-Right/Top-Right");
        m_StartShowEnemy.SetData(BattleData.Instance.m_enemyData.m_nJob,
                                BattleData.Instance.m_battleInfo == null ? string.Empty : BattleData.Instance.m_battleInfo.strBossIcon,
                                BattleData.Instance.m_enemyData.m_skinId,
                                BattleData.Instance.m_battleInfo == null ? 0 : BattleData.Instance.m_battleInfo.nEnemyOpenTalk);
        m_ShowIconSelf = MGUtility.GetCompt<ShowIcon>(m_obj,"SelfSpine");
        m_ShowIconSelf.SetData(BattleData.Instance.m_heroData.m_nJob,
                                BattleData.Instance.m_battleInfo == null ? string.Empty : BattleData.Instance.m_battleInfo.strUserHeadIcon,
                                BattleData.Instance.m_heroData.m_skinId);
        m_ShowIconEnemy = MGUtility.GetCompt<ShowIcon>(m_obj,"EnemySpine");
        m_ShowIconEnemy.SetData(BattleData.Instance.m_enemyData.m_nJob,
                                BattleData.Instance.m_battleInfo == null ? string.Empty : BattleData.Instance.m_battleInfo.strBossIcon,
                                BattleData.Instance.m_enemyData.m_skinId);
        //UI显示对象的设置隐藏和注册与反注册
        setBlackBG = blackBG;
        m_setObjTextBG = m_objTextBG;
        // Result panels, roll-back button, pour-time and death effects, hurt faces and mana
        // crystals all start hidden. The event handlers show them later.
        winUIObj.SetActive(false);
        loseUIObj.SetActive(false);
        blackBG.SetActive(false);
        objRollBackBtn.SetActive(false);
        (m_spnPourTime).gameObject.SetActive(false);
        (m_labSelfMagicNum).gameObject.SetActive(false);
        m_objBtnShadow.SetActive(false);
        (m_spnEnemyDead).gameObject.SetActive(false);
        (m_spnEnemyDeadText).gameObject.SetActive(false);
        (m_spnSelfDead).gameObject.SetActive(false);
        (m_spnSelfDeadText).gameObject.SetActive(false);
        (m_sprEnemyFaceIcon).gameObject.SetActive(false);
        (m_sprSelfFaceIcon).gameObject.SetActive(false);
        (m_spnSelfAddMp).gameObject.SetActive(false);
        (m_spnEnemyAddMp).gameObject.SetActive(false);
        //眼下回合数
        roundNum = MGUtility.GetCompt<UILabel>(m_obj, "Center/Center/RoundNumBg/RoundNum");
        bottomRoundNum = MGUtility.GetCompt<UILabel>(m_obj, "Center/Center/RoundNumBg/NumBg/Num");
        enemyLifeNum = MGUtility.GetCompt<UILabel>(m_obj, "Top-Right/Top-Right/Emerytk/LifeBg/LifeNum");
        //敌方魔力数
        enemyMagicNum = MGUtility.GetCompt<UILabel>(m_obj, "Top-Right/Top-Right/Emerytk/Magic/MagicNum");
        //己方生命数
        selfLifeNum = MGUtility.GetCompt<UILabel>(m_obj, "Bottom-Left/Life/LifeNum");
        m_spnEnemyMagicNum = MGUtility.GetCompt<UILabel>(m_obj, "EnemySpine/Magic/Num");
        m_spnEnemyLifeNum = MGUtility.GetCompt<UILabel>(m_obj, "EnemySpine/LifeBg/Num");
        m_spnSelfLifeNum = MGUtility.GetCompt<UILabel>(m_obj, "SelfSpine/LifeBg/Num");
        m_spnSelfMagicNum = MGUtility.GetCompt<UILabel>(m_obj,"SelfSpine/Magic/Num");
        m_labEnemyName = MGUtility.GetCompt<UILabel>(m_obj,"Top-Right/Top-Right/EnemyName/Label");
        // The enemy name is written here and again on every OnRefreshAllAtt. The own name is
        // written only by OnRefreshAllAtt, which also shortens it.
        m_labEnemyName.text = BattleData.Instance.m_enemyData.m_strName;
        m_labSelfName = MGUtility.GetCompt<UILabel>(m_obj, "Bottom-Left/SelfName/Label");
        //名称
        MGUtility.GetCompt<UILabel>(m_obj,"SelfSpine/NameFram/Label").text = BattleData.Instance.m_heroData.m_strName;
        MGUtility.GetCompt<UILabel>(m_obj,"EnemySpine/NameFram/Label").text = BattleData.Instance.m_enemyData.m_strName;
        // In a teaching-type battle whose teaching is not finished, the settings and friends
        // buttons are hidden. The settings button is then hidden in every case by the statement
        // after this block.
        if (BattleMain.m_bIsHaveTeach)//新手引导没有结束并且是过关斩将战斗
        {
            if (Singleton<TeachManager>.Instance.IsAllBattleTeachComplete(true) == false
                && BattleData.Instance.m_battleEnterInfo != null
                && BattleData.Instance.m_battleEnterInfo.nType == (int)PVE_BATTLE_TYPE.BAT_TYPE_TEACH)
            {
                setBtn.SetActive(false);
                friendsBtn.SetActive(false);
            }
        }
        setBtn.SetActive(false);

        // One wait-tip instance is created and kept. Handlers set its Label to message 4, 5 or 6
        // and toggle it, so the screen never holds more than one.
        m_objTemplateWaitTip = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(WAITTIPPATH)) as GameObject;
        m_objTemplateWaitTip.transform.parent = this.gameObject.transform;
        m_objTemplateWaitTip.transform.localScale = new Vector3(1f, 1f, 1f);
        m_objTemplateWaitTip.transform.localPosition = new Vector3(0f, 0f, 0f);
        m_objTemplateWaitTip.transform.name = "TemplateWaitTip";
        m_objTemplateWaitTip.SetActive(false);

        // Record toolbar buttons. Their handlers pause the replay, step its speed or close it, all
        // through Globals.SetGameRate.
        closeBtn = MGUtility.GetObj(m_obj,"RecordTools/Button_Close");
        pauseBtn = MGUtility.GetObj(m_obj,"RecordTools/Button_Pause");
        speedBtn = MGUtility.GetObj(m_obj, "RecordTools/Button_Speed");
        UIEventListener.Get(closeBtn).onClick = this.OnCloseRecord;
        UIEventListener.Get(pauseBtn).onClick = this.OnPauseRecord;
        UIEventListener.Get(speedBtn).onClick = this.OnSpeedRecord;
        UIEventListener.Get(objRollBackBtn).onClick = this.OnRollBack;
        UIEventListener.Get(setBtn).onClick = this.OnClickSet;
        UIEventListener.Get(friendsBtn).onClick = this.OnClickFriends;
        UIEventListener.Get(startBattleBtn).onClick = this.OnClickStartBattle;
        UIEventListener.Get(finishBtn).onClick = this.OnClickFinish;
        // Each press handler shows a tip while held and hides it on release. Both enemy card-bag
        // widgets share one handler, and both enemy magic widgets share another.
        UIEventListener.Get(enemyLifeBtn).onPress = this.OnPressEnemyLife;
        UIEventListener.Get(enemyMagicBtn).onPress = this.OnPressEnemyMagic;
        UIEventListener.Get(selfLifeBtn).onPress = this.OnPressSelfLife;
        UIEventListener.Get(enemyCardBag).onPress = this.OnPressEnemyCardBag;
        UIEventListener.Get(spEnemyCardBag).onPress = this.OnPressEnemyCardBag;
        UIEventListener.Get(selfCardBg).onPress = this.OnPressSelfCardBag;
        UIEventListener.Get(spSelfMagicBtn).onPress = this.OnPressSelfMagic;
        UIEventListener.Get(m_spnSelfLifeBg).onPress = OnSpnPressSelfLife;
        UIEventListener.Get(m_spnEnemyMagicBg).onPress = this.OnPressEnemyMagic;
        UIEventListener.Get(m_spnEnemyLifeBg).onPress = this.OnSpnPressEnemyLife;
        // Clicking the dark background settles the battle at once. GameEndUI and CloseGameEnd
        // enable its collider, and ShowStrategy disables it, so the click only counts after the
        // result is shown.
        UIEventListener.Get(sprBg).onClick = this.OnCloseGameEnd;
        UIEventListener.Get(spEnemyIcon).onClick = OnClickEnemyIcon;
        UIEventListener.Get(m_objSelfClick).onClick = OnClickSelfIcon;

        // Subscriptions come after every widget is cached, because any handler may run as soon as
        // it is registered.
        RegInit();

        // Built from the enemy net id. Its m_battleInfo is only read below after the id is
        // confirmed as a key of ms_dicEnterInfo.
        BattleModeData modeData = new BattleModeData(BattleData.Instance.m_enemyData.m_nNetId);

        // Quick-chat messages 500..505 are the six options OnClickSelfIcon indexes. On first
        // entry, not reconnect, the intro also plays.
        for (int i = 500;i < 506;i++)
        {
            // GetMessageInfo results are stored in id order, so message 500 becomes option 0 and
            // message 505 becomes option 5.
            m_listHeroTextMenu.Add(MessageManager.Instance.GetMessageInfo(i));
        }
        if (BattleData.Instance.m_bIsReConnect == false)
        {
            // First entry only: the main Animator's State is set to 0. For an enemy listed in
            // ms_dicEnterInfo, the top-right panel, the enemy portrait and the enemy head collider
            // are then shown only when nBossHide is 0.
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBattleMain, "State", 0, true);
            Globals.Instance.m_dicTypeDelay[1] = false;
            if (StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId))
            {
                m_objTopRight.SetActive(modeData.m_battleInfo.nBossHide == 0);
                m_aniEnemySpine.gameObject.SetActive(modeData.m_battleInfo.nBossHide == 0);
                spineEnemy.gameObject.SetActive(modeData.m_battleInfo.nBossHide == 0);
                // The head collider is searched by its instantiated name across the scene and may
                // not exist yet, so it is toggled only when found.
                GameObject enemyColider = GameObject.Find("EnemyHeadCollider(Clone)");
                if (enemyColider != null)
                {
                    enemyColider.SetActive(modeData.m_battleInfo.nBossHide == 0);
                }
                // Set for every listed enemy, whatever nBossHide holds, and this later blocks the
                // enemy death effect on a win.
                m_isHideIcon = true;
            }
        }
        // The enemy portrait Animator is enabled only long enough to set its Type parameter: 1, or
        // 2 when a listed enemy has a boss icon. It is then disabled until EnemySpineShowEvent or
        // CloseAllIcon enables it again.
        m_aniEnemySpine.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnemySpine, "Type", 1, true);
        if (StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId))
        {
            if (!string.IsNullOrEmpty(modeData.m_battleInfo.strBossIcon))
            {
                Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnemySpine, "Type", 2, true);
            }
        }
        m_aniEnemySpine.enabled = false;
        speed = 1;
        
    }

    /// <summary>
    /// Subscribes each battle UI event to its handler. OnSafeDestroy removes exactly this set, so a
    /// handler added here needs a matching removal there or it would outlive the screen.
    /// </summary>
    void RegInit()
    {
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWATT, OnShowAttribute);
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_VS, OnShowVS);
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWSTARTARRCARD, OnShowStartArrCard);
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_REFRESHALLATT, OnRefreshAllAtt);
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWROUND, OnShowRound);
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWALLICON, OnShowAllIcon);
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_CLOSEALLICON, OnCloseAllIcon);
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_BATTLE_END, OnShowGameEndUI);
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_START_EMBATTLE,OnSendPourTime);
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_PLAY_RECORD_EMBATTLE, OnShowBattleRound);
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_PLAY_RECORD_HRBATTLE, OnShowBattleHeroRound);
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_HIDE_REPLACECARD_BTN, OnHideStartCard);
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWSTRATEGY, OnShowStrategy);
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_CHANGE_SLECET_CARD_STATE, OnShowIsChose);
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_HANDSCARD_STATE, OnShowBattleShadow);
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_HURT_PERFORMANCE, OnShowHurtPreformance);
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_HIDE_HURT_PERFORMANCE, OnHideHurtPromance);
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_DIE_PERFORMANCE, OnShowDiePromance);
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_ENEMY_CARDNUM, OnShowCardNum);
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_CHANGE_HEAD_SHOW_STATE, OnShowChangeIcon);
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_MP, OnShowAddMagicBall);
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_EVENT_BOSS_TALK, OnShowTalkUI);
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATTLE_SAY, OnRefreshEnemySay);
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_ENEMY_CHANGE_CARD, OnCloseEnemyChangeCard);
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_CHANGE_ROLLBACK_BTN, OnRollBackBtnChange);
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_RECONNECT, OnReConnect);
        EventManager.RegisterEvent(GameEvent.EventType.RECORD_HIDE_PLAYER_HEAD, OnHideEnemyHead);
    }
    /// <summary>
    /// Removes every subscription made in RegInit and deletes the pour-time timer listener, so no
    /// callback reaches a destroyed screen.
    /// </summary>
    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWATT, OnShowAttribute);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_VS, OnShowVS);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWSTARTARRCARD, OnShowStartArrCard);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_REFRESHALLATT, OnRefreshAllAtt);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWROUND, OnShowRound);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWALLICON, OnShowAllIcon);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_CLOSEALLICON, OnCloseAllIcon);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_BATTLE_END, OnShowGameEndUI);
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_START_EMBATTLE, OnSendPourTime);
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_PLAY_RECORD_EMBATTLE, OnShowBattleRound);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_HIDE_REPLACECARD_BTN, OnHideStartCard);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWSTRATEGY, OnShowStrategy);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_CHANGE_SLECET_CARD_STATE, OnShowIsChose);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_HANDSCARD_STATE, OnShowBattleShadow);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_HURT_PERFORMANCE, OnShowHurtPreformance);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_HIDE_HURT_PERFORMANCE, OnHideHurtPromance);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_DIE_PERFORMANCE, OnShowDiePromance);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_ENEMY_CARDNUM, OnShowCardNum);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_CHANGE_HEAD_SHOW_STATE, OnShowChangeIcon);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_MP, OnShowAddMagicBall);
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_EVENT_BOSS_TALK, OnShowTalkUI);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATTLE_SAY, OnRefreshEnemySay);
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_ENEMY_CHANGE_CARD, OnCloseEnemyChangeCard);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_CHANGE_ROLLBACK_BTN, OnRollBackBtnChange);
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_RECONNECT, OnReConnect);
        TCGTimer.Timer.DeleteTimeListener(TCGTimer.TimerListerType.TIMER_POURTIME);
        EventManager.UnRegisterEvent(GameEvent.EventType.RECORD_HIDE_PLAYER_HEAD, OnHideEnemyHead);
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_PLAY_RECORD_HRBATTLE, OnShowBattleHeroRound);
    }

    /// <summary>
    /// Polls two Animators each frame to turn the end of a clip into an event. Each flag is cleared
    /// as its event fires, so one arming produces one event.
    /// </summary>
    void Update()
    {
        // normalizedTime reaches 1 when the current state finishes its first pass. The flag check
        // stops this from firing on every later frame.
        if (m_aniCenter.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f && m_baniCenterCompleted == true)
        {
            m_baniCenterCompleted = false;
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_ROUND_END);
        }
        // Only the EmeryComin state counts. The flag armed by OnShowVS therefore waits until the
        // main Animator has entered that state and played it through.
        if(m_aniBattleMain.GetCurrentAnimatorStateInfo(0).IsName("EmeryComin"))
        {
            if (m_aniBattleMain.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f && m_baniBattleMainEnd == true)
            {
                m_baniBattleMainEnd = false;
                m_aniBattleMain.enabled = false;
                EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_VS_END);
            }
        }
    }
    //撤销
    void OnRollBack(GameObject obj)
    {
        // Asks the server to undo the current big round's layout. Only on error code 0 is the
        // button hidden and BATTLE_ROLL_BACK raised, so a failed request leaves the button
        // available.
        Singleton<NetSender>.Instance.C2S_BATTLE_ROLL_BACK(BattleData.Instance.m_nBigRound, (errCode) =>
        {
            if (errCode == 0)
            {
                objRollBackBtn.SetActive(false);
                EventManager.SendEvent(GameEvent.EventType.BATTLE_ROLL_BACK);
            }
        });
    }
    void OnClickSet(GameObject obj)
    {
        ModuleGIMainMenu.Instance.OnPushSet();
    }
    void OnClickFriends(GameObject obj)
    {
       
    }
    /// <summary>
    /// Also reached from the pour-time Spine completion with a null object. Teaching checks may
    /// swallow the click. Otherwise the status is forced to EMBATTLE_LOCK before the button
    /// animation, so later layout commands are refused.
    /// </summary>
    void OnClickStartBattle(GameObject obj)
    {
        
        // The teaching system learns of the click before any early return, so it can advance even
        // when the click is then swallowed.
        EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA, new object[] { TeachManager.BATTLE_STATE_TYPE.BTN_BATTLE_START_CLICK });
        if (BattleMain.m_bIsHaveTeach && Singleton<TeachManager>.Instance.CheckConditionByBattleTeach(MainTeachInfo.TRIGGER_TYPE.ON_BTN_CLICK))
        {
            Singleton<TeachManager>.Instance.CheckTriggerBattleTeach();
            return;
        }
        // In a teaching-type battle, a click while a layout target is being chosen is ignored
        // completely.
        if (BattleMain.m_bIsHaveTeach
            && BattleData.Instance.m_battleEnterInfo != null
            && BattleData.Instance.m_battleEnterInfo.nType == (int)PVE_BATTLE_TYPE.BAT_TYPE_TEACH
            && BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE_SEL_TARGET)
        {
            return;
        }
        m_objBtnShadow.SetActive(false);
        objRollBackBtn.SetActive(false);
        // The pending target selection is cancelled by event before the status is overwritten
        // below. Swapping these two steps would make this check never match.
        if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE_SEL_TARGET)
        {
            EventManager.SendEvent(GameEvent.EventType.BATTLE_READY_EMBATTLE_SEL_TARGET);
        }
        BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE_LOCK;//锁定开战准备 拦截指令
        // Cards still being dragged are cleared before the button animation starts.
        EffectManager.Inatance.CleanAllMoveCard();
        StartCoroutine(OnClickStartBattleBtn());
    }
    /// <summary>
    /// Closes the start-card replacement view and hides the four markers. For an unlisted enemy,
    /// when the battle banner is not showing, it shows wait message 4 and then plays the top-centre
    /// closing state.
    /// </summary>
    void OnClickFinish(GameObject obj)
    {
        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_CLOSESTARTARRCARD);
        foreach(var item in m_listIsChoseCard)
        {
            item.SetActive(false);
        }
        if (StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId) == false)
        {
            if (m_isShowBattleRound == false)
            {
                MGUtility.GetCompt<UILabel>(m_objTemplateWaitTip, "Label").text = MessageManager.Instance.GetMessageInfo(4);
                m_objTemplateWaitTip.SetActive(true);
            }
        }
        StartCoroutine(StartCardClose());
    }
    void OnCloseGameEnd(GameObject obj)
    {
        BattleSettlement();
    }
    /// <summary>
    /// Reached from the background click and from CloseGameEnd's 10 s timeout. It removes the
    /// pour-time listener, hides the result animation if it is found by name, and raises ENDOVER.
    /// </summary>
    void BattleSettlement()
    {
        TCGTimer.Timer.DeleteTimeListener(TCGTimer.TimerListerType.TIMER_POURTIME);
        var obj = MGUtility.GetObj(m_obj, "TemplateBattleEndAni");
        if (obj != null)
        {
            obj.SetActive(false);
        }
        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_ENDOVER);
    }

    void OnClickEnemyIcon(GameObject obj)
    {

    }

    /// <summary>
    /// Toggles the six quick-chat bubbles around the self portrait, in PVP only. The first click
    /// creates each bubble under its anchor, and later clicks flip its active state. While a sent
    /// line is still shown, the options stay greyed and unclickable.
    /// </summary>
    void OnClickSelfIcon(GameObject obj)
    {
        if (BattleData.Instance.m_battleType == BATTLE_TYPE.BATTLE_PVE)
        {
            Debug.Log("这是PVE，怎么可能会有人跟你聊天,二货，哈哈哈哈！！！");
            return;
        }

        for (int i = 0;i < 6;i++)
        {
            if (m_objSelfTalkText[i] == null)
            {
                m_objSelfTalkText[i] = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TALK_UI_PATH)) as GameObject;
                var temp = m_objSelfTalkText[i].GetComponent<TemplateTalkUI>();
                m_objSelfTalkText[i].transform.parent = m_objSelfSayPos[i].transform;
                m_objSelfTalkText[i].transform.localScale = new Vector3(1f, 1f, 1f);
                m_objSelfTalkText[i].transform.localPosition = new Vector3(0f, 0f, 0f);
                // The second argument of SetTalkText is 0 for options 0 to 2 and 1 for options 3
                // to 5. The option index i is passed as the third argument.
                if (i < 3)
                {
                    temp.SetTalkText(m_listHeroTextMenu[i], 0, i);
                }
                else
                {
                    temp.SetTalkText(m_listHeroTextMenu[i], 1, i);
                }
            }
            else if (m_objSelfTalkText[i] != null && m_objSelfTalkText[i].activeSelf == false)
            {
                m_objSelfTalkText[i].SetActive(true);
            }
            else if (m_objSelfTalkText[i] != null && m_objSelfTalkText[i].activeSelf == true)
            {
                m_objSelfTalkText[i].SetActive(false);
            }
            // m_objSelfText is non-null while the line sent last is on screen. HideEnemyText
            // undoes this greying once that bubble is destroyed.
            if (m_objSelfText != null)
            {
                var collider1 = MGUtility.GetCompt<BoxCollider>(m_objSelfTalkText[i], "MainWidget/TalkFram");
                if (collider1 != null)
                {
                    collider1.enabled = false;
                }
                MGUtility.GetCompt<UISprite>(m_objSelfTalkText[i], "MainWidget/TalkFram").Gray = true;
            }
            else
            {
                var collider1 = MGUtility.GetCompt<BoxCollider>(m_objSelfTalkText[i], "MainWidget/TalkFram");
                if (collider1 != null)
                {
                    collider1.enabled = true;
                }
            }
            // Assigning onClick replaces the previous handler, so repeated toggles leave one
            // OnClickHeroText per bubble.
            var btn = MGUtility.GetObj(m_objSelfTalkText[i], "MainWidget/TalkFram");
            if (btn != null)
            {
                UIEventListener.Get(btn).onClick = OnClickHeroText;
            }
        }
    }

    /// <summary>
    /// Sends the chosen line. It hides the options, builds one bubble at own grid 0 holding the
    /// hero's localized text for the clicked option's m_nTextId, plays the matching voice, sends
    /// the id to the server and removes the bubble after 3 s. Nothing happens if the hero job is
    /// missing from ms_heroDic.
    /// </summary>
    void OnClickHeroText(GameObject obj)
    {
        StartCoroutine(HideSelfText(0));
        HeroSkinInfo data = null;
        StaticData.ms_heroDic.TryGetValue(BattleData.Instance.m_heroData.m_nJob, out data);
        if (data != null)
        {
            // The clicked object is MainWidget/TalkFram, so two parents up is the bubble root that
            // carries TemplateTalkUI.
            TemplateTalkUI temp = obj.transform.parent.parent.GetComponent<TemplateTalkUI>();
            m_objSelfText = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TALK_UI_PATH)) as GameObject;
            UISprite sprUI = MGUtility.GetCompt<UISprite>(m_objSelfText, "MainWidget/TalkFram");
            UILabel labUI = MGUtility.GetCompt<UILabel>(m_objSelfText, "MainWidget/TalkLab");
            GameDefine.TALKUI_DEFLECTION type = (GameDefine.TALKUI_DEFLECTION)intSelfDic[0];
            sprUI = TalkUIPosition(sprUI, true, 0, type, "0");
            string strContant = MultiLanguageMgr.Instance.GetStr(data.m_listStrHeroText[temp.m_nTextId]);
            labUI.text = Singleton<UIToolsClass>.Instance.GetNewlineString(strContant);
            UIWidget sprWidget = sprUI.GetComponent<UIWidget>();
            UIWidget labwidget = labUI.GetComponent<UIWidget>();
            labUI.fontSize = 30;
            // Grid 0 bubbles have a fixed width of 362 and a height of the label height plus 146.
            // A label 100 high gives a frame 246 high. ShowTalkUI and OnRefreshEnemySay use the
            // same numbers for grid 0.
            sprWidget.height = labwidget.height + 146;
            sprWidget.width = 362;
            Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_heroData.m_nJob + "_BatTalk" + temp.m_nTextId);
            Singleton<NetSender>.Instance.CS_BATTLE_SAY(temp.m_nTextId);
            StartCoroutine(HideEnemyText(m_objSelfText));
        }
       
    }

    /// <summary>
    /// Press tips in this group share one pattern: true shows a formatted message, false hides the
    /// tip. Message 1 carries current HP, message 2 carries max mana and message 3 carries the
    /// card-bag count, and only the anchor side differs.
    /// </summary>
    void OnPressEnemyLife(GameObject obj, bool state)
    {
        if (state)
        {
            string str = MessageManager.Instance.GetMessageInfo(1, new string[] { BattleData.Instance.m_enemyData.m_nCurHp.ToString() });
            TipsManager.Instance.Show(str, obj, TipsManager.TIPS_ANCHOR_TYPE.BOTTOM);
        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }
    void OnPressEnemyMagic(GameObject obj, bool state)
    {
        if (state)
        {
            // A negative max mana is shown as 0, so the tip never displays a negative value.
            int maxMana = BattleData.Instance.m_enemyData.m_nMaxMana < 0 ? 0 : BattleData.Instance.m_enemyData.m_nMaxMana;
            string str = MessageManager.Instance.GetMessageInfo(2,new string[] { maxMana.ToString() });
            TipsManager.Instance.Show(str, obj, TipsManager.TIPS_ANCHOR_TYPE.BOTTOM);
        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }
    void OnPressSelfLife(GameObject obj, bool state)
    {
        if (state)
        {
            string str = MessageManager.Instance.GetMessageInfo(1, new string[] { BattleData.Instance.m_heroData.m_nCurHp.ToString() });
            TipsManager.Instance.Show(str, obj, TipsManager.TIPS_ANCHOR_TYPE.RIGHT);
        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }
    void OnPressEnemyCardBag(GameObject obj, bool state)
    {
        if (state)
        {
            string str = MessageManager.Instance.GetMessageInfo(3, new string[] { BattleData.Instance.m_enemyData.m_nInventoryCardNum.ToString() });
            TipsManager.Instance.Show(str, obj, TipsManager.TIPS_ANCHOR_TYPE.BOTTOM);
        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }
    void OnPressSelfCardBag(GameObject obj, bool state)
    {
        if (state)
        {
            string str = MessageManager.Instance.GetMessageInfo(3, new string[] { BattleData.Instance.m_heroData.m_nInventoryCardNum.ToString() });
            TipsManager.Instance.Show(str, obj, TipsManager.TIPS_ANCHOR_TYPE.LEFT);
        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }

    void OnPressSelfMagic(GameObject obj,bool state)
    {
        if (state)
        {
            int maxMana = BattleData.Instance.m_heroData.m_nMaxMana < 0 ? 0 : BattleData.Instance.m_heroData.m_nMaxMana;
            string str = MessageManager.Instance.GetMessageInfo(2, new string[] { maxMana.ToString() });
            TipsManager.Instance.Show(str, obj, TipsManager.TIPS_ANCHOR_TYPE.TOP);
        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }
    /// <summary>
    /// Same tip as OnPressSelfLife, anchored above the portrait's life badge instead of to the
    /// right.
    /// </summary>
    void OnSpnPressSelfLife(GameObject obj,bool state)
    {
        if (state)
        {
            string str = MessageManager.Instance.GetMessageInfo(1, new string[] { BattleData.Instance.m_heroData.m_nCurHp.ToString() });
            TipsManager.Instance.Show(str, obj,TipsManager.TIPS_ANCHOR_TYPE.TOP);
        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }

    void OnSpnPressEnemyMagic(GameObject obj, bool state)
    {
        if (state)
        {
            int maxMana = BattleData.Instance.m_enemyData.m_nMaxMana < 0 ? 0 : BattleData.Instance.m_enemyData.m_nMaxMana;
            string str = MessageManager.Instance.GetMessageInfo(2, new string[] { maxMana.ToString() });
            TipsManager.Instance.Show(str, obj, TipsManager.TIPS_ANCHOR_TYPE.BOTTOM);
        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }

    void OnSpnPressEnemyLife(GameObject obj, bool state)
    {
        if (state)
        {
            string str = MessageManager.Instance.GetMessageInfo(1, new string[] { BattleData.Instance.m_enemyData.m_nCurHp.ToString() });
            TipsManager.Instance.Show(str, obj, TipsManager.TIPS_ANCHOR_TYPE.BOTTOM);
        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }

    /// <summary>
    /// Rebuilds the screen after reconnecting. It hides the VS intro and stops the main Animator so
    /// Update cannot raise PLAY_VS_END, refreshes every number and replays the attribute intro,
    /// then restores what the current battle status needs.
    /// </summary>
    void OnReConnect(object[] args)
    {
        MGUtility.GetObj(m_obj, "VSSelf").SetActive(false);
        m_baniBattleMainEnd = false;
        m_aniBattleMain.enabled = false;
        //变化数值的显示；
        OnRefreshAllAtt(null);
        OnShowAttribute(null);
        (m_labSelfMagicNum).enabled = true;

        //状态
        if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_DEAL)//发牌阶段
        {
            // While cards are being dealt, the wait tip shows message 4.
            MGUtility.GetCompt<UILabel>(m_objTemplateWaitTip, "Label").text = MessageManager.Instance.GetMessageInfo(4);
            m_objTemplateWaitTip.SetActive(true);
        }
        else if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE)//布阵阶段
        {
            // If layout has not ended, the start-battle panel is replayed and its button made
            // clickable. Otherwise an unlisted enemy gets wait message 5.
            if(BattleData.Instance.m_bIsLayoutEnd == false)
            {
                m_aniCenterRight.enabled = true;
                Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniCenterRight, "State", 0, true);
                startBattleBtn.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                if (StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId) == false)
                {
                    MGUtility.GetCompt<UILabel>(m_objTemplateWaitTip, "Label").text = MessageManager.Instance.GetMessageInfo(5);
                    m_objTemplateWaitTip.SetActive(true);
                }
            }
            // Roll back is offered only when a layout record with at least one entry exists and
            // layout has not ended.
            if (BattleData.Instance.m_listReCoCardEmbattleRecord != null
                && BattleData.Instance.m_listReCoCardEmbattleRecord.Count > 0
                && BattleData.Instance.m_bIsLayoutEnd == false)
            {
                objRollBackBtn.SetActive(true);
            }
        }
        else if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_PLAY_RECORD)//播放录像阶段
        {
            // While a record is playing, the wait tip shows message 6.
            MGUtility.GetCompt<UILabel>(m_objTemplateWaitTip, "Label").text = MessageManager.Instance.GetMessageInfo(6);
            m_objTemplateWaitTip.SetActive(true);
        }
    }
    void OnRollBackBtnChange(object[] args)
    {
        // args[0] must be a bool. Any other type throws at the cast.
        bool isShow = (bool)args[0];
        objRollBackBtn.SetActive(isShow);
    }
    void OnShowAttribute(object[] args)
    {
        StartCoroutine(AttShow());
    }

    void OnShowStartArrCard(object[] args)
    {
        StartCoroutine(StartCardShow());
    }
    /// <summary>
    /// Writes one value to up to two labels, colours it and blinks each label whose old text
    /// differs. HP shows the current value, in red below max. Mana shows the larger of current and
    /// max, at least 0, in green when current exceeds max. Current 7 with max 5 shows 7 in green,
    /// current 3 with max 5 shows 5 in white, and current -1 with max -2 shows 0.
    /// </summary>
    void SetHpMpNum(UILabel uiLabel1, UILabel uiLabel2 ,int nCurNum,int nMaxNum,bool bIsHp)
    {
        GameDefine.COLOR_TYPE tempColor = GameDefine.COLOR_TYPE.COLOR_WHITE;
        if (bIsHp)
        {
            tempColor = (nCurNum < nMaxNum) ? GameDefine.COLOR_TYPE.COLOR_RED : GameDefine.COLOR_TYPE.COLOR_WHITE;
        }
        else
        {
            tempColor = (nCurNum > nMaxNum) ? GameDefine.COLOR_TYPE.COLOR_GREEN : GameDefine.COLOR_TYPE.COLOR_WHITE;
        }
        // for show 
        int tempMaxNum = nCurNum;
        if (!bIsHp)
        {
            tempMaxNum = (nCurNum >= nMaxNum) ? nCurNum : nMaxNum; //魔力最大值
            if (tempMaxNum < 0) {
                tempMaxNum = 0;
            }
        }
        UnityEngine.Animation blinkAni = null;
        if(uiLabel1 != null)
        {
            // The label's existing text must parse as an integer, otherwise Convert.ToInt32 throws
            // before the new value is written.
            int nLastNum = Convert.ToInt32(uiLabel1.text);
            uiLabel1.text = tempMaxNum.ToString();
            uiLabel1.color = GameDefine.GetColor(tempColor);
            if (nLastNum != tempMaxNum)
            {
                // The blink only plays when the shown number actually changes and the label has an
                // Animation component.
                blinkAni = uiLabel1.transform.GetComponent<UnityEngine.Animation>();
                if (blinkAni)
                {
                    blinkAni.enabled = true;
                    blinkAni.Play();
                }
            }
        }
        if(uiLabel2 != null)
        {
            int nLastNum = Convert.ToInt32(uiLabel2.text);
            uiLabel2.text = tempMaxNum.ToString();
            uiLabel2.color = GameDefine.GetColor(tempColor);
            if (nLastNum != tempMaxNum)
            {
                blinkAni = uiLabel2.transform.GetComponent<UnityEngine.Animation>();
                if (blinkAni)
                {
                    blinkAni.enabled = true;
                    blinkAni.Play();
                }
            }
        }
    }
    /// <summary>
    /// Refreshes names, HP and mana for both sides from BattleData. The own mana goes to a single
    /// label and also to the mana-use label as current/max, for example "3/5".
    /// </summary>
    void OnRefreshAllAtt(object[] args)
    {
        bool bIsUseAni = false;
        if(args != null && args.Length > 0)
        {
            bIsUseAni = (bool)args[0];
        }
        (m_labSelfMagicNum).gameObject.SetActive(true);
        // An own name longer than 7 characters is cut to its first 7 followed by "...". A
        // 10-character name therefore shows 7 characters plus the dots.
        m_labSelfName.text = BattleData.Instance.m_heroData.m_strName.Length > 7 ? BattleData.Instance.m_heroData.m_strName.Substring(0,7) + "..." : BattleData.Instance.m_heroData.m_strName;
        m_labEnemyName.text = BattleData.Instance.m_enemyData.m_strName;
        SetHpMpNum(enemyLifeNum,m_spnEnemyLifeNum,BattleData.Instance.m_enemyData.m_nCurHp,BattleData.Instance.m_enemyData.m_nMaxHp,true);
        SetHpMpNum(selfLifeNum,m_spnSelfLifeNum,BattleData.Instance.m_heroData.m_nCurHp,BattleData.Instance.m_heroData.m_nMaxHp,true);
        SetHpMpNum(enemyMagicNum, m_spnEnemyMagicNum, BattleData.Instance.m_enemyData.m_nCurMana, BattleData.Instance.m_enemyData.m_nMaxMana, false);
        SetHpMpNum(m_spnSelfMagicNum, null, BattleData.Instance.m_heroData.m_nCurMana, BattleData.Instance.m_heroData.m_nMaxMana, false);
       
        //攻防魔数值被修改的处理
        int selfCurMagicNum = BattleData.Instance.m_heroData.m_nCurMana;
        int selfMaxMagicNum = BattleData.Instance.m_heroData.m_nMaxMana < 0 ? 0 : BattleData.Instance.m_heroData.m_nMaxMana;
        m_labSelfMagicNum.text = BattleData.Instance.m_heroData.m_nCurMana + "/" + BattleData.Instance.m_heroData.m_nMaxMana;
    }

    void OnShowRound(object[] args)
    {
        StartCoroutine(showRoundAndStartBattleBtn());
    }

    /// <summary>
    /// m_isShowIcon is set before the coroutine starts, so a game-end event arriving during the
    /// intro already counts the portraits as out.
    /// </summary>
    void OnShowAllIcon(object[] args)
    {
        m_isShowIcon = true;
        StartCoroutine(ShowAllIcon());
    }

    /// <summary>
    /// The self-icon collider is disabled first, so quick chat cannot open while the portraits
    /// close.
    /// </summary>
    void OnCloseAllIcon(object[] args)
    {
        m_objSelfClick.GetComponent<BoxCollider>().enabled = false;
        m_isShowIcon = false;
        StartCoroutine(CloseAllIcon());
    }

    /// <summary>
    /// Ends the battle. It sets status END, marks m_isWinOrLose, requests settlement from the
    /// server and reads the result from args[0], or 0 when there are no arguments.
    /// </summary>
    void OnShowGameEndUI(object[] args)
    {
        BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_END;
        m_isWinOrLose = true;
        Singleton<NetSender>.Instance.CS_BALANCE();
        winorlose = args.Length > 0 ? System.Convert.ToInt32(args[0]) : 0;
        // With enter info present, a win with an end story plays that cut scene and shows the
        // result from its callback. Other wins and a loss of 0 show the result at once. Any other
        // value shows no result on this path.
        if (BattleData.Instance.m_battleEnterInfo != null)
        {
            if (BattleData.Instance.m_battleEnterInfo.nEndStroyId != 0 && winorlose == 1)
            {
                // The enemy death effect (1) needs the portraits out and m_isHideIcon false. The
                // self death effect (0) below needs only the portraits out.
                if (m_isShowIcon)
                {
                    if(m_isHideIcon == false)
                    {
                        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_DIE_PERFORMANCE, new object[] {1});
                    }
                }
                Globals.Instance.m_cutSceneMgr.PlayCutScene(BattleData.Instance.m_battleEnterInfo.nEndStroyId, OnShowBattleEnd);
            }
            else if (BattleData.Instance.m_battleEnterInfo.nEndStroyId == 0 && winorlose == 1)
            {
                if (m_isShowIcon)
                {
                    if (m_isHideIcon == false)
                    {
                        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_DIE_PERFORMANCE, new object[] { 1 });
                    }
                }
                OnShowBattleEnd();
            }
            else if(winorlose == 0)
            {
                if (m_isShowIcon)
                {
                    EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_DIE_PERFORMANCE, new object[] { 0 });
                }
                OnShowBattleEnd();
            }
        }
        else
        {
             // Without enter info, the result coroutine starts first and the death effect is
             // requested afterwards, using the same portrait conditions as above.
             OnShowBattleEnd();
            if (winorlose == 1 &&  m_isShowIcon == true)
            {
                if(m_isHideIcon == false)
                {
                    EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_DIE_PERFORMANCE, new object[] { 1 });
                }
                
            }
            else if (winorlose == 0 && m_isShowIcon == true)
            {
                EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_DIE_PERFORMANCE, new object[] { 0 });
            }
        }
    }
    /// <summary>
    /// Also used as the cut-scene completion callback. It takes no arguments and relies on the
    /// winorlose value stored by OnShowGameEndUI.
    /// </summary>
    void OnShowBattleEnd()
    {
        LayoutRecordBattleUI.bIsShowBattleEnd = true;
        StartCoroutine(GameEndUI(winorlose));
    }

    void OnSendPourTime(object[] args)
    {        
        // Ignored until the initial load is done. After that, the change-card markers are hidden
        // whenever layout starts.
        if (BattleData.Instance.m_bInitLoad == false)
        {
            return;
        }
        for (int i = 0;i < m_listIsChoseCard.Count;i++)
        {
            m_listIsChoseCard[i].SetActive(false);
        }
        int num = BattleData.Instance.m_enemyData.m_nNetId;
        if (StaticData.ms_dicEnterInfo.ContainsKey(num) == false)
        {
            int nTotalTime = 49 - (TimeMgr.CurrentBatTime - BattleData.Instance.m_nStartLayoutTime);
        }
    }

    void OnShowPourTime()
    {
        if (m_spnPourTime == null)
        {
            return;
        }
        if (m_spnPourTime.gameObject.activeSelf == false)
        {
            m_spnPourTime.gameObject.SetActive(true);
            m_spnPourTime.state.SetAnimation(0, "animation", false);
            m_spnPourTime.state.Complete += delegate {
                OnClickStartBattle(null);
            };
        }
        else
        {
            m_spnPourTime.state.SetAnimation(0, "animation", false);
            m_spnPourTime.state.Complete += delegate {
                OnClickStartBattle(null);
            };
        }
    }

    /// <summary>
    /// Start of a recorded layout round. It hides the pour-time Spine and deletes its timer.
    /// m_isShowBattleRound then keeps wait tips away until ShowBattleRound's banner finishes.
    /// </summary>
    void OnShowBattleRound(object[] args)
    {
        m_isShowBattleRound = true;
        (m_spnPourTime).gameObject.SetActive(false);
        TCGTimer.Timer.DeleteTimeListener(TCGTimer.TimerListerType.TIMER_POURTIME); 
        StartCoroutine(ShowBattleRound());
    }

    /// <summary>
    /// Uses the same preparation as OnShowBattleRound but goes straight to the portrait intro,
    /// without the battle-start banner.
    /// </summary>
    void OnShowBattleHeroRound(object[] args)
    {
        m_isShowBattleRound = true;
        (m_spnPourTime).gameObject.SetActive(false);
        TCGTimer.Timer.DeleteTimeListener(TCGTimer.TimerListerType.TIMER_POURTIME);
        StartCoroutine(ShowAllIcon());
    }

    void OnHideStartCard(object[] args)
    {
        for (int i = 0;i < m_listIsChoseCard.Count;i++)
        {
            m_listIsChoseCard[i].SetActive(false);
        }
        StartCoroutine(StartCardClose());
    }

    /// <summary>
    /// In replay mode (m_isRecord), the strategy effect is skipped and RECORD_PLAYOVER is raised at
    /// once. Otherwise ShowStrategy plays the effect.
    /// </summary>
    void OnShowStrategy(object[] args)
    {
        if (Globals.Instance.m_isRecord == false)
        {
            StartCoroutine(ShowStrategy());
        }
        else
        {
            EventManager.SendEvent(GameEvent.EventType.RECORD_PLAYOVER);
        }
    }

    /// <summary>
    /// An unlisted enemy gives main Animator State 1 and voice suffix 0, and a listed enemy gives
    /// State 2 and suffix 1. With job 5, for example, the enemy plays "5_BatStartTop0". Arming
    /// m_baniBattleMainEnd lets Update raise PLAY_VS_END when EmeryComin finishes.
    /// </summary>
    void OnShowVS(object[] args)
    {
        m_aniBattleMain.enabled = true;
        if (StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId) == false)
        {
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBattleMain, "State", 1, true);
            Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_enemyData.m_nJob + "_BatStartTop0");
            Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_heroData.m_nJob + "_BatStartBottom0");
        }
        else
        {
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBattleMain, "State", 2, true);
            Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_enemyData.m_nJob + "_BatStartTop1");
            Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_heroData.m_nJob + "_BatStartBottom1");
        }
        m_baniBattleMainEnd = true;
    }

    void OnShowIsChose(object[] args)
    {
        // args[0] is whether to show the marker, and args[1] is its grid. A grid outside 0..3 is
        // ignored and plays no sound.
        bool isShow = (bool)args[0];
        int nGrid = (int)args[1];
        if(nGrid >= 0 && nGrid < m_listIsChoseCard.Count)
        {
            Singleton<SoundManager>.Instance.PlaySFX("Custom_ChangeCard");
            m_listIsChoseCard[nGrid].SetActive(isShow);
        }
        
    }

    void OnShowBattleShadow(object[] args)
    {
        // The argument is inverted: the start-button shadow shows when args[0] is false.
        bool isShow = !(bool)args[0];
        m_objBtnShadow.SetActive(isShow);
    }

    void OnShowHurtPreformance(object[] args)
    {
        // A type of 0 means self and any other value means enemy. In teaching battles, the
        // teaching system also receives HERO_HIT with the type.
        int nType = Convert.ToInt32(args[0]);
        if (nType == 0)
        {
            ShowHurtPreformanceSelf();
        }
        else
        {
            ShowHurtPreformanceEnemy();
        }
        if (BattleMain.m_bIsHaveTeach)
        {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA, new object[] {
				TeachManager.BATTLE_STATE_TYPE.HERO_HIT, nType });
        }
    }

    void OnHideHurtPromance(object[] args)
    {
        // Uses the same side convention as OnShowHurtPreformance: 0 hides the self hurt face, and
        // anything else hides the enemy's.
        int nType = Convert.ToInt32(args[0]);
        if(nType == 0)
        {
            m_sprSelfFaceIcon.gameObject.SetActive(false);
        }
        else
        {
            m_sprEnemyFaceIcon.gameObject.SetActive(false);
        }
    }

    void OnShowDiePromance(object[] args)
    {
        // Type 1 is the enemy, and anything else, including no argument, is self. The side's icon
        // turns to HURT and its death and death-text Spine objects are shown.
        int nType = args.Length > 0 ? Convert.ToInt32(args[0]) : 0;
        if (nType == 1)
        {
            m_ShowIconEnemy.ChangeState(ShowIcon.ICON_STATE.HURT,true);
            (m_spnEnemyDead).gameObject.SetActive(true);
            (m_spnEnemyDeadText).gameObject.SetActive(true);
        }
        else
        {
            m_ShowIconSelf.ChangeState(ShowIcon.ICON_STATE.HURT, false);
            (m_spnSelfDead).gameObject.SetActive(true);
            (m_spnSelfDeadText).gameObject.SetActive(true);
        }
    }

    void OnShowCardNum(object[] args)
    {
        // The enemy card count is passed straight in as the State value.
        // showRoundAndStartBattleBtn and ShowAllIcon briefly set -2 and -1 before restoring the
        // count.
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnemyCardNum, "State", BattleData.Instance.m_enemyData.m_nCardNum, true);
    }

    void OnShowChangeIcon(object[] args)
    {
        // args[0] true plays self State 2 with Spine clip kz1 and mask State 0, and also disables
        // the self-icon click. False plays State 3 with kz2 and mask State 1.
        bool isSelf = (bool)args[0];
        m_aniBlackMask.enabled = true;
        m_aniSelfSpine.enabled = true;
        spineSelf.GetComponent<SkeletonAnimation>().enabled = true;
        if (isSelf)
        {
            m_objSelfClick.GetComponent<BoxCollider>().enabled = false;
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniSelfSpine, "State", 2, true);
            spineSelf.GetComponent<SkeletonAnimation>().AnimationName = "kz1";
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBlackMask, "State", 0, true);
        }
        else
        {
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniSelfSpine, "State", 3,true);
            spineSelf.GetComponent<SkeletonAnimation>().AnimationName = "kz2";
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBlackMask, "State", 1, true);
        }
    }

    void OnShowAddMagicBall(object[] args)
    {
        Singleton<SoundManager>.Instance.PlaySFX("Custom_AddMPEffect");
        // args[0] must be a boxed int. A value of 0 is self and anything else is the enemy.
        bool isSelf = ((int)args[0] == 0) ? true : false;
        if (isSelf)
        {
            (m_spnSelfAddMp).gameObject.SetActive(true);
            m_spnSelfAddMp.state.SetAnimation(0,"animation",false);
            // When the crystal effect ends, this refreshes that side's mana labels, raises
            // ADD_MAGIC_END with 0 for self or 1 for the enemy, and clears the End delegates so
            // each effect triggers it once.
            m_spnSelfAddMp.state.End += (Spine.AnimationState state, int trackIndex) =>
            {

                SetHpMpNum(m_spnSelfMagicNum, null, BattleData.Instance.m_heroData.m_nCurMana, BattleData.Instance.m_heroData.m_nMaxMana, false);
                EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_ADD_MAGIC_END,new object[] {0});
                m_spnSelfAddMp.state.ClearEndDelegate();
            };
            
        }
        else
        {
            (m_spnEnemyAddMp).gameObject.SetActive(true);
            m_spnEnemyAddMp.state.SetAnimation(0, "animation", false);
            m_spnEnemyAddMp.state.End += (Spine.AnimationState state, int trackIndex) =>
            {

                SetHpMpNum(enemyMagicNum, m_spnEnemyMagicNum, BattleData.Instance.m_enemyData.m_nCurMana, BattleData.Instance.m_enemyData.m_nMaxMana, false);
                EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_ADD_MAGIC_END, new object[] { 1 });
                m_spnEnemyAddMp.state.ClearEndDelegate();
            };
        }
    }

    void OnShowTalkUI(object[] args)
    {
        // args[0] must be a List of BatTalkData. Its entries are appended in order, and a drain
        // already running picks them up in its own loop.
        List<BatTalkData> tempBatTalkDataList = (List<BatTalkData>)args[0];
        for (int i = 0;i < tempBatTalkDataList.Count;i++)
        {
            m_queueTalkData.Enqueue(tempBatTalkDataList[i]);
        }
        if (m_bIsProcessBattleTalk == false)
        {
            StartCoroutine(ShowTalkUI());
        }
    }
    void OnRefreshEnemySay(object[] args)
    {
        // Any previous enemy bubble is destroyed first, even when the new line is then skipped for
        // a listed enemy or an unknown job.
        if (m_objEnemyText != null)
        {
            GameObject.DestroyImmediate(m_objEnemyText);
        }
        int index = (int)args[0];
        if (StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId))
        {
            return;
        }
        var heros = (StaticData.GetDataList<HeroSkinInfo>(StaticData.DataType.DT_HeroInfo));
        // The enemy's line list is found by scanning the hero info list for an nID equal to the
        // enemy job. args[0] indexes m_listStrHeroText.
        HeroSkinInfo data = heros.Find((_info) => { return _info.nID == BattleData.Instance.m_enemyData.m_nJob; });
        if(data == null)
        {
            return;
        }

        m_objEnemyText = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TALK_UI_PATH)) as GameObject;
        UISprite sprUI = MGUtility.GetCompt<UISprite>(m_objEnemyText, "MainWidget/TalkFram");
        UILabel labUI = MGUtility.GetCompt<UILabel>(m_objEnemyText, "MainWidget/TalkLab");
        GameDefine.TALKUI_DEFLECTION type = (GameDefine.TALKUI_DEFLECTION)intEnemyDic[0];
        UIWidget sprWidget = sprUI.GetComponent<UIWidget>();
        UIWidget labwidget = labUI.GetComponent<UIWidget>();
        // Enemy lines always use enemy grid 0, so they appear at anchor 21 with the grid-0 flip
        // and the fixed 362-wide frame.
        sprUI = TalkUIPosition(sprUI, false, 0, type, "0");
        string strContant = MultiLanguageMgr.Instance.GetStr(data.m_listStrHeroText[index]);
        labUI.text = Singleton<UIToolsClass>.Instance.GetNewlineString(strContant);
        labUI.fontSize = 30;
        sprWidget.height = labwidget.height + 146;
        sprWidget.width = 362;
        Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_enemyData.m_nJob + "_BatTalk" + index);
        StartCoroutine(HideEnemyText(m_objEnemyText));
    }
    /// <summary>
    /// Once the enemy has finished changing cards, the wait tip is hidden for unlisted enemies.
    /// </summary>
    void OnCloseEnemyChangeCard(object[] args)
    {
        if (StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId) == false)
        {
            m_objTemplateWaitTip.SetActive(false);
        }
    }
    IEnumerator Test() {
        yield return new WaitForSeconds(10f);
    }
    /// <summary>
    /// Staggered panel intro. The own panel appears and its HP counts up at once. After 0.6 s the
    /// enemy panel appears and its HP and max mana count up, and 0.5 s later the card-bag panel
    /// animates.
    /// </summary>
    IEnumerator AttShow()
    {
        selfLifeAndMdt.GetComponent<UIWidget>().alpha = 1f;
        m_aniBottomLeft.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBottomLeft, "State", 0, true);
        m_aniBottomCenter.enabled = true;
        StartCoroutine(LabelFastChange(BattleData.Instance.m_heroData.m_nCurHp, selfLifeNum));
        yield return new WaitForSeconds(0.6f);
        m_aniTopRight.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniTopRight, "State", 0, true);
        StartCoroutine(LabelFastChange(BattleData.Instance.m_enemyData.m_nCurHp, enemyLifeNum));
        // A negative enemy max mana counts up as 0, which leaves that label unchanged.
        int m_nenemyMagicNum = BattleData.Instance.m_enemyData.m_nMaxMana < 0 ? 0 : BattleData.Instance.m_enemyData.m_nMaxMana;
        StartCoroutine(LabelFastChange(m_nenemyMagicNum, enemyMagicNum));
        yield return new WaitForSeconds(0.5f);
        m_aniBottomRight.enabled = true;
        yield return new WaitForSeconds(1f);
    }
    /// <summary>
    /// Outside replay, plays the top-centre start-card state. In replay, only RECORD_PLAYOVER is
    /// raised. Both checks read m_isRecord, so exactly one branch runs.
    /// </summary>
    IEnumerator StartCardShow()
    {
        if (Globals.Instance.m_isRecord == false)
        {
            m_aniTopCenter.enabled = true;
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniTopCenter, "State", 0, true);
        }
        LogMgr.Log("StartCardShow",LogType.Log);
        if (Globals.Instance.m_isRecord == true)
        {
            EventManager.SendEvent(GameEvent.EventType.RECORD_PLAYOVER);
        }
        yield return new WaitForSeconds(1f);
    }

    /// <summary>
    /// Shows the start button with its collider off and its effect played once, and sets the enemy
    /// card State to -2. After 0.8 s it arms m_baniCenterCompleted, plays the centre round
    /// animation, restores the card count and writes the round labels. ShowStrategy later
    /// re-enables the button collider.
    /// </summary>
    IEnumerator showRoundAndStartBattleBtn()
    {
        //BattleBtn
        m_aniCenterRight.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniCenterRight, "State", 0, true);
        startBattleBtn.GetComponent<BoxCollider>().enabled = false;
        battleBtnEffect.GetComponent<SkeletonAnimation>().enabled = true;
        battleBtnEffect.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "animation", false);//播放动画一次
        //卡牌背景        
        m_aniEnemyCardNum.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnemyCardNum, "State", -2, true);
        yield return new WaitForSeconds(0.8f);
        m_baniCenterCompleted = true;
        m_aniCenter.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnemyCardNum, "State", BattleData.Instance.m_enemyData.m_nCardNum, true);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniCenter, 0);
        roundNum.text = ROUNDLABFRONT + BattleData.Instance.m_nBigRound + ROUNDLABBEHIND;
        // The bottom label shows only the number, so big round 3 gives "3" here while roundNum
        // wraps it in the prefix and suffix.
        bottomRoundNum.text = BattleData.Instance.m_nBigRound.ToString();
        m_sprRoundBg.enabled = true; 
    }
    /// <summary>
    /// Plays the button press state. After 1.2 s it requests the end of layout, and 0.3 s later it
    /// shows wait message 5 for an unlisted enemy unless the battle banner is already showing.
    /// </summary>
    IEnumerator OnClickStartBattleBtn()
    {
        m_aniCenterRight.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniCenterRight, "State", 1, true);
        yield return new WaitForSeconds(1.2f);
        EventManager.SendEvent(GameEvent.EventType.BATTLE_REQ_EMBATTLE_END);
        yield return new WaitForSeconds(0.3f);
        if (StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId) == false)
        {
            if (m_isShowBattleRound == false)
            {
                MGUtility.GetCompt<UILabel>(m_objTemplateWaitTip, "Label").text = MessageManager.Instance.GetMessageInfo(5);
                m_objTemplateWaitTip.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Plays the top-centre closing state. The 2 s wait only delays the end of the coroutine.
    /// </summary>
    IEnumerator StartCardClose()
    {
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniTopCenter, "State", 1, true);
        yield return new WaitForSeconds(2f);
    }

    /// <summary>
    /// Slides the panels and plays the portrait intro clips. SendIconEnd then checks 2 s later
    /// whether the self intro finished. Spine handlers are removed before being added, so each is
    /// attached once.
    /// </summary>
    IEnumerator ShowAllIcon()
    {
        m_aniBottomCenter.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBottomCenter, "State", 1, true);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnemyCardNum, "State", -1, true);
        m_objSelfClick.GetComponent<BoxCollider>().enabled = true;
        yield return new WaitForSeconds(0.1f);
        // The start-battle panel gets the press state 1 only if it is still in its CenterRight
        // state, so a button already pressed is not replayed.
        if (m_aniCenterRight.GetCurrentAnimatorStateInfo(0).IsName("CenterRight"))
        {
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniCenterRight, "State", 1, true);
        }
        m_aniBottomLeft.enabled = true;
        m_aniTopRight.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniTopRight, "State", 1, true);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBottomLeft, "State", 1, true);
        yield return new WaitForSeconds(0.5f);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnemyCardNum, "State", BattleData.Instance.m_enemyData.m_nCardNum, true);
        m_aniBlackMask.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBlackMask, "State", 0, true);

        spineSelf.GetComponent<SkeletonAnimation>().enabled = true;
        spineEnemy.GetComponent<SkeletonAnimation>().enabled = true;
        spineSelf.GetComponent<SkeletonAnimation>().AnimationName = "kz1";
        spineEnemy.GetComponent<SkeletonAnimation>().AnimationName = "tk1";
        spineSelf.GetComponent<SkeletonAnimation>().state.Event -= SelfSpineShowEvent;
        spineSelf.GetComponent<SkeletonAnimation>().state.Event += SelfSpineShowEvent;
        spineEnemy.GetComponent<SkeletonAnimation>().state.Event -= EnemySpineShowEvent;
        spineEnemy.GetComponent<SkeletonAnimation>().state.Event += EnemySpineShowEvent;
        spineSelf.GetComponent<SkeletonAnimation>().state.End -= SelfSpineShowEnd;
        spineSelf.GetComponent<SkeletonAnimation>().state.End += SelfSpineShowEnd;
        // Invoke finds SendIconEnd by its name as a string, so renaming that method silently stops
        // the event.
        Invoke("SendIconEnd",2f);
    }

    /// <summary>
    /// Subscribed to the self portrait's Spine End event. It marks the intro done for SendIconEnd
    /// and stops the black mask Animator.
    /// </summary>
    private void SelfSpineShowEnd(Spine.AnimationState state, int trackIndex)
    {
        m_bIconEnd = true;
        m_aniBlackMask.enabled = false;
    }

    /// <summary>
    /// Reverse of ShowAllIcon. It sets both portrait Animators to State 1 and hides any quick-chat
    /// bubbles. After 0.2 s the Spine clips switch to kz2 and tk2, and 0.5 s later the panels slide
    /// back with State 2 while the mask plays State 1.
    /// </summary>
    IEnumerator CloseAllIcon()
    {
        m_aniSelfSpine.enabled = true;
        m_aniEnemySpine.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnemySpine, "State", 1, true);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniSelfSpine, "State", 1, true);
        for(int i = 0; i < 6;i++)
        {
            if(m_objSelfTalkText[i] != null)
            {
                m_objSelfTalkText[i].SetActive(false);
            }
        }
        yield return new WaitForSeconds(0.2f);
        spineSelf.GetComponent<SkeletonAnimation>().AnimationName = "kz2";
        spineEnemy.GetComponent<SkeletonAnimation>().AnimationName = "tk2";
        yield return new WaitForSeconds(0.5f);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBottomCenter, "State", 0, true);
        m_aniBottomLeft.enabled = true;
        m_aniTopRight.enabled = true;
        m_aniBlackMask.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBlackMask, "State", 1, true);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniTopRight, "State", 2, true);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBottomLeft, "State", 2, true);
        yield return new WaitForSeconds(0.5f);
        m_aniBottomLeft.enabled = true;
        yield return new WaitForSeconds(0.6f);
        m_aniTopRight.enabled = true;
    }

    /// <summary>
    /// Plays a random start voice with index 0, 1 or 2, since the integer Random.Range excludes its
    /// upper bound, along with the zdks banner. After 1.6 s it clears the banner flag and raises
    /// SHOWALLICON, which this screen also handles.
    /// </summary>
    IEnumerator ShowBattleRound()
    {
        Singleton<SoundManager>.Instance.PlaySFX("Custom_BattleStart");
        int nIndex = UnityEngine.Random.Range(0, 3);
        Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_heroData.m_nJob + "_BattleStart" + nIndex);
        m_objBattleRound.GetComponent<SkeletonAnimation>().enabled = true;
        m_objBattleRound.GetComponent<SkeletonAnimation>().state.SetAnimation(0,"zdks", false);
        if (StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId) == false)
        {
            m_objTemplateWaitTip.SetActive(false);
        }
        yield return new WaitForSeconds(1.6f);
        m_isShowBattleRound = false;
        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWALLICON);
    }
    /// <summary>
    /// Layout-phase intro. It plays a voice and the strategy effect and fades the black background
    /// in without a click collider. After 1.4 s the background is hidden again unless the game has
    /// ended, the start button collider is re-enabled and BATTLE_ALLOW_EMBATTLE is raised.
    /// </summary>
    IEnumerator ShowStrategy()
    {
        Singleton<SoundManager>.Instance.PlaySFX("Custom_EmBattleStart");
        int nIndex = UnityEngine.Random.Range(0, 3);
        Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_heroData.m_nJob + "_EmBattleStart" + nIndex);
        m_spnStrategyEffect.GetComponent<SkeletonAnimation>().enabled = true;
        m_spnStrategyEffect.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "animation",false);
        setBlackBG.SetActive(true);
        m_setObjTextBG.SetActive(false);
        // Fades the background from alpha 0 to 0.7 over 0.3 s.
        TweenAlpha.Begin(sprBg, 0.3f, 0.7f).from = 0f;
        sprBg.GetComponent<BoxCollider>().enabled = false;
        yield return new WaitForSeconds(1.4f);
        if(m_isWinOrLose == false)
        {
            setBlackBG.SetActive(false);
        }
        else
        {
            setBlackBG.SetActive(true);
        }
        m_setObjTextBG.SetActive(true);
        m_aniCenter.enabled = false;
        startBattleBtn.GetComponent<BoxCollider>().enabled = true;
        EventManager.SendEvent(GameEvent.EventType.BATTLE_ALLOW_EMBATTLE);
    }

    /// <summary>
    /// Counts the label up from 1 to nParameter, one step every 0.02 s. For 30 this takes about 0.6
    /// s. A value of 0 or less never enters the loop and leaves the label as it was.
    /// </summary>
    IEnumerator LabelFastChange(int nParameter, UILabel lab)
    {
        int nChangeNum = 1;
        while (nChangeNum <= nParameter)
        {
            lab.text = nChangeNum.ToString();
            yield return new WaitForSeconds(0.02f);
            nChangeNum++;
        }
    }

    /// <summary>
    /// The losing side's job plays _BattleLose when its HP is exactly 0 and _BattleSurrender
    /// otherwise. A win against an enemy left with 4 HP therefore plays the enemy's surrender line.
    /// </summary>
    IEnumerator GameEndUI(int winOrLose)
    {
        if (winOrLose == 1)//胜利
        {
            if (BattleData.Instance.m_enemyData.m_nCurHp == 0)
            {
                Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_enemyData.m_nJob + "_BattleLose");
            }
            else
            {
                Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_enemyData.m_nJob + "_BattleSurrender");
            }
        }
        else
        {
            if (BattleData.Instance.m_heroData.m_nCurHp == 0)
            {
                Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_heroData.m_nJob + "_BattleLose");
            }
            else
            {
                Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_heroData.m_nJob + "_BattleSurrender");
            }
        }
        yield return new WaitForSeconds(0.5f);
        blackBG.SetActive(true);
        sprBg.GetComponent<BoxCollider>().enabled = true;
        // From and to are both 1, so the background is fully opaque at once.
        TweenAlpha.Begin(sprBg, 0.3f, 1f).from = 1f;
        Singleton<SoundManager>.Instance.StopBGM();
        string nsoundID = winOrLose == 1 ? "victory" : "defeat";
        Singleton<SoundManager>.Instance.PlayBGM(nsoundID);
        //GameObject
        GameObject objBattleEnd = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(BATTLEEND_PATH)) as GameObject;
        objBattleEnd.transform.parent = this.transform;
        objBattleEnd.transform.localScale = new Vector3(1f, 1f, 1f);
        objBattleEnd.transform.name = "TemplateBattleEndAni";
        var tempBattleEnd = objBattleEnd.GetComponent<TemplateBattleEnd>();
        tempBattleEnd.SetBattleEnd(BattleData.Instance.m_heroData.m_nJob, winOrLose);
        // Three seconds after the result appears, the 10 s auto-settle countdown starts.
        yield return new WaitForSeconds(3f);
        StartCoroutine(CloseGameEnd());
    }
    /// <summary>
    /// Re-enables the background collider and settles automatically after 10 s unless a click
    /// settled the battle earlier.
    /// </summary>
    IEnumerator CloseGameEnd()
    {
        sprBg.GetComponent<BoxCollider>().enabled = true;
        yield return new WaitForSeconds(10f);
        BattleSettlement();
    }

    /// <summary>
    /// Drains the queue, showing one bubble every 3.5 s. Each entry is flipped by side and grid,
    /// parented and skinned by TalkUIPosition, and sized to its text. The talk Animator's State
    /// comes from the grid code and its Frame from the frame name, both parsed as integers.
    /// </summary>
    IEnumerator ShowTalkUI()
    {
        m_bIsProcessBattleTalk = true;
        while(m_queueTalkData.Count > 0)
        {
            BatTalkData talkData = m_queueTalkData.Dequeue();
            GameObject talkUIObj = (GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TALK_UI_PATH)) as GameObject);
            m_aniTalkUI = talkUIObj.GetComponent<UnityEngine.Animator>();
            UISprite spr = MGUtility.GetCompt<UISprite>(talkUIObj, "MainWidget/TalkFram");
            UILabel lab = MGUtility.GetCompt<UILabel>(talkUIObj, "MainWidget/TalkLab");
            talkUIObj.SetActive(true);
            // m_nGrid must lie in 0..7, the range of the per-grid arrays, or the indexing throws.
            GameDefine.TALKUI_DEFLECTION type = (GameDefine.TALKUI_DEFLECTION)(talkData.m_bIsSelf ? intSelfDic[talkData.m_nGrid] : intEnemyDic[talkData.m_nGrid]);
            spr = TalkUIPosition(spr, talkData.m_bIsSelf, talkData.m_nGrid, type, talkData.m_strFrameName);
            string strContant = string.Empty;
            strContant = Singleton<UIToolsClass>.Instance.GetNewlineString(talkData.m_strTalk);
            lab.text = strContant;
            UIWidget sprWidget = spr.GetComponent<UIWidget>();
            UIWidget labwidget = lab.GetComponent<UIWidget>();
            if (talkData.m_nGrid != 0)
            {                
                lab.fontSize = 27;
                // Bubbles other than grid 0 wrap the label with 27-point text. A label 40 high and
                // 200 wide gives a frame 92 high and 261 wide.
                sprWidget.height = labwidget.height + 52;
                sprWidget.width = labwidget.width + 61;
                if(talkData.m_nGrid == 7 || talkData.m_nGrid == 17)
                {
                    spr.transform.localPosition = new Vector3(9f, 22.95f, 0f);
                }
            }
            else
            {
                lab.fontSize = 30;
                sprWidget.height = labwidget.height + 146;
                sprWidget.width = 362;
                
            }
            // The State comes from the grid code, so enemy grid 1 with code "11" sets State 11.
            string strNum = talkData.m_bIsSelf ? strSelfTalk[talkData.m_nGrid] : strEnemyTalk[talkData.m_nGrid];
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniTalkUI, "State", Convert.ToInt32(strNum), true);
            // m_strFrameName must be numeric text, because the same string is parsed here for the
            // Frame parameter after serving as a sprite name.
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniTalkUI, "Frame", Convert.ToInt32(talkData.m_strFrameName), true);
            yield return new WaitForSeconds(3.5f);
        }
        m_bIsProcessBattleTalk = false;
    }
    /// <summary>
    /// Destroys the given bubble after 3 s. When that leaves no self line, because Unity's null
    /// comparison treats a destroyed m_objSelfText as null, every quick-chat option is re-enabled
    /// and un-greyed.
    /// </summary>
    IEnumerator HideEnemyText(GameObject obj)
    {        
        yield return new WaitForSeconds(3);        
        GameObject.DestroyImmediate(obj);
        if (m_objSelfText == null)
        {
            for (int i = 0; i < 6; i++)
            {
                Debug.Log("m_objSelfTalkText:" + m_objSelfTalkText[i]);
                if (m_objSelfTalkText[i] != null)
                {
                    BoxCollider boxCollider = MGUtility.GetCompt<BoxCollider>(m_objSelfTalkText[i], "MainWidget/TalkFram");
                    if (boxCollider != null)
                    {
                        boxCollider.enabled = true;
                    }
                    UISprite uiSprite = MGUtility.GetCompt<UISprite>(m_objSelfTalkText[i], "MainWidget/TalkFram");
                    if (uiSprite != null)
                    {
                        uiSprite.Gray = false;
                    }
                }
            }
        }

    }
    /// <summary>
    /// Hides all six quick-chat bubbles after nTime seconds. It relies on OnClickSelfIcon having
    /// created every bubble.
    /// </summary>
    IEnumerator HideSelfText(float nTime)
    {
        yield return new WaitForSeconds(nTime);
        for (int i = 0; i < 6; i++)
        {
            m_objSelfTalkText[i].SetActive(false);
        }
    }

    /// <summary>
    /// Shows the hurt face. The ShowIcon flag is false for self and true for the enemy, the same
    /// pairing OnShowDiePromance uses.
    /// </summary>
    void ShowHurtPreformanceSelf()
    {
        m_sprSelfFaceIcon.gameObject.SetActive(true);
        m_ShowIconSelf.ChangeState(ShowIcon.ICON_STATE.HURT,false);
    }
    void ShowHurtPreformanceEnemy()
    {
        m_sprEnemyFaceIcon.gameObject.SetActive(true);
        m_ShowIconEnemy.ChangeState(ShowIcon.ICON_STATE.HURT,true);
    }
    /// <summary>
    /// Runs 2 s after ShowAllIcon. If the self intro has ended, replay mode alternates between
    /// BATSTART_PLAY_END and BATSTART_HERO_END, flipping ORDER_BATTLE_LAYOUT_EVENT each time, and
    /// live play always sends PLAY_END. If the intro has not ended, nothing is sent and there is no
    /// retry.
    /// </summary>
    void SendIconEnd()
    {
        if(m_bIconEnd)
        {
            if (Globals.Instance.m_isRecord == true)
            {
                if (BattleRecord.Instance.ORDER_BATTLE_LAYOUT_EVENT == true)
                {
                    EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATSTART_PLAY_END);
                    BattleRecord.Instance.ORDER_BATTLE_LAYOUT_EVENT = false;
                }
                else
                {
                    EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATSTART_HERO_END);
                    BattleRecord.Instance.ORDER_BATTLE_LAYOUT_EVENT = true;
                }
            }
            else
            {
                EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATSTART_PLAY_END);
            }
        }
    }
    public override void OnCreat()
    {
        base.OnCreat();
    }
    /// <summary>
    /// 设置对话框位置
    /// </summary>
    public UISprite TalkUIPosition(UISprite sprUI, bool isSelf, int nGrid, GameDefine.TALKUI_DEFLECTION talkUIType, string talkPic)
    {
        // Moves the bubble root under MainWidget plus the grid code, resets its position and
        // scale, flips the frame and uses talkPic as the frame sprite when the atlas has it, else
        // "0". Own grid 0, with code "20", lands under MainWidget/20.
        string strNum = isSelf ? strSelfTalk[nGrid] : strEnemyTalk[nGrid];
        string strTalkUIPosition = LayoutRecordBattleUI.TALK_UI_POSITION_PATH + strNum;
        // If Find returns null, the bubble root is detached to the scene root instead of an
        // anchor.
        sprUI.parent.parent.transform.parent = m_obj.transform.Find(strTalkUIPosition);
        Transform tempTransform = sprUI.transform.parent.parent;
        tempTransform.transform.localPosition = new Vector3(0f, 0f, 0f);
        tempTransform.transform.localScale = new Vector3(1f, 1f, 1);

        sprUI.flip = (UIBasicSprite.Flip)talkUIType;
        UIAtlas spnAtlas = sprUI.atlas;
        if (spnAtlas.GetSprite(talkPic) == null)
        {
            sprUI.spriteName = HERO_ENEMY_SAY_BG;
        }
        else 
        {
            sprUI.spriteName = talkPic;
        }
        return sprUI;
    }

    /// <summary>
    /// Acts only while the self clip is kz1. event1 enables the self portrait Animator and sets its
    /// State to 0.
    /// </summary>
    void SelfSpineShowEvent(Spine.AnimationState state, int trackIndex, Spine.Event eve)
    {
        if (spineSelf.GetComponent<SkeletonAnimation>().AnimationName == "kz1")
        {
            if (eve.Data.Name == "event1")
            {
                m_aniSelfSpine.enabled = true;
                Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniSelfSpine, "State", 0, true);
            }
            if (eve.Data.Name == "event2")
            {
            }
            if(eve.Data.Name == "event3")
            {

            }
        }
    }

    /// <summary>
    /// Acts only while the enemy clip is tk1. event1 enables the enemy portrait Animator and sets
    /// its State to 0.
    /// </summary>
    void EnemySpineShowEvent(Spine.AnimationState state, int trackIndex, Spine.Event eve)
    {
        if (spineEnemy.GetComponent<SkeletonAnimation>().AnimationName == "tk1")
        {
            if (eve.Data.Name == "event1")
            {
                m_aniEnemySpine.enabled = true;
                Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnemySpine, "State", 0, true);
            }
            if (eve.Data.Name == "event2")
            {
            }
            if (eve.Data.Name == "event3")
            {

            }
            if (eve.Data.Name == "event4")
            { 

            }
        }
    }

    /// <summary>
    /// Hides the start-battle panel and the enemy card-back objects for replays that hide the
    /// opponent's head.
    /// </summary>
    void OnHideEnemyHead(object[] args)
    {
        m_aniCenterRight.gameObject.SetActive(false);
        m_aniEnemyCardNum.gameObject.SetActive(false);
    }

    /// <summary>
    /// Stops the game rate and asks for confirmation with message 2600. Confirming raises ENDOVER.
    /// Cancelling restores the chosen speed through setSpeed and resets the pause button to its
    /// running sprite.
    /// </summary>
    void OnCloseRecord(GameObject obj)
    {
        string str = MessageManager.Instance.GetMessageInfo(2600);
        BattleRecord.Instance.m_isPause = true;
        Globals.Instance.SetGameRate(GameDefine.GameRate.Stop);
        Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.SELECT, str, () =>
        {
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_ENDOVER);
        }, () =>
        {
            setSpeed();
            pauseBtn.GetComponent<UIButton>().normalSprite = "pause";
        });

    }
    void OnPauseRecord(GameObject obj)
    {
        // The button sprite follows the state: pause while running, start while paused. Resuming
        // goes through setSpeed, which clears m_isPause and restores the chosen speed.
        if (BattleRecord.Instance.m_isPause == true)
        {
            obj.GetComponent<UIButton>().normalSprite = "pause";
            setSpeed();
        }
        else
        {
            BattleRecord.Instance.m_isPause = true;
            obj.GetComponent<UIButton>().normalSprite = "start";
            Globals.Instance.SetGameRate(GameDefine.GameRate.Stop);
        }
    }
    /// <summary>
    /// Cycles the button sprite from speed1 through speed2, speed3 and speed4 back to speed1,
    /// setting the matching rate and speed step. A sprite name outside these four changes nothing.
    /// </summary>
    void OnSpeedRecord(GameObject obj)
    {
        if(obj.GetComponent<UIButton>().normalSprite == "speed1")
        {
            obj.GetComponent<UIButton>().normalSprite = "speed2";
            Globals.Instance.SetGameRate(GameDefine.GameRate.Rate2);
            speed = 2;
        }
        else if(obj.GetComponent<UIButton>().normalSprite == "speed2")
        {
            obj.GetComponent<UIButton>().normalSprite = "speed3";
            Globals.Instance.SetGameRate(GameDefine.GameRate.Rate2_5);
            speed = 3;
        }
        else if(obj.GetComponent<UIButton>().normalSprite == "speed3")
        {
            obj.GetComponent<UIButton>().normalSprite = "speed4";
            Globals.Instance.SetGameRate(GameDefine.GameRate.Rate3_5);
            speed = 4;
        }
        else if(obj.GetComponent<UIButton>().normalSprite == "speed4")
        {
            obj.GetComponent<UIButton>().normalSprite = "speed1";
            Globals.Instance.SetGameRate(GameDefine.GameRate.Rate1_1);
            speed = 1;
        }
    }
    /// <summary>
    /// Unpauses and maps speed 1, 2, 3 and 4 to Rate1_1, Rate2, Rate2_5 and Rate3_5. Any other
    /// value falls back to Rate1_1.
    /// </summary>
    void setSpeed()
    {
        BattleRecord.Instance.m_isPause = false;
        switch (speed)
        {
            case 1:
                Globals.Instance.SetGameRate(GameDefine.GameRate.Rate1_1);
                break;
            case 2:
                Globals.Instance.SetGameRate(GameDefine.GameRate.Rate2);
                break;
            case 3:
                Globals.Instance.SetGameRate(GameDefine.GameRate.Rate2_5);
                break;
            case 4:
                Globals.Instance.SetGameRate(GameDefine.GameRate.Rate3_5);
                break;
            default:
                Globals.Instance.SetGameRate(GameDefine.GameRate.Rate1_1);
                break;
        }
    }
}
