/*
 * Runs the battle screen's HUD: portraits, HP and mana labels, round banner, start-battle and
 * roll-back buttons, the auto-submit countdown, talk bubbles and the win/lose sequence.
 * OnSafeAwake resolves child objects by path, seeds them from BattleData.Instance, hides the
 * effect objects, attaches NGUI input listeners and calls RegInit, which subscribes the handlers
 * for the game events that drive the screen. OnSafeDestroy must unsubscribe the same handlers.
 * Most handlers set Animator "State" values through SoundManager.PlaySFXWithAnim, or start timed
 * coroutines that send follow-up events back to the battle logic. Update turns the end of two
 * animations into one-shot events. Flags such as m_isShowBattleRound, m_isShowIcon, m_isHideIcon
 * and winorlose are written by one handler and read by others, so the order of incoming events
 * matters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面功能流程控制
/// </summary>
public class LayoutBattleMainUI : UIBase
{
    //战斗结束/结算界面实例化路径
    private const string BATTLEEND_PATH = "Prefab/UI/TemplateUI/AfterBattleUI/TemplateBattleEndAni";
    //英雄升级界面实例化路径
    private const string LEVELUP_PATH = "Prefab/UI/TemplateUI/AfterBattleUI/TemplateLevelUpWindow";
    //聊天UI路径（即模板）
    private const string TALK_UI_PATH = "Prefab/UI/TemplateUI/TalkUI/TemplateTalkUI";
    //聊天UI位置路径
    private const string TALK_UI_POSITION_PATH = "TemplateTalkAreaUI/MainWidget/";

    private const string ROUNDLABFRONT = "第";
    private const string ROUNDLABBEHIND = "回合";

    /// <summary>
    /// Prefab for the single wait tip that OnSafeAwake creates and hides; callers set its Label
    /// text (message 4, 5 or 6) just before showing it.
    /// </summary>
    private const string WAITTIPPATH = "Prefab/UI/TemplateUI/TemplateWaitTip";

    /// <summary>
    /// Fallback sprite name that TalkUIPosition uses when the requested frame sprite is missing
    /// from the bubble's atlas.
    /// </summary>
    private const string HERO_ENEMY_SAY_BG = "0";

    /// <summary>
    /// Serialized instance of the nested Fields class, which declares no members.
    /// </summary>
    public Fields fields;

    #region 组件
    //设置按钮
    GameObject setBtn;
    //好友按钮
    GameObject friendsBtn;
    //开战按钮
    GameObject startBattleBtn;
    //结束选择按钮
    GameObject finishBtn;
    //敌人血按钮
    GameObject enemyLifeBtn;
    //敌人魔按钮
    GameObject enemyMagicBtn;
    //自己血按钮
    GameObject selfLifeBtn;
    //自己魔按钮
    GameObject selfMagicBtn;

    /// <summary>
    /// Root of the whole top-right group; OnSafeAwake hides it together with the enemy spine when
    /// the entry data's nBossHide is nonzero.
    /// </summary>
    GameObject m_objTopRight;

    //退回按钮
    GameObject objRollBackBtn;
    //显示tips
    GameObject tipsObj;
    //敌人牌背
    GameObject enemyCardBag;
    //自己牌背
    GameObject selfCardBg;
    //自己血和魔
    GameObject selfLifeAndMdt;
    //中右
    GameObject mdt_Right;
    //敌人头像
    GameObject spEnemyIcon;
    //敌人Spine
    GameObject spineEnemy;
    //自己Spine
    GameObject spineSelf;
    //敌人牌背
    GameObject spEnemyCardBag;
    //自己魔按钮
    GameObject spSelfMagicBtn;

    /// <summary>
    /// Self portrait icon; it holds the ClickIcon child that opens the quick-chat menu and an
    /// optional TemplateAutoHeadFace that is rebound to the hero skin.
    /// </summary>
    GameObject spSelfIcon;

    /// <summary>
    /// Win and lose roots; OnSafeAwake only deactivates them.
    /// </summary>
    GameObject winUIObj;
    GameObject loseUIObj;
    /// <summary>
    /// Background panel, shown dimmed during the strategy effect and kept on after the battle ends.
    /// </summary>
    GameObject blackBG;
    /// <summary>
    /// Same object as blackBG, assigned in OnSafeAwake; ShowStrategy toggles it through this name.
    /// </summary>
    GameObject setBlackBG;
    /// <summary>
    /// BlackBG image inside the background panel; its click runs OnCloseGameEnd, so ShowStrategy
    /// disables its collider and GameEndUI enables it again.
    /// </summary>
    GameObject sprBg;
    //抢血动画
    GameObject setPourTime;
    //开战按钮特效
    GameObject battleBtnEffect;
    //回合数初始化
    GameObject m_objBattleRound;
    //策略阶段特效
    GameObject m_spnStrategyEffect;

    //武将魔数图标
    GameObject m_spnEnemyMagicBg;
    //英雄生命数图标
    GameObject m_spnEnemyLifeBg;
    //我方英雄生命值图标
    GameObject m_spnSelfLifeBg;

    //对话提示插
    GameObject m_objTextBG;
    /// <summary>
    /// Same object as m_objTextBG; ShowStrategy hides it while the strategy effect plays and shows
    /// it again afterwards.
    /// </summary>
    GameObject m_setObjTextBG;

    /// <summary>
    /// Shadow over the start-battle button; OnShowBattleShadow shows it when the hand-card flag it
    /// receives is false.
    /// </summary>
    GameObject m_objBtnShadow;

    /// <summary>
    /// The four change-card markers ChangeCard0 to ChangeCard3; OnShowIsChose turns one on or off
    /// by index, and finishing or closing the card change, or starting the pour timer, hides all of
    /// them.
    /// </summary>
    List<GameObject> m_listIsChoseCard = new List<GameObject>();

    //等待
    GameObject m_objTemplateWaitTip;
    #endregion

    #region 组件
    //动画组件
    SkeletonAnimation m_spnSelfDead;
    /// <summary>
    /// Death effects; OnShowDiePromance activates the body and text pair of the losing side.
    /// </summary>
    SkeletonAnimation m_spnSelfDeadText;
    SkeletonAnimation m_spnEnemyDead;
    SkeletonAnimation m_spnEnemyDeadText;
    /// <summary>
    /// Countdown animation started by the pour timer; when it completes it submits the layout
    /// through OnClickStartBattle.
    /// </summary>
    SkeletonAnimation m_spnPourTime;
    /// <summary>
    /// Mana-gain effects; OnShowAddMagicBall plays one and updates the mana labels when it ends.
    /// </summary>
    SkeletonAnimation m_spnSelfAddMp;
    SkeletonAnimation m_spnEnemyAddMp;

    /// <summary>
    /// These Animators are disabled until needed; each handler enables one and then sets its
    /// "State" value through PlaySFXWithAnim.
    /// </summary>
    Animator m_aniTopRight;
    Animator m_aniBottomLeft;
    Animator m_aniBottomRight;
    Animator m_aniSelfSpine;
    Animator m_aniEnemySpine;
    Animator m_aniEneryBall;
    Animator m_aniCenterRight;
    Animator m_aniCenter;
    Animator m_aniTopCenter;
    Animator m_aniBottomCenter;
    Animator m_aniBlackMask;
    Animator m_aniBattleMain;
    /// <summary>
    /// Animator of the newest scripted talk bubble; ShowTalkUI reassigns it for each bubble it
    /// creates.
    /// </summary>
    Animator m_aniTalkUI;
    /// <summary>
    /// Enemy card-count display; its State receives the enemy card count, -1 while the icons come
    /// in, or TYPE_NOT_STRATEGY.
    /// </summary>
    Animator m_aniEnemyCardNum;


    //启动信息
    StartShow m_StartShowSelf;
    //启动信息
    StartShow m_StartShowEnemy;

    //出现
    ShowIcon m_ShowIconSelf;
    //出现
    ShowIcon m_ShowIconEnemy;

    //回合提示
    UILabel roundNum;
    /// <summary>
    /// Shows the bare big-round number; roundNum holds the formatted round text.
    /// </summary>
    UILabel bottomRoundNum;
    //敌方英雄生命提示
    UILabel enemyLifeNum;
    //敌方英雄魔法提示
    UILabel enemyMagicNum;
    //我方英雄生命提示
    UILabel selfLifeNum;
    //我方英雄魔法提示
    UILabel m_spnSelfMagicNum;

    /// <summary>
    /// Name labels; OnRefreshAllAtt shortens the self name to seven characters plus "...".
    /// </summary>
    UILabel m_labEnemyName;
    UILabel m_labSelfName;

    /// <summary>
    /// Shows self mana as "current/max" from the raw BattleData values; it stays hidden until the
    /// first OnRefreshAllAtt.
    /// </summary>
    UILabel m_labSelfMagicNum;

    //能量条提示
    UISprite eneryBall;

    //回合条
    UISprite m_sprRoundBg;

    //敌方魔
    UILabel m_spnEnemyMagicNum;
    //敌方血
    UILabel m_spnEnemyLifeNum;
    //我方英雄生命提示
    UILabel m_spnSelfLifeNum;

    /// <summary>
    /// Hurt face overlays; ShowHurtPreformanceSelf/Enemy show them and OnHideHurtPromance hides
    /// them.
    /// </summary>
    UITexture m_sprSelfFaceIcon;

    UITexture m_sprEnemyFaceIcon;

    /// <summary>
    /// The six anchors MainWidget/01 to 06 under the self talk area; each quick-chat bubble is
    /// parented to the anchor with the same index.
    /// </summary>
    GameObject[] m_objSelfSayPos = new GameObject[6];

    /// <summary>
    /// Quick-chat bubbles, created on the first click of the self icon; index i uses menu text
    /// m_listHeroTextMenu[i] and anchor m_objSelfSayPos[i].
    /// </summary>
    GameObject[] m_objSelfTalkText = new GameObject[6];
    /// <summary>
    /// Self talk area; the six anchors are resolved under it.
    /// </summary>
    GameObject m_objSelfSay;

    /// <summary>
    /// Click target on the self icon; its collider is on only between ShowAllIcon and CloseAllIcon,
    /// or until OnShowChangeIcon(true).
    /// </summary>
    GameObject m_objSelfClick;
    /// <summary>
    /// Bubble for the line the player has just said; while it exists the quick-chat bubbles are
    /// greyed and can't be clicked.
    /// </summary>
    GameObject m_objSelfText;

    /// <summary>
    /// Current opponent quick-chat bubble; OnRefreshEnemySay destroys any previous one first, so at
    /// most one is kept here.
    /// </summary>
    GameObject m_objEnemyText;

    #endregion

    #region 变量
    /// <summary>
    /// This UI's root object; every child path in OnSafeAwake and TalkUIPosition is relative to it.
    /// </summary>
    GameObject m_obj;
    //是否播放对话动画
    bool m_bIsProcessBattleTalk;
    /// <summary>
    /// Quick-chat menu texts, message ids 500 to 505, one per bubble.
    /// </summary>
    List<string> m_listHeroTextMenu = new List<string>();
    /// <summary>
    /// Scripted talk lines waiting to be shown; ShowTalkUI drains them one every 3.5 seconds.
    /// </summary>
    Queue<BatTalkData> m_queueTalkData = new Queue<BatTalkData>();

    /// <summary>
    /// Per talk grid for the self side: the string names the anchor child under
    /// TALK_UI_POSITION_PATH and, parsed as an int, is the bubble's "State". Grid 0 gives "20", so
    /// anchor "TemplateTalkAreaUI/MainWidget/20" and State 20. Grids are 0 to 7; a larger grid runs
    /// past the eight entries.
    /// </summary>
    string[] strSelfTalk = new string[] { "20", "01", "02", "03", "04", "05", "06", "07" };
    /// <summary>
    /// Per talk grid for the self side: the value is cast to TALKUI_DEFLECTION and then to the
    /// sprite's Flip in TalkUIPosition.
    /// </summary>
    int[] intSelfDic = new int[] { 2, 0, 0, 1, 0, 0, 1, 3 };
    /// <summary>
    /// Enemy-side anchor and State names per talk grid, used like strSelfTalk; grid 0 gives "21".
    /// </summary>
    string[] strEnemyTalk = new string[] { "21", "11", "12", "13", "14", "15", "16", "17" };
    /// <summary>
    /// Enemy-side flip values per talk grid, used like intSelfDic.
    /// </summary>
    int[] intEnemyDic = new int[] { 0, 0, 0, 1, 0, 0, 1, 3 };
    //当前哥们的魔
    int m_nlastselfMagicCurNum;
    //当前哥们的魔上限
    int m_nlastselfMagicMaxNum;
    //结算输或赢
    int winorlose = 0;
    //cneter动画
    bool m_baniCenterCompleted = false;
    //图标完成
    bool m_bIconEnd;

    //BattleMain的动画是否播放完成
    bool m_baniBattleMainEnd = false;

    /// <summary>
    /// True from BATTLE_PLAY_RECORD_EMBATTLE until the round animation ends 1.6 seconds later;
    /// while it is set, the start-battle and finish paths don't show the wait tip.
    /// </summary>
    bool m_isShowBattleRound = false;

    /// <summary>
    /// Set when the battle-end event arrives; ShowStrategy then leaves the black background on
    /// instead of hiding it.
    /// </summary>
    bool m_isWinOrLose = false;

    /// <summary>
    /// Set on a fresh entry against an enemy found in StaticData.ms_dicEnterInfo, whatever
    /// nBossHide says; it stops the enemy death effect from playing on a win.
    /// </summary>
    bool m_isHideIcon = false;

    /// <summary>
    /// True between the show-icon and close-icon events; OnShowGameEndUI plays death effects only
    /// while it is set.
    /// </summary>
    bool m_isShowIcon = false;

    //震屏使用
    Vector3 vec1;
    Vector3 vec2;
    Vector3 vec3;
    Vector3 vec4;
    Vector3 vec5;
    Vector3 vec6;

    /// <summary>
    /// Skin info from the latest lookup, for the hero or the enemy depending on which talk handler
    /// ran last.
    /// </summary>
    HeroSkinInfo userHeroSkinInfo = null;
    #endregion

    //构造函数
    public LayoutBattleMainUI()
        : base(UIDefine.LAYOUT_TYPE.LayoutBattleMainUI, UIDefine.UI_DEPTH.LAYOUT)
    {

    }
    /// <summary>
    /// Static, so it lasts from one battle screen to the next; OnSafeAwake resets it and
    /// OnShowBattleEnd sets it once the end sequence starts.
    /// </summary>
    public static bool bIsShowBattleEnd = false;
    /// <summary>
    /// Binds everything before any event arrives. Child paths are resolved, the StartShow and
    /// ShowIcon parts get job, icon and skin from BattleData (with an empty icon and zero open talk
    /// when m_battleInfo is null), effects are hidden, listeners and event handlers are attached,
    /// and on a fresh entry the intro state is set. Handlers read these fields, so RegInit must
    /// come after the lookups.
    /// </summary>
    protected override void OnSafeAwake()
    {
        // Static flags outlive the instance, so the flag is cleared for each new battle screen.
        bIsShowBattleEnd = false;
        //绑定
        m_obj = gameObject;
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
        // Resolved relative to mdt_Right, so mdt_Right must be found first.
        m_labSelfMagicNum = MGUtility.GetCompt<UILabel>(mdt_Right, "UseManaLabel");
        spineSelf = MGUtility.GetObj(m_obj, "HeroFrameAni");
        spineEnemy = MGUtility.GetObj(m_obj, "PlayerFrameAni");
        selfLifeAndMdt = MGUtility.GetObj(m_obj, "Bottom-Left");
        spEnemyCardBag = MGUtility.GetObj(m_obj, "EnemySpine/CardBag2");
        spEnemyIcon = MGUtility.GetObj(m_obj, "EnemySpine/Mask/Icon");
        spSelfIcon = MGUtility.GetObj(m_obj, "SelfSpine/Mask/Icon");
        spSelfMagicBtn = MGUtility.GetObj(m_obj, "SelfSpine/Magic");
        winUIObj = MGUtility.GetObj(m_obj, "WinUI");
        loseUIObj = MGUtility.GetObj(m_obj, "LoseUI");
        blackBG = MGUtility.GetObj(m_obj, "BackgroundPanel");
        sprBg = MGUtility.GetObj(m_obj, "BackgroundPanel/BlackBG");
        m_spnPourTime = MGUtility.GetCompt<SkeletonAnimation>(m_obj, "PourTime/PourTimeAnimation");

        battleBtnEffect = MGUtility.GetObj(m_obj, "Center-Right/Center-Right/KaiZhanAnNiu");
        m_objBattleRound = MGUtility.GetObj(m_obj, "BattleRound");
        m_spnStrategyEffect = MGUtility.GetObj(m_obj, "StrategyEffect");

        m_spnEnemyLifeBg = MGUtility.GetObj(m_obj, "EnemySpine/LifeBg");
        m_spnEnemyMagicBg = MGUtility.GetObj(m_obj, "EnemySpine/Magic");
        m_spnSelfLifeBg = MGUtility.GetObj(m_obj, "SelfSpine/LifeBg");

        m_objTextBG = MGUtility.GetObj(m_obj, "BackgroundPanel/Hint text");

        m_objBtnShadow = MGUtility.GetObj(m_obj, "Center-Right/Center-Right/StartBatleBtn/StarBattleShadow");

        m_listIsChoseCard.Add(MGUtility.GetObj(m_obj, "ChangeCard/ChangeCard0"));
        m_listIsChoseCard.Add(MGUtility.GetObj(m_obj, "ChangeCard/ChangeCard1"));
        m_listIsChoseCard.Add(MGUtility.GetObj(m_obj, "ChangeCard/ChangeCard2"));
        m_listIsChoseCard.Add(MGUtility.GetObj(m_obj, "ChangeCard/ChangeCard3"));

        m_spnSelfDead = MGUtility.GetCompt<SkeletonAnimation>(m_obj, "SelfDead");
        m_spnSelfDeadText = MGUtility.GetCompt<SkeletonAnimation>(m_obj, "SelfDeadZi");
        m_spnEnemyDead = MGUtility.GetCompt<SkeletonAnimation>(m_obj, "EnemyDead");
        m_spnEnemyDeadText = MGUtility.GetCompt<SkeletonAnimation>(m_obj, "EnemyDeadZi");
        m_spnSelfAddMp = MGUtility.GetCompt<SkeletonAnimation>(m_obj, "SelfSpine/eff56MlSuiJing");
        m_spnEnemyAddMp = MGUtility.GetCompt<SkeletonAnimation>(m_obj, "EnemySpine/eff56MlSuiJing");


        m_sprSelfFaceIcon = MGUtility.GetCompt<UITexture>(m_obj, "SelfSpine/Mask/Icon/Face");
        m_sprEnemyFaceIcon = MGUtility.GetCompt<UITexture>(m_obj, "EnemySpine/Mask/Icon/Face");

        m_objSelfClick = MGUtility.GetObj(spSelfIcon, "ClickIcon");

        m_objSelfSay = MGUtility.GetObj(m_obj, "SelfSpine/TemplatePVPTalkAreaUI");
        // Anchors are named with a leading zero: i = 0 gives "MainWidget/01" and i = 5 gives
        // "MainWidget/06".
        for (int i = 0; i < 6; i++)
        {
            m_objSelfSayPos[i] = MGUtility.GetObj(m_objSelfSay, "MainWidget/0" + (i + 1));
        }

        m_aniTopRight = MGUtility.GetCompt<Animator>(m_obj, "Top-Right/Top-Right");
        m_aniBottomLeft = MGUtility.GetCompt<Animator>(m_obj, "Bottom-Left");
        m_aniBottomRight = MGUtility.GetCompt<Animator>(m_obj, "Bottom-Right/Bottom-Right");
        m_aniSelfSpine = MGUtility.GetCompt<Animator>(m_obj, "SelfSpine");
        m_aniEnemySpine = MGUtility.GetCompt<Animator>(m_obj, "EnemySpine");
        m_aniCenterRight = MGUtility.GetCompt<Animator>(m_obj, "Center-Right/Center-Right");
        m_aniBottomCenter = MGUtility.GetCompt<Animator>(m_obj, "Bottom-Center/Bottom-Center");
        m_aniCenter = MGUtility.GetCompt<Animator>(m_obj, "Center/Center");
        m_aniTopCenter = MGUtility.GetCompt<Animator>(m_obj, "Top-Center");
        m_aniBlackMask = MGUtility.GetCompt<Animator>(m_obj, "BlackMask/BlackMaskPic");
        m_aniBattleMain = m_obj.GetComponent<Animator>();
        m_aniEnemyCardNum = MGUtility.GetCompt<Animator>(m_obj, "Cardback-in-top");
        m_sprRoundBg = MGUtility.GetCompt<UISprite>(m_obj, "Center/Center/RoundBg");

        //启动信息
        m_StartShowSelf = MGUtility.GetCompt<StartShow>(m_obj, "VSSelf/VSSelf");
        m_StartShowSelf.SetData(BattleData.Instance.m_heroData.m_nJob,
            BattleData.Instance.m_battleInfo == null ? string.Empty : BattleData.Instance.m_battleInfo.strUserHeadIcon,
            BattleData.Instance.m_heroData.m_skinId,
            BattleData.Instance.m_battleInfo == null ? 0 : BattleData.Instance.m_battleInfo.nPlayerOpenTalk);

        // The enemy StartShow sits on the same object as m_aniTopRight.
        m_StartShowEnemy = MGUtility.GetCompt<StartShow>(m_obj, "Top-Right/Top-Right");
        m_StartShowEnemy.SetData(BattleData.Instance.m_enemyData.m_nJob, 
            BattleData.Instance.m_battleInfo == null ? string.Empty : BattleData.Instance.m_battleInfo.strBossIcon,
            BattleData.Instance.m_enemyData.m_skinId,
            BattleData.Instance.m_battleInfo == null ? 0 : BattleData.Instance.m_battleInfo.nEnemyOpenTalk);

        m_ShowIconSelf = MGUtility.GetCompt<ShowIcon>(m_obj, "SelfSpine");
        m_ShowIconSelf.SetData(BattleData.Instance.m_heroData.m_nJob,
            BattleData.Instance.m_battleInfo == null ? string.Empty : BattleData.Instance.m_battleInfo.strUserHeadIcon,
            BattleData.Instance.m_heroData.m_skinId);

        m_ShowIconEnemy = MGUtility.GetCompt<ShowIcon>(m_obj, "EnemySpine");
        m_ShowIconEnemy.SetData(BattleData.Instance.m_enemyData.m_nJob,
            BattleData.Instance.m_battleInfo == null ? string.Empty : BattleData.Instance.m_battleInfo.strBossIcon,
            BattleData.Instance.m_enemyData.m_skinId);

        // Aliases that ShowStrategy uses to toggle the same objects.
        setBlackBG = blackBG;
        m_setObjTextBG = m_objTextBG;

        //初始化
        winUIObj.SetActive(false);//胜利
        loseUIObj.SetActive(false);//失败
        blackBG.SetActive(false);
        objRollBackBtn.SetActive(false);
        m_spnPourTime.gameObject.SetActive(false);
        m_labSelfMagicNum.gameObject.SetActive(false);
        m_objBtnShadow.SetActive(false);
        m_spnEnemyDead.gameObject.SetActive(false);
        m_spnEnemyDeadText.gameObject.SetActive(false);
        m_spnSelfDead.gameObject.SetActive(false);
        m_spnSelfDeadText.gameObject.SetActive(false);
        m_sprEnemyFaceIcon.gameObject.SetActive(false);
        m_sprSelfFaceIcon.gameObject.SetActive(false);
        m_spnSelfAddMp.gameObject.SetActive(false);
        m_spnEnemyAddMp.gameObject.SetActive(false);

        // Labels that the refresh, count-up and round code write to.
        roundNum = MGUtility.GetCompt<UILabel>(m_obj, "Center/Center/RoundNumBg/RoundNum");
        bottomRoundNum = MGUtility.GetCompt<UILabel>(m_obj, "Center/Center/RoundNumBg/NumBg/Num");
        enemyLifeNum = MGUtility.GetCompt<UILabel>(m_obj, "Top-Right/Top-Right/Emerytk/LifeBg/LifeNum");
        enemyMagicNum = MGUtility.GetCompt<UILabel>(m_obj, "Top-Right/Top-Right/Emerytk/Magic/MagicNum");
        selfLifeNum = MGUtility.GetCompt<UILabel>(m_obj, "Bottom-Left/Life/LifeNum");

        m_spnEnemyMagicNum = MGUtility.GetCompt<UILabel>(m_obj, "EnemySpine/Magic/Num");
        m_spnEnemyLifeNum = MGUtility.GetCompt<UILabel>(m_obj, "EnemySpine/LifeBg/Num");
        m_spnSelfLifeNum = MGUtility.GetCompt<UILabel>(m_obj, "SelfSpine/LifeBg/Num");
        m_spnSelfMagicNum = MGUtility.GetCompt<UILabel>(m_obj, "SelfSpine/Magic/Num");

        m_labEnemyName = MGUtility.GetCompt<UILabel>(m_obj, "Top-Right/Top-Right/EnemyName/Label");
        m_labEnemyName.text = BattleData.Instance.m_enemyData.m_strName;
        m_labSelfName = MGUtility.GetCompt<UILabel>(m_obj, "Bottom-Left/SelfName/Label");
        MGUtility.GetCompt<UILabel>(m_obj, "SelfSpine/NameFram/Label").text = BattleData.Instance.m_heroData.m_strName;
        MGUtility.GetCompt<UILabel>(m_obj, "EnemySpine/NameFram/Label").text = BattleData.Instance.m_enemyData.m_strName;
        // In a teaching battle whose battle lessons aren't all done yet, the settings and friends
        // buttons are hidden.
        if (BattleMain.m_bIsHaveTeach && !Singleton<TeachManager>.Instance.IsAllBattleTeachComplete(true)
            && BattleData.Instance.m_battleEnterInfo != null && BattleData.Instance.m_battleEnterInfo.nType == (int)PVE_BATTLE_TYPE.BAT_TYPE_TEACH)
        {
            setBtn.SetActive(false);
            friendsBtn.SetActive(false);
        }

        // One wait tip is created under this UI at unit scale and the origin, then hidden; the
        // handlers only change its text and active state.
        m_objTemplateWaitTip = Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(WAITTIPPATH)) as GameObject;
        m_objTemplateWaitTip.transform.parent = gameObject.transform;
        m_objTemplateWaitTip.transform.localScale = new Vector3(1, 1, 1);
        m_objTemplateWaitTip.transform.localPosition = new Vector3(0, 0, 0);
        m_objTemplateWaitTip.transform.name = "TemplateWaitTip";
        m_objTemplateWaitTip.SetActive(false);

        //注册监听事件
        UIEventListener.Get(objRollBackBtn).onClick = OnRollBack;
        UIEventListener.Get(setBtn).onClick = OnClickSet;
        UIEventListener.Get(friendsBtn).onClick = OnClickFriends;
        UIEventListener.Get(startBattleBtn).onClick = OnClickStartBattle;
        UIEventListener.Get(finishBtn).onClick = OnClickFinish;
        UIEventListener.Get(enemyLifeBtn).onPress = OnPressEnemyLife;
        UIEventListener.Get(enemyMagicBtn).onPress = OnPressEnemyMagic;
        UIEventListener.Get(selfLifeBtn).onPress = OnPressSelfLife;
        UIEventListener.Get(enemyCardBag).onPress = OnPressEnemyCardBag;
        // The top-right card bag and the spine card bag share one handler, so both show the
        // enemy's inventory count.
        UIEventListener.Get(spEnemyCardBag).onPress = OnPressEnemyCardBag;
        UIEventListener.Get(selfCardBg).onPress = OnPressSelfCardBag;
        UIEventListener.Get(spSelfMagicBtn).onPress = OnPressSelfMagic;

        UIEventListener.Get(m_spnSelfLifeBg).onPress = OnSpnPressSelfLife;
        // The spine magic icon uses the same handler as the top-right magic button.
        UIEventListener.Get(m_spnEnemyMagicBg).onPress = OnPressEnemyMagic;
        UIEventListener.Get(m_spnEnemyLifeBg).onPress = OnSpnPressEnemyLife;

        // Clicking the dark background after the battle settles it, except after a win (see
        // OnCloseGameEnd).
        UIEventListener.Get(sprBg).onClick = OnCloseGameEnd;

        UIEventListener.Get(spEnemyIcon).onClick = OnClickEnemyIcon;
        UIEventListener.Get(m_objSelfClick).onClick = OnClickSelfIcon;

        RegInit();

        //东家数据
        BattleModeData battleModeData = new BattleModeData(BattleData.Instance.m_enemyData.m_nNetId);
        // Filled only while empty, so the six menu texts aren't added twice.
        if (m_listHeroTextMenu.Count == 0)
        {
            for (int i = 500; i < 506; i++)
            {
                m_listHeroTextMenu.Add(MessageManager.Instance.GetMessageInfo(i, new string[0]));
            }
        }
        // Fresh entry only; a reconnect skips the intro state and OnReConnect restores the screen
        // instead.
        if (!BattleData.Instance.m_bIsReConnect)
        {
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBattleMain, "State", (int)GameDefine.BATTLE_MAIN_TYPE_AUDIO.BATTLE_DEFAULT, true);
            Globals.Instance.m_dicTypeDelay[(int)GameDefine.TYPE_DELAY.BATTLE] = true;
            if (StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId))
            {
                // nBossHide == 0 shows the enemy parts; any other value hides the top-right group,
                // the enemy spine, the enemy frame and the head collider found by name in the
                // scene.
                m_objTopRight.SetActive(battleModeData.m_battleInfo.nBossHide == 0);
                m_aniEnemySpine.gameObject.SetActive(battleModeData.m_battleInfo.nBossHide == 0);
                spineEnemy.gameObject.SetActive(battleModeData.m_battleInfo.nBossHide == 0);

                GameObject rightCoillder = GameObject.Find("EnemyHeadCollider(Clone)");
                if (rightCoillder != null)
                {
                    rightCoillder.SetActive(battleModeData.m_battleInfo.nBossHide == 0);
                }

                // Marks the enemy as hidden-capable, so OnShowGameEndUI skips the enemy death
                // effect on a win.
                m_isHideIcon = true;
            }
        }
        
        // The animator is enabled only to set "Type", then disabled: Type is 1, or 2 when the
        // entry data has a boss icon.
        m_aniEnemySpine.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnemySpine, "Type", 1, true);
        if (StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId))
        {
            if (!string.IsNullOrEmpty(battleModeData.m_battleInfo.strBossIcon))
            {
                Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnemySpine, "Type", 2, true);
            }
        }
        m_aniEnemySpine.enabled = false;
        // The head-face component is optional on either icon; when present it is rebound to that
        // side's skin id.
        TemplateAutoHeadFace headFaceSelf = spSelfIcon.GetComponent<TemplateAutoHeadFace>();
        if (headFaceSelf != null)
        {
            headFaceSelf.Rebind(BattleData.Instance.m_heroData.m_skinId, true);
        }
        TemplateAutoHeadFace headFaceEnemy = spEnemyIcon.GetComponent<TemplateAutoHeadFace>();
        if (headFaceEnemy != null)
        {
            headFaceEnemy.Rebind(BattleData.Instance.m_enemyData.m_skinId, true);
        }
    }

    /// <summary>
    /// Localizes the fixed button and slider labels from message ids; all four change-card markers
    /// use message 2958.
    /// </summary>
    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "Top-Center/Finish/FinishLabel/Label").text = MessageManager.Instance.GetMessageInfo(2306, new string[0]);
        MGUtility.GetCompt<UILabel>(gameObject, "Top-Center/StartCard/CardLabel/Label").text = MessageManager.Instance.GetMessageInfo(2914, new string[0]);
        MGUtility.GetCompt<UILabel>(gameObject, "Center-Right/Center-Right/StartBatleBtn/Label").text = MessageManager.Instance.GetMessageInfo(2913, new string[0]);
        MGUtility.GetCompt<UILabel>(gameObject, "Center-Left/StartRollBack/Label").text = MessageManager.Instance.GetMessageInfo(2919, new string[0]);
        MGUtility.GetCompt<UILabel>(gameObject, "PveDoor/SliderLoading/Label").text = MessageManager.Instance.GetMessageInfo(2921, new string[0]);
        MGUtility.GetCompt<UILabel>(gameObject, "ChangeCard/ChangeCard0/Label").text = MessageManager.Instance.GetMessageInfo(2958, new string[0]);
        MGUtility.GetCompt<UILabel>(gameObject, "ChangeCard/ChangeCard1/Label").text = MessageManager.Instance.GetMessageInfo(2958, new string[0]);
        MGUtility.GetCompt<UILabel>(gameObject, "ChangeCard/ChangeCard2/Label").text = MessageManager.Instance.GetMessageInfo(2958, new string[0]);
        MGUtility.GetCompt<UILabel>(gameObject, "ChangeCard/ChangeCard3/Label").text = MessageManager.Instance.GetMessageInfo(2958, new string[0]);
    }

    /// <summary>
    /// Subscribes every battle-UI event handler. Each event added here needs a matching
    /// UnRegisterEvent in OnSafeDestroy, or the handler would still be called after this UI is
    /// gone.
    /// </summary>
    private void RegInit()
    {
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWATT, new System.Action<object[]>(OnShowAttribute), false);
        //展示VS的入口
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_VS, new System.Action<object[]>(OnShowVS), false);
        //换牌
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWSTARTARRCARD, new System.Action<object[]>(OnShowStartArrCard), false);
        //初始化
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_REFRESHALLATT, new System.Action<object[]>(OnRefreshAllAtt), false);
        //回合入口
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWROUND, new System.Action<object[]>(OnShowRound), false);
        //图标显示
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWALLICON, new System.Action<object[]>(OnShowAllIcon), false);
        //图标消失
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_CLOSEALLICON, new System.Action<object[]>(OnCloseAllIcon), false);
        //胜负UI
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_BATTLE_END, new System.Action<object[]>(OnShowGameEndUI), false);
        //抢血时间
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_START_EMBATTLE, new System.Action<object[]>(OnSendPourTime), false);
        //回合入口
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_PLAY_RECORD_EMBATTLE, new System.Action<object[]>(OnShowBattleRound), false);
        //换牌按钮
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_HIDE_REPLACECARD_BTN, new System.Action<object[]>(OnHideStartCard), false);
        //策略阶段
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWSTRATEGY, new System.Action<object[]>(OnShowStrategy), false);

        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_CHANGE_SLECET_CARD_STATE, new System.Action<object[]>(OnShowIsChose), false);

        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_HANDSCARD_STATE, new System.Action<object[]>(OnShowBattleShadow), false);
        //攻血和魔
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_HURT_PERFORMANCE, new System.Action<object[]>(OnShowHurtPreformance), false);

        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_HIDE_HURT_PERFORMANCE, new System.Action<object[]>(OnHideHurtPromance), false);

        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_DIE_PERFORMANCE, new System.Action<object[]>(OnShowDiePromance), false);

        //展示卡牌数目
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_ENEMY_CARDNUM, new System.Action<object[]>(OnShowCardNum), false);

        //交换头像位置和图标
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_CHANGE_HEAD_SHOW_STATE, new System.Action<object[]>(OnShowChangeIcon), false);
        //展示魔法球
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_MP, new System.Action<object[]>(OnShowAddMagicBall), false);

        //战斗中boss说话
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_EVENT_BOSS_TALK, new System.Action<object[]>(OnShowTalkUI), false);
        //战斗中运营说话
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATTLE_SAY, new System.Action<object[]>(OnRefreshEnemySay), false);

        //敌人换牌结束
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_ENEMY_CHANGE_CARD, new System.Action<object[]>(OnCloseEnemyChangeCard), false);

        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_CHANGE_ROLLBACK_BTN, new System.Action<object[]>(OnRollBackBtnChange), false);
        //断线重连
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_RECONNECT, new System.Action<object[]>(OnReConnect), false);
        //隐藏按钮
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_HIDE_STARTBATTLE_BTN, new System.Action<object[]>(OnHideStartBattleBtn), false);
        //显示按钮
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_STARTBATTLE_BTN, new System.Action<object[]>(OnShowStartBattleBtn), false);
    }

    /// <summary>
    /// Unsubscribes by building new delegates for the same methods; .NET delegates compare equal
    /// when target and method match. The pour timer is removed too, so OnShowPourTime can't run
    /// after destruction.
    /// </summary>
    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWATT, new System.Action<object[]>(OnShowAttribute));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_VS, new System.Action<object[]>(OnShowVS));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWSTARTARRCARD, new System.Action<object[]>(OnShowStartArrCard));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_REFRESHALLATT, new System.Action<object[]>(OnRefreshAllAtt));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWROUND, new System.Action<object[]>(OnShowRound));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWALLICON, new System.Action<object[]>(OnShowAllIcon));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_CLOSEALLICON, new System.Action<object[]>(OnCloseAllIcon));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_BATTLE_END, new System.Action<object[]>(OnShowGameEndUI));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_START_EMBATTLE, new System.Action<object[]>(OnSendPourTime));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_PLAY_RECORD_EMBATTLE, new System.Action<object[]>(OnShowBattleRound));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_HIDE_REPLACECARD_BTN, new System.Action<object[]>(OnHideStartCard));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWSTRATEGY, new System.Action<object[]>(OnShowStrategy));

        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_CHANGE_SLECET_CARD_STATE, new System.Action<object[]>(OnShowIsChose));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_HANDSCARD_STATE, new System.Action<object[]>(OnShowBattleShadow));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_HURT_PERFORMANCE, new System.Action<object[]>(OnShowHurtPreformance));

        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_HIDE_HURT_PERFORMANCE, new System.Action<object[]>(OnHideHurtPromance));

        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_DIE_PERFORMANCE, new System.Action<object[]>(OnShowDiePromance));

        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_ENEMY_CARDNUM, new System.Action<object[]>(OnShowCardNum));

        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_CHANGE_HEAD_SHOW_STATE, new System.Action<object[]>(OnShowChangeIcon));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_MP, new System.Action<object[]>(OnShowAddMagicBall));

        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_EVENT_BOSS_TALK, new System.Action<object[]>(OnShowTalkUI));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATTLE_SAY, new System.Action<object[]>(OnRefreshEnemySay));

        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_ENEMY_CHANGE_CARD, new System.Action<object[]>(OnCloseEnemyChangeCard));

        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_CHANGE_ROLLBACK_BTN, new System.Action<object[]>(OnRollBackBtnChange));

        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_RECONNECT, new System.Action<object[]>(OnReConnect));

        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_HIDE_STARTBATTLE_BTN, new System.Action<object[]>(OnHideStartBattleBtn));

        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_STARTBATTLE_BTN, new System.Action<object[]>(OnShowStartBattleBtn));

        TCGTimer.Timer.DeleteTimeListener(TCGTimer.TimerListerType.TIMER_POURTIME);
    }

    /// <summary>
    /// Polls two animations and sends a one-shot event when each finishes. The flags act as
    /// latches: a coroutine or handler sets one, and it is cleared here when the event is sent, so
    /// each event goes out once per latch.
    /// </summary>
    void Update()
    {
        // m_baniCenterCompleted is set 0.8 seconds into showRoundAndStartBattleBtn; once the
        // center clip reaches normalizedTime 1, PLAY_ROUND_END is sent.
        if (m_aniCenter.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f && m_baniCenterCompleted)
        {
            m_baniCenterCompleted = false;
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_ROUND_END);
        }

        // The VS intro counts as finished only while the main animator is in state "EmeryComin"
        // and past normalizedTime 1; the animator is then disabled so it stops re-evaluating.
        if (m_aniBattleMain.GetCurrentAnimatorStateInfo(0).IsName("EmeryComin"))
        {
            if (m_aniBattleMain.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f && m_baniBattleMainEnd)
            {
                m_baniBattleMainEnd = false;
                m_aniBattleMain.enabled = false;
                EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_VS_END);
            }
        }
    }

    //回退按钮事件
    void OnRollBack(GameObject obj)
    {
        // Asks the server to roll back the current big round; only error code 0 hides the button
        // and sends BATTLE_ROLL_BACK, and on any other code the screen stays as it is.
        Singleton<NetSender>.Instance.C2S_BATTLE_ROLL_BACK(BattleData.Instance.m_nBigRound, (int errCode) =>
        {
            if (errCode == 0)
            {
                objRollBackBtn.SetActive(false);
                EventManager.SendEvent(GameEvent.EventType.BATTLE_ROLL_BACK);
            }
        });
    }
    //设置按钮
    void OnClickSet(GameObject obj)
    {
        ModuleGIMainMenu.Instance.OnPushSet();
    }
    //好友按钮
    void OnClickFriends(GameObject obj)
    {

    }
    //开战按钮
    void OnClickStartBattle(GameObject obj)
    {
        // Sent before the guards, so the teaching system sees every click, including ones that are
        // then ignored.
        EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA, new object[] { TeachManager.BATTLE_STATE_TYPE.BTN_BATTLE_START_CLICK});
        if (BattleMain.m_bIsHaveTeach && Singleton<TeachManager>.Instance.CheckConditionByBattleTeach(MainTeachInfo.TRIGGER_TYPE.ON_BTN_CLICK, MainTeachInfo.TRIGGER_TYPE.NONE))
        {
            Singleton<TeachManager>.Instance.CheckTriggerBattleTeach();
            return;
        }
        else if(BattleMain.m_bIsHaveTeach && BattleData.Instance.m_battleEnterInfo != null 
            && BattleData.Instance.m_battleEnterInfo.nType == (int)PVE_BATTLE_TYPE.BAT_TYPE_TEACH 
            &&BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE_SEL_TARGET)
        {
            return;
        }
        m_objBtnShadow.SetActive(false);
        objRollBackBtn.SetActive(false);
        // The ready-target event must go out before the status is changed to LOCK below, or this
        // check would never pass.
        if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE_SEL_TARGET)
        {
            EventManager.SendEvent(GameEvent.EventType.BATTLE_READY_EMBATTLE_SEL_TARGET, null);
        }
        BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE_LOCK;
        EffectManager.Inatance.CleanAllMoveCard();
        StartCoroutine(OnClickStartBattleBtn());
    }

    //更换按钮
    void OnClickFinish(GameObject obj)
    {
        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_CLOSESTARTARRCARD);
        for (int i = 0; i < m_listIsChoseCard.Count; i++)
        {
            m_listIsChoseCard[i].SetActive(false);
        }
        if (!StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId)
            && !m_isShowBattleRound)
        {
            MGUtility.GetCompt<UILabel>(m_objTemplateWaitTip, "Label").text = MessageManager.Instance.GetMessageInfo(4, new string[0]);
            m_objTemplateWaitTip.SetActive(true);
        }
        StartCoroutine(StartCardClose());
    }
    /// <summary>
    /// After a win (winorlose 1) a background click does nothing, and settlement waits for
    /// CloseGameEnd's 10-second delay; any other result settles at once on click.
    /// </summary>
    void OnCloseGameEnd(GameObject obj)
    {
        if (winorlose != 1)
        {
            BattleSettlement();
        }
    }
    /// <summary>
    /// Removes the pour timer, hides the end animation created by GameEndUI (found by its set name
    /// TemplateBattleEndAni) and sends UI_BATTLEMAINUI_ENDOVER.
    /// </summary>
    private void BattleSettlement()
    {
        TCGTimer.Timer.DeleteTimeListener(TCGTimer.TimerListerType.TIMER_POURTIME);
        GameObject gameEndObj = MGUtility.GetObj(m_obj, "TemplateBattleEndAni");
        if (gameEndObj != null)
        {
            gameEndObj.SetActive(false);
        }
        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_ENDOVER);
    }

    void OnClickEnemyIcon(GameObject obj)
    {

    }

    void OnClickSelfIcon(GameObject obj)
    {
        // Quick chat exists only outside PVE, so the handler stops there.
        if (BattleData.Instance.m_battleType == BATTLE_TYPE.BATTLE_PVE)
        {
            Debug.Log("这是PVE，怎么可能会有人跟你聊天,二货，哈哈哈哈！！！");
            return;
        }
        // The first click creates all six bubbles; each later click flips every bubble's active
        // state. Every bubble's frame gets OnClickHeroText.
        for (int i = 0; i < 6; i++)
        {
            if (m_objSelfTalkText[i] == null)
            {
                m_objSelfTalkText[i] = Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TALK_UI_PATH)) as GameObject;
                var template = m_objSelfTalkText[i].GetComponent<TemplateTalkUI>();
                m_objSelfTalkText[i].transform.parent = m_objSelfSayPos[i].transform;
                m_objSelfTalkText[i].transform.localScale = new Vector3(1, 1, 1);
                m_objSelfTalkText[i].transform.localPosition = new Vector3(0, 0, 0);
                // Bubbles 0 to 2 get layout value 0 and bubbles 3 to 5 get 1.
                if (i < 3)
                {
                    template.SetTalkText(m_listHeroTextMenu[i], 0, i);
                }
                else
                {
                    template.SetTalkText(m_listHeroTextMenu[i], 1, i);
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
            // While the player's last line is still on screen, each frame's collider is disabled
            // and the frame greyed; otherwise only the collider is enabled, and HideEnemyText
            // clears the grey.
            if (m_objSelfText != null)
            {
                BoxCollider coll = MGUtility.GetCompt<BoxCollider>(m_objSelfTalkText[i], "MainWidget/TalkFram");
                if (coll != null)
                {
                    coll.enabled = false;
                }
                MGUtility.GetCompt<UISprite>(m_objSelfTalkText[i], "MainWidget/TalkFram").Gray = true;
            }
            else
            {
                BoxCollider coll = MGUtility.GetCompt<BoxCollider>(m_objSelfTalkText[i], "MainWidget/TalkFram");
                if (coll != null)
                {
                    coll.enabled = true;
                }
            }
            GameObject objTalkFram = MGUtility.GetObj(m_objSelfTalkText[i], "MainWidget/TalkFram");
            if (objTalkFram != null)
            {
                UIEventListener.Get(objTalkFram).onClick = OnClickHeroText;
            }
        }
    }

    /// <summary>
    /// Says a quick-chat line. The menu is hidden, the hero's skin info is looked up (nothing is
    /// shown or sent if it is null), and the bubble's m_nTextId picks the skin's line. The line
    /// goes in a grid-0 self bubble wrapped at 15 with a 362-wide frame. The voice plays, the id
    /// goes to the server with CS_BATTLE_SAY, and the bubble is destroyed after 3 seconds.
    /// </summary>
    private void OnClickHeroText(GameObject obj)
    {
        StartCoroutine(HideSelfText(0.0f));
        userHeroSkinInfo = Globals.Instance.m_favorInfo.GetCurHeroSkinInfo(BattleData.Instance.m_heroData.m_nJob);
        if (userHeroSkinInfo != null)
        {
            // The click arrives on MainWidget/TalkFram, so going up two parents reaches the bubble
            // root that holds TemplateTalkUI.
            var template = obj.transform.parent.parent.GetComponent<TemplateTalkUI>();
            m_objSelfText = Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TALK_UI_PATH)) as GameObject;
            var sprUI = MGUtility.GetCompt<UISprite>(m_objSelfText, "MainWidget/TalkFram");
            var labUI = MGUtility.GetCompt<UILabel>(m_objSelfText, "MainWidget/TalkLab");

            // The self bubble always uses grid 0, so the self anchor "20" and flip intSelfDic[0].
            GameDefine.TALKUI_DEFLECTION TalkUIType = (GameDefine.TALKUI_DEFLECTION)intSelfDic[0];
            sprUI = TalkUIPosition(sprUI, true, 0, TalkUIType, "0");
            string strContant = MultiLanguageMgr.Instance.GetStr(userHeroSkinInfo.m_listStrHeroText[template.m_nTextId]);
            labUI.text = Singleton<UIToolsClass>.Instance.GetNewlineString(strContant, 15, "\n");
            UIWidget sprWidget = sprUI.GetComponent<UIWidget>();
            UIWidget labwidget = labUI.GetComponent<UIWidget>();
            labUI.fontSize = 30;
            // The frame grows with the wrapped text: a label 60 high gives a frame 206 high.
            sprWidget.height = labwidget.height + 146;
            sprWidget.width = 362;

            // The voice key is job, "_BatTalk" and the text id: job 3 with text id 2 gives
            // "3_BatTalk2".
            Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_heroData.m_nJob + "_BatTalk" + template.m_nTextId);

            Singleton<NetSender>.Instance.CS_BATTLE_SAY(template.m_nTextId);
            StartCoroutine(HideEnemyText(m_objSelfText));
        }
    }

    /// <summary>
    /// Press shows the enemy's current HP with message 1 anchored under the button; release hides
    /// the tip. The other press handlers follow the same pattern.
    /// </summary>
    void OnPressEnemyLife(GameObject obj, bool state)
    {
        if (state == true)
        {
            string strShow = MessageManager.Instance.GetMessageInfo(1, new string[] { BattleData.Instance.m_enemyData.m_nCurHp.ToString() });
            TipsManager.Instance.Show(strShow,
                                      obj,
                                      TipsManager.TIPS_ANCHOR_TYPE.BOTTOM,
                                      new UnityEngine.Vector2(),
                                      new UnityEngine.Vector3(0.0f, 0.0f, 0.0f),
                                      false);

        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }
    void OnPressEnemyMagic(GameObject obj, bool state)
    {
        if (state == true)
        {
            // A negative max mana is shown as 0: -1 becomes "0" in message 2.
            int nNum = BattleData.Instance.m_enemyData.m_nMaxMana < 0 ? 0 : BattleData.Instance.m_enemyData.m_nMaxMana;
            string strShow = MessageManager.Instance.GetMessageInfo(2, new string[] { nNum.ToString() });
            TipsManager.Instance.Show(strShow,
                                      obj,
                                      TipsManager.TIPS_ANCHOR_TYPE.BOTTOM,
                                      new UnityEngine.Vector2(),
                                      new UnityEngine.Vector3(0.0f, 0.0f, 0.0f),
                                      false);

        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }
    /// <summary>
    /// The same HP tip for the player, anchored to the right of the bottom-left life box.
    /// </summary>
    void OnPressSelfLife(GameObject obj, bool state)
    {
        if (state == true)
        {
            string strShow = MessageManager.Instance.GetMessageInfo(1, new string[] { BattleData.Instance.m_heroData.m_nCurHp.ToString() });
            TipsManager.Instance.Show(strShow,
                                      obj,
                                      TipsManager.TIPS_ANCHOR_TYPE.RIGHT,
                                      new UnityEngine.Vector2(),
                                      new UnityEngine.Vector3(0.0f, 0.0f, 0.0f),
                                      false);
        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }
    /// <summary>
    /// Message 3 shows the enemy's inventory card count; both enemy card bags use this handler.
    /// </summary>
    void OnPressEnemyCardBag(GameObject obj, bool state)
    {
        if (state == true)
        {
            string strShow = MessageManager.Instance.GetMessageInfo(3, new string[] { BattleData.Instance.m_enemyData.m_nInventoryCardNum.ToString() });
            TipsManager.Instance.Show(strShow,
                                      obj,
                                      TipsManager.TIPS_ANCHOR_TYPE.BOTTOM,
                                      new UnityEngine.Vector2(),
                                      new UnityEngine.Vector3(0.0f, 0.0f, 0.0f),
                                      false);

        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }

    void OnPressSelfCardBag(GameObject obj, bool state)
    {
        if (state == true)
        {
            string strShow = MessageManager.Instance.GetMessageInfo(3, new string[] { BattleData.Instance.m_heroData.m_nInventoryCardNum.ToString() });
            TipsManager.Instance.Show(strShow,
                                      obj,
                                      TipsManager.TIPS_ANCHOR_TYPE.LEFT,
                                      new UnityEngine.Vector2(),
                                      new UnityEngine.Vector3(0.0f, 0.0f, 0.0f),
                                      false);
        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }
    /// <summary>
    /// The player's max mana, clamped to 0, anchored above the spine magic icon.
    /// </summary>
    void OnPressSelfMagic(GameObject obj, bool state)
    {
        if (state == true)
        {
            int nNum = BattleData.Instance.m_heroData.m_nMaxMana < 0 ? 0 : BattleData.Instance.m_heroData.m_nMaxMana;
            string strShow = MessageManager.Instance.GetMessageInfo(2, new string[] { nNum.ToString() });
            TipsManager.Instance.Show(strShow,
                                      obj,
                                      TipsManager.TIPS_ANCHOR_TYPE.TOP,
                                      new UnityEngine.Vector2(),
                                      new UnityEngine.Vector3(0.0f, 0.0f, 0.0f),
                                      false);
        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }
    void OnSpnPressSelfLife(GameObject obj, bool state)
    {
        if (state == true)
        {
            string strShow = MessageManager.Instance.GetMessageInfo(1, new string[] { BattleData.Instance.m_heroData.m_nCurHp.ToString() });
            TipsManager.Instance.Show(strShow,
                                      obj,
                                      TipsManager.TIPS_ANCHOR_TYPE.TOP,
                                      new UnityEngine.Vector2(),
                                      new UnityEngine.Vector3(0.0f, 0.0f, 0.0f),
                                      false);
        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }
    void OnSpnPressEnemyMagic(GameObject obj, bool state)
    {
        if (state == true)
        {
            int nNum = BattleData.Instance.m_enemyData.m_nMaxMana < 0 ? 0 : BattleData.Instance.m_enemyData.m_nMaxMana;
            string strShow = MessageManager.Instance.GetMessageInfo(2, new string[] { nNum.ToString() });
            TipsManager.Instance.Show(strShow,
                                      obj,
                                      TipsManager.TIPS_ANCHOR_TYPE.BOTTOM,
                                      new UnityEngine.Vector2(),
                                      new UnityEngine.Vector3(0.0f, 0.0f, 0.0f),
                                      false);
        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }
    void OnSpnPressEnemyLife(GameObject obj, bool state)
    {
        if (state == true)
        {
            string strShow = MessageManager.Instance.GetMessageInfo(1, new string[] { BattleData.Instance.m_enemyData.m_nCurHp.ToString() });
            TipsManager.Instance.Show(strShow,
                                      obj,
                                      TipsManager.TIPS_ANCHOR_TYPE.BOTTOM,
                                      new UnityEngine.Vector2(),
                                      new UnityEngine.Vector3(0.0f, 0.0f, 0.0f),
                                      false);

        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }

    /// <summary>
    /// Rebuilds the screen after a reconnect. The VS intro is skipped, the main animator is
    /// disabled and its latch cleared so Update sends no VS_END, values are refreshed and the
    /// attribute intro replayed. Then the battle status picks a wait tip or restores the
    /// start-battle button.
    /// </summary>
    void OnReConnect(object[] args)
    {
        MGUtility.GetObj(m_obj, "VSSelf").SetActive(false);
        m_baniBattleMainEnd = false;
        m_aniBattleMain.enabled = false;
        OnRefreshAllAtt(null);
        OnShowAttribute(null);
        m_labSelfMagicNum.enabled = true;

        if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_DEAL)
        {
            MGUtility.GetCompt<UILabel>(m_objTemplateWaitTip, "Label").text = MessageManager.Instance.GetMessageInfo(4, new string[0]);
            m_objTemplateWaitTip.SetActive(true);
        }
        else if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE)
        {
            // If the layout isn't submitted yet, the start button is shown and made clickable
            // again. If it is, and the enemy isn't in ms_dicEnterInfo, the player waits with tip
            // message 5.
            if (!BattleData.Instance.m_bIsLayoutEnd)
            {
                m_aniCenterRight.enabled = true;
                Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniCenterRight, "State", 0, true);
                startBattleBtn.GetComponent<BoxCollider>().enabled = true;
            }
            else if (!StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId))
            {
                MGUtility.GetCompt<UILabel>(m_objTemplateWaitTip, "Label").text = MessageManager.Instance.GetMessageInfo(5, new string[0]);
                m_objTemplateWaitTip.SetActive(true);
            }
            // Recorded layout steps together with an open layout bring back the roll-back button
            // and the start button.
            if (BattleData.Instance.m_listReCoCardEmbattleRecord != null
            && BattleData.Instance.m_listReCoCardEmbattleRecord.Count > 0
                && !BattleData.Instance.m_bIsLayoutEnd)
            {
                objRollBackBtn.SetActive(true);
                EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_STARTBATTLE_BTN);
            }
        }
        else if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_PLAY_RECORD)
        {
            MGUtility.GetCompt<UILabel>(m_objTemplateWaitTip, "Label").text = MessageManager.Instance.GetMessageInfo(6, new string[0]);
            m_objTemplateWaitTip.SetActive(true);
        }
    }

    /// <summary>
    /// args[0] must be a boxed bool; true shows the roll-back button and false hides it.
    /// </summary>
    void OnRollBackBtnChange(object[] args)
    {
        bool isHide = (bool)args[0];
        objRollBackBtn.SetActive(isHide);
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
    /// Writes one value to up to two labels (either may be null). HP shows the current value, red
    /// when below max. Mana shows the larger of current and max, clamped at 0, green when current
    /// exceeds max: cur 3, max 5 shows white 5; cur 7, max 5 shows green 7; cur -2, max -1 shows 0.
    /// A label's Animation plays only when its number changes.
    /// </summary>
    void SetHpMpNum(UILabel uiLabel1, UILabel uiLabel2, int nCurNum, int nMaxNum, bool bIsHp)
    {
        GameDefine.COLOR_TYPE color = GameDefine.COLOR_TYPE.COLOR_WHITE;
        if (bIsHp)
        {
            color = nCurNum < nMaxNum ? GameDefine.COLOR_TYPE.COLOR_RED : GameDefine.COLOR_TYPE.COLOR_WHITE;
        }
        else
        {
            color = nCurNum > nMaxNum ? GameDefine.COLOR_TYPE.COLOR_GREEN : GameDefine.COLOR_TYPE.COLOR_WHITE;
        }
        int nnum = nCurNum;
        if (!bIsHp)
        {
            nnum = nCurNum >= nMaxNum ? nCurNum : nMaxNum;
            if (nnum < 0)
            {
                nnum = 0;
            }
        }

        Animation ani = null;

        if (uiLabel1 != null)
        {
            // The old text is parsed as an int, so the label must already hold a whole number or
            // Convert.ToInt32 throws.
            int nLastNum = System.Convert.ToInt32(uiLabel1.text);
            uiLabel1.text = nnum.ToString();
            uiLabel1.color = GameDefine.GetColor(color);
            if (nLastNum != nnum)
            {
                ani = uiLabel1.transform.GetComponent<Animation>();
                if (ani)
                {
                    ani.enabled = true;
                    ani.Play();
                }
            }
        }

        if (uiLabel2 != null)
        {
            int nLastNum = System.Convert.ToInt32(uiLabel2.text);
            uiLabel2.text = nnum.ToString();
            uiLabel2.color = GameDefine.GetColor(color);
            if (nLastNum != nnum)
            {
                ani = uiLabel2.transform.GetComponent<Animation>();
                if (ani)
                {
                    ani.enabled = true;
                    ani.Play();
                }
            }
        }
    }

    /// <summary>
    /// Redraws names, HP and mana from BattleData; OnReConnect passes null args. A self name longer
    /// than seven characters is cut: "ABCDEFGHIJ" becomes "ABCDEFG...". The self spine magic label
    /// gets no second label, and the bottom "current/max" text shows the raw, unclamped values.
    /// </summary>
    void OnRefreshAllAtt(object[] args)
    {
        bool isRefreshBgm = false;
        // When present, args[0] must be a boxed bool.
        if (args != null && args.Length > 0)
        {
            isRefreshBgm = (bool)args[0];
        }

        m_labSelfMagicNum.gameObject.SetActive(true);
        m_labSelfName.text = BattleData.Instance.m_heroData.m_strName.Length > 7 ? BattleData.Instance.m_heroData.m_strName.Substring(0, 7) + "..." : BattleData.Instance.m_heroData.m_strName;
        m_labEnemyName.text = BattleData.Instance.m_enemyData.m_strName;
        SetHpMpNum(enemyLifeNum, m_spnEnemyLifeNum, BattleData.Instance.m_enemyData.m_nCurHp, BattleData.Instance.m_enemyData.m_nMaxHp, true);
        SetHpMpNum(selfLifeNum, m_spnSelfLifeNum, BattleData.Instance.m_heroData.m_nCurHp, BattleData.Instance.m_heroData.m_nMaxHp, true);
        SetHpMpNum(enemyMagicNum, m_spnEnemyMagicNum, BattleData.Instance.m_enemyData.m_nCurMana, BattleData.Instance.m_enemyData.m_nMaxMana, false);
        SetHpMpNum(m_spnSelfMagicNum, null, BattleData.Instance.m_heroData.m_nCurMana, BattleData.Instance.m_heroData.m_nMaxMana, false);
        int nCurMagicNum = 0;
        int nMaxMagicNum = 0;
        nCurMagicNum = BattleData.Instance.m_heroData.m_nCurMana;
        nMaxMagicNum = BattleData.Instance.m_heroData.m_nMaxMana < 0 ? 0 : BattleData.Instance.m_heroData.m_nMaxMana;
        m_labSelfMagicNum.text = BattleData.Instance.m_heroData.m_nCurMana + "/" + BattleData.Instance.m_heroData.m_nMaxMana;

    }
    /// <summary>
    /// Plays the round banner and the start-button entrance.
    /// </summary>
    void OnShowRound(object[] args)
    {
        StartCoroutine(showRoundAndStartBattleBtn());
    }

    void OnShowAllIcon(object[] args)
    {
        m_isShowIcon = true;
        StartCoroutine(ShowAllIcon());
    }

    /// <summary>
    /// The self click collider is disabled at once so the chat menu can't open while the icons
    /// leave.
    /// </summary>
    void OnCloseAllIcon(object[] args)
    {
        m_objSelfClick.GetComponent<BoxCollider>().enabled = false;
        m_isShowIcon = false;
        StartCoroutine(CloseAllIcon());
    }

    /// <summary>
    /// Ends the battle. Status becomes END, a balance request goes out and args[0] is stored as
    /// winorlose (0 if missing). With entry info: a win with an end story plays the cutscene before
    /// the end UI, a plain win shows it at once, and a loss (0) shows it at once; any other value
    /// shows nothing here. Without entry info the end UI starts before the death effect is sent.
    /// </summary>
    void OnShowGameEndUI(object[] args)
    {
        BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_END;
        m_isWinOrLose = true;
        Singleton<NetSender>.Instance.CS_BALANCE();
        winorlose = args.Length > 0 ? System.Convert.ToInt32(args[0]) : 0;
        if(BattleData.Instance.m_battleEnterInfo != null)
        {
            if(BattleData.Instance.m_battleEnterInfo.nEndStroyId != 0 && winorlose == 1)
            {
                // The enemy death effect needs the icons on screen and the enemy not marked hidden
                // by OnSafeAwake.
                if(m_isShowIcon && !m_isHideIcon)
                {
                    EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_DIE_PERFORMANCE, new object[] { 1 });
                }
                // The end UI waits for the cutscene, which calls OnShowBattleEnd when it finishes.
                Globals.Instance.m_cutSceneMgr.PlayCutScene(BattleData.Instance.m_battleEnterInfo.nEndStroyId, new Action(OnShowBattleEnd));
            }
            else if(BattleData.Instance.m_battleEnterInfo.nEndStroyId == 0 && winorlose == 1)
            {
                if(m_isShowIcon && !m_isHideIcon)
                {
                    EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_DIE_PERFORMANCE, new object[] { 1 });
                }
                OnShowBattleEnd();
            }
            else if(winorlose == 0)
            {
                if(m_isShowIcon)
                {
                    EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_DIE_PERFORMANCE, new object[] { 0 });
                }
                OnShowBattleEnd();
            }
        }
        else
        {
            OnShowBattleEnd();
            if(winorlose == 1 && m_isShowIcon && !m_isHideIcon)
            {
                EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_DIE_PERFORMANCE, new object[] { 1 });
            }
            else if(winorlose == 0 && m_isShowIcon)
            {
                EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_DIE_PERFORMANCE, new object[] { 0 });
            }
        }
    }

    /// <summary>
    /// Marks the end as shown and runs GameEndUI with the stored result; it is called directly or
    /// as the cutscene callback.
    /// </summary>
    void OnShowBattleEnd()
    {
        bIsShowBattleEnd = true;
        StartCoroutine(GameEndUI(winorlose));
    }

    /// <summary>
    /// Starts the layout countdown, only after the initial load and only against an enemy not in
    /// ms_dicEnterInfo. The delay is 49 minus the seconds since layout began: layout started at 100
    /// and the clock now at 110 gives 39.
    /// </summary>
    void OnSendPourTime(object[] args)
    {
        if(!BattleData.Instance.m_bInitLoad)
        {
            return;
        }
        for(int i = 0; i < m_listIsChoseCard.Count; i ++)
        {
            m_listIsChoseCard[i].SetActive(false);
        }
        int nId = BattleData.Instance.m_enemyData.m_nNetId;
        if (!StaticData.ms_dicEnterInfo.ContainsKey(nId))
        {
            int nTime = 49 - (TimeMgr.CurrentBatTime - BattleData.Instance.m_nStartLayoutTime);
            TCGTimer.Timer.AddTimeListener(OnShowPourTime, nTime, TCGTimer.TimerListerType.TIMER_POURTIME);
        }
    }

    /// <summary>
    /// Plays the countdown animation once, activating it first if needed; its completion submits
    /// the layout. Nothing happens if the animation component is gone.
    /// </summary>
    void OnShowPourTime()
    {
        if (m_spnPourTime == null)
        {
            return;
        }
        if (!m_spnPourTime.gameObject.activeSelf)
        {
            m_spnPourTime.gameObject.SetActive(true);
            m_spnPourTime.state.SetAnimation(0, "animation", false);
            // The handler is removed before it is added, so only one is attached at a time and
            // OnClickStartBattle runs once when the animation completes.
            m_spnPourTime.state.Complete -= OnPourTimeComplete;
            m_spnPourTime.state.Complete += OnPourTimeComplete;
        }
        else
        {
            m_spnPourTime.state.SetAnimation(0, "animation", false);
            m_spnPourTime.state.Complete -= OnPourTimeComplete;
            m_spnPourTime.state.Complete += OnPourTimeComplete;
        }
    }

    /// <summary>
    /// Completion of the countdown submits the layout as if the button were pressed; the null
    /// argument isn't read.
    /// </summary>
    private void OnPourTimeComplete(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        OnClickStartBattle(null);
    }

    /// <summary>
    /// The round is starting, so the countdown is hidden and its timer removed before it can
    /// auto-submit; the latch suppresses wait tips until ShowBattleRound clears it.
    /// </summary>
    void OnShowBattleRound(object[] args)
    {
        m_isShowBattleRound = true;
        m_spnPourTime.gameObject.SetActive(false);
        TCGTimer.Timer.DeleteTimeListener(TCGTimer.TimerListerType.TIMER_POURTIME);
        StartCoroutine(ShowBattleRound());
    }

    /// <summary>
    /// Hides the markers and plays the change-card panel's exit, with no wait tip, unlike
    /// OnClickFinish.
    /// </summary>
    void OnHideStartCard(object[] args)
    {
        for (int i = 0; i < m_listIsChoseCard.Count; i++)
        {
            m_listIsChoseCard[i].SetActive(false);
        }
        StartCoroutine(StartCardClose());
    }

    /// <summary>
    /// During record playback the strategy effect is skipped and playback is told to continue.
    /// </summary>
    void OnShowStrategy(object[] args)
    {
        if (!Globals.Instance.m_isRecord)
        {
            StartCoroutine(ShowStrategy());
        }
        else
        {
            EventManager.SendEvent(GameEvent.EventType.RECORD_PLAYOVER);
        }
    }
    /// <summary>
    /// Starts the VS intro on the main animator. An enemy not in ms_dicEnterInfo gets the PVE state
    /// and voice suffix 0, an enemy in it gets PVP and suffix 1. The latch set at the end lets
    /// Update send PLAY_VS_END once "EmeryComin" finishes.
    /// </summary>
    void OnShowVS(object[] args)
    {
        m_aniBattleMain.enabled = true;

        if (!StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId))
        {
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBattleMain, "State", (int)GameDefine.BATTLE_MAIN_TYPE_AUDIO.BATTLE_PVE, true);
            Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_enemyData.m_nJob + "_BatStartTop0");
            Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_heroData.m_nJob + "_BatStartBottom0");


        }
        else
        {
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBattleMain, "State", (int)GameDefine.BATTLE_MAIN_TYPE_AUDIO.BATTLE_PVP, true);
            Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_enemyData.m_nJob + "_BatStartTop1");
            Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_heroData.m_nJob + "_BatStartBottom1");
        }
        m_baniBattleMainEnd = true;
    }

    /// <summary>
    /// args are a bool and an int index; an index outside 0 to 3 is ignored, with no sound.
    /// </summary>
    void OnShowIsChose(object[] args)
    {
        bool bIsChose = (bool)args[0];
        int nIndex = (int)args[1];
        if (nIndex >= 0 && nIndex < m_listIsChoseCard.Count)
        {
            Singleton<SoundManager>.Instance.PlaySFX("Custom_ChangeCard");
            m_listIsChoseCard[nIndex].SetActive(bIsChose);
        }
    }

    /// <summary>
    /// The received flag is inverted: false shows the button shadow.
    /// </summary>
    void OnShowBattleShadow(object[] args)
    {
        bool bIsShow = !(bool)args[0];
        m_objBtnShadow.SetActive(bIsShow);
    }

    /// <summary>
    /// Index 0 means the player was hit, any other value the enemy; teaching battles also get a
    /// HERO_HIT update with the index.
    /// </summary>
    void OnShowHurtPreformance(object[] args)
    {
        int nIndex = System.Convert.ToInt32(args[0]);
        if (nIndex == 0)
        {
            ShowHurtPreformanceSelf();
        }
        else
        {
            ShowHurtPreformanceEnemy();
        }
        if (BattleMain.m_bIsHaveTeach)
        {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA, new object[] { TeachManager.BATTLE_STATE_TYPE.HERO_HIT, nIndex });
        }
    }

    void OnHideHurtPromance(object[] args)
    {
        int nIndex = System.Convert.ToInt32(args[0]);
        if (nIndex == 0)
        {
            m_sprSelfFaceIcon.gameObject.SetActive(false);
        }
        else
        {
            m_sprEnemyFaceIcon.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 1 marks the enemy as dead; any other value, or no argument (read as 0), marks the player.
    /// </summary>
    void OnShowDiePromance(object[] args)
    {
        int intThis = args.Length > 0 ? System.Convert.ToInt32(args[0]) : 0;
        if (intThis == 1)
        {
            m_ShowIconEnemy.ChangeState(ShowIcon.ICON_STATE.HURT, true);
            m_spnEnemyDead.gameObject.SetActive(true);
            m_spnEnemyDeadText.gameObject.SetActive(true);
        }
        else
        {
            m_ShowIconSelf.ChangeState(ShowIcon.ICON_STATE.HURT, false);
            m_spnSelfDead.gameObject.SetActive(true);
            m_spnSelfDeadText.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The enemy card count becomes the animator State directly.
    /// </summary>
    void OnShowCardNum(object[] args)
    {
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnemyCardNum, "State", BattleData.Instance.m_enemyData.m_nCardNum, true);
    }

    /// <summary>
    /// true: the self portrait leaves (State 2, spine "kz1", mask 0) and chat clicks are disabled;
    /// false: it comes back with State 3, "kz2" and mask 1. The false path doesn't re-enable the
    /// click collider.
    /// </summary>
    void OnShowChangeIcon(object[] args)
    {
        bool bIsChangeIcon = (bool)args[0];
        m_aniBlackMask.enabled = true;
        m_aniSelfSpine.enabled = true;
        spineSelf.GetComponent<SkeletonAnimation>().enabled = true;

        if (bIsChangeIcon)
        {
            m_objSelfClick.GetComponent<BoxCollider>().enabled = false;
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniSelfSpine, "State", 2, true);
            spineSelf.GetComponent<SkeletonAnimation>().AnimationName = "kz1";
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBlackMask, "State", 0, true);
        }
        else
        {
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniSelfSpine, "State", 3, true);
            spineSelf.GetComponent<SkeletonAnimation>().AnimationName = "kz2";
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBlackMask, "State", 1, true);
        }
    }

    /// <summary>
    /// args[0] must be a boxed int: 0 is the player and any other value the enemy. The label only
    /// changes when the effect ends, and then ADD_MAGIC_END is sent with 0 or 1. A new End handler
    /// is added on each call, and ClearEndDelegate inside it removes all End handlers after the
    /// first run.
    /// </summary>
    void OnShowAddMagicBall(object[] args)
    {
        Singleton<SoundManager>.Instance.PlaySFX("Custom_AddMPEffect");
        bool isSelf = ((int)args[0] == 0) ? true : false;
        if (isSelf)
        {
            m_spnSelfAddMp.gameObject.SetActive(true);
            m_spnSelfAddMp.state.SetAnimation(0, "animation", false);
            m_spnSelfAddMp.state.End += (Spine.AnimationState state, int trackIndex) =>
            {
                SetHpMpNum(m_spnSelfMagicNum, null, BattleData.Instance.m_heroData.m_nCurMana, BattleData.Instance.m_heroData.m_nMaxMana, false);
                EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_ADD_MAGIC_END, 0);
                m_spnSelfAddMp.state.ClearEndDelegate();
            };

        }
        else
        {
            m_spnEnemyAddMp.gameObject.SetActive(true);
            m_spnEnemyAddMp.state.SetAnimation(0, "animation", false);
            m_spnEnemyAddMp.state.End += (Spine.AnimationState state, int trackIndex) =>
            {
                SetHpMpNum(enemyMagicNum, m_spnEnemyMagicNum, BattleData.Instance.m_enemyData.m_nCurMana, BattleData.Instance.m_enemyData.m_nMaxMana, false);
                EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_ADD_MAGIC_END, 1);
                m_spnEnemyAddMp.state.ClearEndDelegate();
            };
        }
    }

    /// <summary>
    /// Adds every line to the queue and starts a drain only if none is running, so lines from
    /// several events play in order, never two at once.
    /// </summary>
    void OnShowTalkUI(object[] args)
    {
        List<BatTalkData> talkData = (List<BatTalkData>)args[0];
        for (int i = 0; i < talkData.Count; i++)
        {
            m_queueTalkData.Enqueue(talkData[i]);
        }
        if (!m_bIsProcessBattleTalk)
        {
            StartCoroutine(ShowTalkUI());
        }
    }

    /// <summary>
    /// Shows the opponent's quick-chat line. The old bubble is destroyed first, even when the
    /// method then returns early for ms_dicEnterInfo enemies or missing skin info. args[0] is an
    /// int index into the enemy skin's lines. The bubble uses enemy grid 0 with a 362-wide frame
    /// and is destroyed after 3 seconds.
    /// </summary>
    void OnRefreshEnemySay(object[] args)
    {
        if (m_objEnemyText != null)
        {
            DestroyImmediate(m_objEnemyText);
        }

        int nIndex = (int)args[0];
        if (StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId))
        {
            return;
        }

        userHeroSkinInfo = Globals.Instance.m_favorInfo.GetCurHeroSkinInfo(BattleData.Instance.m_enemyData.m_nJob);
        if (userHeroSkinInfo == null)
        {
            return;
        }

        m_objEnemyText = Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TALK_UI_PATH)) as GameObject;
        var sprUI = MGUtility.GetCompt<UISprite>(m_objEnemyText, "MainWidget/TalkFram");
        var labUI = MGUtility.GetCompt<UILabel>(m_objEnemyText, "MainWidget/TalkLab");
        GameDefine.TALKUI_DEFLECTION TalkUIType = (GameDefine.TALKUI_DEFLECTION)intEnemyDic[0];
        UIWidget sprWidget = sprUI.GetComponent<UIWidget>();
        UIWidget labwidget = labUI.GetComponent<UIWidget>();
        sprUI = TalkUIPosition(sprUI, false, 0, TalkUIType, "0");
        string strContant = MultiLanguageMgr.Instance.GetStr(userHeroSkinInfo.m_listStrHeroText[nIndex]);
        labUI.text = Singleton<UIToolsClass>.Instance.GetNewlineString(strContant, 15, "\n");
        labUI.fontSize = 30;
        sprWidget.height = labwidget.height + 146;
        sprWidget.width = 362;
        Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_enemyData.m_nJob + "_BatTalk" + nIndex);
        StartCoroutine(HideEnemyText(m_objEnemyText));
    }

    /// <summary>
    /// Against a listed enemy the wait tip is left alone; otherwise the opponent's change is done
    /// and the tip is hidden.
    /// </summary>
    void OnCloseEnemyChangeCard(object[] args)
    {
        if (!StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId))
        {
            m_objTemplateWaitTip.SetActive(false);
        }
    }

    IEnumerator Test()
    {
        yield return new WaitForSeconds(10.0f);
    }

    /// <summary>
    /// Staggered attribute intro. The bottom-left box enters with a self HP count-up, 0.6 seconds
    /// later the top-right box with enemy HP and max mana count-ups, and 0.5 seconds after that the
    /// bottom-right box. The final wait has nothing after it.
    /// </summary>
    IEnumerator AttShow()
    {
        selfLifeAndMdt.GetComponent<UIWidget>().alpha = 1;
        m_aniBottomLeft.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBottomLeft, "State", 0, true);
        m_aniBottomCenter.enabled = true;
        StartCoroutine(LabelFastChange(BattleData.Instance.m_heroData.m_nCurHp, selfLifeNum));

        yield return new WaitForSeconds(0.6f);
        m_aniTopRight.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniTopRight, "State", 0, true);

        StartCoroutine(LabelFastChange(BattleData.Instance.m_enemyData.m_nCurHp, enemyLifeNum));
        // A negative enemy max mana counts up to 0, which leaves the label as it was.
        int m_nenemyMagicNum = BattleData.Instance.m_enemyData.m_nMaxMana < 0 ? 0 : BattleData.Instance.m_enemyData.m_nMaxMana;
        StartCoroutine(LabelFastChange(m_nenemyMagicNum, enemyMagicNum));

        yield return new WaitForSeconds(0.5f);
        m_aniBottomRight.enabled = true;
        yield return new WaitForSeconds(1.0f);
    }

    /// <summary>
    /// Plays the change-card panel's entrance, except during record playback, where the playback is
    /// told to continue instead.
    /// </summary>
    IEnumerator StartCardShow()
    {
        if (!Globals.Instance.m_isRecord)
        {
            m_aniTopCenter.enabled = true;
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniTopCenter, "State", 0, true);
        }
        LogMgr.Log("StartCardShow", LogType.Log);
        if (Globals.Instance.m_isRecord)
        {
            EventManager.SendEvent(GameEvent.EventType.RECORD_PLAYOVER);
        }
        yield return new WaitForSeconds(1.0f);
    }

    /// <summary>
    /// The start button enters but isn't clickable yet; ShowStrategy or OnReConnect re-enables its
    /// collider. After 0.8 seconds the center latch is set and the banner shows the big round
    /// through message 2912, and Update sends PLAY_ROUND_END when that clip ends.
    /// </summary>
    IEnumerator showRoundAndStartBattleBtn()
    {
        m_aniCenterRight.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniCenterRight, "State", 0, true);
        startBattleBtn.GetComponent<BoxCollider>().enabled = false;
        battleBtnEffect.GetComponent<SkeletonAnimation>().enabled = true;
        battleBtnEffect.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "animation", false);
        m_aniEnemyCardNum.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnemyCardNum, "State", (int)GameDefine.ENEMY_CARD_TYPE.TYPE_NOT_STRATEGY, true);
        yield return new WaitForSeconds(0.8f);
        m_baniCenterCompleted = true;
        m_aniCenter.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnemyCardNum, "State", BattleData.Instance.m_enemyData.m_nCardNum, true);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniCenter, 0);
        roundNum.text = string.Format(MessageManager.Instance.GetMessageInfo(2912, new string[0]), BattleData.Instance.m_nBigRound);
        bottomRoundNum.text = BattleData.Instance.m_nBigRound.ToString();
        m_sprRoundBg.enabled = true;
    }

    /// <summary>
    /// Plays the button exit for 1.2 seconds, then asks to end the layout. 0.3 seconds later,
    /// against an enemy not in ms_dicEnterInfo, it shows wait tip 5 unless the round animation has
    /// started.
    /// </summary>
    IEnumerator OnClickStartBattleBtn()
    {
        m_aniCenterRight.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniCenterRight, "State", 1, true);
        yield return new WaitForSeconds(1.2f);
        EventManager.SendEvent(GameEvent.EventType.BATTLE_REQ_EMBATTLE_END);
        yield return new WaitForSeconds(0.3f);
        if (!StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId)
            && !m_isShowBattleRound)
        {
            MGUtility.GetCompt<UILabel>(m_objTemplateWaitTip, "Label").text = MessageManager.Instance.GetMessageInfo(5, new string[0]);
            m_objTemplateWaitTip.SetActive(true);
        }
    }

    /// <summary>
    /// Plays the change-card panel's exit; the trailing wait has nothing after it.
    /// </summary>
    IEnumerator StartCardClose()
    {
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniTopCenter, "State", 1, true);
        yield return new WaitForSeconds(2.0f);
    }

    /// <summary>
    /// Brings in the battle icons. The bottom center changes, the enemy card State goes to -1 and
    /// chat clicks are enabled; 0.1 seconds later the start button leaves if still in "CenterRight"
    /// and the side boxes change. After 0.5 seconds the card count returns and the portrait spines
    /// play "kz1" and "tk1". SendIconEnd runs 2 seconds later.
    /// </summary>
    IEnumerator ShowAllIcon()
    {
        m_aniBottomCenter.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBottomCenter, "State", 1, true);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnemyCardNum, "State", -1, true);
        m_objSelfClick.GetComponent<BoxCollider>().enabled = true;
        yield return new WaitForSeconds(0.1f);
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

        // Each spine handler is removed before it is added, so it is attached once.
        spineSelf.GetComponent<SkeletonAnimation>().state.Event -= SelfSpineShowEvent;
        spineSelf.GetComponent<SkeletonAnimation>().state.Event += SelfSpineShowEvent;
        spineEnemy.GetComponent<SkeletonAnimation>().state.Event -= EnemySpineShowEvent;
        spineEnemy.GetComponent<SkeletonAnimation>().state.Event += EnemySpineShowEvent;
        spineSelf.GetComponent<SkeletonAnimation>().state.End -= SelfSpineShowEnd;
        spineSelf.GetComponent<SkeletonAnimation>().state.End += SelfSpineShowEnd;
        Invoke("SendIconEnd", 2.0f);
    }

    /// <summary>
    /// Set when the self entrance spine ends; SendIconEnd reports completion only if this has run.
    /// </summary>
    private void SelfSpineShowEnd(Spine.AnimationState state, int trackIndex)
    {
        m_bIconEnd = true;
        m_aniBlackMask.enabled = false;
    }

    /// <summary>
    /// Reverses ShowAllIcon: the spines leave, every quick-chat bubble is hidden, and after 0.2
    /// seconds the exit clips "kz2" and "tk2" play. After another 0.5 seconds the bottom and side
    /// boxes and the mask return, and the later waits only re-enable animators.
    /// </summary>
    IEnumerator CloseAllIcon()
    {
        m_aniSelfSpine.enabled = true;
        m_aniEnemySpine.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnemySpine, "State", 1, true);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniSelfSpine, "State", 1, true);
        for (int i = 0; i < 6; i++)
        {
            if (m_objSelfTalkText[i] != null)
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
    /// Plays the battle-start animation and one of three voices: Random.Range(0, 3) gives 0, 1 or
    /// 2, so job 3 gets "3_BattleStart0" to "3_BattleStart2". After 1.6 seconds the latch is
    /// cleared and SHOWALLICON sent, which OnShowAllIcon handles.
    /// </summary>
    IEnumerator ShowBattleRound()
    {
        Singleton<SoundManager>.Instance.PlaySFX("Custom_BattleStart");
        int nIndex = UnityEngine.Random.Range(0, 3);
        Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_heroData.m_nJob + "_BattleStart" + nIndex);
        m_objBattleRound.GetComponent<SkeletonAnimation>().enabled = true;
        m_objBattleRound.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "zdks", false);
        if (!StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId))
        {
            m_objTemplateWaitTip.SetActive(false);
        }
        yield return new WaitForSeconds(1.6f);
        m_isShowBattleRound = false;
        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWALLICON);
    }

    /// <summary>
    /// Strategy phase intro. The background fades from 0 to 0.7 alpha over 0.3 seconds and its
    /// collider is disabled so a click can't settle the battle. After 1.4 seconds the background is
    /// hidden unless the battle has ended, the start button becomes clickable and
    /// BATTLE_ALLOW_EMBATTLE is sent.
    /// </summary>
    IEnumerator ShowStrategy()
    {
        Singleton<SoundManager>.Instance.PlaySFX("Custom_EmBattleStart");
        int nIndex = UnityEngine.Random.Range(0, 3);
        Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_heroData.m_nJob + "_EmBattleStart" + nIndex);
        m_spnStrategyEffect.GetComponent<SkeletonAnimation>().enabled = true;
        m_spnStrategyEffect.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "animation", false);
        setBlackBG.SetActive(true);
        m_setObjTextBG.SetActive(false);
        TweenAlpha ta = TweenAlpha.Begin(sprBg, 0.3f, 0.7f);
        ta.from = 0f;
        sprBg.GetComponent<BoxCollider>().enabled = false;
        
        yield return new WaitForSeconds(1.4f);
        
        if (!m_isWinOrLose)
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
    /// Counts a label up from 1 to the target, one step per 0.02 seconds: a target of 30 takes
    /// about 0.6 seconds. A target of 0 or less leaves the label unchanged.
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
    /// The losing side's voice plays: "_BattleLose" when its HP is exactly 0, otherwise
    /// "_BattleSurrender". Half a second later the background turns fully dark and clickable and
    /// the victory or defeat BGM starts. The end prefab is named so BattleSettlement can find it.
    /// After 3 seconds CloseGameEnd starts its own 10-second settlement.
    /// </summary>
    IEnumerator GameEndUI(int winOrLose)
    {
        if (winOrLose == 1)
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
        TweenAlpha ta = TweenAlpha.Begin(sprBg, 0.3f, 1f);
        ta.from = 1f;
        Singleton<SoundManager>.Instance.StopBGM();
        string nsoundID = winOrLose == 1 ? "victory" : "defeat";
        Singleton<SoundManager>.Instance.PlayBGM(nsoundID);

        GameObject objBattleEnd = Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(BATTLEEND_PATH)) as GameObject;
        objBattleEnd.transform.parent = this.transform;
        objBattleEnd.transform.localScale = new Vector3(1, 1, 1);
        objBattleEnd.transform.name = "TemplateBattleEndAni";
        finishBtn.gameObject.SetActive(false);
        TemplateBattleEnd tempBattleEnd = objBattleEnd.GetComponent<TemplateBattleEnd>();
        tempBattleEnd.SetBattleEnd(BattleData.Instance.m_heroData.m_nJob, winOrLose);
        yield return new WaitForSeconds(3.0f);
        StartCoroutine(CloseGameEnd());
    }

    /// <summary>
    /// Settles automatically 10 seconds after the end screen appears; this is the only settlement
    /// path after a win, since the background click skips wins.
    /// </summary>
    IEnumerator CloseGameEnd()
    {
        sprBg.GetComponent<BoxCollider>().enabled = true;
        yield return new WaitForSeconds(10.0f);
        BattleSettlement();
    }

    /// <summary>
    /// Shows queued scripted lines one at a time, 3.5 seconds each. Side and grid pick the anchor,
    /// flip and State. m_strFrameName picks the frame sprite and, parsed as an int, the "Frame"
    /// value, so it must be numeric. The flag stops a second drain from starting until the queue is
    /// empty.
    /// </summary>
    IEnumerator ShowTalkUI()
    {
        m_bIsProcessBattleTalk = true;
        while (m_queueTalkData.Count > 0)
        {
            var talkData = m_queueTalkData.Dequeue();
            GameObject talkUIObj = Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TALK_UI_PATH)) as GameObject;

            m_aniTalkUI = talkUIObj.GetComponent<Animator>();

            var sprUI = MGUtility.GetCompt<UISprite>(talkUIObj, "MainWidget/TalkFram");
            var labUI = MGUtility.GetCompt<UILabel>(talkUIObj, "MainWidget/TalkLab");
            talkUIObj.SetActive(true);

            GameDefine.TALKUI_DEFLECTION TalkUIType = (GameDefine.TALKUI_DEFLECTION)(talkData.m_bIsSelf ? intSelfDic[talkData.m_nGrid] : intEnemyDic[talkData.m_nGrid]);

            sprUI = TalkUIPosition(sprUI, talkData.m_bIsSelf, talkData.m_nGrid, TalkUIType, talkData.m_strFrameName);

            string strContant = string.Empty;
            strContant = Singleton<UIToolsClass>.Instance.GetNewlineString(talkData.m_strTalk, 15, "\n");
            labUI.text = strContant;

            UIWidget sprWidget = sprUI.GetComponent<UIWidget>();
            UIWidget labwidget = labUI.GetComponent<UIWidget>();
            // Grid 0 uses the large bubble; other grids size the frame from the label with
            // padding: a label 100 wide and 40 high gives a frame 161 by 92.
            if (talkData.m_nGrid != 0)
            {
                labUI.fontSize = 27;
                sprWidget.height = labwidget.height + 52;
                sprWidget.width = labwidget.width + 61;
                if (talkData.m_nGrid == 7 || talkData.m_nGrid == 17)
                {
                    sprUI.transform.localPosition = new Vector3(9, 22.95f, 0);
                }
            }
            else
            {
                labUI.fontSize = 30;
                sprWidget.height = labwidget.height + 146;
                sprWidget.width = 362;
            }

            string strNum = talkData.m_bIsSelf ? strSelfTalk[talkData.m_nGrid] : strEnemyTalk[talkData.m_nGrid];

            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniTalkUI, "State", System.Convert.ToInt32(strNum), true);
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniTalkUI, "Frame", System.Convert.ToInt32(talkData.m_strFrameName), true);

            yield return new WaitForSeconds(3.5f);
        }

        m_bIsProcessBattleTalk = false;

    }

    /// <summary>
    /// Destroys the given bubble after 3 seconds; it is used for both the player's and the
    /// opponent's lines. A destroyed Unity object compares equal to null, so once the player's own
    /// bubble is gone the quick-chat frames are clickable and ungreyed again.
    /// </summary>
    IEnumerator HideEnemyText(GameObject obj)
    {
        yield return new WaitForSeconds(3.0f);
        DestroyImmediate(obj);
        if (m_objSelfText == null)
        {
            for (int i = 0; i < 6; i++)
            {
                Debug.Log("m_objSelfTalkText:" + m_objSelfTalkText[i]);
                if (m_objSelfTalkText[i] != null)
                {
                    BoxCollider coll = MGUtility.GetCompt<BoxCollider>(m_objSelfTalkText[i], "MainWidget/TalkFram");
                    if (coll != null)
                    {
                        coll.enabled = true;
                    }

                    UISprite uiSpr =MGUtility.GetCompt<UISprite>(m_objSelfTalkText[i], "MainWidget/TalkFram");
                    if (uiSpr != null)
                    {
                        uiSpr.Gray = false;
                    }

                }
            }
        }
    }

    /// <summary>
    /// Hides every quick-chat bubble after the delay; it runs from a bubble click, by which time
    /// OnClickSelfIcon has created all six.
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
    /// Shows the player's hurt face and puts the self icon in its hurt state.
    /// </summary>
    void ShowHurtPreformanceSelf()
    {
        m_sprSelfFaceIcon.gameObject.SetActive(true);
        m_ShowIconSelf.ChangeState(ShowIcon.ICON_STATE.HURT, false);
    }

    void ShowHurtPreformanceEnemy()
    {
        m_sprEnemyFaceIcon.gameObject.SetActive(true);
        m_ShowIconEnemy.ChangeState(ShowIcon.ICON_STATE.HURT, true);
    }

    /// <summary>
    /// Runs 2 seconds after ShowAllIcon; BATSTART_PLAY_END goes out only if the self entrance spine
    /// has already ended, and otherwise no event is sent.
    /// </summary>
    void SendIconEnd()
    {
        if (m_bIconEnd)
        {
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATSTART_PLAY_END);
        }
    }
    public override void OnCreat()
    {
        base.OnCreat();
    }

    //聊天UI位置
    public UISprite TalkUIPosition(UISprite sprUI, bool isSelf, int nGrid, GameDefine.TALKUI_DEFLECTION talkUIType, string talkPic)
    {
        string talkType = isSelf ? strSelfTalk[nGrid] : strEnemyTalk[nGrid];
        string talkPosition = TALK_UI_POSITION_PATH + talkType;
        sprUI.parent.parent.transform.parent = m_obj.transform.Find(talkPosition);
        Transform trans = sprUI.transform.parent.parent;
        trans.transform.localPosition = new Vector3(0, 0, 0);

        trans.transform.localScale = new Vector3(1, 1, 1);
        sprUI.flip = (UIBasicSprite.Flip)talkUIType;
        var uiAtlas = sprUI.atlas;
        if (uiAtlas.GetSprite(talkPic) == null)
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
    /// Only the self entrance clip "kz1" reacts: its "event1" plays State 0 on the self spine
    /// animator; the other events do nothing.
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
            if (eve.Data.Name == "event3")
            {

            }
        }
    }

    /// <summary>
    /// The enemy counterpart: during "tk1", "event1" plays State 0 on the enemy spine animator.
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
    /// Plays the start-battle button's exit state (1).
    /// </summary>
    void OnHideStartBattleBtn(object[] args)
    {
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniCenterRight, "State", 1, true);
    }

    /// <summary>
    /// Plays the start-battle button's entrance state (0).
    /// </summary>
    void OnShowStartBattleBtn(object[] args)
    {
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniCenterRight, "State", 0, true);
    }


    /// <summary>
    /// Serializable holder with only an empty constructor; the public fields member is of this
    /// type.
    /// </summary>
    [Serializable]
    public class Fields
    {
        public Fields()
        {
        }
    }
}
