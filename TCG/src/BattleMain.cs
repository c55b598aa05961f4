/*
 * Runs one card battle scene: Start builds the board, the overlay, the head colliders and the grid
 * effects, registers the battle event handlers, then waits for the VS intro or restores a
 * reconnect through InitMonData. During the player's turn, drag and click events become
 * CaradEmbbattleRecord values pushed on BattleData's stack, and each one sends an embattle
 * request. The server reply either commits the top record or pops it and undoes it, and RollBack
 * undoes records from the top. At replay time the enemy layout records play every 0.3 s.
 * PlayBattleEventRecord then takes big events from BattleData's queue, flashes the attacker's grid
 * and sends each event to the attack, open, pre-attack or effect coroutines. Those coroutines wait
 * on flags or counters that handlers of UI and animation events set, while Hero, Player and
 * MonsterManager hold the hand and board objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Spine;
using teltaRix;

/// <summary>
/// Scene-level controller for one battle. It loads the board art, registers every battle event
/// handler, keeps the undo stack of this round's plays, and replays the server's battle events one
/// at a time as coroutines. Awake publishes the instance through Instance, so other code must not
/// use it before Awake has run.
/// </summary>
public class BattleMain : MonoBehaviour
{
    /// <summary>
    /// Preview card prefab that OnShowCardMosterDisplay instantiates every time a non-hero monster
    /// is inspected. It is attached under the popup's MonCard widget, and only the newest instance
    /// is tracked in disArrayCard.
    /// </summary>
    private const string DISPLAY_CARD_PATH = "Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard";
    /// <summary>
    /// Number of board grids that can flash. Every per-grid array below is sized by this value, and
    /// grid positions 1..FLASH_GRID_NUM map to indexes 0..FLASH_GRID_NUM-1.
    /// </summary>
    private const int FLASH_GRID_NUM = 6;//闪框数量
    #region 变量申明
    /// <summary>
    /// Stages of the opening hand-swap. NEW means no swap has happened yet, CHANGE means the old
    /// cards have moved out and the new ones are moving in, and CHANGEOVER means the swap is
    /// finished (a reconnect also starts in this state).
    /// </summary>
    private enum INIT_CARD_STATE
    {
        INIT_CARD_STATE_NEW, INIT_CARD_STATE_CHANGE, INIT_CARD_STATE_CHANGEOVER,
    }

    /// <summary>
    /// Hand logic for the local player, created in Start. Almost every handler and effect coroutine
    /// calls into it without a null check, so they rely on Start having run before their events
    /// arrive.
    /// </summary>
    private Hero m_cHero;
    /// <summary>
    /// Opponent hand logic. This class uses it only to remove cards during replays and for the
    /// enemy's gain-return and return-to-store flights. Enemy draws and losses only change
    /// BattleData's card count.
    /// </summary>
    private Player m_cPlayer;
    /// <summary>
    /// Owns every monster object on the board (m_listObjMon) and the per-monster animations. This
    /// class looks monsters up through it by grid index, fight position, user id, fighter id or
    /// monster id, and waits on its shared attack flags.
    /// </summary>
    public MonsterManager m_MonsterManager;
    /// <summary>
    /// Full-screen overlay. OnUpdateDark shows it only when its argument equals HT_OPEN, and any
    /// other value hides it.
    /// </summary>
    private GameObject m_objDarkLayer;//黑屏
    SkeletonAnimation m_areaSkeAni;//debug 战场面板显示
    /// <summary>
    /// Board animation that Start actually instantiates, chosen from the battle config in PVE or at
    /// random in PVP, and drawn on the ground render queue.
    /// </summary>
    SkeletonAnimation m_areaSkeAni2;
    /// <summary>
    /// Clicked objects are told apart by their instance names. IsTargetEffective and
    /// OnCardSelTargetEmbattle look for the "(Clone)" suffix that Instantiate adds, so these two
    /// instances must keep Unity's default names.
    /// </summary>
    private GameObject m_objEnemyHeadCollider; // 可攻击的Enemy头像1
    private GameObject m_objHeroHeadCollider; // 可攻击的Hero头像1
    
    /// <summary>
    /// Holds at most three move-target markers. OnShowMoveCardGridAndFlag indexes this array by the
    /// candidate list position, so it can never show more than three candidates.
    /// </summary>
    private SkeletonAnimation[] m_moveCardSkeAni = new SkeletonAnimation[3];//移动目标标志 (换行时隐藏)
    private GameObject disArrayCard;//文牌预览
    /// <summary>
    /// Single highlight shown under the grid being hovered while a card is dragged.
    /// OnBattleShowGridHandle moves it to the DOWN_FLASH_GRID_TRANSFORM entry and plays dj01, and
    /// OnBattleHideGridHandle hides it.
    /// </summary>
    private SkeletonAnimation m_gridSkeAni;//格子闪烁动画
    /// <summary>
    /// Created on first use in OnTeachChangeSomeDisplay from the same prefab as the flash effects.
    /// After that it is only moved, shown or hidden.
    /// </summary>
    private SkeletonAnimation m_gridSkeAniForTeach; // 新手引导的格子动画
    /// <summary>
    /// The upper and lower flash animations are always played as a pair by PlayGridBlingBling on
    /// the attacker's grid. Their End callbacks, hooked in Start, set m_bGridFlashOver and hide the
    /// objects again.
    /// </summary>
    private SkeletonAnimation m_gridFlashSkeAniUp;//格子闪光上
    private SkeletonAnimation m_gridFlashSkeAniDown;//格子闪光下
    /// <summary>
    /// The three transform tables are filled once in InitFlashGridTransformData. An entry whose
    /// prefab failed to load keeps its default value (zero position and scale), so its effect shows
    /// at the origin rather than throwing.
    /// </summary>
    private TransformData[] DOWN_FLASH_GRID_TRANSFORM = new TransformData[FLASH_GRID_NUM];//格子动画位置
    private TransformData[] UP_FLASH_GRID_BLING_TRANSFORM = new TransformData[FLASH_GRID_NUM];//格子闪光上位置
    private TransformData[] DOWN_FLASH_GRID_BLING_TRANSFORM = new TransformData[FLASH_GRID_NUM];//格子闪光下位置
    /// <summary>
    /// Latch polled by PlayBattleEventRecord. It is false while a grid flash is playing and true
    /// once either flash animation ends or when no flash was needed.
    /// </summary>
    private bool m_bGridFlashOver;//格子闪烁播放结束
    /// <summary>
    /// One flag per grid for the current replay. A grid flashes at most once until
    /// OnUIBattlePlayRecordEmbattleHandle clears these flags for the next replay.
    /// </summary>
    private bool[] m_bGridIsFlash = new bool[FLASH_GRID_NUM];//格子是否闪过
    /// <summary>
    /// Ids of monsters whose trigger effect has already played for the current event. It is
    /// recreated while the grid flash is running, so each big event starts with an empty record.
    /// </summary>
    private List<int> m_listTriggerMonRecord;
    
    /// <summary>
    /// Fight position whose pre-attack pose is currently shown. It lets ProcessBeforeAtkEvent
    /// restore only the previous attacker when the attacker changes.
    /// </summary>
    private BATTLE_FIGHT_POS m_lastAtkPos = BATTLE_FIGHT_POS.FIGHT_POS_NONE;
    /// <summary>
    /// Holds an INIT_CARD_STATE value as an int. InitMonData sets NEW or CHANGEOVER,
    /// OnInitCardMoveOutEnd sets CHANGE and OnInitCardMoveInEnd sets CHANGEOVER.
    /// OnBattleStartEmbattleHandle shows the round banner only in NEW or CHANGEOVER, so an embattle
    /// start during the CHANGE stage skips that step.
    /// </summary>
    private int m_nChangeCardState;//卡牌更换状态
    /// <summary>
    /// Static, so it outlives this scene object. It is set from the tutorial setup in Start and
    /// cleared in ProcessBattleEnd. Every tutorial hook in this class is gated on it.
    /// </summary>
    public static bool m_bIsHaveTeach = false;
    /// <summary>
    /// Cleared in Start and set by OnBattleEndHandle. PlayBattleEventRecord checks it after the
    /// queue drains to choose between the end-of-battle flow and asking the server to end playback.
    /// </summary>
    private bool m_bIsBattleEnd;//战斗是否结束
    /// <summary>
    /// Result code taken from the first argument of the battle-end event, or 0 when that event has
    /// no arguments. It is passed unchanged to the end-of-battle UI.
    /// </summary>
    private int m_nBattleResult;//战斗结果
    /// <summary>
    /// Detail popup for cards, built once in Start under the root UI object and reused by both
    /// display handlers. It stays inactive until a show event arrives.
    /// </summary>
    [HideInInspector]
    public GameObject m_objCardMosterOnDisPlay;

    //战斗事件结算//
    private CliBattleEventData m_curProBattleEvent;
    /// <summary>
    /// The small event being processed inside the current big event. The effect handlers read it
    /// when no small event is passed to them, so it must be set before ProcessSmallEvent runs.
    /// </summary>
    private CliBatSmallEventData m_curSmallBattleEvent;

    /// <summary>
    /// Attacker string and card object of a skill card the hero opened. The card's highlight is
    /// switched off after the small event from that same attacker has been settled, or at the end
    /// of the replay.
    /// </summary>
    private string m_tempOpenAttacker;
    private GameObject m_tempOpenCardObj;
    /// <summary>
    /// Frame rate used while a replay is fighting. Start sets it to Rate1_1, and SetGameRate
    /// switches between it and Default.
    /// </summary>
    private GameDefine.GameRate m_gameRate;


    /// <summary>
    /// The next five flags are completion latches. A coroutine clears one flag, starts an animation
    /// or UI step, then yields until the matching event handler sets the flag again. If that event
    /// never arrives, the replay stalls at that step.
    /// </summary>
    bool m_bSmallEffectOver;
    /// <summary>
    /// Set by OnBattleEventGainReturnOver. OnEffectGainReturn clears it before each card return it
    /// starts.
    /// </summary>
    bool m_bIsGainReturnOver;//卡牌移回/移出结束
    /// <summary>
    /// Set by OnEffectUpdateMpOver when the UI reports the add-magic animation done.
    /// OnEffectUpdateMp clears it once for each nonzero mana entry.
    /// </summary>
    bool m_bIsUpdateMPOver;//魔法值更新完成
    /// <summary>
    /// Set by OnCardMonOnRestoreOver. Only OnEffectControlMon waits on it, after it asks the
    /// controlled monster to restore.
    /// </summary>
    bool m_bIsCardMonRestoreOver;//对战卡牌重置结束
    /// <summary>
    /// Set by OnBattleEventCardReturnStoreOver. Only OnEffectCardReturnStore waits on it, once for
    /// each monster it sends back.
    /// </summary>
    bool m_bIsCardReturnStoreOver;//卡牌回仓结束
    /// <summary>
    /// Count of finished attack small events in the current attack event. StartPlayBERecord waits
    /// on this count, so every attack coroutine has to increment it exactly once per small event it
    /// handles.
    /// </summary>
    private int m_nMonsAtkOverCount;
    /// <summary>
    /// Number of pre-attack animations still running. OnPreAttack's callback, BeforeAtkOver,
    /// decrements it.
    /// </summary>
    private int m_nBeforeAtkCount;

    /// <summary>
    /// Records which side was hit most recently, so that the delayed hide of the hurt effect
    /// targets the same side that showed it.
    /// </summary>
    private int m_nHitter;
    #endregion


    private static BattleMain m_instance = null;
    /// <summary>
    /// Returns null until some BattleMain has run Awake.
    /// </summary>
    public static BattleMain Instance
    {
        get
        {
            return m_instance;
        }
    }
    //获取卡牌buff 效果类型
    public static GameDefine.BATTLE_EFFECT_TYPE GetBuffEffectType(int nBuffID)
    {
        // Looks the buff up in the static buff table. A missing id and a buff without any effect
        // entry both give EFFECT_NONE, so callers can treat EFFECT_NONE as "no usable buff".
        BuffInfo cNewBuff = null;
        // TryGetValue leaves cNewBuff null when the id is absent, and the next check turns that
        // into EFFECT_NONE.
        StaticData.ms_dicBuffInfo.TryGetValue(nBuffID, out cNewBuff);
        if (cNewBuff == null)
        {
            return GameDefine.BATTLE_EFFECT_TYPE.EFFECT_NONE;
        }
        if (cNewBuff.arrListBuffEffect == null || cNewBuff.arrListBuffEffect.Count == 0)
        {
            return GameDefine.BATTLE_EFFECT_TYPE.EFFECT_NONE;
        }
        // Only the first effect entry is read. Its numeric id is cast directly to the enum, so the
        // config ids must match the enum values.
        BuffEffectStruct cBuffEffect = (BuffEffectStruct)cNewBuff.arrListBuffEffect[0];
        int nBuffEffectID = cBuffEffect.nBuffEffectID;
        return (GameDefine.BATTLE_EFFECT_TYPE)nBuffEffectID;
    }

    //获取卡牌buff 效果类型及参数1
    public static GameDefine.BATTLE_EFFECT_TYPE GetBuffEffectType(int nBuffID, out int nEffectData1)
    {
        // Set before any early return, because an out parameter must be assigned on every path.
        nEffectData1 = 0;
        // Same lookup as the overload above, but it also returns the first parameter of the first
        // effect, cast to int. For example, an effect with parameters [5, 2] gives nEffectData1 5.
        // An effect without parameters leaves nEffectData1 at 0 while still returning its type.
        BuffInfo cNewBuff = null;
        StaticData.ms_dicBuffInfo.TryGetValue(nBuffID, out cNewBuff);
        if (cNewBuff == null)
        {
            return GameDefine.BATTLE_EFFECT_TYPE.EFFECT_NONE;
        }
        if (cNewBuff.arrListBuffEffect == null || cNewBuff.arrListBuffEffect.Count == 0)
        {
            return GameDefine.BATTLE_EFFECT_TYPE.EFFECT_NONE;
        }
        BuffEffectStruct cBuffEffect = (BuffEffectStruct)cNewBuff.arrListBuffEffect[0];
        int nBuffEffectID = cBuffEffect.nBuffEffectID;
        if (cBuffEffect.arrListBuffParam != null && cBuffEffect.arrListBuffParam.Count > 0)
        {
            nEffectData1 = (int)cBuffEffect.arrListBuffParam[0];
        }
        return (GameDefine.BATTLE_EFFECT_TYPE)nBuffEffectID;
    }

    //获取卡牌buff 效果类型及参数1,2,3
    public static GameDefine.BATTLE_EFFECT_TYPE GetBuffEffectType(int nBuffID, ref int[] nEffectArr)
    {
        // Fills the caller's array from the first effect's parameters, starting at index 0. For
        // example, parameters [4, 1] copied into an int[3] set slots 0 and 1, and slot 2 keeps
        // whatever the caller put there. The array object itself is filled in place.
        BuffInfo cNewBuff = null;
        StaticData.ms_dicBuffInfo.TryGetValue(nBuffID, out cNewBuff);
        if (cNewBuff == null)
        {
            return GameDefine.BATTLE_EFFECT_TYPE.EFFECT_NONE;
        }
        if (cNewBuff.arrListBuffEffect == null || cNewBuff.arrListBuffEffect.Count == 0)
        {
            return GameDefine.BATTLE_EFFECT_TYPE.EFFECT_NONE;
        }
        BuffEffectStruct cBuffEffect = (BuffEffectStruct)cNewBuff.arrListBuffEffect[0];
        int nBuffEffectID = cBuffEffect.nBuffEffectID;
        if (cBuffEffect.arrListBuffParam != null)
        {
            for (int i = 0; i < cBuffEffect.arrListBuffParam.Count; ++i)
            {
                // Stops at the caller's array length so that a config with more parameters cannot
                // write past the end of the array.
                if (i >= nEffectArr.Length)
                {
                    break;
                }
                nEffectArr[i] = (int)cBuffEffect.arrListBuffParam[i];
            }
        }
        return (GameDefine.BATTLE_EFFECT_TYPE)nBuffEffectID;
    }

    #region 初始化
    /// <summary>
    /// Sets the singleton here, before any Start method runs, so that other components can reach
    /// BattleMain during their own Start.
    /// </summary>
    void Awake()
    {
        m_instance = this;
    }
    //UIbase 子UI都已经加载完成
    void Start()
    {

        m_gameRate = GameDefine.GameRate.Rate1_1;
        // The flash transform tables are filled before any handler is registered, so the grid
        // show, move marker and flash code always index populated tables.
        InitFlashGridTransformData();
        // Handlers are registered before the battle UI is created further down, so events raised
        // while the UI initializes already reach this object.
        RegisterEvent();

        // The battle config is found by the enemy's net id. The result may be null, and nResType
        // then falls back to 0.
        BattleData.Instance.m_battleInfo = StaticData.GetDataList<BattleInfo>(StaticData.DataType.DT_BattleInfo_Config).Find(info => info.nID == (BattleData.Instance.m_enemyData.m_nNetId));
        int nResType = (BattleData.Instance.m_battleInfo == null ? 0 : BattleData.Instance.m_battleInfo.nResType);

        // PVE marks the user as in a PVE battle, resolves the chapter and stage from the entry
        // config, may turn on the tutorial and records the tried stage. PVP only sets the
        // in-battle status and plays the fixed "pvp" music.
        if (BattleData.Instance.m_battleType == BATTLE_TYPE.BATTLE_PVE)//pve
        {
            Globals.Instance.m_userData.SetUserStatus(GameDefine.UserStatus.IN_PVE_BATTLE, true);
            BattleData.Instance.m_battleEnterInfo = StaticData.GetDataList<BattleEnterInfo>(StaticData.DataType.DT_BattleEnter_Config).Find(info => info.nID == (BattleData.Instance.m_enemyData.m_nNetId));
            if (BattleData.Instance.m_battleEnterInfo != null)
            {
                // The entry's single nType number is cast to both the chapter type and the PVE
                // battle type.
                ModuleGIMainMenu.Instance.m_pveData.m_curPVE_ChapterType = (CHAPTER_TYPE)BattleData.Instance.m_battleEnterInfo.nType;
                BattleData.Instance.m_pveBattleType = (PVE_BATTLE_TYPE)BattleData.Instance.m_battleEnterInfo.nType;
                // Tutorial data is only set up for PVE battles that have an entry config. In every
                // other case m_bIsHaveTeach keeps its previous static value.
                m_bIsHaveTeach = Singleton<TeachManager>.Instance.SetBattleTeachData(BattleData.Instance.m_enemyData.m_nNetId, BattleData.Instance.m_battleEnterInfo.nStageNum);
                // The entry's campaign id is what SaveTriedChapterStage stores as the ticket id,
                // paired with the stage number.
                int nTicketId = BattleData.Instance.m_battleEnterInfo.nCampaignID;
                int nStageIdx = BattleData.Instance.m_battleEnterInfo.nStageNum;
                SaveTriedChapterStage(nTicketId, nStageIdx);
            }
            // The BGM is only played when a battle config entry was found.
            if (BattleData.Instance.m_battleInfo != null)
            {
                Singleton<SoundManager>.Instance.PlayBGM(BattleData.Instance.m_battleInfo.nBGMID);
            }
        }
        else//pvp
        {
            Globals.Instance.m_userData.SetUserStatus(GameDefine.UserStatus.IN_BATTLE, true);
            Singleton<SoundManager>.Instance.PlayBGM("pvp");
        }

        // PVE picks the board art from nResType, which is 0 when no battle config was found. PVP
        // picks a random board.
        string strBatRes = (BattleData.Instance.m_battleType == BATTLE_TYPE.BATTLE_PVE ? BattleResourceInfo.GetBatResByType(nResType) : BattleResourceInfo.RandomBatRes());
        GameObject loadGame = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strBatRes);
        string fil_name = "skeleton";
        // Instantiated at the prefab's own position and rotation, so the prefab decides where the
        // board sits in the scene.
        GameObject areaObj = (GameObject)Instantiate(loadGame, loadGame.transform.position, loadGame.transform.rotation);
        areaObj.name = fil_name;
        m_areaSkeAni2 = areaObj.GetComponent<SkeletonAnimation>();
        // Render queues are layered. The board is at 2000, grid effects at 2001, and the dark
        // overlay at 2100 so that it covers both.
        m_areaSkeAni2.SetRenderQueue((int)GameDefine.RENDERQUEUE.RENDERQUEUE_BATTLE_GROUND);
        // Plays the board's "animation" on track 0. SetAnimation defaults loop to false, so it
        // plays through once.
        SetAnimation(m_areaSkeAni2, "animation");


        // The board object stays hidden while the remaining scene objects load, and it is shown
        // again just before the UI is created.
        m_areaSkeAni2.gameObject.SetActive(false);

        // The strBatRes and loadGame locals are reused for each of the scene objects loaded next.
        strBatRes = "Prefab/Terrain/darkBoard/darkBoardPrefab";
        loadGame = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strBatRes);
        m_objDarkLayer = (GameObject)Instantiate(loadGame, loadGame.transform.position, loadGame.transform.rotation);
        // Reading .material on a Renderer gives this instance its own material copy, so the render
        // queue change affects only the overlay.
        m_objDarkLayer.GetComponent<Renderer>().material.renderQueue = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_DARK;
        m_objDarkLayer.SetActive(false);
        strBatRes = "Prefab/BattleArea/Collider/EnemyHeadCollider";
        loadGame = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strBatRes);
        // The enemy head collider keeps its prefab position, and only the hero collider is moved
        // below.
        m_objEnemyHeadCollider = (GameObject)Instantiate(loadGame, loadGame.transform.position, loadGame.transform.rotation);
        
        strBatRes = "Prefab/BattleArea/Collider/HeroHeadCollider";
        loadGame = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strBatRes);
        m_objHeroHeadCollider = (GameObject)Instantiate(loadGame, loadGame.transform.position, loadGame.transform.rotation); 
        // Resting position of the hero head collider. ChangeHeroHeadStateBySel moves it up to -5.6
        // while it is a valid target and back to -8 afterwards.
        m_objHeroHeadCollider.transform.position = new Vector3(0f, -8f, 12);

        // These are plain objects created for each battle. MonsterManager.Init and
        // MonsterObjData.InitTransformData run here, before InitMonData or any drop calls
        // CreateMon.
        m_cHero = new Hero();
        m_cPlayer = new Player();
        m_MonsterManager = new MonsterManager();
        m_MonsterManager.Init();
        MonsterObjData.InitTransformData();
        m_bIsBattleEnd = false;

        // The detail popup is instantiated at the origin with a zero quaternion and parented under
        // UI Root before it is renamed and scaled.
        GameObject preDisCardCard = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/MainUI/LayoutMonsterDisPlay");
        GameObject obj = Instantiate(preDisCardCard, new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, 0f, 0f)) as GameObject;
        m_objCardMosterOnDisPlay = obj;
        // GameObject.Find with a leading slash matches only a root-level object with that name.
        m_objCardMosterOnDisPlay.transform.parent = GameObject.Find("/UI Root").transform;
        m_objCardMosterOnDisPlay.name = "LayoutMonsterDisPlay";
        m_objCardMosterOnDisPlay.transform.localScale = new Vector3(1, 1, 1);
        obj.SetActive(false);

        // Hover highlight created at z -1 and hidden. Its position, rotation and scale are
        // replaced on every show from DOWN_FLASH_GRID_TRANSFORM.
        GameObject gridObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/Effect/DituDiKuang");
        GameObject gridObj2 = Instantiate(gridObj, new Vector3(0f, 0f, -1f), new Quaternion(0f, 0f, 0f, 0f)) as GameObject;
        m_gridSkeAni = gridObj2.GetComponent<SkeletonAnimation>();
        m_gridSkeAni.gameObject.SetActive(false);
        m_gridSkeAni.SetRenderQueue(2001);


        //格子动画对外闪1
        GameObject gSkeAnim = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/Effect/DiTuDiKuangBling");
        GameObject gridUp = Instantiate(gSkeAnim, new Vector3(0f, 0f, -1f), new Quaternion(0f, 0f, 0f, 0f)) as GameObject;
        m_gridFlashSkeAniUp = gridUp.GetComponent<SkeletonAnimation>();
        m_gridFlashSkeAniUp.SetRenderQueue(2001);
        // Both flash animations call GridFlashOver when their track ends. The first one to finish
        // ends the wait in PlayBattleEventRecord.
        m_gridFlashSkeAniUp.state.End += (state, trackIndex) =>
        {
            GridFlashOver();
            // Each flash hides itself when its track ends, so the next PlayGridBlingBling only has
            // to reposition and reactivate it.
            m_gridFlashSkeAniUp.gameObject.SetActive(false);
        };
        m_gridFlashSkeAniUp.gameObject.SetActive(false);
        //格子动画对外闪2
        GameObject gridDown = Instantiate(gSkeAnim, new Vector3(0f, 0f, -1f), new Quaternion(0f, 0f, 0f, 0f)) as GameObject;
        m_gridFlashSkeAniDown = gridDown.GetComponent<SkeletonAnimation>();
        m_gridFlashSkeAniDown.SetRenderQueue(2001);
        m_gridFlashSkeAniDown.state.End += (state, trackIndex) =>
        {
                GridFlashOver();
                m_gridFlashSkeAniDown.gameObject.SetActive(false);
        };
        m_gridFlashSkeAniDown.gameObject.SetActive(false);
        m_areaSkeAni2.gameObject.SetActive(true);

        // The battle UI is created only after the board and popup exist. The UI events this class
        // handles, such as the VS end, start from this UI.
        Singleton<UIManager>.Instance.CreatUI(UIDefine.LAYOUT_TYPE.LayoutBattleMainUI, null);
        Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_BATTLE;

        // On a fresh battle the VS intro plays first, and its end event starts InitMonData. On a
        // reconnect the intro is skipped and the monsters are restored immediately.
        if (!BattleData.Instance.m_bIsReConnect)
        {
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_VS);
        }
        else
        {
            StartCoroutine(InitMonData());
        }
    }

    /// <summary>
    /// 保存已经试玩过的关卡和stage
    /// </summary>
    /// <param name="ticketId">关卡Id</param>
    /// <param name="stageIdx">关卡中stage index</param>
    private void SaveTriedChapterStage(int ticketId, int stageIdx)
    {
        // save tried ticket
        string tried_ticket_str = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.SPECIAL_TICKET_TRIED);
        // Starts as just this ticket id, which becomes the whole record when nothing was saved
        // before.
        string new_ticket_str = ticketId.ToString();
        bool had_this_ticket = false;
        int idx = 0;

        // The ticket list is split once. The index found here is reused further down to overwrite
        // the matching stage entry.
        if (!string.IsNullOrEmpty(tried_ticket_str))
        {
            var ary_ticket = tried_ticket_str.Split('_').ToList();

            // Example: a saved record "5_9" with ticket 9 gives had_this_ticket true and idx 1.
            // Ticket 7 is not found, and the record becomes "5_9_7".
            had_this_ticket = ary_ticket.Contains(ticketId.ToString());
            idx = ary_ticket.IndexOf(ticketId.ToString());
            if (!had_this_ticket)
                new_ticket_str = string.Format("{0}_{1}", tried_ticket_str, ticketId);
            else
            {
                // If the ticket is already present, the list is rejoined without changes, so only
                // the stage list is modified.
                string new_ticket = string.Empty;
                // Rejoining with "_" and trimming the trailing separator rebuilds the same string.
                // For example, ["5","9"] becomes "5_9_" and then "5_9".
                for (int i = 0; i < ary_ticket.Count; i++)
                {
                    new_ticket += string.Format("{0}_", ary_ticket[i]);
                }
                new_ticket_str = new_ticket.TrimEnd('_');
            }
        }
        
        // Tickets and stages are stored under two separate keys and matched by position. The i-th
        // stage entry belongs to the i-th ticket entry, which is why the ticket index found above
        // is reused for the stage list.
        Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.SPECIAL_TICKET_TRIED, new_ticket_str, true);

        // save tried stage
        tried_ticket_str = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.SPECIAL_STAGE_TRIED);
        // The stage record follows the same three cases as the ticket record: replace at the
        // ticket's index, append, or start fresh with just this stage.
        new_ticket_str = stageIdx.ToString();
        // Relies on the stage list having an entry at the ticket's index. If the two lists have
        // different lengths, this indexing can go out of range.
        if (had_this_ticket)
        {
            var ary_stage = tried_ticket_str.Split('_').ToList();
            // Example: tickets "5_9" and stages "2_4", with ticket 9 now played at stage 6, give
            // the stages "2_6".
            ary_stage[idx] = stageIdx.ToString();

            string new_stage = string.Empty;
            for (int i = 0; i < ary_stage.Count; i++)
            {
                new_stage += string.Format("{0}_", ary_stage[i]);
            }
            new_ticket_str = new_stage.TrimEnd('_');
        }
        else if (!string.IsNullOrEmpty(tried_ticket_str))
        {
            // A new ticket appends its stage, for example "2_4" becomes "2_4_3". When no stage
            // record exists yet, the record becomes just this stage number.
            new_ticket_str = string.Format("{0}_{1}", tried_ticket_str, stageIdx);
        }

        Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.SPECIAL_STAGE_TRIED, new_ticket_str, true);
    }
    //初始化格子闪动的位置数据
    private void InitFlashGridTransformData()
    {
        // For each grid i, three marker prefabs are loaded by path: FlashGrid0i for the hover
        // highlight, FlashGridBling1i for the upper flash, and FlashGridBling0i for the lower
        // flash, move markers and tutorial marker. For example, i = 2 reads FlashGrid02,
        // FlashGridBling12 and FlashGridBling02. Only their transforms are copied, and nothing is
        // instantiated here.
        for (int i = 0; i < FLASH_GRID_NUM; ++i)
        {
            // The struct is reused across the three loads. A prefab that fails to load leaves its
            // table slot at its default value and is only logged.
            TransformData cData;
            string strBur = "Prefab/BattleArea/FlashGridPos/FlashGrid0" + i;
            GameObject bul = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strBur);
            if (bul == null)
            {
                LogMgr.Log("Can not find : " + strBur, LogType.Error);
            }
            else
            {
                cData.m_VecPos = bul.transform.position;
                cData.m_QuatRot = bul.transform.rotation;
                cData.m_VecScale = bul.transform.localScale;
                DOWN_FLASH_GRID_TRANSFORM[i] = cData;
            }
            strBur = "Prefab/BattleArea/FlashGridPos/FlashGridBling1" + i;
            bul = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strBur);
            if (bul == null)
            {
                LogMgr.Log("Can not find : " + strBur, LogType.Error);
            }
            else
            {
                cData.m_VecPos = bul.transform.position;
                cData.m_QuatRot = bul.transform.rotation;
                cData.m_VecScale = bul.transform.localScale;
                UP_FLASH_GRID_BLING_TRANSFORM[i] = cData;
            }
            strBur = "Prefab/BattleArea/FlashGridPos/FlashGridBling0" + i;
            bul = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strBur);
            if (bul == null)
            {
                LogMgr.Log("Can not find : " + strBur, LogType.Error);
            }
            else
            {
                cData.m_VecPos = bul.transform.position;
                cData.m_QuatRot = bul.transform.rotation;
                cData.m_VecScale = bul.transform.localScale;
                DOWN_FLASH_GRID_BLING_TRANSFORM[i] = cData;
            }
        }
    }
    //注册事件
    private void RegisterEvent()
    {
        // Each registration here has a matching UnRegisterEvent in OnDestroy. A new handler needs
        // both calls, or the EventManager keeps calling into a destroyed BattleMain.
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_START_EMBATTLE, new System.Action<object[]>(OnBattleStartEmbattleHandle));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_PLAY_RECORD_EMBATTLE, new System.Action<object[]>(OnBattlePlayRecordEmbattleHandle));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_BAT_END, new System.Action<object[]>(OnBattleEndHandle));
        // The UI's battle-start play end starts the enemy record replay through
        // OnUIBattlePlayRecordEmbattleHandle.
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATSTART_PLAY_END, new System.Action<object[]>(OnUIBattlePlayRecordEmbattleHandle));
        // The UI's hero-record end lays out the replay's own plays for the round.
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATSTART_HERO_END, new System.Action<object[]>(OnUIBattlePlayHeroRecordHandle));
        EventManager.RegisterEvent(GameEvent.EventType.RECORD_DELETE_HANDCARD, new System.Action<object[]>(OnRecordDeleteHandCard));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_SHOW_GRID, new System.Action<object[]>(OnBattleShowGridHandle));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_HIDE_GRID, new System.Action<object[]>(OnBattleHideGridHandle));

        // Drops of a hand card onto the board, and cancelled drags without arguments, arrive
        // through this event.
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_READY_EMBATTLE_CARD, new System.Action<object[]>(OnCardEmbattle));//主动防御卡发生动作
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_READY_MOVE_CARD, new System.Action<object[]>(OnCardMoveEmbattle));

        // Clicks made while a targeted card waits for its target arrive here.
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_READY_EMBATTLE_SEL_TARGET, new System.Action<object[]>(OnCardSelTargetEmbattle));

        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_CLOSESTARTARRCARD, new System.Action<object[]>(OnUIBattleClickFinishBtnHandler));//卡牌组
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_ENDOVER, new System.Action<object[]>(OnBattleUIEndHandle));
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_VS_END, new System.Action<object[]>(OnBattleUIPlayVSEndHandle));
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_ROUND_END, new System.Action<object[]>(OnBattleUIPlayRoundEndHandle));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_REPLACE_CARD_MOVEOUTOVER, new System.Action<object[]>(OnInitCardMoveOutEnd));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_REPLACE_CARD_MOVEINOVER, new System.Action<object[]>(OnInitCardMoveInEnd));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_REQ_EMBATTLE_END, new System.Action<object[]>(OnUIReqEmbattleEnd));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_PLAYER_ON_HURT, new System.Action<object[]>(OnPlayerHurt));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_SHOW_CARDMOSTERDISPLAY, new System.Action<object[]>(OnShowCardMosterDisplay));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_SHOW_HEROCARDDISPLAY, new System.Action<object[]>(OnShowHandHeroCardDisplay));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_UPDATE_HANDSCARD_STATE, new System.Action<object[]>(OnUpdateHandsCardState));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_GRID_SIDE_CHANGE, new System.Action<object[]>(OnBattleGridSideChange));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_ALLOW_EMBATTLE, new System.Action<object[]>(OnAllowEmbattle));

        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_EVENT_OPEN_SKILLCARD, new System.Action<object[]>(OnBattleEventOpenSkillCard));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_EVENT_SMALL_EVENT_OVER, new System.Action<object[]>(OnBattleEventSmallEventOver));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_EVENT_CARD_GAIN_RETURN_OVER, new System.Action<object[]>(OnBattleEventGainReturnOver));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_UPDATE_DARK, new System.Action<object[]>(OnUpdateDark));
        EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_ADD_MAGIC_END, new System.Action<object[]>(OnEffectUpdateMpOver));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_CARDMON_RESTORE_OVER, new System.Action<object[]>(OnCardMonOnRestoreOver));
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_EVENT_CARD_RETURN_STORE_OVER, new System.Action<object[]>(OnBattleEventCardReturnStoreOver));
        EventManager.RegisterEvent(GameEvent.EventType.TEACH_CHANGE_SOME_DISPLAY, new System.Action<object[]>(OnTeachChangeSomeDisplay));
        // Rollback requests from the UI, with an optional bool that undoes only one step.
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_ROLL_BACK, new System.Action<object[]>(OnRollBack));
    }
    #endregion

    #region 销毁界面
    void OnDestroy()
    {
        // Unregistering uses a newly created delegate for each method. This relies on delegate
        // equality by target and method, which C# provides.
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_START_EMBATTLE, new System.Action<object[]>(OnBattleStartEmbattleHandle));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_PLAY_RECORD_EMBATTLE, new System.Action<object[]>(OnBattlePlayRecordEmbattleHandle));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_BAT_END, new System.Action<object[]>(OnBattleEndHandle));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATSTART_PLAY_END, new System.Action<object[]>(OnUIBattlePlayRecordEmbattleHandle));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATSTART_HERO_END, new System.Action<object[]>(OnUIBattlePlayHeroRecordHandle));
        EventManager.UnRegisterEvent(GameEvent.EventType.RECORD_DELETE_HANDCARD, new System.Action<object[]>(OnRecordDeleteHandCard));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_SHOW_GRID, new System.Action<object[]>(OnBattleShowGridHandle));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_HIDE_GRID, new System.Action<object[]>(OnBattleHideGridHandle));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_READY_MOVE_CARD, new System.Action<object[]>(OnCardMoveEmbattle));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_READY_EMBATTLE_CARD, new System.Action<object[]>(OnCardEmbattle));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_READY_EMBATTLE_SEL_TARGET, new System.Action<object[]>(OnCardSelTargetEmbattle));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_CLOSESTARTARRCARD, new System.Action<object[]>(OnUIBattleClickFinishBtnHandler));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_ENDOVER, new System.Action<object[]>(OnBattleUIEndHandle));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_VS_END, new System.Action<object[]>(OnBattleUIPlayVSEndHandle));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_ROUND_END, new System.Action<object[]>(OnBattleUIPlayRoundEndHandle));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_REPLACE_CARD_MOVEOUTOVER, new System.Action<object[]>(OnInitCardMoveOutEnd));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_REPLACE_CARD_MOVEINOVER, new System.Action<object[]>(OnInitCardMoveInEnd));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_REQ_EMBATTLE_END, new System.Action<object[]>(OnUIReqEmbattleEnd));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_PLAYER_ON_HURT, new System.Action<object[]>(OnPlayerHurt));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_SHOW_CARDMOSTERDISPLAY, new System.Action<object[]>(OnShowCardMosterDisplay));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_SHOW_HEROCARDDISPLAY, new System.Action<object[]>(OnShowHandHeroCardDisplay));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_UPDATE_HANDSCARD_STATE, new System.Action<object[]>(OnUpdateHandsCardState));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_GRID_SIDE_CHANGE, new System.Action<object[]>(OnBattleGridSideChange));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_ALLOW_EMBATTLE, new System.Action<object[]>(OnAllowEmbattle));

        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_EVENT_OPEN_SKILLCARD, new System.Action<object[]>(OnBattleEventOpenSkillCard));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_EVENT_SMALL_EVENT_OVER, new System.Action<object[]>(OnBattleEventSmallEventOver));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_EVENT_CARD_GAIN_RETURN_OVER, new System.Action<object[]>(OnBattleEventGainReturnOver));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_UPDATE_DARK, new System.Action<object[]>(OnUpdateDark));
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_ADD_MAGIC_END, new System.Action<object[]>(OnEffectUpdateMpOver));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_CARDMON_RESTORE_OVER, new System.Action<object[]>(OnCardMonOnRestoreOver));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_EVENT_CARD_RETURN_STORE_OVER, new System.Action<object[]>(OnBattleEventCardReturnStoreOver));
        EventManager.UnRegisterEvent(GameEvent.EventType.TEACH_CHANGE_SOME_DISPLAY, new System.Action<object[]>(OnTeachChangeSomeDisplay));
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_ROLL_BACK, new System.Action<object[]>(OnRollBack));

        // The hero and the monster manager release their own objects here.
        if (m_cHero != null)
        {
            m_cHero.OnDestroy();
        }
        if (m_MonsterManager != null)
        {
            m_MonsterManager.OnDestroy();
        }
    }
    #endregion
    // 松开鼠标时隐藏卡牌展示
    void Update()
    {
        // Releasing the left mouse button anywhere closes the card detail popup, because the
        // display handler hides it when its first argument is false.
        if (Input.GetMouseButtonUp(0))
        {
            EventManager.SendEvent(GameEvent.EventType.BATTLE_SHOW_CARDMOSTERDISPLAY, new object[2] { false, null });
        }
    }
    /// <summary>
    /// 主角或敌人受到伤害
    /// </summary>
    private void OnPlayerHurt(object[] args)
    {
        // Only args[1] is read. The card's user id decides whether the hero's or the enemy's HP in
        // BattleData is overwritten with its m_nHp.
        if (args == null || args.Length <= 0)
        {
            return;
        }
        CliBatMonCardData cBatCard = args[1] as CliBatMonCardData;
        if(cBatCard != null)
        {
            if (cBatCard.m_nUserID == BattleData.Instance.m_heroData.m_nNetId)
            {
                BattleData.Instance.m_heroData.m_nCurHp = cBatCard.m_nHp;             
            }
            else
            {
                BattleData.Instance.m_enemyData.m_nCurHp = cBatCard.m_nHp;
            }
            // REFRESHALLATT tells the UI to redraw HP and mana from BattleData after the
            // overwrite.
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_REFRESHALLATT);
        }
    }

    /// <summary>
    /// 请求结束动画
    /// </summary>
    private void OnUIReqEmbattleEnd(object[] args)
    {
        // Sends the current big round number with the end-of-embattle request.
        Singleton<NetSender>.Instance.CS_ReqEmbattleEnd(BattleData.Instance.m_nBigRound);
    }

    /// <summary>
    /// 用户请求交换卡牌或结束选牌
    /// </summary>
    private void OnUIBattleClickFinishBtnHandler(object[] args)
    {
        // The status changes before the request is sent, so the deal phase ends even if the
        // request fails.
        BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_DEAL_END;
        // m_listKickCards holds the cards the player marked for replacement. The callback runs
        // when the server answers, and any error code other than SUCCESS does nothing here.
        Singleton<NetSender>.Instance.CS_ReqChangeCard(BattleData.Instance.m_listKickCards, (int err) =>
        {
            if (err == ErrorCode.SUCCESS)
            {
                // The swap animation runs only when there are cards to kick out, replacement cards
                // have arrived, and swapping is allowed. Any other outcome skips the animation.
                if (BattleData.Instance.m_listKickCards.Count > 0 && BattleData.Instance.m_listChangeNewCards.Count > 0 && BattleData.Instance.m_bIsCanChangeHandCard)
                {
                    m_cHero.InitCardMoveOut();
                }
                else
                {
                    // Without a swap animation, embattle starts only if the embattle packet has
                    // already arrived. Otherwise this callback does nothing more.
                    if (BattleData.Instance.m_bIsRecEmbattlePac)
                    {
                        OnBattleStartEmbattleHandle(null);
                    }
                }
            }

        }
        );

    }

    /// <summary>
    /// Step two of the swap: once the old cards have finished moving out, the new ones move in.
    /// </summary>
    private void OnInitCardMoveOutEnd(object[] args)
    {
        m_nChangeCardState = (int)INIT_CARD_STATE.INIT_CARD_STATE_CHANGE;
        m_cHero.InitCardMoveIn();
    }
    /// <summary>
    /// Last step of the swap. Embattle only starts once the server has confirmed the swap, or
    /// immediately when swapping is not allowed. Without the embattle packet, the cards just return
    /// to the hand.
    /// </summary>
    private void OnInitCardMoveInEnd(object[] args)
    {
        m_nChangeCardState = (int)INIT_CARD_STATE.INIT_CARD_STATE_CHANGEOVER;
        // Example: swapping allowed and the swap requested, but the server's done flag not yet
        // set, leaves both flags as they are. In that case this call changes only the state field.
        if ((BattleData.Instance.m_bIsReqChangeHandCard && BattleData.Instance.m_bIsChangeHandCardOver)
            || !BattleData.Instance.m_bIsCanChangeHandCard
            )
        {
            // Both swap flags are reset here, because OnBattleStartEmbattleHandle returns early
            // while either one is still set.
            BattleData.Instance.m_bIsReqChangeHandCard = false;
            BattleData.Instance.m_bIsChangeHandCardOver = false;
            if (BattleData.Instance.m_bIsRecEmbattlePac)
            {
                OnBattleStartEmbattleHandle(null);
            }
            else
            {
                m_cHero.TakeCardToHand();
            }
        }
    }



    //目标是否有效
    public bool IsHaveEffectiveTarget(CardInfo cardInfo)
    {
        // Answers whether a card that needs a target can be played at all. ALL, ALL_USER,
        // ALL_ENEMY and ALL_FRIEND always return true. Every other type needs at least one monster
        // on the board that passes its filter.
        if (cardInfo == null)
        {
            return false;
        }
        bool bIsHave = false;
        switch ((GameDefine.CARD_TARGET_TYPE)cardInfo.nTargetType)
        {
            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL:
            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_USER:
            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_ENEMY:
            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_FRIEND:
                bIsHave = true;
                break;
            default:
                // The loop stops at the first matching monster. For example, ALL_FEMALE_MON with a
                // male and a female monster returns true at the second. A type with no branch
                // below and below RACE runs the whole loop and returns false.
                if (m_MonsterManager.m_listObjMon != null && m_MonsterManager.m_listObjMon.Count > 0)
                {
                    for (int i = 0; i < m_MonsterManager.m_listObjMon.Count; ++i)
                    {
                        //判断特殊情况
                        if (m_MonsterManager.m_listObjMon[i].m_objCardMonBack != null && m_MonsterManager.m_listObjMon[i].m_objCardMonBack.isActiveAndEnabled)
                        {
                            continue;
                        }
                        if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_MONSTER)
                        {
                            bIsHave = true;
                            break;
                        }
                        if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_ENEMY_MON && !m_MonsterManager.m_listObjMon[i].m_bIsBelongToHero)
                        {
                            bIsHave = true;
                            break;
                        }
                        if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_FRIEND_MON && m_MonsterManager.m_listObjMon[i].m_bIsBelongToHero)
                        {
                            bIsHave = true;
                            break;
                        }
                        // Rarity 4 and above counts as orange. The UNORANGE case below uses the
                        // complementary test, rarity below 4.
                        if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_ORANGE_MON && m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_cardInfo.nRare >= (int)GameDefine.RARE.RARE_ORANGE)
                        {
                            bIsHave = true;
                            break;
                        }
                        if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_UNORANGE_MON && m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_cardInfo.nRare < (int)GameDefine.RARE.RARE_ORANGE)
                        {
                            bIsHave = true;
                            break;
                        }
                        if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_FEMALE_MON && m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_cardInfo.nSex == (int)GameDefine.SEX.SEX_FEMALE)
                        {
                            bIsHave = true;
                            break;
                        }
                        if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_MALE_MON && m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_cardInfo.nSex == (int)GameDefine.SEX.SEX_MALE)
                        {
                            bIsHave = true;
                            break;
                        }
                        // A monster counts as hurt when its current defence is below its max HP.
                        if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_HURT_MON && m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_nCurDef < m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_nMaxHp)
                        {
                            bIsHave = true;
                            break;
                        }
                        // Target types at or above CARD_TARGET_TYPE_RACE encode a race as an
                        // offset from that value. For example, RACE + 3 matches a monster whose
                        // first or second race is 3.
                        if (cardInfo.nTargetType >= (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_RACE)
                        {
                            if (m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_cardInfo.nRace1 == cardInfo.nTargetType - (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_RACE
                                || m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_cardInfo.nRace2 == cardInfo.nTargetType - (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_RACE)
                            {
                                bIsHave = true;
                                break;
                            }
                        }
                    }
                }
                break;
        }
        return bIsHave;
    }

    //刷新目标高亮状态
    private bool UpdateTargetState(CardInfo cardInfo)
    {
        // Adds an aim effect on every monster the card can target, and on the hero heads for the
        // types that include them. It returns true only when the hero head became a target. The
        // caller stores that result, and rollback and the server reply use it to lower the head
        // again.
        bool bEffectiveHead = false;
        for (int i = 0; i < m_MonsterManager.m_listObjMon.Count; ++i)
        {
            //判断特殊情况
            if (m_MonsterManager.m_listObjMon[i].m_objCardMonBack != null && m_MonsterManager.m_listObjMon[i].m_objCardMonBack.isActiveAndEnabled)
            {
                continue;
            }
            // ALL_USER targets only the heroes, so all monsters are skipped.
            if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_USER)
            {
                continue;
            }
            // Each branch only rejects monsters. A type that matches none of these branches marks
            // every monster not skipped above.
            if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_ENEMY || cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_ENEMY_MON)
            {
                if (m_MonsterManager.m_listObjMon[i].m_bIsBelongToHero)
                {
                    continue;
                }
            }
            else if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_FRIEND || cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_FRIEND_MON)
            {
                if (!m_MonsterManager.m_listObjMon[i].m_bIsBelongToHero)
                {
                    continue;
                }
            }
            else if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_ORANGE_MON)
            {
                if (m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_cardInfo.nRare < (int)GameDefine.RARE.RARE_ORANGE)
                {
                    continue;
                }
            }
            else if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_UNORANGE_MON)
            {
                if (m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_cardInfo.nRare >= (int)GameDefine.RARE.RARE_ORANGE)
                {
                    continue;
                }
            }
            else if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_FEMALE_MON)
            {
                if (m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_cardInfo.nSex != (int)GameDefine.SEX.SEX_FEMALE)
                {
                    continue;
                }
            }
            else if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_MALE_MON)
            {
                if (m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_cardInfo.nSex != (int)GameDefine.SEX.SEX_MALE)
                {
                    continue;
                }
            }
            else if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_HURT_MON)
            {
                if (m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_nCurDef >= m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_nMaxHp)
                {
                    continue;
                }
            }
            else if (cardInfo.nTargetType >= (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_RACE)
            {
                if (m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_cardInfo.nRace1 != cardInfo.nTargetType - (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_RACE
                    && m_MonsterManager.m_listObjMon[i].m_cardMonDataVo.m_cardInfo.nRace2 != cardInfo.nTargetType - (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_RACE
                    )
                {
                    continue;
                }
            }
            // 在对应的怪兽头像上显示目标亮点和高度增加
            Vector3 vecPos = m_MonsterManager.m_listObjMon[i].m_objCardMon.m_objEffectNode.transform.localPosition;
            // m_vecScale and m_vecOriginPos are the monster's stored scale and resting position,
            // so the aim marker is placed from the rest pose rather than the current animated
            // transform.
            Vector3 vecScale = m_MonsterManager.m_listObjMon[i].m_vecScale;
            // Scales the effect node's local offset by the monster's scale, component by
            // component, to find the world offset from the monster's origin. For example, an
            // offset of (0, 2, 0) at scale (1, 0.5, 1) gives (0, 1, 0).
            Vector3 vecOffset = new Vector3(vecPos.x * vecScale.x, vecPos.y * vecScale.y, vecPos.z * vecScale.z);
            EffectManager.Inatance.AddCommonEffect((int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_AIM, m_MonsterManager.m_listObjMon[i].m_vecOriginPos + vecOffset,
                                                    m_MonsterManager.m_listObjMon[i].m_objCardMon.m_RQEffectFront, null, false,
                                                    m_MonsterManager.m_listObjMon[i].m_objCardMon.m_cardMonfab);
        }
        // ALL and ALL_USER mark both heads. ChangeHeroHeadStateBySel raises the hero collider
        // first, so the aim effect is placed at the raised position.
        if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL || cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_USER)//敌方英雄 新手引导不显示敌方敌方英雄的亮光
        {
            bool bIsShow = true;
            // In PVE battles configured with nBossHide == 1, the enemy head gets no highlight. The
            // head is still counted as a valid target.
            if (BattleData.Instance.m_battleType == BATTLE_TYPE.BATTLE_PVE && BattleData.Instance.m_battleInfo != null && BattleData.Instance.m_battleInfo.nBossHide == 1)
            {
                bIsShow = false;
            }            
            if (bIsShow)
            {                
                EffectManager.Inatance.AddCommonEffect((int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_AIM, m_objEnemyHeadCollider.transform.position, (int)GameDefine.RENDERQUEUE.RENDERQUEUE_EFFECT_FRONT, null, true, m_objEnemyHeadCollider);
            }
            bEffectiveHead = true;
            ChangeHeroHeadStateBySel(true);
            EffectManager.Inatance.AddCommonEffect((int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_AIM, m_objHeroHeadCollider.transform.position, (int)GameDefine.RENDERQUEUE.RENDERQUEUE_EFFECT_FRONT, null, true, m_objHeroHeadCollider);  
                 
        }
        // ALL_FRIEND marks only the hero head. Friendly monsters were already marked in the loop.
        if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_FRIEND)//友方英雄
        {
            bEffectiveHead = true;
            ChangeHeroHeadStateBySel(true);
            EffectManager.Inatance.AddCommonEffect((int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_AIM, m_objHeroHeadCollider.transform.position, (int)GameDefine.RENDERQUEUE.RENDERQUEUE_EFFECT_FRONT, null, true, m_objHeroHeadCollider);            
        }
        // ALL_ENEMY marks only the enemy head and leaves bEffectiveHead false, so the hero head
        // stays lowered.
        if (cardInfo.nTargetType == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_ENEMY)//敌方
        {
            bool bIsShow = true;
            if (BattleData.Instance.m_battleType == BATTLE_TYPE.BATTLE_PVE && BattleData.Instance.m_battleInfo != null && BattleData.Instance.m_battleInfo.nBossHide == 1)
            {
                bIsShow = false;
            }
            if (bIsShow)
            {
                EffectManager.Inatance.AddCommonEffect((int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_AIM, m_objEnemyHeadCollider.transform.position, (int)GameDefine.RENDERQUEUE.RENDERQUEUE_EFFECT_FRONT, null, true, m_objEnemyHeadCollider);
            }
        }
        return bEffectiveHead;
    }
    //取消卡牌动作
    private void OnEmbattleRollback(CaradEmbbattleRecord caradEmbbattleRecord, bool bIsCheckMana = true)
    {
        // A move play never took mana or created a monster, so only its position and the move
        // marker (effect 100003) are restored.
        if (caradEmbbattleRecord.m_bIsMoveCard)
        {
            // ChangeMonPos puts the monster back at the position it had before the move request.
            // The grid index and m_bfPos fields are set back to match.
            caradEmbbattleRecord.m_monObj.ChangeMonPos((int)caradEmbbattleRecord.m_oldFbPos);//主动(防御)卡的位置    
            caradEmbbattleRecord.m_monObj.m_bfPos = caradEmbbattleRecord.m_oldFbPos;
            caradEmbbattleRecord.m_monObj.m_nGridIndex = (int)caradEmbbattleRecord.m_gridIndex;
            caradEmbbattleRecord.m_monObj.m_objCardMon.m_IsMoveCard = true;
            EffectManager.Inatance.AddBuffEffect((int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_MOVE_CARD, caradEmbbattleRecord.m_monObj.m_objCardMon.m_cardMonfab,
                caradEmbbattleRecord.m_monObj.m_objCardMon.m_objEffectNode,
                caradEmbbattleRecord.m_monObj.m_objCardMon.m_RQEffectFront);
            return;
        }
        // A placement is undone in reverse order: lower the hero head if it was raised, remove the
        // target arrow, destroy the placed monster, return the card to the hand, then move the
        // pushed monster back.
        if (caradEmbbattleRecord.m_bIsShowHeroCollider)
        {
            ChangeHeroHeadStateBySel(false);
        }
        ArrowManager.Inatance.DelArrow(caradEmbbattleRecord.m_monObj.m_objCardMon.gameObject);
        // GameEvent None is passed, so this kill raises no completion event.
        m_MonsterManager.KillMonObjData(caradEmbbattleRecord.m_monObj, GameEvent.EventType.None);
        // The card goes back into the hand data before the hand layout is refreshed.
        m_cHero.AddNewCardAtOnce(caradEmbbattleRecord.m_cardDataVo, true);
        m_cHero.TakeCardToHand();
        if (caradEmbbattleRecord.m_monPushObj != null)
        {
            // The pushed monster goes back to the fight position of its own grid (grid + 1). Its
            // arrow is reattached to its back object when that is active, or to its effect node
            // otherwise.
            caradEmbbattleRecord.m_monPushObj.ChangeMonPos((int)caradEmbbattleRecord.m_oldFbPos);//被击卡的位置
            bool bIsHaveBack = (caradEmbbattleRecord.m_monPushObj.m_objCardMonBack != null && caradEmbbattleRecord.m_monPushObj.m_objCardMonBack.gameObject.activeSelf);
            ArrowManager.Inatance.UpdateArrow(caradEmbbattleRecord.m_monPushObj.m_objCardMon.gameObject, (bIsHaveBack ? caradEmbbattleRecord.m_monPushObj.m_objCardMonBack.transform : caradEmbbattleRecord.m_monPushObj.m_objCardMon.m_objEffectNode.transform), null);
        }
        // The refund is skipped when mana is already at its current maximum, and it is not capped
        // at the maximum. For example, a 3-cost card refunded at 4/5 mana gives 7/5.
        if (bIsCheckMana && caradEmbbattleRecord.m_cardDataVo.m_nRealCurCost > 0)
        {
            if (BattleData.Instance.m_heroData.m_nCurMana < BattleData.Instance.m_heroData.m_nMaxMana)
            {
                BattleData.Instance.m_heroData.m_nCurMana += caradEmbbattleRecord.m_cardDataVo.m_nRealCurCost;
                EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_REFRESHALLATT);
                if (!m_cHero.UpdateHandsCardState(IsBatGridFull()))
                {
                    EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_HANDSCARD_STATE, new object[1] { false });
                }
            }
        }
    }

    //目标卡牌是否有效
    private bool IsTargetEffective(CardInfo cardInfo, CardMonster targetMoster, GameObject playerCollider)
    {
        // Checks one clicked object against the card's target type. targetMoster is set for a
        // monster click and playerCollider for a head click. Head colliders are told apart only by
        // their names.
        if (cardInfo == null && targetMoster == null && playerCollider == null)
        {
            return false;
        }
        // A race match counts as valid before the switch runs. The switch has no case for race
        // types, so they fall through to false.
        if (cardInfo.nTargetType >= (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_RACE && targetMoster != null)
        {
            if (targetMoster.m_cardMonObjData.m_cardMonDataVo.m_cardInfo.nRace1 == cardInfo.nTargetType - (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_RACE
                || targetMoster.m_cardMonObjData.m_cardMonDataVo.m_cardInfo.nRace2 == cardInfo.nTargetType - (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_RACE)
            {
                return true;
            }
        }
        switch ((GameDefine.CARD_TARGET_TYPE)cardInfo.nTargetType)
        {
            // ALL accepts any click, including one with neither a monster nor a head.
            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL:
                return true;
            // ALL_USER accepts either head, whatever its side.
            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_USER:
                if (playerCollider != null)
                {
                    return true;
                }
                break;
            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_MONSTER:
                if (targetMoster != null)
                {
                    return true;
                }
                break;
            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_ENEMY:
                if ((targetMoster != null && !targetMoster.m_cardMonObjData.m_bIsBelongToHero) || (playerCollider != null && playerCollider.name.Contains("EnemyHeadCollider(Clone)")))
                {
                    return true;
                }
                break;
            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_FRIEND:
                if ((targetMoster != null && targetMoster.m_cardMonObjData.m_bIsBelongToHero) || (playerCollider != null && playerCollider.name.Contains("HeroHeadCollider(Clone)")))
                {
                    return true;
                }
                break;
            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_ENEMY_MON:
                if (targetMoster != null && !targetMoster.m_cardMonObjData.m_bIsBelongToHero)
                {
                    return true;
                }
                break;
            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_FRIEND_MON:
                if (targetMoster != null && targetMoster.m_cardMonObjData.m_bIsBelongToHero)
                {
                    return true;
                }
                break;
            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_ORANGE_MON:
                if (targetMoster != null && targetMoster.m_cardMonObjData.m_cardMonDataVo.m_cardInfo.nRare >= (int)GameDefine.RARE.RARE_ORANGE)
                {
                    return true;
                }
                break;
            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_UNORANGE_MON:
                if (targetMoster != null && targetMoster.m_cardMonObjData.m_cardMonDataVo.m_cardInfo.nRare < (int)GameDefine.RARE.RARE_ORANGE)
                {
                    return true;
                }
                break;
            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_FEMALE_MON:
                if (targetMoster != null && targetMoster.m_cardMonObjData.m_cardMonDataVo.m_cardInfo.nSex == (int)GameDefine.SEX.SEX_FEMALE)
                {
                    return true;
                }
                break;
            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_MALE_MON:
                if (targetMoster != null && targetMoster.m_cardMonObjData.m_cardMonDataVo.m_cardInfo.nSex == (int)GameDefine.SEX.SEX_MALE)
                {
                    return true;
                }
                break;
            case GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ALL_HURT_MON:
                if (targetMoster != null && targetMoster.m_cardMonObjData.m_cardMonDataVo.m_nCurDef < targetMoster.m_cardMonObjData.m_cardMonDataVo.m_nMaxHp)
                {
                    return true;
                }
                break;
            default:
                break;
        }
        return false;
    }
	
	//卡牌选择准备动作
    private void OnCardEmbattle(object[] args)
    {
        // The record is a struct filled field by field below. The push at the end stores a copy,
        // and the later Peek and Pop calls return copies too. Changes made through its reference
        // fields, such as m_monObj, still reach the shared objects.
        CaradEmbbattleRecord caradEmbbattleRecord;
        // Expected arguments are the grid index, the dropped CardDataVo and the side selection,
        // read in that order below.
        if (args == null || args.Length < 3)
        {
            // Cancelled ready and move drags also arrive here, and the card must be put back in
            // the hand.
            m_cHero.TakeCardToHand();//ready和move卡片取消，要把卡重新放回手中
            
            return;
        }
        //屏蔽行动
        if (BattleData.Instance.m_battleInfo != null && BattleData.Instance.m_battleInfo.eGridType == BattleInfo.GRID_TYPE.GRID_OPEN_3)
        {
            if ((int)args[0] >= (int)GRID_INDEX.GRID_4 && (int)args[0] <= (int)GRID_INDEX.GRID_6)
            {
                m_cHero.TakeCardToHand();
                m_MonsterManager.OnRestore();
                return;
            }
        }
        caradEmbbattleRecord.m_gridIndex = (GRID_INDEX)args[0];
        caradEmbbattleRecord.m_cardDataVo = args[1] as CardDataVo;
        int nSel = (int)args[2];

        // These defaults describe a plain placement: no push, no raised hero head and no move. The
        // branches below override them.
        caradEmbbattleRecord.m_oldFbPos = BATTLE_FIGHT_POS.FIGHT_POS_NONE;
        caradEmbbattleRecord.m_monPushObj = null;
        caradEmbbattleRecord.m_nSide = 0;
        caradEmbbattleRecord.m_bIsShowHeroCollider = false;
        caradEmbbattleRecord.m_bIsMoveCard = false;
        caradEmbbattleRecord.m_newFbPos = BATTLE_FIGHT_POS.FIGHT_POS_NONE;
        if (m_bIsHaveTeach)
        {
            // The tutorial is told the 1-based grid the player tried to drop on, before the
            // tutorial gets a chance to refuse it.
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA, new object[2] { TeachManager.BATTLE_STATE_TYPE.REQUEST_PUSH_DOWN, (int)caradEmbbattleRecord.m_gridIndex + 1});
            // During the tutorial a fixed-position step can refuse the drop and trigger the next
            // tutorial prompt instead.
            if (m_bIsHaveTeach && Singleton<TeachManager>.Instance.CheckConditionByBattleTeach(MainTeachInfo.TRIGGER_TYPE.ON_EMBATTLE_FIXED_POS_REVERSE, MainTeachInfo.TRIGGER_TYPE.ON_ROUND_START))
            {
                Singleton<TeachManager>.Instance.CheckTriggerBattleTeach();
                m_cHero.TakeCardToHand();
                m_MonsterManager.OnRestore();
                return;
            }
        }
        bool bIsHaveTarget = false;
		
        //有指定目标动作是否有效
        if (caradEmbbattleRecord.m_cardDataVo.m_cardInfo.bIsNeedTarget)
        {
            bIsHaveTarget = IsHaveEffectiveTarget(caradEmbbattleRecord.m_cardDataVo.m_cardInfo);
            if (!bIsHaveTarget)
            {
                m_cHero.TakeCardToHand();
                m_MonsterManager.OnRestore();
                return;
            }
        }
		
        // An occupied grid means the new card pushes the monster there to one side. The side is
        // chosen by nSel and checked by CheckSide against the battle config.
        MonsterObjData monPushObj = m_MonsterManager.GetMonData(caradEmbbattleRecord.m_gridIndex);
        // nSel == 0 means no side was chosen. In that case the monster on the grid is not pushed.
        if (monPushObj != null && nSel != 0)
        {
            //得到主动卡最后放在阵地上的形式
            GRID_INDEX gridPush = GRID_INDEX.GRID_NONE;
            int nSide = 0;
			//根据置位规则改变最终落下的位置
            bool bIsRightTurn = m_MonsterManager.CheckSide(BattleData.Instance.m_battleInfo, caradEmbbattleRecord.m_gridIndex, nSel, ref gridPush, ref nSide);
            // CheckSide refuses illegal pushes. The hand card is returned, and the monster data
            // has not changed yet.
            if (!bIsRightTurn)
            {
                m_cHero.TakeCardToHand();
                return;
            }
            caradEmbbattleRecord.m_nSide = nSide;
            BATTLE_FIGHT_POS fbPos = m_MonsterManager.GetPosByGridSide(caradEmbbattleRecord.m_gridIndex, caradEmbbattleRecord.m_nSide);
            // The pushed monster moves right away, before the server replies. Rollback restores it
            // from m_oldFbPos if the play is refused.
            monPushObj.ChangeMonPos((int)fbPos);//主动(防御)卡的位置
            ArrowManager.Inatance.UpdateArrow(monPushObj.m_objCardMon.gameObject, (monPushObj.m_objCardMonBack != null && monPushObj.m_objCardMonBack.gameObject.activeSelf) ? monPushObj.m_objCardMonBack.transform : monPushObj.m_objCardMon.m_objEffectNode.transform, null);
            // Fight positions are grid index + 1. The pushed monster's original position is stored
            // so that rollback can put it back.
            caradEmbbattleRecord.m_oldFbPos = (BATTLE_FIGHT_POS)((int)caradEmbbattleRecord.m_gridIndex + 1);
            caradEmbbattleRecord.m_monPushObj = monPushObj;
        }
        // The card leaves the hand data before the new face-down monster is created on the grid.
        m_cHero.DelHandCard(caradEmbbattleRecord.m_cardDataVo);
        m_cHero.TakeCardToHand();
        caradEmbbattleRecord.m_monObj = m_MonsterManager.CreateMon((int)caradEmbbattleRecord.m_gridIndex, caradEmbbattleRecord.m_cardDataVo, true, MONSTER_SHOW_STATE.OPEN_STATE_CLOSE);
        // For targeted cards the request is deferred until the player picks a target in
        // OnCardSelTargetEmbattle. Meanwhile the start-battle button is hidden so the round cannot
        // end mid-choice.
        if (bIsHaveTarget)
        {
            BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE_SEL_TARGET;
            caradEmbbattleRecord.m_bIsShowHeroCollider = UpdateTargetState(caradEmbbattleRecord.m_cardDataVo.m_cardInfo);
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_HIDE_STARTBATTLE_BTN);
        }
        else
        {
            // Wire positions are 1-based, hence grid index + 1. A target id of 0 means no target.
            Singleton<NetSender>.Instance.CS_ReqEmbattle(BattleData.Instance.m_nBigRound, caradEmbbattleRecord.m_cardDataVo.m_nCardIndex, (int)caradEmbbattleRecord.m_gridIndex + 1, 0, caradEmbbattleRecord.m_nSide, 0, OnCardEmbattleReturnHandler);
        }
        // The record is pushed even while the request is pending. The reply handler and target
        // selection both read the top of the stack.
        BattleData.Instance.m_stackCardEmbattleRecord.Push(caradEmbbattleRecord);
    }

    /// <summary>
    /// Handles moving a monster already on the board. Arguments: side selection, monster, side and
    /// new fight position. The new position is only applied once the server confirms.
    /// </summary>
    private void OnCardMoveEmbattle(object[] args)
    {
        if (args == null || args.Length < 4)
        {
            return;
        }
        // Unlike OnCardEmbattle, no card leaves the hand and no monster is created. The monster
        // already on the board is the record's m_monObj, and its card data is the record's card.
        CaradEmbbattleRecord caradEmbbattleRecord;
        int nSel = (int)args[0];
        caradEmbbattleRecord.m_monObj = args[1] as MonsterObjData;
        // The request uses the monster's current grid + 1 as the position, the raw nSel instead of
        // 0, and the side from args[2].
        caradEmbbattleRecord.m_gridIndex = (GRID_INDEX)caradEmbbattleRecord.m_monObj.m_nGridIndex;
        caradEmbbattleRecord.m_cardDataVo = caradEmbbattleRecord.m_monObj.m_cardMonDataVo;

        caradEmbbattleRecord.m_oldFbPos = caradEmbbattleRecord.m_monObj.m_bfPos;
        caradEmbbattleRecord.m_monPushObj = null;
        caradEmbbattleRecord.m_nSide = (int)args[2];
        caradEmbbattleRecord.m_bIsShowHeroCollider = false;
        caradEmbbattleRecord.m_bIsMoveCard = true;
        // m_newFbPos is only stored in the record. OnCardEmbattleReturnHandler applies it to the
        // monster on success, and rollback uses m_oldFbPos instead.
        caradEmbbattleRecord.m_newFbPos = (BATTLE_FIGHT_POS)((int)args[3]);
        Singleton<NetSender>.Instance.CS_ReqEmbattle(BattleData.Instance.m_nBigRound, caradEmbbattleRecord.m_cardDataVo.m_nCardIndex, (int)caradEmbbattleRecord.m_gridIndex + 1, nSel, caradEmbbattleRecord.m_nSide, 0, OnCardEmbattleReturnHandler);
        BattleData.Instance.m_stackCardEmbattleRecord.Push(caradEmbbattleRecord);
    }
	
    /// <summary>
    /// Handles the click that picks a target for the card on top of the undo stack. A click on an
    /// invalid target cancels that play without a refund, except in tutorial battles, where the
    /// click is ignored. A valid target draws the arrow and sends the request with the target id.
    /// </summary>
    private void OnCardSelTargetEmbattle(object[] args)
    {
        bool bIsEffective = false;
        GameObject col = null;
        int nTargetID = 0;
        CaradEmbbattleRecord caradEmbbattleRecord;
        GameObject tempObj = null;
        // A null or non-GameObject argument leaves bIsEffective false, which is treated as a click
        // on an invalid target.
        if (args != null && args.Length > 0)
        {
            tempObj = args[0] as GameObject;
        }
        if (tempObj != null)
        {
            // The pending play is the top record, pushed by OnCardEmbattle when it entered target
            // selection.
            caradEmbbattleRecord = BattleData.Instance.m_stackCardEmbattleRecord.Peek();
            CardMonster targetMoster = tempObj.GetComponent<CardMonster>();
            if (targetMoster)
            {
                bIsEffective = IsTargetEffective(caradEmbbattleRecord.m_cardDataVo.m_cardInfo, targetMoster, null);
                col = targetMoster.m_objEffectNode;
                // A monster target is sent to the server by its monster id.
                nTargetID = targetMoster.m_cardMonObjData.m_cardMonDataVo.m_nMonsterId;
            }
            else
            {
                bIsEffective = IsTargetEffective(caradEmbbattleRecord.m_cardDataVo.m_cardInfo, null, tempObj);
                col = tempObj;
                if (col.name.Contains("EnemyHeadCollider(Clone)"))
                {
                    // Hero heads have no monster id, so the head target-type constants are sent as
                    // the target id instead.
                    nTargetID = (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ENEMY_HEAD;
                }
                else if (col.name.Contains("HeroHeadCollider(Clone)"))
                {
                    nTargetID = (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_HERO_HEAD;
                }
            }
        }
        bool bIsShowEffect = true;
        //屏蔽被动卡目标光效
        if (m_bIsHaveTeach && BattleData.Instance.m_battleEnterInfo != null && BattleData.Instance.m_battleEnterInfo.nType == (int)PVE_BATTLE_TYPE.BAT_TYPE_TEACH)
        {
            bIsShowEffect = false;
        }
        // The condition reduces to bIsEffective || bIsShowEffect. A valid click always clears the
        // aim effects and leaves target selection, and an invalid click does so only outside
        // tutorial battles.
        if (bIsEffective || (!bIsEffective && bIsShowEffect))
        {
            EffectManager.Inatance.DeleteEffectByID((int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_AIM);
            if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE_SEL_TARGET)
            {
                BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE;
            }
        }
        if (!bIsEffective)
        {
            if (bIsShowEffect)
            {
                caradEmbbattleRecord = BattleData.Instance.m_stackCardEmbattleRecord.Pop();
                // Mana is not refunded here, because it is only deducted when the server accepts
                // the play.
                OnEmbattleRollback(caradEmbbattleRecord, false); // 点击盘面中其他非目标怪兽，取消出牌
            }           
            return;
        }
        // The record stays on the stack after a valid click. The server reply commits it, or pops
        // and undoes it.
        caradEmbbattleRecord = BattleData.Instance.m_stackCardEmbattleRecord.Peek();

        // Exact name match here, while IsTargetEffective uses Contains. A renamed clone can pass
        // one check and fail the other.
        if ("EnemyHeadCollider(Clone)" == col.name)
        {
            //选中了敌方头像
            ArrowManager.Inatance.AddUIArrow(caradEmbbattleRecord.m_monObj.m_objCardMon.gameObject, caradEmbbattleRecord.m_monObj.m_objCardMonBack.transform, true);
        }
        else if ("HeroHeadCollider(Clone)" == col.name)
        {
            //选中了己方头像
            ArrowManager.Inatance.AddArrow(caradEmbbattleRecord.m_monObj.m_objCardMon.gameObject, caradEmbbattleRecord.m_monObj.m_objCardMonBack.transform, col.transform, false, true);
        }
        else
        {
            ArrowManager.Inatance.AddArrow(caradEmbbattleRecord.m_monObj.m_objCardMon.gameObject, caradEmbbattleRecord.m_monObj.m_objCardMonBack.transform, col.transform, false, true);
        }
        // The target id is either the monster id or one of the two head constants chosen above.
        Singleton<NetSender>.Instance.CS_ReqEmbattle(BattleData.Instance.m_nBigRound, caradEmbbattleRecord.m_cardDataVo.m_nCardIndex, (int)caradEmbbattleRecord.m_gridIndex + 1, 0, caradEmbbattleRecord.m_nSide, nTargetID, OnCardEmbattleReturnHandler);
        if (m_bIsHaveTeach)
        {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA, new object[1] { TeachManager.BATTLE_STATE_TYPE.SELECT_TARGET_SUC });
        }
    }

    /// <summary>
    /// Raises the hero head collider and tells the UI to show the head as selectable, or puts both
    /// back. The two z values must stay equal to the one set in Start.
    /// </summary>
    private void ChangeHeroHeadStateBySel(bool bIsShow)
    {
        if (m_objHeroHeadCollider == null)
        {
            return;
        }
        if (bIsShow)
        {
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_CHANGE_HEAD_SHOW_STATE, new object[] { true });
            m_objHeroHeadCollider.transform.position = new Vector3(0, -5.6f, 12);
        }
        else
        {
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_CHANGE_HEAD_SHOW_STATE, new object[] { false });
            m_objHeroHeadCollider.transform.position = new Vector3(0, -8, 12);
        }
    }

    /// <summary>
    /// Server reply to an embattle request. On success it commits the top record: moves get their
    /// new position, placements apply queued attribute changes and deduct mana, clamped at 0. On
    /// failure it pops the record and rolls it back without refunding mana.
    /// </summary>
    private void OnCardEmbattleReturnHandler(int errCode)
    {
        // The status returns to normal embattle either way, which ends the target-selection state.
        BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE;
        CaradEmbbattleRecord caradEmbbattleRecord;
        if (errCode == ErrorCode.SUCCESS)
        {
            // The rollback button is hidden only in tutorial battles whose uiBackType is 0.
            if (BattleData.Instance.m_battleEnterInfo == null || (BattleData.Instance.m_battleEnterInfo.nType != (int)PVE_BATTLE_TYPE.BAT_TYPE_TEACH && BattleData.Instance.m_battleEnterInfo.uiBackType == 0)
                || (BattleData.Instance.m_battleEnterInfo.uiBackType != 0))
            {
                EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_CHANGE_ROLLBACK_BTN, new object[] { true });
            }//不是新手引导战才显示撤回按钮
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_STARTBATTLE_BTN);
            // The record is read with Peek, not Pop. A confirmed play stays on the stack so that
            // the rollback button can undo it later, with a mana refund.
            caradEmbbattleRecord = BattleData.Instance.m_stackCardEmbattleRecord.Peek();
            if (caradEmbbattleRecord.m_bIsMoveCard)
            {
                caradEmbbattleRecord.m_monObj.m_bfPos = caradEmbbattleRecord.m_newFbPos;
                // Converts the confirmed fight position back to a 0-based grid index, the reverse
                // of the +1 used on send.
                caradEmbbattleRecord.m_monObj.m_nGridIndex = ((int)caradEmbbattleRecord.m_newFbPos - 1);
                caradEmbbattleRecord.m_monObj.m_objCardMon.m_IsMoveCard = false;
                // Removes the move marker from this monster. Rollback of a move adds the same
                // marker back.
                EffectManager.Inatance.DeleteEffectByID(caradEmbbattleRecord.m_monObj.m_objCardMon.m_cardMonfab, (int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_MOVE_CARD);
                // Returning here skips the attribute queue and the mana deduction, which apply
                // only to placements.
                return;
            }
            else
            {
                if (m_bIsHaveTeach && caradEmbbattleRecord.m_monObj != null)
                {
                    EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA, new object[3] { TeachManager.BATTLE_STATE_TYPE.PUSH_DOWN, caradEmbbattleRecord.m_cardDataVo.m_nCardId, caradEmbbattleRecord.m_monObj.m_objCardMon.gameObject });
                    Singleton<TeachManager>.Instance.CheckTriggerBattleTeach();
                }
            }
            if (caradEmbbattleRecord.m_bIsShowHeroCollider)
            {
                ChangeHeroHeadStateBySel(false);
            }
            // Attribute changes that arrived with the reply are queued, and they are applied only
            // after the play is confirmed.
            while (BattleData.Instance.m_queEmbattleReturnCardAttChange.Count > 0)
            {
                var csBattleCard = BattleData.Instance.m_queEmbattleReturnCardAttChange.Dequeue();
                if (csBattleCard == null)
                {
                    continue;
                }
                m_MonsterManager.ChangeCardAtt(csBattleCard);
            }
            if (caradEmbbattleRecord.m_cardDataVo.m_nRealCurCost > 0)
            {
                // Mana is deducted only on confirmation, and it is clamped so that it never goes
                // below 0.
                BattleData.Instance.m_heroData.m_nCurMana -= caradEmbbattleRecord.m_cardDataVo.m_nRealCurCost;
                if (BattleData.Instance.m_heroData.m_nCurMana < 0)
                {
                    BattleData.Instance.m_heroData.m_nCurMana = 0;
                }
                EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_REFRESHALLATT);
                if (!m_cHero.UpdateHandsCardState(IsBatGridFull()))
                {
                    EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_HANDSCARD_STATE, new object[1] { false });
                }
            }         
        }
        else
        {
            // A refused play is popped and undone. The false argument skips the refund, matching
            // the fact that only the success path deducts mana.
            caradEmbbattleRecord = BattleData.Instance.m_stackCardEmbattleRecord.Pop();
            OnEmbattleRollback(caradEmbbattleRecord, false);
        }
    }
    /// <summary>
    /// 撤回操作
    /// </summary>
    void OnRollBack(object[] arg)
    {
        bool bIsBackOneStep = false;
        if(arg != null && arg.Length > 0)
        {
            // The flag defaults to false, which undoes every play recorded this round.
            bIsBackOneStep = (bool)arg[0];
        }
        StartCoroutine(RollBack(bIsBackOneStep));
    }
    /// <summary>
    /// 撤回一步或全部
    /// </summary>
    IEnumerator RollBack(bool bIsBackOneStep)
    {
        // Records are popped from the top, newest play first. Each one is undone with the default
        // mana refund, and in full mode one record is undone per frame.
        while (BattleData.Instance.m_stackCardEmbattleRecord.Count > 0)
        {            
            var caradEmbbattleRecord = BattleData.Instance.m_stackCardEmbattleRecord.Pop();
            OnEmbattleRollback(caradEmbbattleRecord);
            if (bIsBackOneStep)
            {
                break;
            }
            // The yield comes after each undo, so the first record is undone in the same frame as
            // the request.
            yield return null;
        }
    }

    //对战格子展示
    private void OnBattleShowGridHandle(object[] arg)
    {
        // Expected arguments are the flash-table index of the hovered grid, then its GRID_INDEX.
        // Missing arguments only hide the highlight.
        if (arg == null || arg.Length < 2)
        {
            if (m_gridSkeAni != null)
            {
                m_gridSkeAni.gameObject.SetActive(false);
            }
            return;
        }
        //屏蔽开魔法1魔法2
        if (BattleData.Instance.m_battleInfo != null && BattleData.Instance.m_battleInfo.eGridType == BattleInfo.GRID_TYPE.GRID_OPEN_3)
        {
            if ((int)arg[0] >= (int)GRID_INDEX.GRID_4 && (int)arg[0] <= (int)GRID_INDEX.GRID_6)
            {
                return;
            }
        }

        GRID_INDEX eGridIndex = (GRID_INDEX)arg[1];

        MonsterObjData monPushObj = m_MonsterManager.GetMonData(eGridIndex);
        if (monPushObj != null)
        {
            // A monster on the hovered grid is reset to its resting pose before the highlight
            // moves.
            monPushObj.OnRestore();
        }
        // arg[0] indexes DOWN_FLASH_GRID_TRANSFORM directly, so it is 0-based, while arg[1] is
        // used as a GRID_INDEX.
        int nGridIndex = (int)arg[0];
        // Grids beyond the flash table, such as grid 7, have no highlight, so it is hidden.
        if (nGridIndex >= DOWN_FLASH_GRID_TRANSFORM.Length)
        {
            if (m_gridSkeAni != null)
            {
                m_gridSkeAni.gameObject.SetActive(false);
            }
            return;
        }
        if (m_gridSkeAni != null)
        {
            m_gridSkeAni.gameObject.transform.position = DOWN_FLASH_GRID_TRANSFORM[nGridIndex].m_VecPos;
            m_gridSkeAni.gameObject.transform.rotation = DOWN_FLASH_GRID_TRANSFORM[nGridIndex].m_QuatRot;
            m_gridSkeAni.gameObject.transform.localScale = DOWN_FLASH_GRID_TRANSFORM[nGridIndex].m_VecScale;
            // dj01 is set to play once, not loop, each time a grid is hovered.
            m_gridSkeAni.state.SetAnimation(0, "dj01", false);
            m_gridSkeAni.gameObject.SetActive(true);         
        }        
    }

    //对战格子消失
    private void OnBattleHideGridHandle(object[] arg)
    {
        // The highlight is always hidden. With a grid argument, that grid's monster is also reset
        // to its resting pose.
        if (m_gridSkeAni != null)
        {
            m_gridSkeAni.gameObject.SetActive(false);
        }
        if (arg != null && arg.Length >= 1)
        {
            GRID_INDEX eGridIndex = (GRID_INDEX)arg[0];

            MonsterObjData monPushObj = m_MonsterManager.GetMonData(eGridIndex);
            if (monPushObj != null)
            {
                monPushObj.OnRestore();
            }
        }
    }
    //是否可能可以移动卡牌
    public bool OnCheckMoveCardOK(MonsterObjData monsterObjData, out System.Collections.ArrayList gridArray)
    {
        // Returns true when GRID_INDEXTYPE lists at least one grid for the monster's current grid.
        // gridArray receives that list either way, so callers can pass it straight to
        // OnShowMoveCardGridAndFlag.
        bool bRst = false;
        gridArray = m_MonsterManager.GRID_INDEXTYPE((GRID_INDEX)monsterObjData.m_nGridIndex);
        if (gridArray.Count > 0)
        {
            return true;
        }
        return bRst;
    }
    //移动卡牌的时候的位置显示
    public void OnShowMoveCardGridAndFlag(System.Collections.ArrayList arg)
    {
        // Old markers are destroyed first, so each call replaces the previous set. A null list
        // only clears them.
        for (int i = 0; i < m_moveCardSkeAni.Length; ++i)
        {
            if (m_moveCardSkeAni[i] != null)
            {
                Destroy(m_moveCardSkeAni[i].gameObject);
            }
        }
        if (arg == null)
        {
            return;
        }
        for (int i = 0; i < arg.Count; ++i)
        {
            GameObject loadGame = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/Effect/Xingjun");
            GameObject loadObj = Instantiate(loadGame, new Vector3(0f, 0f, -1f), new Quaternion(0f, 0f, 0f, 0f)) as GameObject;
            m_moveCardSkeAni[i] = loadObj.GetComponent<SkeletonAnimation>();
            m_moveCardSkeAni[i].SetRenderQueue(2001);
            // Entries are 1-based grid positions, so the -1 converts them to a table index. For
            // example, 4 uses DOWN_FLASH_GRID_BLING_TRANSFORM[3].
            m_moveCardSkeAni[i].gameObject.transform.position = DOWN_FLASH_GRID_BLING_TRANSFORM[(int)arg[i] - 1].m_VecPos;
            m_moveCardSkeAni[i].gameObject.transform.rotation = DOWN_FLASH_GRID_BLING_TRANSFORM[(int)arg[i] - 1].m_QuatRot;
            m_moveCardSkeAni[i].gameObject.transform.localScale = DOWN_FLASH_GRID_BLING_TRANSFORM[(int)arg[i] - 1].m_VecScale;
            // The marker loops flashtishi01 until the next call destroys it.
            m_moveCardSkeAni[i].state.SetAnimation(0, "flashtishi01", true);
            m_moveCardSkeAni[i].gameObject.SetActive(true);
        }
    }

    //处理显示卡片信息
    private void OnShowCardMosterDisplay(object[] arg)
    {
        // arg[0] true shows monster arg[1], and false hides the popup. Hero cards use the
        // HeroWidget, and other monsters use a newly instantiated preview card under MonCard.
        bool bFalg = (bool)arg[0];
        Transform findCardT = m_objCardMosterOnDisPlay.transform.FindChild("DisWidget/MonCard");
        Transform findHeroT = m_objCardMosterOnDisPlay.transform.FindChild("DisWidget/HeroWidget");
        if (bFalg)
        {
            MonsterObjData monX = (MonsterObjData)arg[1];
            if (monX != null)
            {
                m_objCardMosterOnDisPlay.SetActive(true);
                if (monX.m_cardMonDataVo.m_bIsHeroCard)//英雄展示
                {
                    findCardT.gameObject.SetActive(false);
                    findHeroT.gameObject.SetActive(true);
                    // TweenScale grows the widget from 0 to 1 over 0.1 s.
                    TweenScale tws_HeroCard = TweenScale.Begin(findHeroT.gameObject, 0.1f, new Vector3(1f, 1f, 1f));
                    tws_HeroCard.from = new Vector3(0f, 0f, 0f);
                    findHeroT.gameObject.GetComponent<BaseHeroCard>().SetHeroCard(monX.m_cardMonDataVo.m_cardInfo.nID, monX.m_cardMonDataVo.m_listEquip);
                    // Cards owned by the hero show near the top of the popup (y 180) and enemy
                    // cards near the bottom (y -353).
                    findHeroT.gameObject.transform.localPosition = monX.m_bIsBelongToHero ? new Vector3(0f, 180, 0) : new Vector3(0f, -353, 0f);
                }
                else//怪兽展示
                {
                    findCardT.gameObject.SetActive(true);
                    findHeroT.gameObject.SetActive(false);
                    TweenScale tws_Card = TweenScale.Begin(findCardT.gameObject, 0.1f, new Vector3(1f, 1f, 1f));
                    tws_Card.from = new Vector3(0f, 0f, 0f);
                    // A new preview card is created for every show. Only the most recent one is
                    // referenced by disArrayCard and destroyed when the popup hides.
                    disArrayCard = Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(DISPLAY_CARD_PATH)) as GameObject;
                    Singleton<UIManager>.Instance.Attach(findCardT.gameObject, disArrayCard);
                    BaseArrayCard monarray = disArrayCard.GetComponent<BaseArrayCard>();
                    monarray.SetArrayCardData(monX.m_cardMonDataVo.m_cardInfo.nID, 0, false);
                    // Cards with keyword rule text, or with a big-picture main type, get the tips
                    // panel and are shifted left to make room for it.
                    if (!string.IsNullOrEmpty(monX.m_cardMonDataVo.m_cardInfo.strRuleText)
                        && (KeywordInfo.IsHaveKeyword(monX.m_cardMonDataVo.m_cardInfo.strRuleText)
                        || monX.m_cardMonDataVo.m_cardInfo.mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC
                        || monX.m_cardMonDataVo.m_cardInfo.mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC_FLICKER))
                    {
                        findCardT.transform.localPosition = monX.m_bIsBelongToHero ? new Vector3(-130f, 300f, 0) : new Vector3(-130f, -200f, 0f);
                        TipsManager.Instance.ShowCardTips(monX.m_cardMonDataVo.m_cardInfo, findCardT.gameObject, new Vector3(1f, 1f, 1f), true, new Vector2(0f, 30f));
                    }
                    else
                    {
                        findCardT.transform.localPosition = monX.m_bIsBelongToHero ? new Vector3(5, 300f, 0) : new Vector3(5f, -200f, 0f);
                    }                                      
                }
            }
        }
        else
        {
            TipsManager.Instance.Hide();
            // Both widgets are scaled to zero and deactivated, so the next show starts them from
            // zero scale again.
            findCardT.transform.localScale = new Vector3(0f, 0f, 0f);
            findHeroT.transform.localScale = new Vector3(0f, 0f, 0f);
            DestroyImmediate(disArrayCard);
            findCardT.gameObject.SetActive(false);
            findHeroT.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 选中卡牌详细展示
    /// </summary>
    private void OnShowHandHeroCardDisplay(object[] args)
    {
        Transform findCardT = m_objCardMosterOnDisPlay.transform.FindChild("DisWidget/MonCard");
        Transform findHeroT = m_objCardMosterOnDisPlay.transform.FindChild("DisWidget/HeroWidget");
        // The HeroCard child is hidden while a hand hero card is previewed and shown again on
        // hide.
        var findH = findHeroT.Find("HeroCard");
        if (args != null)
        {
            // Non-null args show hero card args[0] at a fixed position. Null hides the widgets.
            // The popup root itself stays active.
            CardDataVo cardVo = (CardDataVo)args[0];//拿摘要出来              
            m_objCardMosterOnDisPlay.SetActive(true);
            findCardT.gameObject.SetActive(false);
            findHeroT.gameObject.SetActive(true);
            findHeroT.gameObject.GetComponent<BaseHeroCard>().SetHeroCard(cardVo.m_cardInfo.nID, cardVo.m_listEquip);
            findH.gameObject.SetActive(false);
            findHeroT.localScale = new Vector3(1f, 1f, 1f);
            findHeroT.transform.localPosition = new Vector3(0f, -60f, 0f);
        }
        else
        {
            findHeroT.localScale = new Vector3(0f, 0f, 0f);
            findH.gameObject.SetActive(true);
            findCardT.gameObject.SetActive(false);
            findHeroT.gameObject.SetActive(false);
        }
    }

    //播放Spine动画
    private void SetAnimation(SkeletonAnimation skeAni, string anim, bool loop = false)
    {
        if (skeAni == null)
        {
            LogMgr.Log("skeletonAnimation is null", LogType.Log);
            return;
        }
        // Always uses track 0, so a call replaces whatever track 0 was playing.
        skeAni.state.SetAnimation(0, anim, loop);
    }
    //初始化数据和ANIMATE
    private IEnumerator InitMonData()//让整体动画不太硬
    {
        // Creates the starting monsters from the two init queues, hero side first, and empties the
        // queues. On a fresh battle each creation is followed by a 0.5 s pause, and on a reconnect
        // all are created in the same frame.
        var queueHeroMon = BattleData.Instance.m_queBattleIniHeroMonData;
        if (queueHeroMon != null)
        {
            while (queueHeroMon.Count > 0)
            {
                var csCardMon = queueHeroMon.Dequeue();
                if (csCardMon == null)
                {
                    continue;
                }
                m_MonsterManager.CreateMon(csCardMon, MONSTER_SHOW_STATE.OPEN_STATE_OPEN);
                if (!BattleData.Instance.m_bIsReConnect)
                {
                    yield return new WaitForSeconds(0.5f);
                }
            }
        }

        var queueEnemyMon = BattleData.Instance.m_queBattleIniEnemyMonData;
        if (queueEnemyMon != null)
        {
            while (queueEnemyMon.Count > 0)
            {
                var csCardMon = queueEnemyMon.Dequeue();
                if (csCardMon == null)
                {
                    continue;
                }
                m_MonsterManager.CreateMon(csCardMon, MONSTER_SHOW_STATE.OPEN_STATE_OPEN);
                if (!BattleData.Instance.m_bIsReConnect)
                {
                    yield return new WaitForSeconds(0.5f);
                }
            }
        }
        // On a fresh battle there is one more 1 s pause after the last monster before the deal
        // starts.
        if (!BattleData.Instance.m_bIsReConnect)
        {
            yield return new WaitForSeconds(1f);
        }

        if (!BattleData.Instance.m_bIsReConnect)
        {
            m_nChangeCardState = (int)INIT_CARD_STATE.INIT_CARD_STATE_NEW;
        }
        else
        {
            m_nChangeCardState = (int)INIT_CARD_STATE.INIT_CARD_STATE_CHANGEOVER;
        }

        // Fresh battle: the opening deal starts. If InitCard reports that no swap animation will
        // play, the move-in end is raised directly so that the swap flow still finishes.
        if (!BattleData.Instance.m_bIsReConnect)
        {
            // m_bInitLoad must be set before the embattle start handler runs, because that handler
            // returns early while it is false.
            BattleData.Instance.m_bInitLoad = true;
            if (!m_cHero.InitCard())
            {
                EventManager.SendEvent(GameEvent.EventType.BATTLE_REPLACE_CARD_MOVEINOVER);
            }
            yield break;
        }

        //断线重连手牌
        int nHandCardCnt = 0;
        if (BattleData.Instance.m_heroData.m_listHandCards != null && BattleData.Instance.m_heroData.m_listHandCards.Count > 0)
        {          
            // One card is added per frame. nHandCardCnt is reused as the loop index of the
            // play-record loop below.
            for (nHandCardCnt = 0; nHandCardCnt < BattleData.Instance.m_heroData.m_listHandCards.Count; ++nHandCardCnt)
            {
                CardDataVo temp = BattleData.Instance.m_heroData.m_listHandCards[nHandCardCnt];
                if (temp != null)
                {
                    m_cHero.AddNewCardAtOnce(temp, false, true);
                    yield return null;
                }
            }
        }

        // This half-second wait and the hand layout run only on reconnect, because the fresh path
        // has already ended with yield break.
        yield return new WaitForSeconds(0.5f);
        m_cHero.TakeCardToHand();

        //断线重连 恢复本回合已出的牌
        if (BattleData.Instance.m_bIsReConnect)
        {
            if (BattleData.Instance.m_listReCoCardEmbattleRecord != null && BattleData.Instance.m_listReCoCardEmbattleRecord.Count > 0)
            {
                for (nHandCardCnt = 0; nHandCardCnt < BattleData.Instance.m_listReCoCardEmbattleRecord.Count; ++nHandCardCnt)
                {
                    var reCoCardRecord = BattleData.Instance.m_listReCoCardEmbattleRecord[nHandCardCnt];

                    CaradEmbbattleRecord caradEmbbattleRecord;
                    // Reconnect records use 1-based positions, hence the -1 to get the grid index.
                    caradEmbbattleRecord.m_gridIndex = (GRID_INDEX)(reCoCardRecord.layoutCard.position - 1);
                    caradEmbbattleRecord.m_cardDataVo = reCoCardRecord.cardDataVo;
                    caradEmbbattleRecord.m_nSide = reCoCardRecord.layoutCard.side;                  
                    caradEmbbattleRecord.m_bIsShowHeroCollider = false;
                    caradEmbbattleRecord.m_bIsMoveCard = false;
                    caradEmbbattleRecord.m_newFbPos = BATTLE_FIGHT_POS.FIGHT_POS_NONE;
                    MonsterObjData monPushObj = m_MonsterManager.GetMonData(caradEmbbattleRecord.m_gridIndex);
                    // As in OnCardEmbattle, a side greater than 0 means the play pushed the
                    // monster already on that grid.
                    if (monPushObj != null && caradEmbbattleRecord.m_nSide > 0)
                    {
                        BATTLE_FIGHT_POS fbPos = m_MonsterManager.GetPosByGridSide(caradEmbbattleRecord.m_gridIndex, caradEmbbattleRecord.m_nSide);
                        monPushObj.ChangeMonPos((int)fbPos);//主动(防御)卡的位置
                        ArrowManager.Inatance.UpdateArrow(monPushObj.m_objCardMon.gameObject, (monPushObj.m_objCardMonBack != null && monPushObj.m_objCardMonBack.gameObject.activeSelf) ? monPushObj.m_objCardMonBack.transform : monPushObj.m_objCardMon.m_objEffectNode.transform, null);
                    }
                    // m_oldFbPos is the placed grid's own position (grid + 1), as in
                    // OnCardEmbattle. The monster on that grid is recorded whatever the side, so
                    // rollback can reposition it.
                    caradEmbbattleRecord.m_oldFbPos = (BATTLE_FIGHT_POS)((int)caradEmbbattleRecord.m_gridIndex + 1);
                    caradEmbbattleRecord.m_monPushObj = monPushObj;
                    caradEmbbattleRecord.m_monObj = m_MonsterManager.CreateMon((int)caradEmbbattleRecord.m_gridIndex, caradEmbbattleRecord.m_cardDataVo, true, MONSTER_SHOW_STATE.OPEN_STATE_CLOSE);

                    // The mana for restored plays is deducted again, clamped at 0, so that the
                    // mana shown matches the plays restored on the board.
                    if (caradEmbbattleRecord.m_cardDataVo.m_nRealCurCost > 0)
                    {
                        BattleData.Instance.m_heroData.m_nCurMana -= caradEmbbattleRecord.m_cardDataVo.m_nRealCurCost;
                        if (BattleData.Instance.m_heroData.m_nCurMana < 0)
                        {
                            BattleData.Instance.m_heroData.m_nCurMana = 0;
                        }
                    }

                    //断线重连的时候播放卡牌的指定箭头
                    if (reCoCardRecord.layoutCard.targetId == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_HERO_HEAD)
                    {
                        ArrowManager.Inatance.AddArrow(caradEmbbattleRecord.m_monObj.m_objCardMon.gameObject, caradEmbbattleRecord.m_monObj.m_objCardMonBack.transform, m_objHeroHeadCollider.transform, false, true);
                    }
                    else if (reCoCardRecord.layoutCard.targetId == (int)GameDefine.CARD_TARGET_TYPE.CARD_TARGET_TYPE_ENEMY_HEAD)
                    {
                        ArrowManager.Inatance.AddUIArrow(caradEmbbattleRecord.m_monObj.m_objCardMon.gameObject, caradEmbbattleRecord.m_monObj.m_objCardMonBack.transform, true);
                    }
                    else//怪兽的指定箭头
                    {
                        MonsterObjData monTargetMonsterObjData = m_MonsterManager.GetMonsterObjData(reCoCardRecord.layoutCard.targetId);
                        if (monTargetMonsterObjData != null)
                        {
                            CardMonster targetMonster = monTargetMonsterObjData.m_objCardMon;
                            if (targetMonster)
                            {
                                GameObject col = targetMonster.m_objEffectNode;
                                ArrowManager.Inatance.AddArrow(caradEmbbattleRecord.m_monObj.m_objCardMon.gameObject, caradEmbbattleRecord.m_monObj.m_objCardMonBack.transform, col.transform, false, true);
                            }
                        }                        
                    }
                    // Restored plays go on the undo stack, so that they can be rolled back like
                    // plays made in this session.
                    BattleData.Instance.m_stackCardEmbattleRecord.Push(caradEmbbattleRecord);
                }
                // Hand states are refreshed once after all restored plays, because the mana and
                // free grids both changed.
                if (!m_cHero.UpdateHandsCardState(IsBatGridFull()))
                {
                    EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_HANDSCARD_STATE, new object[1] { false });
                }
            }

            // BATTLE_RECONNECT is raised only after the board, hand, arrows and mana are restored.
            EventManager.SendEvent(GameEvent.EventType.BATTLE_RECONNECT);
            // The reconnect resumes the phase the server reported. During replay, enemy records
            // are played, or the round is ended directly against the dealer enemy if there are
            // none. During the deal, embattle starts.
            if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_PLAY_RECORD)
            {
                if (BattleData.Instance.m_queBattleEnemyEmbattleRecord.Count > 0)
                {
                    EventManager.SendEvent(GameEvent.EventType.BATTLE_PLAY_RECORD_EMBATTLE);
                }
                else if (BattleData.Instance.m_enemyData.m_nNetId == (int)GameDefine.BATTLE_ENEMY_TYPE.BAT_ENEMY_DEALER)
                {
                    Singleton<NetSender>.Instance.CS_ReqPlayEnd(BattleData.Instance.m_nBigRound);
                }
            }
            else if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_DEAL)
            {
                BattleData.Instance.m_bInitLoad = true;
                EventManager.SendEvent(GameEvent.EventType.BATTLE_START_EMBATTLE);
            }
        }
        // m_bInitLoad ends true on every reconnect path, so later embattle start events are
        // accepted.
        BattleData.Instance.m_bInitLoad = true;
    }
    private void OnBattleUIPlayVSEndHandle(object[] args)//vs 战斗出现
    {
        // After the VS intro, the attribute bars are shown and filled before any monster appears.
        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWATT);
        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_REFRESHALLATT);
        StartCoroutine(InitMonData());
    }
    private void OnBattleUIPlayRoundEndHandle(object[] args)//回合表现出现
    {
        // The draw is given UI_BATTLEMAINUI_SHOWSTRATEGY as its event type, in the same way
        // TakeCardToHand is given SHOWROUND below.
        m_cHero.AddNewHandCard(GameEvent.EventType.UI_BATTLEMAINUI_SHOWSTRATEGY);
    }
    /// <summary>
    /// Starts a player's embattle turn. It is ignored until loading is done or while a hand swap is
    /// pending. It clears the undo stack, applies the queued monster syncs and announces the round.
    /// </summary>
    private void OnBattleStartEmbattleHandle(object[] args)//允许出兵
    {
        if (!BattleData.Instance.m_bInitLoad)
        {
            return;
        }
        if (BattleData.Instance.m_bIsReqChangeHandCard || BattleData.Instance.m_bIsChangeHandCardOver)
        {
            return;
        }
        // Plays from the previous round can no longer be undone.
        BattleData.Instance.m_stackCardEmbattleRecord.Clear();
        // Monster sleep states are refreshed at the start of every embattle turn, before the sync
        // queue is applied.
        m_MonsterManager.UpdateMonSleepState();
        //处理召唤出来怪兽的属性和服务器同步
        if (BattleData.Instance.m_queueSyncBatMon != null)
        {
            while (BattleData.Instance.m_queueSyncBatMon.Count > 0)
            {
                var csBatMonCard = BattleData.Instance.m_queueSyncBatMon.Dequeue();
                if (csBatMonCard == null)
                {
                    continue;
                }
                // Each sync entry is matched by position, user id and fighter id. Entries whose
                // monster is no longer on the board are dropped.
                MonsterObjData monObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)csBatMonCard.m_nPosition, csBatMonCard.m_nUserID, csBatMonCard.m_nFighterId);
                if (monObjData == null)
                {
                    continue;
                }
                monObjData.m_objCardMon.OnUpdateAttr(csBatMonCard);
                monObjData.UpdateBuffList(csBatMonCard.m_listBuff);
            }
        }

        if (m_nChangeCardState == (int)INIT_CARD_STATE.INIT_CARD_STATE_CHANGEOVER || m_nChangeCardState == (int)INIT_CARD_STATE.INIT_CARD_STATE_NEW)
        {
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_HIDE_REPLACECARD_BTN);
            // Round 1 shows the round banner once the hand is in place. Later rounds show it at
            // once.
            if (BattleData.Instance.m_nBigRound == 1)
            {
                m_cHero.TakeCardToHand(GameEvent.EventType.UI_BATTLEMAINUI_SHOWROUND);
            }
            else
            {
                EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWROUND);
            }
        }
        // The refresh is sent with an extra true argument here.
        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_REFRESHALLATT, true);

        //清空格子光效
        if (BattleData.Instance.m_nBigRound > 1)
        {
            ChangeHeroHeadStateBySel(false);
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_CLOSEALLICON);
        }
	}

    private void OnAllowEmbattle(object[] args)
    {
        // 强制回收unused缓存
        Resources.UnloadUnusedAssets();
        if (m_bIsHaveTeach)
        {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA, new object[] { TeachManager.BATTLE_STATE_TYPE.ROUND_START, BattleData.Instance.m_nBigRound });
            StartCoroutine(Singleton<TeachManager>.Instance.ICheckTriggerBattleTeach());
        }

        // When the tutorial is on, its check coroutine and this coroutine run side by side.
        StartCoroutine(OnAllowEmbattleCoroutine());
    }

    IEnumerator OnAllowEmbattleCoroutine()
    {
        // 等待两帧
        yield return null;
        yield return null;

        // The switch to EMBATTLE happens two frames after the allow event, and only then are the
        // hand cards re-evaluated and the move markers shown.
        BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE;
        if (!m_cHero.UpdateHandsCardState(IsBatGridFull()))
        {
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_HANDSCARD_STATE, new object[1] { false });
        }
        m_MonsterManager.ShowMoveCardEffect();
    }
    /// <summary>
    /// Start of the record replay: rollback is disabled and the pending poses, arrows and target
    /// highlights are cleared.
    /// </summary>
    private void OnBattlePlayRecordEmbattleHandle(object[] args)//播放战斗动画
    {
        // Rollback is switched off as soon as the replay starts, so undo is no longer possible for
        // this round.
        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_CHANGE_ROLLBACK_BTN, false);
        if (m_bIsHaveTeach)
        {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA, new object[1] { TeachManager.BATTLE_STATE_TYPE.PLAY_START });
        }
        m_MonsterManager.OnRestore();
        ArrowManager.Inatance.DelAllArrow();
        EffectManager.Inatance.DeleteEffectByID((int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_AIM);
    }
    private void OnUIBattlePlayRecordEmbattleHandle(object[] args)//播放敌方战斗动画
    {
        // Resets the once-per-replay flash flags before the enemy records play.
        for (int i = 0; i < m_bGridIsFlash.Length; ++i)
        {
            m_bGridIsFlash[i] = false;
        }

		// Starts the chain of enemy layout plays. Each step schedules the next one through Invoke
		// until none remain.
		PlayNextEnemyEmbattleRecord();
	}

	// A replay's own plays of the round (its first layout record), laid at once before the enemy's.
	private void OnUIBattlePlayHeroRecordHandle(object[] args)
	{
		// The loop body is empty. All work happens in PlayHerobattleRecord, which returns false
		// when no hero record remains, so every record is laid in one frame.
		while (m_MonsterManager.PlayHerobattleRecord())
		{
		}
		BattleRecord.Instance.m_isHeroRound = false;
	}

	// A replayed card laid leaves its side's hand (true: the hero's).
	private void OnRecordDeleteHandCard(object[] args)
	{
		if ((bool)args[0])
		{
			m_cHero.DelHandCard((CardDataVo)args[1]);
		}
		else
		{
			m_cPlayer.DelHandCard((CardDataVo)args[1]);
		}
	}

	//播放下个敌方怪兽的动作
	private void PlayNextEnemyEmbattleRecord()
	{
        // Switches to the fight frame rate at every step. PlayBattleEventRecord sets it back to
        // Default when the event queue has drained.
        SetGameRate(true);
		bool bOK = false;
		// Each call lays one enemy record. True means one was played, and the next call follows
		// 0.3 s later.
		bOK = m_MonsterManager.PlayEnemyEmbattleRecord();
		if(bOK)
		{
            // Invoke calls by method name, so renaming this method breaks the chain.
            Invoke("PlayNextEnemyEmbattleRecord", 0.3f);
		}
		else
		{
            // Once no enemy record is left, the enemy monster list from BattleData is applied
            // through OnHit to monsters still on the board, before any big event plays.
            if (BattleData.Instance.m_listBattleEnemyMon != null)
			{
                for (int i = 0; i < BattleData.Instance.m_listBattleEnemyMon.Count; ++i)
				{
					CliBatMonCardData bMon = BattleData.Instance.m_listBattleEnemyMon[i];
					if(bMon == null)
					{
						continue;
					}
					
					MonsterObjData monObj = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)bMon.m_nPosition, bMon.m_nUserID, bMon.m_nFighterId);
					if(monObj == null)
					{
						continue;
					}		
					
					m_MonsterManager.OnHit(bMon);
				}
			}
			
			// Cleared so that the replay loop dequeues the first event.
			m_curProBattleEvent = null;
			StartCoroutine(PlayBattleEventRecord());
		}
	}
	
	/// <summary>
	/// Writes a full dump of one battle event to the log. Its inner lists are read without null
	/// checks, apart from the monster and hand card lists.
	/// </summary>
	private void OutPutBattleEventLog(CliBattleEventData curProBattleEvent)
	{
		if(curProBattleEvent == null)
		{
			return;
		}
		
		// The dump is built by string concatenation, one line per field, and written to the log
		// once at the end.
		string sInfo = "BattleRecord Debug ================== Start : Round = " + BattleData.Instance.m_nBigRound;
		
		sInfo = sInfo + "\n   index = " + curProBattleEvent.m_nIndex;
		sInfo = sInfo + "\n   knock = " + curProBattleEvent.m_nknock;
		sInfo = sInfo + "\n   buffID = " + curProBattleEvent.m_nBuffID;
		sInfo = sInfo + "\n   eventType = " + curProBattleEvent.m_battleEventType;
        
        if (curProBattleEvent.m_listBatSmallEventInfo != null)
		{
            sInfo = sInfo + "\n   smallEventInfo : count = " + curProBattleEvent.m_listBatSmallEventInfo.Count;
            for (int i = 0; i < curProBattleEvent.m_listBatSmallEventInfo.Count; ++i)
			{
                CliBatSmallEventData smallInfo = curProBattleEvent.m_listBatSmallEventInfo[i];
				if(smallInfo == null)
				{
					continue;
				}
				
				sInfo = sInfo + "\n       index = " + i;
				sInfo = sInfo + "\n           smallIndex = " + smallInfo.m_nSmallIndex;
				sInfo = sInfo + "\n           attacker = " + smallInfo.m_strAttacker;
				sInfo = sInfo + "\n           isCanAtk = " + smallInfo.m_bIsCanAtk;
				sInfo = sInfo + "\n           effectType = " + smallInfo.m_effectType;
				sInfo = sInfo + "\n           isEffectSuc = " + smallInfo.m_bIsEffectSuc;				
				sInfo = sInfo + "\n           suckBlood = " + smallInfo.m_nSuckBlood;
				sInfo = sInfo + "\n           suckBlood2 = " + smallInfo.m_nSuckBlood2;
				sInfo = sInfo + "\n           playerHP = " + smallInfo.m_nPlayerHP;
				sInfo = sInfo + "\n           playerHP2 = " + smallInfo.m_nPlayerHP2;
				sInfo = sInfo + "\n           buffID = " + smallInfo.m_nBuffID;
				sInfo = sInfo + "\n           addBuffs = ";
				
				for(int j = 0; j < smallInfo.m_addBuffs.Count; j++)
				{
					sInfo = sInfo + smallInfo.m_addBuffs[j].ToString() + " ";
				}
				
				sInfo = sInfo + "\n           listRemoveHandCard = ";
				for(int j = 0; j < smallInfo.m_listRemoveHandCard.Count; j++)
				{
					sInfo = sInfo + smallInfo.m_listRemoveHandCard[j].ToString() + " ";
				}
				
				sInfo = sInfo + "\n           listImmTarget = ";
				for(int j = 0; j < smallInfo.m_listImmTarget.Count; j++)
				{
					sInfo = sInfo + smallInfo.m_listImmTarget[j] + " ";
				}
				
				
				sInfo = sInfo + "\n           listBossEvent = ";
				for(int j = 0; j < smallInfo.m_bossEvents.Count; j++)
				{
					sInfo = sInfo + smallInfo.m_bossEvents[j].ToString() + " ";
				}
				
				
				if (smallInfo.m_listBatMonCards != null)
				{
					sInfo = sInfo + "\n           listBatMonCards count = " + smallInfo.m_listBatMonCards.Count;
					
					
					for(int j  = 0; j < smallInfo.m_listBatMonCards.Count; j++)
					{
						CliBatMonCardData bCard = smallInfo.m_listBatMonCards[j];
						if(bCard == null)
						{
							continue;
						}
						
						sInfo = sInfo + "\n               index = " + j;
						sInfo = sInfo + "\n                   cardId = " + bCard.m_nCardId;
						sInfo = sInfo + "\n                   fighterId = " + bCard.m_nFighterId;
						sInfo = sInfo + "\n                   position = " + bCard.m_nPosition;
						sInfo = sInfo + "\n                   userID = " + bCard.m_nUserID;
						sInfo = sInfo + "\n                   atk = " + bCard.m_nAtk;
						sInfo = sInfo + "\n                   damage = " + bCard.m_nDamage;
						sInfo = sInfo + "\n                   curHp = " + bCard.m_nHp;
						sInfo = sInfo + "\n                   maxHp = " + bCard.m_nMaxHp;
						sInfo = sInfo + "\n                   curMp = " + bCard.m_nCurMp;
						sInfo = sInfo + "\n                   maxMp = " + bCard.m_nMaxMp;
						sInfo = sInfo + "\n                   auraId = " + bCard.m_nAuraId;
						sInfo = sInfo + "\n                   isHeroCard = " + bCard.m_bIsHeroCard;						
						sInfo = sInfo + "\n                   listBuff = ";
						
						for(int i1 = 0; i1 < bCard.m_listBuff.Count; i1++)
						{
							sInfo = sInfo + bCard.m_listBuff[i1].ToString() + " ";
						}
						
						
						
						sInfo = sInfo + "\n                   listEquip = ";
						for(int i1 = 0; i1 < bCard.m_listEquip.Count; i1++)
						{
							sInfo = sInfo + bCard.m_listEquip[i1].ToString() + " ";
						}
					}
				}
				else
				{
					sInfo = sInfo + "\n           listBatMonCards count = " + 0;
				}
				
				
				
				if (smallInfo.m_listBatHandCards != null)
				{
					sInfo = sInfo + "\n           listBatHandCards count = " + smallInfo.m_listBatHandCards.Count;
				
					for(int j  = 0; j < smallInfo.m_listBatHandCards.Count; j++)
					{
						CliBatHandCardData bCard = smallInfo.m_listBatHandCards[j];
						if(bCard == null)
						{
							continue;
						}
						
						sInfo = sInfo + "\n               index = " + j;
						sInfo = sInfo + "\n                   cardId = " + bCard.m_nCardId;
						sInfo = sInfo + "\n                   cardIndex = " + bCard.m_nCardIndex;
						sInfo = sInfo + "\n                   userID = " + bCard.m_nUserID;
						sInfo = sInfo + "\n                   atk = " + bCard.m_nAtk;
						sInfo = sInfo + "\n                   def = " + bCard.m_nDef;
						sInfo = sInfo + "\n                   cost = " + bCard.m_nCost;
						sInfo = sInfo + "\n                   damage = " + bCard.m_nDamage;
						sInfo = sInfo + "\n                   isHeroCard = " + bCard.m_bIsHeroCard;
						sInfo = sInfo + "\n                   listEquip = ";
						for(int i1 = 0; i1 < bCard.m_listEquip.Count; i1++)
						{
							sInfo = sInfo + bCard.m_listEquip[i1].ToString() + " ";
						}
					}
				}
				else
				{
					sInfo = sInfo + "\n           listBatHandCards count = " + 0;
				}
				
				
			}
		}
		else
		{
            sInfo = sInfo + "\n   smallEventInfo : count = " + 0;
		}

		sInfo = sInfo + "\n   deadReason = " + curProBattleEvent.m_nDeadReason;
		sInfo = sInfo + "\n   listDead = ";
		for(int i = 0; i < curProBattleEvent.m_listDead.Count; i++)
		{
			sInfo = sInfo + curProBattleEvent.m_listDead[i].ToString() + " ";
		}
		
		
		sInfo = sInfo + "\n   beforeAtk = ";
		for(int i = 0; i < curProBattleEvent.m_listBeforeAtk.Count; i++)
		{
			sInfo = sInfo + curProBattleEvent.m_listBeforeAtk[i].ToString() + " ";
		}
		
		
		sInfo = sInfo + "\nBattleRecord Debug=========================End";
		
		// Called for every big event the replay plays, so each event leaves one log entry.
		LogMgr.Log(sInfo, LogType.Log);
	}
    /// <summary>
    /// Replays queued battle events in order. For each one it runs the tutorial check, flashes the
    /// attacker's grid and waits, then plays the event. Afterwards it restores poses, resets the
    /// game rate and either runs the end-of-battle flow or tells the server playback ended.
    /// </summary>
    IEnumerator PlayBattleEventRecord()
    {
            // Everything below, including the play-end request and the pending layout, depends on
            // the queue existing.
            if (BattleData.Instance.m_queBattleEventShow != null)    
            {
                LogMgr.Log("PlayBattleEventRecord : count = " + BattleData.Instance.m_queBattleEventShow.Count, LogType.Log);
                while (BattleData.Instance.m_queBattleEventShow.Count > 0)
                {
                    // Null entries in the queue are skipped, one per frame.
                    while (m_curProBattleEvent == null)
                    {
                        if (m_curProBattleEvent == null)
                        {
                            m_curProBattleEvent = BattleData.Instance.m_queBattleEventShow.Dequeue();
                        }
                        if (m_curProBattleEvent == null)
                        {
                            yield return null;
                        }
                    }

                    OutPutBattleEventLog(m_curProBattleEvent);

                    IEnumerator coroutineBat = null;
                    if (m_bIsHaveTeach)
                    {
                        // Nested coroutines here and below are advanced with MoveNext, one step
                        // per frame, instead of being yielded to Unity. Any wait object they yield
                        // therefore counts as a single frame.
                        coroutineBat = Singleton<TeachManager>.Instance.ICheckTriggerBattleTeach();
                        while (coroutineBat.MoveNext())
                        {
                            yield return null;
                        }
                    }
                    // PlayGridBlingBling returns true when there is nothing to flash. Otherwise
                    // the loop waits for GridFlashOver.
                    m_bGridFlashOver = PlayGridBlingBling();
                    while (!m_bGridFlashOver)
                    {
                        // The trigger record is recreated only while a flash is pending. When
                        // PlayGridBlingBling returns true at once, this loop does not run and the
                        // previous event's list stays in use, or null before the first flash.
                        m_listTriggerMonRecord = new List<int>();
                        yield return null;
					}
					// yield return StartCoroutine waits for the whole event to finish before the
					// next one is dequeued.
					yield return StartCoroutine(StartPlayBERecord());
                    m_curProBattleEvent = null;
                }
                
                // After the queue drains, every pose is restored and the last attacker is
                // forgotten, so the next replay starts from rest.
                m_MonsterManager.OnRestore();
				m_lastAtkPos = BATTLE_FIGHT_POS.FIGHT_POS_NONE;
                if (m_tempOpenCardObj != null)
                {
                    m_tempOpenCardObj.GetComponent<BaseCard>().OnEnemyUseEffectFinish();
                    m_tempOpenCardObj = null;
                    m_tempOpenAttacker = string.Empty;
                }
                yield return new WaitForSeconds(0.5f);
                SetGameRate(false);
                // A battle end that arrived during playback is handled only after every queued
                // event has played. See OnBattleEndHandle.
                if (m_bIsBattleEnd)
                {
                    StartCoroutine(ProcessBattleEnd(m_nBattleResult));
                }
                else if (Globals.Instance.m_isRecord)
                {
                    // A replay's round shown: its player hands on the next round (BattleRecord).
                    BattleRecord.Instance.m_isShowing = false;
                }
                else
                {
                    Singleton<NetSender>.Instance.CS_ReqPlayEnd(BattleData.Instance.m_nBigRound);
                }
                // A layout packet that arrived during playback is applied once playback is over.
                if (BattleData.Instance.startLayoutInfo != null)
                {
                    BattleData.Instance.StartPlayLayoutInfo(BattleData.Instance.startLayoutInfo);
                    BattleData.Instance.startLayoutInfo = null;
                }
            }  
    }

	/// <summary>
	/// Plays the current big event by type: an attack, an open (reveal), a pre-attack pose, or any
	/// other type as a sequence of effect small events followed by deaths.
	/// </summary>
	IEnumerator StartPlayBERecord()
	{
        IEnumerator coroutine = null;
        switch (m_curProBattleEvent.m_battleEventType)
		{
			case GameDefine.BATTLE_EVENT_TYPE.BATTLE_EVENT_ATTACK:
                // The attack event's special effects play fully before any attack starts.
                coroutine = m_MonsterManager.PlaySpecialEffect(m_curProBattleEvent);
			    while (coroutine.MoveNext())
			    {
			        yield return null;
			    }
                m_MonsterManager.m_listLastAttackerInfo.Clear();
                // The count is reset before the attack coroutines start, because each of them
                // increments it.
                m_nMonsAtkOverCount = 0;
				//怪兽是否成连击状态
                if (m_curProBattleEvent.m_nknock == 1)
				{
                    // Example with 5 small events: pairs (0,1) and (2,3) run through
                    // ProcessAttack2, which adds 2 each time, and index 4 runs alone through
                    // ProcessAttack. i becomes 2, 4 and 6, and each wait holds until the count
                    // reaches i or the list length.
                    for (int i = 0; i < m_curProBattleEvent.m_listBatSmallEventInfo.Count;)
					{
                        if (i + 1 < m_curProBattleEvent.m_listBatSmallEventInfo.Count)
                        {
                            StartCoroutine(ProcessAttack2(m_curProBattleEvent.m_listBatSmallEventInfo[i], m_curProBattleEvent.m_listBatSmallEventInfo[i + 1]));
                        }
                        else
                        {
                            StartCoroutine(ProcessAttack(m_curProBattleEvent.m_listBatSmallEventInfo[i]));
                        }
                        i += 2;
                        // The list-length limit lets the final single attack end the wait. With 5
                        // events, i is 6 but the count stops at 5.
                        while (m_nMonsAtkOverCount < i && m_nMonsAtkOverCount < m_curProBattleEvent.m_listBatSmallEventInfo.Count)
                        {
                            yield return null;
                        }
					}
                    while (m_nMonsAtkOverCount < m_curProBattleEvent.m_listBatSmallEventInfo.Count)
					{
						yield return null;
					}
				}
				else
				{
                    // Normal attacks play one at a time. The loop waits until the count passes
                    // each index before starting the next attack.
                    for (int i = 0; i < m_curProBattleEvent.m_listBatSmallEventInfo.Count; ++i)
					{
                        StartCoroutine(ProcessAttack(m_curProBattleEvent.m_listBatSmallEventInfo[i]));
                        while (m_nMonsAtkOverCount <= i)
						{
							yield return null;
						}
					}
				}
                ProcessBossEvent();
				break;
			case GameDefine.BATTLE_EVENT_TYPE.BATTLE_EVENT_OPEN:
				// Opening a card first clears any effect poses still active, so the reveal starts
				// from rest.
				OnReStoreAll();//停止之前所有的发动效果 
				//展示发动的卡牌
				m_tempOpenAttacker = string.Empty;
				m_tempOpenCardObj = null;
				m_curSmallBattleEvent = null;
				// m_nOpenNum is zeroed before the reveal, so the wait below counts only this
				// event's opens.
				m_MonsterManager.m_nOpenNum = 0;
                coroutine = ProcessBattleEventOpen();
				while (coroutine.MoveNext())
				{
					yield return null;
				}
				// m_nOpenNum is raised by OnEventOpen and must drop back to 0 before the next
				// event can start.
				while (m_MonsterManager.m_nOpenNum > 0)
				{
					yield return null;
				}
                if (m_bIsHaveTeach)
                {
                    coroutine = Singleton<TeachManager>.Instance.ICheckTriggerBattleTeach();
                    while (coroutine.MoveNext())
                    {
                        yield return null;
                    }
                }
                break;
			case GameDefine.BATTLE_EVENT_TYPE.BATTLE_EVENT_BEFORE_ATK:
                // Pre-attack events play the pre-attack poses and add no effect or death handling.
                coroutine = ProcessBeforeAtkEvent();
				while (coroutine.MoveNext())
				{
					yield return null;
				}
				break;
			default:
			    // Normal events wait 0.5 s first, so they do not follow the previous event too
			    // closely.
			    if (m_curProBattleEvent.m_battleEventType == GameDefine.BATTLE_EVENT_TYPE.BATTLE_EVENT_NORMAL)
			    {
                    yield return new WaitForSeconds(0.5f);
			    }
                coroutine = ProcessBattleEventDefault();
				while (coroutine.MoveNext())
				{
					yield return null;
				}

				//怪兽死亡
				coroutine = m_MonsterManager.ProcessDead(m_curProBattleEvent);
				while (coroutine.MoveNext())
				{
					yield return null;
				}
				break;
		}
	}
	//开启魔法
	IEnumerator ProcessBattleEventOpen()
	{
        // Consumes the small events front to back. Each one plays its open animation, then applies
        // the monster and hand card updates it carries.
        while (m_curProBattleEvent.m_listBatSmallEventInfo.Count > 0)
		{
			IEnumerator coroutine = null;
			if (m_curSmallBattleEvent == null)
			{
                m_curSmallBattleEvent = m_curProBattleEvent.m_listBatSmallEventInfo[0];//从Dequeue到队列
                // The small event is removed from the list as it is consumed, so the outer loop
                // ends when the list is empty.
                m_curProBattleEvent.m_listBatSmallEventInfo.RemoveAt(0);
			}

			// OnEventOpen runs for every small event, including ones whose monster data later
			// triggers the FIGHT_POS_7 path.
			coroutine = m_MonsterManager.OnEventOpen(m_curSmallBattleEvent);
			while (coroutine.MoveNext())
			{
				yield return null;
			}			

			//吸收新卡牌
			if (m_curSmallBattleEvent.m_listBatMonCards != null && m_curSmallBattleEvent.m_listBatMonCards.Count > 0)
			{
                // Only the last monster card in the small event is checked for FIGHT_POS_7.
                CliBatMonCardData BCard = m_curSmallBattleEvent.m_listBatMonCards[m_curSmallBattleEvent.m_listBatMonCards.Count - 1];
				// A monster card at FIGHT_POS_7 hides its side's normal monsters and plays the
				// gain-return without sequencing (bIsOrdering false).
				if (BCard.m_nPosition == (int)BATTLE_FIGHT_POS.FIGHT_POS_7)
				{
					// The FIGHT_POS_7 card's owner decides which side's normal monsters are
					// hidden.
					int nType = (int)GameDefine.BATTLE_TEAM_TYPE.BATTLE_TYPE_INVALID;
					if (BCard.m_nUserID != BattleData.Instance.m_heroData.m_nNetId)
					{
						nType = (int)GameDefine.BATTLE_TEAM_TYPE.BATTLE_TYPE_OTHERHERO;
					}
					else
					{
						nType = (int)GameDefine.BATTLE_TEAM_TYPE.BATTLE_TYPE_SELF;
					}
					m_MonsterManager.ShowOrHide(nType , false, false);

				    coroutine = OnEffectGainReturn(false);
					while (coroutine.MoveNext())
					{
						yield return null;
					}
				}
			}

            // Hand card updates apply only to the hero's own cards. Enemy entries and cards not
            // found in the hand are skipped.
            for (int i = 0; i < m_curSmallBattleEvent.m_listBatHandCards.Count; ++i)
			{
                CliBatHandCardData cliBatHandCardData = m_curSmallBattleEvent.m_listBatHandCards[i];
				if(cliBatHandCardData == null)
				{
					continue;
				}
				if(cliBatHandCardData.m_nUserID != BattleData.Instance.m_heroData.m_nNetId)
				{
					continue;
				}
				BaseCard cBaseCard = m_cHero.GetCard(cliBatHandCardData);
				if(cBaseCard == null)
				{
					continue;
				}
                //开放手牌属性
				cBaseCard.UpdateCost(cliBatHandCardData.m_nCost);
				// Index 0 of UpdateAtkDef takes the attack value and index 1 the defence value,
				// matching m_nAtk and m_nDef.
				cBaseCard.UpdateAtkDef(0, cliBatHandCardData.m_nAtk);
				cBaseCard.UpdateAtkDef(1, cliBatHandCardData.m_nDef);
			}
            ProcessBossEvent();

            //发动完成后
            m_curSmallBattleEvent = null;
		}
        yield return null;
	}
    /// <summary>
    /// Consumes the current event's small events. Attackers at position 7 take the giant-monster
    /// path, and everyone else plays the pre-attack and effect animations. Every small event is
    /// then settled, the opened-card highlight is switched off, lifesteal plays and boss talk is
    /// shown.
    /// </summary>
    IEnumerator ProcessBattleEventDefault()
    {
        IEnumerator coroutine = null;
        m_curSmallBattleEvent = null;
        // bfPos and nUserID are filled for each small event by GetAttackerInfo from its attacker
        // string.
        BATTLE_FIGHT_POS bfPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
        MonsterObjData objMonData;
        while (m_curProBattleEvent.m_listBatSmallEventInfo.Count > 0)
		{
			if (m_curSmallBattleEvent == null)
			{
                m_curSmallBattleEvent = m_curProBattleEvent.m_listBatSmallEventInfo[0];
                m_curProBattleEvent.m_listBatSmallEventInfo.RemoveAt(0);
			}
            int nUserID = 0;
            m_MonsterManager.GetAttackerInfo(m_curSmallBattleEvent.m_strAttacker, ref bfPos, ref nUserID);
			if (bfPos != BATTLE_FIGHT_POS.FIGHT_POS_7)
			{
				//播放影响卡牌自身的效果
                coroutine = m_MonsterManager.ProcessPreAttackEffect(m_curProBattleEvent, m_curSmallBattleEvent);
				while (coroutine.MoveNext())
				{
					yield return null;
				}

                bool bIsPlayTriggerEffect = true;
                if (m_listTriggerMonRecord != null)
                {
                    objMonData = m_MonsterManager.GetMonsterObjData(bfPos, nUserID);
                    if (objMonData != null)
                    {
                        //触发怪兽特效
                        bIsPlayTriggerEffect = m_listTriggerMonRecord.Find(id => objMonData.m_cardMonDataVo.m_nMonsterId == id) == 0;
                        if (bIsPlayTriggerEffect)
                        {
                            m_listTriggerMonRecord.Add(objMonData.m_cardMonDataVo.m_nMonsterId);
                        }
                    }
                }

                coroutine = m_MonsterManager.ProcessEffect(m_curProBattleEvent, m_curSmallBattleEvent, bIsPlayTriggerEffect);
				while (coroutine.MoveNext())
				{
					yield return null;
				}
			}
			else
			{
				// Giant monsters at position 7 use their own process, given the big event's buff
				// id, and then their attribute changes are applied at once.
				coroutine = m_MonsterManager.OnGiantMonProcess(m_curSmallBattleEvent, m_curProBattleEvent.m_nBuffID);
				while (coroutine.MoveNext())
				{
					yield return null;
				}
				// Passing null makes the method use m_curSmallBattleEvent.
				OnAttChangeBySmallEvent(null);
			}

			//效果结算处理
            coroutine = ProcessSmallEvent();
			while (coroutine.MoveNext())
			{
				yield return null;
			}

			//关掉高光
			if (m_tempOpenAttacker != null 
                && m_tempOpenAttacker != string.Empty
                && m_tempOpenCardObj != null
                && m_curSmallBattleEvent.m_strAttacker == m_tempOpenAttacker)
			{
				m_tempOpenAttacker = string.Empty;
				m_tempOpenCardObj.GetComponent<BaseCard>().OnEnemyUseEffectFinish();
				m_tempOpenCardObj = null;
			}

			// Lifesteal plays after settlement, and after the opened-card highlight has been
			// switched off.
			coroutine = m_MonsterManager.OnSuckBlood(m_curSmallBattleEvent);
			while (coroutine.MoveNext())
			{
				yield return null;
			}
            ProcessBossEvent();
            //清除
            m_curSmallBattleEvent = null;
		}
    }
	//播放之前攻击
	IEnumerator ProcessBeforeAtkEvent()
	{
        // Reset first, so a leftover count from an earlier event cannot hold up the wait.
        m_nBeforeAtkCount = 0;
        if (m_curProBattleEvent == null)
		{
		    yield break;
		}
        // With no pre-attackers, every pose is restored.
        if (m_curProBattleEvent.m_listBeforeAtk == null || m_curProBattleEvent.m_listBeforeAtk.Count == 0)
		{
			m_MonsterManager.OnRestore();
		}
		else
		{
            for (int i = 0; i < m_curProBattleEvent.m_listBeforeAtk.Count; ++i)
			{
                int nFightID = m_curProBattleEvent.m_listBeforeAtk[i];
				// A fighter id not found on the board ends the whole pre-attack step there. Any
				// remaining pre-attackers in the list are not played.
				MonsterObjData objData = m_MonsterManager.GetMonsterObjData(nFightID);
				if(objData == null)
				{
					yield break;
				}
				if (objData.m_bfPos != m_lastAtkPos)
				{
				    m_MonsterManager.OnRestore(m_lastAtkPos);
					m_lastAtkPos = objData.m_bfPos;
				}
				// Incremented before OnPreAttack, so that a callback fired synchronously cannot
				// leave the counter negative.
				m_nBeforeAtkCount++;
				objData.m_objCardMon.OnPreAttack(BeforeAtkOver);
				// Each pre-attack is awaited before the next one starts, so the poses play one
				// after another.
				while (m_nBeforeAtkCount > 0)
				{
					yield return null;
				}
			}
		}
		yield return null;
            
	}
	private void BeforeAtkOver()
	{
	    // Callback handed to OnPreAttack. Each call ends one wait in ProcessBeforeAtkEvent.
	    m_nBeforeAtkCount--;
	}
    /// <summary>
    /// Plays two attacks at once: both sneak checks, then both hits, and it waits for the shared
    /// hit and attack-over flags. It adds 2 to the finished count, one for each small event.
    /// </summary>
    IEnumerator ProcessAttack2(CliBatSmallEventData smallEventData, CliBatSmallEventData smallEventData2)
    {
        // Both attacks share MonsterManager's hit and over flags, so the pair is treated as one
        // unit and ends with a single wait.
        m_MonsterManager.m_bIsAttackOver = false;
        IEnumerator coroutine = m_MonsterManager.OnCheckSneak2(smallEventData);
        while (coroutine.MoveNext())
        {
            yield return null;
        }
        coroutine = m_MonsterManager.OnCheckSneak2(smallEventData2);
        while (coroutine.MoveNext())
        {
            yield return null;
        }
        // The hit flag is cleared before both attacks start, so the first hit reported by either
        // attack ends the wait and applies both attribute changes.
        m_MonsterManager.m_bIsAttackShowHit = false;
        m_MonsterManager.OnEventAtack(smallEventData, true);//被击卡
        m_MonsterManager.OnEventAtack(smallEventData2, true);
        while (!m_MonsterManager.m_bIsAttackShowHit)
        {
            yield return null;
        }
        OnAttChangeBySmallEvent(smallEventData);
        OnAttChangeBySmallEvent(smallEventData2);

        while (!m_MonsterManager.m_bIsAttackOver)
        {
            yield return null;
        }

        if (m_bIsHaveTeach)
        {
            coroutine = Singleton<TeachManager>.Instance.ICheckTriggerBattleTeach();
            while (coroutine.MoveNext())
            {
                yield return null;
            }
        }

        coroutine = m_MonsterManager.OnSuckBlood(smallEventData, false);
        while (coroutine.MoveNext())
        {
            yield return null;
        }
        coroutine = m_MonsterManager.OnSuckBlood(smallEventData2, false);
        while (coroutine.MoveNext())
        {
            yield return null;
        }

        // A half-second pause comes before the count is raised, which also spaces the next pair
        // from this one.
        yield return new WaitForSeconds(0.5f);

        m_nMonsAtkOverCount++;
        m_nMonsAtkOverCount++;
    }
    //战斗攻击
    IEnumerator ProcessAttack(CliBatSmallEventData smallEventData)
    {
        m_MonsterManager.m_bIsAttackOver = false;
        IEnumerator coroutine = m_MonsterManager.OnCheckSneak3(smallEventData);
        while (coroutine.MoveNext())
        {
            yield return null;
        }
        // The hit flag is cleared just before the attack starts, so only this attack's hit can end
        // the wait.
        m_MonsterManager.m_bIsAttackShowHit = false;
        m_MonsterManager.OnEventAtack(smallEventData);//被击卡
        while (!m_MonsterManager.m_bIsAttackShowHit)
        {
            yield return null;
        }
        // Attributes change at the hit frame, before the attack animation ends, so numbers appear
        // as the hit lands.
        OnAttChangeBySmallEvent(smallEventData);
        
        while (!m_MonsterManager.m_bIsAttackOver)
        {
            yield return null;
        }

        if (m_bIsHaveTeach)
        {
            coroutine = Singleton<TeachManager>.Instance.ICheckTriggerBattleTeach();
            while (coroutine.MoveNext())
            {
                yield return null;
            }
        }

        coroutine = m_MonsterManager.OnSuckBlood(smallEventData, false);
        while (coroutine.MoveNext())
        {
            yield return null;
        }

        // After the attack, each side's monsters are shown again, unless that side has a giant
        // monster in battle.
        if (!BattleData.Instance.m_bIsHaveHeroGiantMonInBat)
        {
            m_MonsterManager.ShowOrHide((int)GameDefine.BATTLE_TEAM_TYPE.BATTLE_TYPE_SELF);
        }
        if (!BattleData.Instance.m_bIsHaveEnemyGiantMonInBat)
        {
            m_MonsterManager.ShowOrHide((int)GameDefine.BATTLE_TEAM_TYPE.BATTLE_TYPE_OTHERHERO);
        }        
        // A half-second pause comes before the count is raised, which also spaces successive
        // attacks in StartPlayBERecord.
        yield return new WaitForSeconds(0.5f);
        m_nMonsAtkOverCount++;
    }
    //卡牌效果处理
    IEnumerator ProcessSmallEvent()
    {
        // Cleared for every small event. Only the KILL_NOT_OPEN branch waits on it.
        m_bSmallEffectOver = false;
        IEnumerator coroutine = null;
        switch (m_curSmallBattleEvent.m_effectType)
		{
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_LOST_HP:
				OnAttChangeBySmallEvent();
				break;
			// Type 0 means a normal draw. Type 1, for gained cards, uses GainHandCard instead.
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_DRAW_CARD:
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_DRAW_CARD_X:
				coroutine = OnEffectGetCard(0);
			    while (coroutine.MoveNext())
			    {
			        yield return null;
			    }
				break;
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_GAIN_CARD:
                coroutine = OnEffectGetCard(1);
				while (coroutine.MoveNext())
				{
					yield return null;
				}
				break;
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_GAIN_ATTR:
				OnEffectGainAttr();
				break;
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_GAIN_RETURN:
		        coroutine = OnEffectGainReturn();
		        while (coroutine.MoveNext())
		        {
		            yield return null;
		        }
				break;
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_CARD_BACK:
                coroutine = OnEffectCardReturnStore();
				while (coroutine.MoveNext())
				{
					yield return null;
				}
				break;
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_CARD_EXILE:
				coroutine = OnEffectCardExile();
				while (coroutine.MoveNext())
				{
					yield return null;
				}
				break;
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_GAIN_DIE:
				OnEffectGainDie();
				break;
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_ADD_HP:
                OnAttChangeBySmallEvent();
				break;
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_LOST_CARD:
				coroutine = OnEffectLostCard();
				while (coroutine.MoveNext())
				{
					yield return null;
				}
				break;
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_KILL_NOT_OPEN:
				// Returns true at once when nothing was killed. Otherwise the wait ends when the
				// first kill raises BATTLE_EVENT_SMALL_EVENT_OVER.
				m_bSmallEffectOver = OnEffectKillNotOpen();
				while (!m_bSmallEffectOver)
				{
					yield return null;
				}
				break;
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_CHANGE_TO_ATTR:
				OnAttChangeBySmallEvent();
				break;
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_RELIVE:
				coroutine = m_MonsterManager.OnEffectRelive(m_curSmallBattleEvent);
				while (coroutine.MoveNext())
				{
					yield return null;
				}
				break;
			// DEAD_REMOVE does nothing at this point. The deaths of a default big event are
			// handled by ProcessDead after all its small events.
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_DEAD_REMOVE:
				break;
			// Summons and cards sent to battle are created by MonsterManager.OnEffectCall, which
			// is called without arguments.
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_CALL:
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_CARD_TO_BATTLE:
				m_MonsterManager.OnEffectCall();
				break;
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_DAMAGE_X:
				OnAttChangeBySmallEvent();
				break;
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_DISTORTION:
				coroutine = OnDistortion();
				while (coroutine.MoveNext())
				{
					yield return null;
				}
				break;
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_GAIN_BUFF:
				OnAttChangeBySmallEvent();
				break;
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_TEMPORARY:
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_FOREVER:
				coroutine = OnEffectUpdateMp();
				while (coroutine.MoveNext())
				{
					yield return null;
				}
				break;
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_CONTROL:
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_CONTROL_OVER:
				coroutine = OnEffectControlMon();
				while (coroutine.MoveNext())
				{
					yield return null;
				}
				break;
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_UPDATE_CARD_COST:
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_SET_CARD_COST:
				coroutine = OnHandCardCostUpdate();
				while (coroutine.MoveNext())
				{
					yield return null;
				}
				break;
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_DEVOUR:
				OnEffectDevour();
				break;
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_ADD_HAND_CARD_ATK_DEF:
				OnAddHandCardAtkDef();
				break;
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_FLY:
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_QUICK:
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_BLOOD:
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_MAGIC_IMM:
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_CRIT:
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_INVINCIBLE:
			case GameDefine.BATTLE_EFFECT_TYPE.EFFECT_SUCK_BLOOD:
			// The listed keyword effects, and any type not named in this switch, only apply
			// attribute changes.
			default:
				OnAttChangeBySmallEvent();
				break;
		}
	}

    //怪兽对白
    private void ProcessBossEvent()
    {
        if (m_curSmallBattleEvent == null)
        {
            return;
        }
        if(m_curSmallBattleEvent.m_bossEvents == null)
        {
            return;
        }
        if (m_curSmallBattleEvent.m_bossEvents.Count == 0)
        {
            return;
        }
        // Each boss event id expands to a list of talk lines from EV_WordInfo. Unknown ids are
        // logged and skipped.
        List<BatTalkData> talkList = new List<BatTalkData>();
        for (int i = 0; i < m_curSmallBattleEvent.m_bossEvents.Count; ++i)
        {
            int nEvId = m_curSmallBattleEvent.m_bossEvents[i];
            List<EV_WordInfo> evWordList = null;
            if (!EV_WordInfo.m_dicWordInfo.TryGetValue(nEvId, out evWordList))
            {
                Debug.LogError("not exist  " + nEvId);
                continue;
            }
            if(evWordList == null)
            {
                continue;
            }

            for (int j = 0; j < evWordList.Count; ++j)
            {
                EV_WordInfo evWord = evWordList[j];
                if (evWord == null)
                {
                    continue;
                }
                BatTalkData talkData;
                talkData.m_bIsSelf = evWord.m_bIsSelf;
                talkData.m_strTalk = evWord.strTalkTxt;
                // m_nGrid stays 0 for lines not tied to a monster.
                talkData.m_nGrid = 0;
                //1怪兽         5通知框
                if (evWord.m_nMonCardID != 0)
                {
                    // An empty frame name and "0" are both treated as having no frame.
                    if (string.IsNullOrEmpty(evWord.m_strFrameName) || evWord.m_strFrameName == string.Empty || evWord.m_strFrameName == "0")
                    {
                        talkData.m_strFrameName = "5";
                    }
                    else
                    {
                        talkData.m_strFrameName = "1";
                    }
                    // A line tied to a monster card is dropped when that monster is not on the
                    // chosen side's board.
                    MonsterObjData monObj = m_MonsterManager.GetMonsterObjData(evWord.m_bIsSelf, evWord.m_nMonCardID);
                    if (monObj != null)
                    {
                        // The monster's fight position is stored as the line's grid.
                        talkData.m_nGrid = (int)monObj.m_bfPos;
                    }
                    else
                    {
						continue;
					}
                }
                else
                {
                    if (string.IsNullOrEmpty(evWord.m_strFrameName) || evWord.m_strFrameName == string.Empty || evWord.m_strFrameName == "0")
                    {
                        talkData.m_strFrameName = "0";
                    }
                    else
                    {
                        talkData.m_strFrameName = "6";
                    }
                }
                talkList.Add(talkData);
            }
        }
        // The talk is sent even when every entry was skipped, so the UI can receive an empty list.
        EventManager.SendEvent(GameEvent.EventType.BATTLE_EVENT_BOSS_TALK, new object[1] { talkList });
    }


    /// <summary>
    /// Applies the attribute changes of every small event in a big event immediately, without
    /// animation.
    /// </summary>
    public void OnHit(CliBattleEventData curProBattleEvent)
    {
        if (curProBattleEvent == null)
        {
            return;
        }
        // Small events are neither removed from the list nor awaited here, unlike in the replay
        // coroutines.
        for (int i = 0; i < curProBattleEvent.m_listBatSmallEventInfo.Count; ++i)
        {
            CliBatSmallEventData smEvent = curProBattleEvent.m_listBatSmallEventInfo[i];
            if (smEvent == null)
            {
                continue;
            }
            OnAttChangeBySmallEvent(smEvent);
        }
    }
    /// <summary>
    /// Applies the changed cards of a small event (the current one when none is passed). Entries at
    /// FIGHT_POS_PLAYER update the hero's or enemy's HP and show the damage or healing number.
    /// Every other entry updates a monster's buffs and hit state.
    /// </summary>
    public void OnAttChangeBySmallEvent(CliBatSmallEventData _smallEvent = null)
    {
        CliBatSmallEventData smallEvent = _smallEvent;
        if (smallEvent == null)
        {
            smallEvent = m_curSmallBattleEvent;
        }
        if (smallEvent == null)
        {
            return;
        }
        for (int i = 0; i < smallEvent.m_listBatMonCards.Count; ++i)
        {
            CliBatMonCardData cBatCard = smallEvent.m_listBatMonCards[i];
            if (cBatCard.m_nPosition == (int)BATTLE_FIGHT_POS.FIGHT_POS_PLAYER)
            {
                if (cBatCard != null)
                {
                    //修改玩家和敌人血量
                    Vector3 vec = new Vector3();
                    // The card's user id picks the side. Hero entries update the hero's HP and
                    // show at the lower player position, and other entries update the enemy at the
                    // upper one.
                    if (cBatCard.m_nUserID == BattleData.Instance.m_heroData.m_nNetId)
                    {
                        m_nHitter = (int)GameDefine.BATTLE_SKILLTYPE.BAT_SKILL_TYPE_HERO;
                        BattleData.Instance.m_heroData.m_nCurHp = cBatCard.m_nHp;
                        vec = EffectManager.DOWN_PLAYER_EFFECT_POS;
                        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_HURT_PERFORMANCE, new object[] { (int)GameDefine.BATTLE_SKILLTYPE.BAT_SKILL_TYPE_HERO });
                    }
                    else
                    {
                        m_nHitter = (int)GameDefine.BATTLE_SKILLTYPE.BAT_SKILL_TYPE_ENEMY;
                        BattleData.Instance.m_enemyData.m_nCurHp = cBatCard.m_nHp;
                        vec = EffectManager.UP_PLAYER_EFFECT_POS;
                        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_HURT_PERFORMANCE, new object[] { (int)GameDefine.BATTLE_SKILLTYPE.BAT_SKILL_TYPE_ENEMY });
                    }
                    // Positive values are shown as healing and negative values as damage. Only
                    // damage plays a hurt sound, picked at random from 0 or 1, and schedules
                    // hiding the hurt effect.
                    if (cBatCard.m_nDamage > 0)
                    {
                        FightNumManager.Inatance.AddFightNum(cBatCard.m_nDamage, FightNumManager.NUM_TYPE.NUM_TYPE_CURE, vec);
                    }
                    if (cBatCard.m_nDamage < 0)
                    {
						// Random.Range with int bounds excludes the upper bound, so the result is
						// 0 or 1.
						int rand = UnityEngine.Random.Range(0, 2);
						if(m_nHitter == (int)GameDefine.BATTLE_SKILLTYPE.BAT_SKILL_TYPE_HERO)
						{
							// The sound name is the job number, then "_Hurt", then 0 or 1. For
							// example, job 2 can give "2_Hurt1".
							Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_heroData.m_nJob + "_Hurt" + rand);
						}
						else
						{
							Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_enemyData.m_nJob + "_Hurt" + rand);
						}
                        // Only damage numbers get a completion callback, which hides the hurt
                        // effect after a short delay. Healing numbers leave it as it is.
                        FightNumManager.Inatance.AddFightNum(cBatCard.m_nDamage, FightNumManager.NUM_TYPE.NUM_TYPE_DAMAGE, vec, 6, OnShowFightNumOver);
                    }
                    EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_REFRESHALLATT);
                }
            }
            else
            {
                // Monster entries update buffs when the monster is found, then always go through
                // MonsterManager.OnHit.
                MonsterObjData monObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)cBatCard.m_nPosition, cBatCard.m_nUserID, cBatCard.m_nFighterId);
                if (monObjData != null)
                {
                    monObjData.UpdateBuffList(cBatCard.m_listBuff);
                }
                m_MonsterManager.OnHit(cBatCard);
            }
        }
    }
    private void OnShowFightNumOver()
    {
        StartCoroutine(DelayHideHurtPerformance());
    }
    private IEnumerator DelayHideHurtPerformance()
    {
        // m_nHitter is read after the 0.3 s wait. A hit on the other side within that time changes
        // which side this call hides.
        yield return new WaitForSeconds(0.3f);
        if (m_nHitter == (int)GameDefine.BATTLE_SKILLTYPE.BAT_SKILL_TYPE_HERO)
        {
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_HIDE_HURT_PERFORMANCE, new object[] { (int)GameDefine.BATTLE_SKILLTYPE.BAT_SKILL_TYPE_HERO });
        }
        else
        {
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_HIDE_HURT_PERFORMANCE, new object[] { (int)GameDefine.BATTLE_SKILLTYPE.BAT_SKILL_TYPE_ENEMY });
        }
    }

	//奇异变化
    IEnumerator OnDistortion()
	{
        if (m_curSmallBattleEvent == null)
		{
		    yield break;
		}
		if(m_curSmallBattleEvent.m_listBatMonCards == null)
		{
			yield break;
		}
        if (m_curSmallBattleEvent.m_listBatMonCards.Count == 0)
		{
		    yield break;
		}
        for (int i = 0; i < m_curSmallBattleEvent.m_listBatMonCards.Count; ++i)
		{
            CliBatMonCardData cliBatMonCardData = m_curSmallBattleEvent.m_listBatMonCards[i];

			// 防御异常数据
			if(cliBatMonCardData!=null)
			{
				// The lookup uses only position and user id, so it finds whatever monster now
				// stands at that spot.
				MonsterObjData oldMonObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)cliBatMonCardData.m_nPosition, cliBatMonCardData.m_nUserID);
				if(oldMonObjData == null)
				{
					continue;
				}
				// If the fighter id or card id differs, the old object is killed and a new one is
				// created from the event data with OPEN_STATE_SHOW. Otherwise only stats and buffs
				// are refreshed.
				if (oldMonObjData.m_cardMonDataVo.m_nMonsterId != cliBatMonCardData.m_nFighterId || oldMonObjData.m_cardMonDataVo.m_nCardId != cliBatMonCardData.m_nCardId)
				{
					m_MonsterManager.KillMonObjData(oldMonObjData, GameEvent.EventType.None, false);
					m_MonsterManager.CreateMon(cliBatMonCardData, MONSTER_SHOW_STATE.OPEN_STATE_SHOW);
					EventManager.SendEvent(GameEvent.EventType.BATTLE_EVENT_CHECK_CARDCOST_CHANGE, 2);
				}
				else
				{
					oldMonObjData.m_objCardMon.OnUpdateAttr(cliBatMonCardData);
					oldMonObjData.UpdateBuffList(cliBatMonCardData.m_listBuff);
				}
			}
		}
		
	}
	
	//获得新卡牌
	//nType 0 发牌 1 回收
	IEnumerator OnEffectGetCard(int nType = 0)
	{

        List<CliBatHandCardData> handCards = m_curSmallBattleEvent.m_listBatHandCards;
        if (handCards == null)
		{
		    yield break;
		}
        if (handCards.Count == 0)
		{
		    yield break;
		}
        // Consumes the event's hand card list front to back, removing each entry as it is handled.
        while (handCards.Count > 0)
		{
			CliBatHandCardData handCard = null;
			
			if (handCard == null)
			{
                handCard = handCards[0];
                handCards.RemoveAt(0);
			}
			
			
			if (handCard.m_nUserID == BattleData.Instance.m_heroData.m_nNetId)
			{
                // A positive card id is a drawn card. An id of 0 or less means no card came, and
                // the entry's m_nDamage is subtracted from that side's HP instead.
                if (handCard.m_nCardId > 0)
				{
                    CardDataVo cardDV = new CardDataVo(handCard.m_nCardId);
					cardDV.m_nCardIndex = handCard.m_nCardIndex;
					cardDV.m_nCurCost = handCard.m_nCost;
                    // Negative attack or defence values are clamped to 0 before display.
                    cardDV.m_nCurAtk = (handCard.m_nAtk <= 0 ? 0 : handCard.m_nAtk);
                    cardDV.m_nCurDef = (handCard.m_nDef <= 0 ? 0 : handCard.m_nDef);
                    cardDV.m_bIsHeroCard = handCard.m_bIsHeroCard;
                    cardDV.m_listEquip = handCard.m_listEquip;
                    // A card index of 0 or less marks a card that was not actually received. It is
                    // still animated, with the failure flag set.
                    bool bIsSuc = handCard.m_nCardIndex <= 0 ? false : true;
					//收到玩家的发牌
					if (nType == 0)
					{
                        // Each hero draw waits for its card track animation before the next entry
                        // is handled.
                        m_cHero.AddNewHandCard(cardDV, 0, GameEvent.EventType.BATTLE_EVENT_CARD_TRACK_PLAY_OVER, bIsSuc);
						while (!m_cHero.m_bIsCardTrackPlayOver)
						{
							yield return null;
						}
                    }
                    else
                    {
                        m_cHero.GainHandCard(cardDV, 0, GameEvent.EventType.BATTLE_EVENT_CARD_TRACK_PLAY_OVER, bIsSuc);
                        while (!m_cHero.m_bIsCardTrackPlayOver)
                        {
                            yield return null;
                        }
                    }
				}
				else
				{
					BattleData.Instance.m_heroData.m_nCurHp -= handCard.m_nDamage;
                    EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_REFRESHALLATT);
                }
			}
			else
			{
                // Enemy draws only change the enemy card count. No card object is created for
                // them.
                if (handCard.m_nCardId > 0)
				{
                    bool bIsSuc = handCard.m_nCardIndex <= 0 ? false : true;              
                    if (bIsSuc)
                    {
                        // The enemy hand count is capped at 8. For example, 8 stays 8 and 5
                        // becomes 6.
                        BattleData.Instance.m_enemyData.m_nCardNum = BattleData.Instance.m_enemyData.m_nCardNum + 1 > BattleData.HAND_CARD_MAX ? BattleData.HAND_CARD_MAX : BattleData.Instance.m_enemyData.m_nCardNum + 1;
                        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_ENEMY_CARDNUM);
                    }
				}   
				else
				{
					BattleData.Instance.m_enemyData.m_nCurHp -= handCard.m_nDamage;
                    EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_REFRESHALLATT);
                }
            }
		}
	}
	
	//回收属性变更
	private void OnEffectGainAttr()
	{
		if(m_curSmallBattleEvent == null)
		{
			return;
		}
		
		List<CliBatMonCardData> batMonCards = m_curSmallBattleEvent.m_listBatMonCards;
		if(batMonCards == null)
		{
			return;
		}
		if(batMonCards.Count == 0)
		{
			return;
		}
		
		for(int i = 0; i < batMonCards.Count; ++i)
		{
			// For monster cards, m_nCurDef holds current HP, which is why the card's m_nHp is
			// copied into it. The hurt-target checks compare that value against m_nMaxHp.
			CliBatMonCardData hitBCard = batMonCards[i];
			MonsterObjData monObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)hitBCard.m_nPosition, hitBCard.m_nUserID, hitBCard.m_nFighterId);
			if (monObjData != null)
			{
                monObjData.m_cardMonDataVo.m_nCurDef = hitBCard.m_nHp;
                monObjData.m_cardMonDataVo.m_nMaxHp = hitBCard.m_nMaxHp;
                monObjData.m_objCardMon.OnGainAttr(hitBCard);
            }
		}
	}

	//排除
	IEnumerator OnEffectCardExile()
	{
        if (m_curSmallBattleEvent == null)
        {
		    yield break;
		}
        List<CliBatMonCardData> batMonCards = m_curSmallBattleEvent.m_listBatMonCards;
        if (batMonCards == null || batMonCards.Count == 0)
		{
		    yield break;
		}
		
		int nIndex = 0;
        // Each matching monster's recall is awaited one by one. Attribute changes for the whole
        // list are applied afterwards.
        while (nIndex >= 0 && nIndex < batMonCards.Count)
        {
            CliBatMonCardData hitBCard = batMonCards[nIndex];
			// Entries with a positive fighter id are not removed. Only entries with a fighter id
			// of 0 or less are processed here.
			if (hitBCard.m_nFighterId > 0)
			{
				nIndex++;
				continue;
			}
            MonsterObjData monObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)hitBCard.m_nPosition, hitBCard.m_nUserID, hitBCard.m_nFighterId);
			if(monObjData == null)
			{
				nIndex++;
				continue;
			}

            IEnumerator coroutine = m_MonsterManager.CallBackMonObjData(monObjData);
            while (coroutine.MoveNext())
            {
                yield return null;
            }
            nIndex++;
        }

        OnAttChangeBySmallEvent();
	}

	//收回
	IEnumerator OnEffectGainReturn(bool bIsOrdering = true)
	{
		if(m_curSmallBattleEvent == null)
		{
			yield break;
		}
		List<CliBatMonCardData> batMonCards = m_curSmallBattleEvent.m_listBatMonCards;
		List<CliBatHandCardData> batHandCards = m_curSmallBattleEvent.m_listBatHandCards;
        if (batMonCards == null || batHandCards == null)
		{
		    yield break;
		}
        if (batMonCards.Count == 0 || batHandCards.Count == 0)
		{
		    yield break;
		}

		int nIndex = 0;
        // Ordered mode recalls each monster and returns its card one pair at a time. Unordered
        // mode starts all recalls, then all returns, and waits only for the last one of each.
        if (bIsOrdering)
        {
            while (nIndex >= 0 && nIndex < batMonCards.Count && nIndex < batHandCards.Count)
            {
                CliBatMonCardData hitBCard = batMonCards[nIndex];
                if (hitBCard.m_nFighterId > 0)
                {
                    nIndex++;
                    continue;
                }
                MonsterObjData monObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)hitBCard.m_nPosition, hitBCard.m_nUserID, hitBCard.m_nFighterId);
                if (monObjData == null)
                {
                    nIndex++;
                    continue;
                }
                // Read before the recall, because CallBackMonObjData may change the monster's
                // position.
                int nFbPos = (int)monObjData.m_bfPos - 1;

                IEnumerator coroutine = m_MonsterManager.CallBackMonObjData(monObjData);
                while (coroutine.MoveNext())
                {
                    yield return null;
                }

			    // Monster and hand entries are paired by list index.
			    CliBatHandCardData handCard = batHandCards[nIndex];
                CardDataVo cardDV = new CardDataVo(handCard.m_nCardId);
                cardDV.m_nCardIndex = handCard.m_nCardIndex;
                cardDV.m_nCurCost = handCard.m_nCost;              
                cardDV.m_nCurAtk = (handCard.m_nAtk <= 0 ? 0 : handCard.m_nAtk);
                cardDV.m_nCurDef = (handCard.m_nDef <= 0 ? 0 : handCard.m_nDef);
                cardDV.m_bIsHeroCard = handCard.m_bIsHeroCard;
                cardDV.m_listEquip = handCard.m_listEquip;
                bool bIsSuc = handCard.m_nCardIndex <= 0 ? false : true;
                // Cleared before starting the animation. BATTLE_EVENT_CARD_GAIN_RETURN_OVER sets
                // it again.
                m_bIsGainReturnOver = false;
                if (handCard.m_nUserID == BattleData.Instance.m_heroData.m_nNetId)
                {

                    // The card's flight starts from the recalled monster's grid. For example,
                    // fight position 2 uses HERO_RETURN_HAND_TRANSFORM[1].
                    m_cHero.GainReturnHandCard(cardDV, MonsterObjData.HERO_RETURN_HAND_TRANSFORM[nFbPos], GameEvent.EventType.BATTLE_EVENT_CARD_GAIN_RETURN_OVER, bIsSuc);
				}
				else
				{

                    m_cPlayer.GainReturnHandCard(cardDV, MonsterObjData.ENEMY_RETURN_HAND_TRANSFORM[nFbPos], GameEvent.EventType.BATTLE_EVENT_CARD_GAIN_RETURN_OVER, bIsSuc);
				}
                while (!m_bIsGainReturnOver)
                {
                    yield return null;
                }
				
				// The enemy hand count rises only for a successful return, capped at
				// HAND_CARD_MAX.
				if (handCard.m_nUserID != BattleData.Instance.m_heroData.m_nNetId && bIsSuc)
				{
                    BattleData.Instance.m_enemyData.m_nCardNum = BattleData.Instance.m_enemyData.m_nCardNum + 1 > BattleData.HAND_CARD_MAX ? BattleData.HAND_CARD_MAX : BattleData.Instance.m_enemyData.m_nCardNum + 1;
                    EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_ENEMY_CARDNUM);
                }
		        nIndex++;
            }
        }
        else
        {
            // Pairs beyond the shorter list are ignored. For example, 3 monsters and 2 hand cards
            // give 2 pairs.
            int nCount = batMonCards.Count <= batHandCards.Count ? batMonCards.Count : batHandCards.Count;
            //先把怪兽全部收回，只等最后一个
            for (int i = 0; i < nCount; ++i)
            {
                CliBatMonCardData hitBCard = batMonCards[i];
                if (hitBCard.m_nFighterId > 0)
                {
                    continue;
                }
                MonsterObjData monObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)hitBCard.m_nPosition, hitBCard.m_nUserID, hitBCard.m_nFighterId);
                if (monObjData == null)
                {
                    continue;
                }
                // Only the last recall is awaited, so the others animate together.
                if (i == nCount - 1)
                {
                    IEnumerator coroutine = m_MonsterManager.CallBackMonObjData(monObjData);
                    while (coroutine.MoveNext())
                    {
                        yield return null;
                    }
                }
                else
                {
                    m_MonsterManager.OnCallBackToHand(monObjData);
                }
            }
            //再把手牌全部放回，只等最后一张
            for (int i = 0; i < nCount; ++i)
            {
                CliBatHandCardData handCard = batHandCards[i];
                CardDataVo cardDV = new CardDataVo(handCard.m_nCardId);
                cardDV.m_nCardIndex = handCard.m_nCardIndex;
                cardDV.m_nCurCost = handCard.m_nCost;
                cardDV.m_nCurAtk = (handCard.m_nAtk <= 0 ? 0 : handCard.m_nAtk);
                cardDV.m_nCurDef = (handCard.m_nDef <= 0 ? 0 : handCard.m_nDef);
                bool bIsSuc = handCard.m_nCardIndex <= 0 ? false : true;
                // Unordered mode takes the grid from the event's own position value rather than
                // from the monster object.
                int nFbPos = batMonCards[i].m_nPosition - 1;
                m_bIsGainReturnOver = false;
                if (handCard.m_nUserID == BattleData.Instance.m_heroData.m_nNetId)
                {
                    m_cHero.GainReturnHandCard(cardDV, MonsterObjData.HERO_RETURN_HAND_TRANSFORM[nFbPos], GameEvent.EventType.BATTLE_EVENT_CARD_GAIN_RETURN_OVER, bIsSuc);
                }
                else
                {
                    m_cPlayer.GainReturnHandCard(cardDV, MonsterObjData.ENEMY_RETURN_HAND_TRANSFORM[nFbPos], GameEvent.EventType.BATTLE_EVENT_CARD_GAIN_RETURN_OVER, bIsSuc);
                }
                if (i == nCount - 1)
                {
                    while (!m_bIsGainReturnOver)
                    {
                        yield return null;
                    }
                    if (handCard.m_nUserID != BattleData.Instance.m_heroData.m_nNetId)
                    {
                        BattleData.Instance.m_enemyData.m_nCardNum = BattleData.Instance.m_enemyData.m_nCardNum + 1 > BattleData.HAND_CARD_MAX ? BattleData.HAND_CARD_MAX : BattleData.Instance.m_enemyData.m_nCardNum + 1;
                        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_ENEMY_CARDNUM);
                    }
                }
            }
        }
		
		// Returned monsters may change hand card costs, so a cost recheck is requested.
		EventManager.SendEvent(GameEvent.EventType.BATTLE_EVENT_CHECK_CARDCOST_CHANGE, 3);//这里需要玩家怪兽收回卡需要检测一下手牌的卡牌是否变化

        OnAttChangeBySmallEvent();
		
	}
    private void OnBattleEventGainReturnOver(object[] args)
    {
        m_bIsGainReturnOver = true;
    }

	// 卡牌返回卡仓
	IEnumerator OnEffectCardReturnStore()
	{
		if(m_curSmallBattleEvent == null)
		{
			yield break;
		}
		
		List<CliBatMonCardData> batMonCards = m_curSmallBattleEvent.m_listBatMonCards;
		if(batMonCards == null)
		{
			yield break;
		}
		if(batMonCards.Count == 0)
		{
			yield break;
		}
		
        int nIndex = 0;
        while (nIndex >= 0 && nIndex < batMonCards.Count)
        {
            CliBatMonCardData hitBCard = batMonCards[nIndex];
			if (hitBCard.m_nFighterId > 0)
			{
				nIndex++;
				continue;
			}
			
			// 兼容一些处理，异常情况
            MonsterObjData monObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)hitBCard.m_nPosition, hitBCard.m_nUserID, hitBCard.m_nFighterId);
			if(monObjData == null)
			{
				nIndex++;
				continue;
			}
			// Read before the recall, as in OnEffectGainReturn.
			int nFbPos = (int)monObjData.m_bfPos - 1;
			
			
            IEnumerator coroutine = m_MonsterManager.CallBackMonObjData(monObjData);
            while (coroutine.MoveNext())
            {
                yield return null;
            }

            // The returning card is rebuilt from the card id alone. Completion is reported with
            // CARD_RETURN_STORE_OVER instead of the gain-return event.
            CardDataVo cardDV = new CardDataVo(monObjData.m_cardMonDataVo.m_nCardId);
            m_bIsCardReturnStoreOver = false;
            if (monObjData.m_nUserID == BattleData.Instance.m_heroData.m_nNetId)
			{
                m_cHero.GainReturnHandCard(cardDV, MonsterObjData.HERO_RETURN_HAND_TRANSFORM[nFbPos], GameEvent.EventType.BATTLE_EVENT_CARD_RETURN_STORE_OVER, true, false);
			}
			else
			{
                m_cPlayer.GainReturnHandCard(cardDV, MonsterObjData.ENEMY_RETURN_HAND_TRANSFORM[nFbPos], GameEvent.EventType.BATTLE_EVENT_CARD_RETURN_STORE_OVER, true, false);
			}
            while (!m_bIsCardReturnStoreOver)
            {
                yield return null;
            }

            nIndex++;
        }

		EventManager.SendEvent(GameEvent.EventType.BATTLE_EVENT_CHECK_CARDCOST_CHANGE, 3);

        OnAttChangeBySmallEvent();
	}
    //卡牌回仓结束
    private void OnBattleEventCardReturnStoreOver(object[] args)
    {
        m_bIsCardReturnStoreOver = true;
    }
    //自己或对方怪兽死亡
    private void OnEffectGainDie()
    {
        if(m_curSmallBattleEvent == null)
        {
            return;
        }
        List<CliBatMonCardData> batMonCards = m_curSmallBattleEvent.m_listBatMonCards;
        if(batMonCards == null)
        {
            return;
        }
        if (batMonCards.Count == 0)
        {
            return;
        }

        for (int i = 0; i < batMonCards.Count; ++i)
        {
            CliBatMonCardData hitBCard = batMonCards[i];
            MonsterObjData monObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)hitBCard.m_nPosition, hitBCard.m_nUserID, hitBCard.m_nFighterId);
            // Giant monsters are not killed by this effect.
            if (monObjData != null && !monObjData.m_bIsGiantMon)
            {
                m_MonsterManager.KillMonObjData(monObjData);
            }
            
        }
    }
	
	//失去手牌
	IEnumerator OnEffectLostCard()
	{
        if (m_curSmallBattleEvent == null)
		{
		    yield break;
		}
        if (m_curSmallBattleEvent.m_listRemoveHandCard == null)
		{
		    yield break;
		}
        if (m_curSmallBattleEvent.m_listRemoveHandCard.Count == 0)
		{
		    yield break;
		}

        BATTLE_FIGHT_POS bfPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
        int nUserID = 0;
        // The attacker decides whose hand loses cards. Hero cards animate out one by one, and an
        // enemy loss only lowers the count, never below 0.
        m_MonsterManager.GetAttackerInfo(m_curSmallBattleEvent.m_strAttacker, ref bfPos, ref nUserID);

        for (int i = 0; i < m_curSmallBattleEvent.m_listRemoveHandCard.Count; ++i)
        {
            int nCardIndex = m_curSmallBattleEvent.m_listRemoveHandCard[i];
            int nCardID = 0;
            if (nUserID == BattleData.Instance.m_heroData.m_nNetId)
            {
                nCardID = m_cHero.LostHandCard(nCardIndex, i, GameEvent.EventType.BATTLE_EVENT_CARD_TRACK_PLAY_OVER);
                // LostHandCard returns 0 or less when no card was found, and then there is no
                // animation to wait for.
                while (nCardID > 0 && !m_cHero.m_bIsCardTrackPlayOver)
                {
                    yield return null;
                }
            }
            else if (nUserID == BattleData.Instance.m_enemyData.m_nNetId)
            {
                if (m_curSmallBattleEvent.m_listBatMonCards != null)
                {
                    // Iterates backwards, because matched entries are removed from the list during
                    // the loop.
                    for (int j = m_curSmallBattleEvent.m_listBatMonCards.Count - 1; j >= 0; --j)
                    {
                        CliBatMonCardData BCard = m_curSmallBattleEvent.m_listBatMonCards[j];
                        MonsterObjData monObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)BCard.m_nPosition, BCard.m_nUserID, BCard.m_nFighterId);
                        // Every listed monster not yet on the board is created here, whatever its
                        // card id.
                        if (monObjData != null)
                        {
                            continue;
                        }
                        CardDataVo vo = new CardDataVo(BCard.m_nCardId);
                        m_MonsterManager.CreateMon(BCard, MONSTER_SHOW_STATE.OPEN_STATE_OPEN);
                        m_curSmallBattleEvent.m_listBatMonCards.RemoveAt(j);
                    }
                }
                BattleData.Instance.m_enemyData.m_nCardNum = BattleData.Instance.m_enemyData.m_nCardNum - 1 < 0 ? 0 : BattleData.Instance.m_enemyData.m_nCardNum - 1;
                EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_ENEMY_CARDNUM);
            }
            else
            {
                BattleData.Instance.m_enemyData.m_nCardNum = BattleData.Instance.m_enemyData.m_nCardNum - 1 < 0 ? 0 : BattleData.Instance.m_enemyData.m_nCardNum - 1;
                EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_ENEMY_CARDNUM);
            }
            // After each card, any listed monster still missing from the board whose card id
            // matches the one LostHandCard returned is created and removed from the list.
            if (m_curSmallBattleEvent.m_listBatMonCards != null)
            {
                for (int j = m_curSmallBattleEvent.m_listBatMonCards.Count - 1; j  >= 0; --j)
                {
                    CliBatMonCardData BCard = m_curSmallBattleEvent.m_listBatMonCards[j];
                    MonsterObjData monObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)BCard.m_nPosition, BCard.m_nUserID, BCard.m_nFighterId);
                    if (monObjData != null)
                    {
                        continue;
                    }
                    if (BCard.m_nCardId != nCardID)
                    {
                        continue;
                    }
                    m_MonsterManager.CreateMon(BCard, MONSTER_SHOW_STATE.OPEN_STATE_OPEN);
                    m_curSmallBattleEvent.m_listBatMonCards.RemoveAt(j);
                }
            }
        }
        //注意怪兽的顺序，怪兽要在的最后播放，否则会造成新怪兽先显示而手牌残留的现象
        if (m_curSmallBattleEvent.m_listBatMonCards != null)
        {
            // The remaining entries are monsters already on the board. They only get their stats
            // and buffs refreshed.
            for (int j = 0; j < m_curSmallBattleEvent.m_listBatMonCards.Count; ++j)
            {
                CliBatMonCardData BCard = m_curSmallBattleEvent.m_listBatMonCards[j];
                MonsterObjData monObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)BCard.m_nPosition, BCard.m_nUserID, BCard.m_nFighterId);
                if (monObjData == null)
                {
                    continue;
                }
                monObjData.m_objCardMon.OnUpdateAttr(BCard);
                monObjData.UpdateBuffList(BCard.m_listBuff);
            }
        }
	}
	
	//击杀未翻开的
	bool OnEffectKillNotOpen()
	{
        if (m_curSmallBattleEvent == null)
		{
		    return true;
		}
        if (m_curSmallBattleEvent.m_listBatMonCards == null)
		{
		    return true;
		}
        if (m_curSmallBattleEvent.m_listBatMonCards.Count == 0)
		{
		    return true;
		}
		
		// bSetSoundPlay records that the kill carrying the small-event-over event has been issued.
		// Every later kill in the list is made without an event.
		bool bOver = true;
		
		bool bSetSoundPlay = false;
		
        for (int i = 0; i < m_curSmallBattleEvent.m_listBatMonCards.Count; ++i)
		{
            CliBatMonCardData BCard = m_curSmallBattleEvent.m_listBatMonCards[i];
			MonsterObjData monObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)BCard.m_nPosition, BCard.m_nUserID, BCard.m_nFighterId);
			if(monObjData != null)
			{
				if(!bSetSoundPlay)
				{
					bSetSoundPlay = true;
					
					m_MonsterManager.KillMonObjData(monObjData, GameEvent.EventType.BATTLE_EVENT_SMALL_EVENT_OVER);
				}
				else
				{
					m_MonsterManager.KillMonObjData(monObjData);
				}
				
				bOver = false;
			}
        }
		return bOver;
	}
	
	//魔法值状态更新
	IEnumerator OnEffectUpdateMp()
	{
        if (m_curSmallBattleEvent == null)
		{
		    yield break;
		}
		
        if(m_curSmallBattleEvent.m_listBatMonCards == null || m_curSmallBattleEvent.m_listBatMonCards.Count == 0)
		{
		    yield break;
		}

        for (int i = 0; i < m_curSmallBattleEvent.m_listBatMonCards.Count; ++i)
		{
            CliBatMonCardData BCard = m_curSmallBattleEvent.m_listBatMonCards[i];
			if(BCard == null)
			{
				continue;
			}

            // Entries whose m_nCurMp is 0 are skipped and do not touch mana.
            if (BCard.m_nCurMp == 0)
			{
				continue;
			}

            // Each nonzero entry sets that side's mana to the new value and waits for the UI's
            // add-magic end event before the next entry.
            m_bIsUpdateMPOver = false;
            if (BCard.m_nUserID == BattleData.Instance.m_heroData.m_nNetId)
			{
                BattleData.Instance.m_heroData.m_nCurMana = BCard.m_nCurMp;
                EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_MP, new object[1] { (int)GameDefine.BATTLE_SKILLTYPE.BAT_SKILL_TYPE_HERO });
            }
			else
			{
                BattleData.Instance.m_enemyData.m_nCurMana = BCard.m_nCurMp;
                EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_MP, new object[1] { (int)GameDefine.BATTLE_SKILLTYPE.BAT_SKILL_TYPE_ENEMY });

            }
            while (!m_bIsUpdateMPOver)
            {
                yield return null;
            }
        }
	}
    void OnEffectUpdateMpOver(object[] args)
    {
        m_bIsUpdateMPOver = true; 
    }

	//控制怪兽
	IEnumerator OnEffectControlMon()
	{
        if (m_curSmallBattleEvent == null)
		{
		    yield break;
		}
		
        if (m_curSmallBattleEvent.m_listBatMonCards == null)
		{
		    yield break;
		}

        // A failed control effect changes nothing.
        if (!m_curSmallBattleEvent.m_bIsEffectSuc)
		{
		    yield break;
		}

        MonsterObjData monControlObjData = null;
		bool bIsControl = false;
        // Entry 0 is the monster being controlled. Later entries either take it over (same fighter
        // id) or refresh other monsters.
        for (int i = 0; i < m_curSmallBattleEvent.m_listBatMonCards.Count; ++i)
		{
            CliBatMonCardData monCardData = m_curSmallBattleEvent.m_listBatMonCards[i];
			if(monCardData == null)
			{
                // A null entry ends the effect at once, before the fallback below runs.
                yield break;
			}
			
			if (i == 0)
			{
				monControlObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)monCardData.m_nPosition, monCardData.m_nUserID, monCardData.m_nFighterId);
				if(monControlObjData == null)
				{
					yield break;
				}
			}
			else
			{
				if (monCardData.m_nFighterId == monControlObjData.m_cardMonDataVo.m_nMonsterId)
				{
					//复制属性
					bIsControl = true;
					monControlObjData.m_nUserID = monCardData.m_nUserID;
					monControlObjData.m_objCardMon.OnUpdateAttr(monCardData);
					monControlObjData.UpdateBuffList(monCardData.m_listBuff);
					// Ownership is recomputed from the new user id, and the monster's transform is
					// reset to the new 0-based position.
					monControlObjData.m_bIsBelongToHero = ((monCardData.m_nUserID == BattleData.Instance.m_heroData.m_nNetId) ? true : false);
					// The transform is reset to the new position - 1. For example, position 4
					// becomes grid index 3 on the new owner's side.
					monControlObjData.ReSetTransform(monCardData.m_nPosition - 1);

					// A 2 or 3 tells the cost check which side now owns the monster and its buffs.
					if (monControlObjData.m_bIsBelongToHero)
					{
						EventManager.SendEvent(GameEvent.EventType.BATTLE_EVENT_CHECK_CARDCOST_CHANGE, 2, monControlObjData.m_listBuffID);
					}
					else
					{
						EventManager.SendEvent(GameEvent.EventType.BATTLE_EVENT_CHECK_CARDCOST_CHANGE, 3, monControlObjData.m_listBuffID);
					}

                    // wait for monster re-init
                    m_bIsCardMonRestoreOver = false;
                    // The controlled monster restores with BATTLE_CARDMON_RESTORE_OVER, which
                    // OnCardMonOnRestoreOver turns into the flag awaited here.
                    monControlObjData.OnRestore(GameEvent.EventType.BATTLE_CARDMON_RESTORE_OVER);
                    while (!m_bIsCardMonRestoreOver)
                    {
                        yield return null;
                    }
				}
				else
				{
					MonsterObjData monTempObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)monCardData.m_nPosition, monCardData.m_nUserID, monCardData.m_nFighterId);
					if(monTempObjData != null && monTempObjData.m_objCardMon != null)
					{
						monTempObjData.m_objCardMon.OnUpdateAttr(monCardData);
						monTempObjData.UpdateBuffList(monCardData.m_listBuff);
					}
				}
			}
		}
		//怪兽返还卡仓
		if(!bIsControl && monControlObjData != null)
		{
			monControlObjData.OnDead(GameEvent.EventType.None, true);
		}
	}
    private void OnCardMonOnRestoreOver(object[] args)
    {
        m_bIsCardMonRestoreOver = true;
    }
	//处理手牌cost变化
	IEnumerator OnHandCardCostUpdate()
	{
        if (m_curSmallBattleEvent == null)
		{
		    yield break;
		}
        if (m_curSmallBattleEvent.m_listBatHandCards == null)
		{
		    yield break;
		}

        for (int i = 0; i < m_curSmallBattleEvent.m_listBatHandCards.Count; ++i)
		{
            CliBatHandCardData cliBatHandCardData = m_curSmallBattleEvent.m_listBatHandCards[i];
			if(cliBatHandCardData == null)
			{
				continue;
			}
			if(cliBatHandCardData.m_nUserID != BattleData.Instance.m_heroData.m_nNetId)
			{
				continue;
			}
			BaseCard cBaseCard = m_cHero.GetCard(cliBatHandCardData);
			if(cBaseCard == null)
			{
				continue;
			}
            //开放手牌属性
			cBaseCard.UpdateCost(cliBatHandCardData.m_nCost, false);
		}
		
	}
	
	//怪兽吞噬
	private void OnEffectDevour()
	{
        if (m_curSmallBattleEvent == null)
		{
		    return;
		}
        if (m_curSmallBattleEvent.m_listBatMonCards == null)
		{
		    return;
		}

        for (int i = 0; i < m_curSmallBattleEvent.m_listBatMonCards.Count; ++i)
		{
            CliBatMonCardData monCardData = m_curSmallBattleEvent.m_listBatMonCards[i];
			MonsterObjData monObjData = m_MonsterManager.GetMonsterObjData((BATTLE_FIGHT_POS)monCardData.m_nPosition, monCardData.m_nUserID, monCardData.m_nFighterId);
			if(monObjData == null)
			{
				continue;
			}
			
			// A fighter id of 0 or less marks the eaten monster, which is killed. A positive id
			// marks a survivor, whose stats and buffs are updated.
			if (monCardData.m_nFighterId <= 0)
			{
				// 死亡
				m_MonsterManager.KillMonObjData(monObjData, GameEvent.EventType.None, false);
				EventManager.SendEvent(GameEvent.EventType.BATTLE_EVENT_CHECK_CARDCOST_CHANGE, 3);//这里增加一个玩家怪兽被吞噬之后的检测
			}
			else
			{
				//更新怪兽属性
				monObjData.m_objCardMon.OnUpdateAttr(monCardData);
				monObjData.UpdateBuffList(monCardData.m_listBuff);
			}
		}
	}

	//手牌攻击防御值变化（连携）
	private void OnAddHandCardAtkDef()
	{
        if (m_curSmallBattleEvent == null)
		{
		    return;
		}
        if (m_curSmallBattleEvent.m_listBatMonCards == null)
		{
		    return;
		}

        // Applies cost, attack and defence to the matching hero hand cards, as the open path does.
        for (int i = 0; i < m_curSmallBattleEvent.m_listBatHandCards.Count; ++i)
		{
            CliBatHandCardData cliBatHandCardData = m_curSmallBattleEvent.m_listBatHandCards[i];
			if(cliBatHandCardData == null)
			{
				continue;
			}
			if(cliBatHandCardData.m_nUserID != BattleData.Instance.m_heroData.m_nNetId)
			{
				continue;
			}
			BaseCard cBaseCard = m_cHero.GetCard(cliBatHandCardData);
			if(cBaseCard == null)
			{
				continue;
			}
            //开放手牌属性
			cBaseCard.UpdateCost(cliBatHandCardData.m_nCost);
			cBaseCard.UpdateAtkDef(0, cliBatHandCardData.m_nAtk);
			cBaseCard.UpdateAtkDef(1, cliBatHandCardData.m_nDef);
		}
	}


	#region 战斗怪兽格子闪动
    /// <summary>
    /// 判定是否需要格子闪烁
    /// </summary>
    private bool IsNeedGridBling(CliBattleEventData curProBattleEvent, CliBatSmallEventData curSmallBattleEvent)
    {
        //战斗中
        if (m_curProBattleEvent.m_battleEventType == GameDefine.BATTLE_EVENT_TYPE.BATTLE_EVENT_ATTACK
            || m_curProBattleEvent.m_battleEventType == GameDefine.BATTLE_EVENT_TYPE.BATTLE_EVENT_OPEN
            || m_curProBattleEvent.m_battleEventType == GameDefine.BATTLE_EVENT_TYPE.BATTLE_EVENT_BEFORE_ATK)
        {
            // Attack, open and pre-attack events always flash. Other events flash only when
            // MonsterManager reports that the small event can pre-attack.
            return true;
        }
        //预备攻击
        BATTLE_FIGHT_POS atkFbPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
        int nUserID = 0;
        return m_MonsterManager.IsCanPreAttack(curProBattleEvent, curSmallBattleEvent, ref atkFbPos, ref nUserID);
    }

    //格子闪光
    public bool PlayGridBlingBling()
    {
        if (m_curProBattleEvent == null)
        {
            return true;
        }
        BATTLE_FIGHT_POS atkFbPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
        int nUserID = 0;
        CliBatSmallEventData smallEvent = null;
        if (m_curProBattleEvent.m_battleEventType == GameDefine.BATTLE_EVENT_TYPE.BATTLE_EVENT_BEFORE_ATK)
        {
            if (m_curProBattleEvent.m_listBeforeAtk == null || m_curProBattleEvent.m_listBeforeAtk.Count == 0)
            {
                return true;
            }
            // Pre-attack events flash the first pre-attacker's grid. If that monster is not on the
            // board, atkFbPos stays FIGHT_POS_PLAYER and the range check below decides.
            MonsterObjData monObj = m_MonsterManager.GetMonsterObjData(m_curProBattleEvent.m_listBeforeAtk[0]);
            if (monObj != null)
            {
                atkFbPos = monObj.m_bfPos;
            }
        }
        else
        {
            if (m_curProBattleEvent.m_listBatSmallEventInfo == null || m_curProBattleEvent.m_listBatSmallEventInfo.Count == 0)
            {
                return true;
            }
            smallEvent = m_curProBattleEvent.m_listBatSmallEventInfo[0];
            m_MonsterManager.GetAttackerInfo(smallEvent.m_strAttacker, ref atkFbPos, ref nUserID);
        }
        if (!IsNeedGridBling(m_curProBattleEvent, smallEvent))
        {
            return true;
        }
        // Fight positions are 1-based. For example, FIGHT_POS 3 flashes grid index 2.
        int nFlashIndex = (int)atkFbPos - 1;
        // Positions outside 1..FLASH_GRID_NUM, and grids that already flashed in this replay,
        // return true without any flash.
        if ((int)atkFbPos < 1 || (int)atkFbPos > FLASH_GRID_NUM || nFlashIndex >= m_bGridIsFlash.Length || m_bGridIsFlash[nFlashIndex])
        {
            return true;
        }
        Transform upTrans = m_gridFlashSkeAniUp.gameObject.transform;
        upTrans.position = UP_FLASH_GRID_BLING_TRANSFORM[nFlashIndex].m_VecPos;
        upTrans.rotation = UP_FLASH_GRID_BLING_TRANSFORM[nFlashIndex].m_QuatRot;
        upTrans.localScale = UP_FLASH_GRID_BLING_TRANSFORM[nFlashIndex].m_VecScale;
        m_gridFlashSkeAniUp.state.SetAnimation(0, "flashtishi01", false);
        m_gridFlashSkeAniUp.gameObject.SetActive(true);

        Transform downTrans = m_gridFlashSkeAniDown.gameObject.transform;
        downTrans.position = DOWN_FLASH_GRID_BLING_TRANSFORM[nFlashIndex].m_VecPos;
        downTrans.rotation = DOWN_FLASH_GRID_BLING_TRANSFORM[nFlashIndex].m_QuatRot;
        downTrans.localScale = DOWN_FLASH_GRID_BLING_TRANSFORM[nFlashIndex].m_VecScale;
        m_gridFlashSkeAniDown.state.SetAnimation(0, "flashtishi01", false);
        m_gridFlashSkeAniDown.gameObject.SetActive(true);

        // The grid is marked as flashed, so later events from it in the same replay play without
        // waiting.
        m_bGridIsFlash[nFlashIndex] = true;
        // False tells PlayBattleEventRecord to wait until GridFlashOver sets the latch.
        return false;
    }

    /// <summary>
    /// 格子闪光播放结束
    /// </summary>
    private void GridFlashOver()
    {
        m_bGridFlashOver = true;
    }
	#endregion


    //战斗结束处理,请求客户端战斗结束
    private IEnumerator ProcessBattleEnd(int nResult)
    {
        if (m_bIsHaveTeach)
        {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA, new object[2] { TeachManager.BATTLE_STATE_TYPE.BATTLE_END, nResult });
            IEnumerator coroutineBat = Singleton<TeachManager>.Instance.ICheckTriggerBattleTeach();
            while(coroutineBat.MoveNext())
            {
                yield return null;
            }
        }
        // Cleared because the flag is static and would otherwise carry over into the next battle.
        m_bIsHaveTeach = false;
        // The UI receives m_nBattleResult, which equals nResult on both paths that start this
        // coroutine.
        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_BATTLE_END, new object[1] { m_nBattleResult });
    }  
    //schedule 通知根据战斗胜利和失败的结果做事件
    private void OnBattleEndHandle(object[] args)
    {
        m_bIsBattleEnd = true;//战斗已经结束
        // With a non-empty event queue the end is deferred, and PlayBattleEventRecord starts
        // ProcessBattleEnd after the last event.
        m_nBattleResult = args.Length > 0 ? (int)args[0] : 0;
        //防止卡住问题：如果战斗已经结束但是还有战斗事件没有播放完，先播放完才请求战斗结束
		if(BattleData.Instance.m_queBattleEventShow == null || BattleData.Instance.m_queBattleEventShow.Count == 0)
		{
            StartCoroutine(ProcessBattleEnd(m_nBattleResult));
        }
    }
    //战斗结束界面关闭处理
    private void OnBattleUIEndHandle(object[] args)
    {
        // Teardown order: battle UI, effects, tutorial data (reset with -1, -1), music, then the
        // change back to the main scene.
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutBattleMainUI);
        EffectManager.Inatance.CleanAll();
        Singleton<TeachManager>.Instance.SetBattleTeachData(-1, -1);
        Singleton<SoundManager>.Instance.StopBGM();
        Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN);
        // Clears the battle flag in the global delay table after the scene change is requested.
        Globals.Instance.m_dicTypeDelay[(int)GameDefine.TYPE_DELAY.BATTLE] = false;
    }

    //战斗格子换边
    private void OnBattleGridSideChange(object[] args)// 对战中发生格子换边
    {
        if (args == null || args.Length < 2)
        {
            return;
        }
        GRID_INDEX gridIndex = (GRID_INDEX)args[0];
        int nSel = (int)args[1];
        //选择后判断
        MonsterObjData monObjData = m_MonsterManager.GetMonData(gridIndex);
        if(monObjData == null)
        {
            return;
        }
        //换边，不能换时直接Restore返回
        GRID_INDEX gridMove = GRID_INDEX.GRID_NONE;
        int nSide = 0;
        bool bIsRightTurn = m_MonsterManager.CheckSide(BattleData.Instance.m_battleInfo, gridIndex, nSel, ref gridMove, ref nSide);
        if (!bIsRightTurn)
        {
            Singleton<SoundManager>.Instance.PlaySFX("CardRestore");
            monObjData.OnRestore();
			return;
        }
        else
        {
            Singleton<SoundManager>.Instance.PlaySFX("CardMove");
        }
        if (monObjData.m_objCardMon != null)
        {
            monObjData.m_objCardMon.PushMove(gridMove);
        }
        if (monObjData.m_objCardMonBack != null)
        {
            monObjData.m_objCardMonBack.PushMove(gridMove);
        }
    }

    //魔法开启卡展示
    private void OnBattleEventOpenSkillCard(object[] args)
    {
        // Creates a new card object for the skill being used. args are the card id, the event type
        // passed to OnUse, and optionally whether the user is the enemy, which defaults to true.
        GameObject loadObj = Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/Card/BaseCard"), new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, 0f, 0f)) as GameObject;
        loadObj.transform.localScale = new Vector3(-1, -1, -1);
        int nCardID = (int)args[0];
        GameEvent.EventType nType = (GameEvent.EventType)((int)args[1]);
        bool bIsEnemy = true;
        if (args.Length >= 3)
        {
            bIsEnemy = (bool)args[2];
        }
        CardDataVo vo = new CardDataVo(nCardID);
        loadObj.SetActive(true);
        loadObj.GetComponent<BaseCard>().SetCardData(vo);
        loadObj.GetComponent<BaseCard>().SetRQOffset(1);
        loadObj.GetComponent<BaseCard>().ChangeSelState(BaseCard.CARD_SEL_STATE.NONE);
        loadObj.GetComponent<BaseCard>().OnUse(nType, bIsEnemy);
        // Only the hero's own cards are kept for the later highlight switch-off, and only while a
        // small event is current.
        if (!bIsEnemy && m_curSmallBattleEvent != null)
        {
            m_tempOpenAttacker = m_curSmallBattleEvent.m_strAttacker;
            m_tempOpenCardObj = loadObj;
        }
    }
    //发动小结束
    private void OnBattleEventSmallEventOver(object[] args)
    {
        m_bSmallEffectOver = true ;
    }

    //黑屏
    private void OnUpdateDark(object[] args)
    {
        if (args == null || args.Length < 1)
        {
            return;
        }
        int nIndex = (int)args[0];
        if (nIndex == (int)GameDefine.HEROCARTON_TYPE.HT_OPEN)
        {
            m_objDarkLayer.SetActive(true);
        }
        else
        {
            m_objDarkLayer.SetActive(false);
        }
    }
    //战斗格子是否已满
    private bool IsBatGridFull()
    {
        // Full means grids 1 to 6 are all occupied, or grid 7 holds a monster. For example, five
        // monsters plus one on grid 7 counts as full.
        bool bFull = true;
        for (GRID_INDEX gridIndex = GRID_INDEX.GRID_1; gridIndex <= GRID_INDEX.GRID_6; ++gridIndex)
        {
            if(m_MonsterManager.GetMonData(gridIndex) == null)
            {
                bFull = false;
                break;
            }
        }
        if (m_MonsterManager.GetMonData(GRID_INDEX.GRID_7) != null)
        {
            bFull = true;
        }
        return bFull;
    }
    //刷新手牌状态
    private void OnUpdateHandsCardState(object[] args)
    {
        // Pushes the current full-board state to the hand without the UI update that other callers
        // add.
        m_cHero.UpdateHandsCardState(IsBatGridFull());
    }

    /// <summary>
    /// 获取特定格子的MonsterObjData
    /// </summary>
    public MonsterObjData GetBattleMonsterByGrid(GRID_INDEX gridIndex, bool bIsHeroSelf = true)
    {
        //引导
        MonsterObjData monsterObjData = null;
        // Returns null before Start has created the manager.
        if(m_MonsterManager == null)
        {
            return monsterObjData;
        }
        monsterObjData = m_MonsterManager.GetMonData(gridIndex, bIsHeroSelf);
        return monsterObjData;
    }
    /// <summary>
    /// 获取特定ID的CardMonster
    /// </summary>
    public CardMonster GetBattleMonsterByID(int nID, bool bIsHeroSelf = true)
    {
        //引导
        CardMonster monsterObjData = null;
        // Returns null before Start, or when no monster with that id is on the chosen side.
        if (m_MonsterManager == null)
        {
            return monsterObjData;
        }
        MonsterObjData myMonster = m_MonsterManager.GetMonsterObjData(bIsHeroSelf, nID);
        if (myMonster == null)
        {
            return monsterObjData;
        }
        monsterObjData = myMonster.m_objCardMon;
        return monsterObjData;
    }

    public BaseCard GetHandCardByID(int nID, bool bIsMustCanUse = false)//引导
    {
        BaseCard cardObjData = null;
        if(m_cHero == null)
        {
            return cardObjData;
        }
        // Returns null before Start has created the hero.
        cardObjData = m_cHero.GetCard(nID, bIsMustCanUse);
        return cardObjData;
    }
    // 设置帧数
	private void SetGameRate(bool bIsFight)
    {
        // True selects m_gameRate, and false restores the default rate.
        if (bIsFight)
        {
            Globals.Instance.SetGameRate(m_gameRate);
        }
        else
        {
            Globals.Instance.SetGameRate(GameDefine.GameRate.Default);
        }
    }

    /// <summary>
    /// args[1] shows or hides the tutorial grid marker, and args[2] is a 1-based grid position
    /// given as a string. A parse failure sets nIdx to 0, and index -1 then throws.
    /// </summary>
    private void OnTeachChangeSomeDisplay(object[] args)
    {
        bool bIsShow = (bool)args[1];
        // The tutorial marker reuses the flash prefab and loops flashtishi01 at the chosen grid's
        // lower flash position.
        if (m_gridSkeAniForTeach == null)
        {
            GameObject gridObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/Effect/DiTuDiKuangBling");
            GameObject gridObj2 = Instantiate(gridObj, new Vector3(0f, 0f, -1f), new Quaternion(0f, 0f, 0f, 0f)) as GameObject;
            m_gridSkeAniForTeach = gridObj2.GetComponent<SkeletonAnimation>();
            m_gridSkeAniForTeach.SetRenderQueue(2001);
            m_gridSkeAniForTeach.gameObject.SetActive(false);
        }
        if (bIsShow)
        {
            int nIdx = 1; // 默认先展示第一个位置
            int.TryParse((string)args[2], out nIdx);
            m_gridSkeAniForTeach.gameObject.transform.position = DOWN_FLASH_GRID_BLING_TRANSFORM[nIdx - 1].m_VecPos;
            m_gridSkeAniForTeach.gameObject.transform.rotation = DOWN_FLASH_GRID_BLING_TRANSFORM[nIdx - 1].m_QuatRot;
            m_gridSkeAniForTeach.gameObject.transform.localScale = DOWN_FLASH_GRID_BLING_TRANSFORM[nIdx - 1].m_VecScale;
            m_gridSkeAniForTeach.state.SetAnimation(0, "flashtishi01", true);
            m_gridSkeAniForTeach.gameObject.SetActive(true);
        }
        else
        {
            m_gridSkeAniForTeach.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Resets every monster's pose and moves each card back to its original position.
    /// </summary>
    public void OnReStoreAll()
    {
        // Restores every pose first, then moves each monster card back to its original position.
        m_MonsterManager.OnRestore();
        if (m_MonsterManager.m_listObjMon != null && m_MonsterManager.m_listObjMon.Count > 0)
        {
            for (int i = 0; i < m_MonsterManager.m_listObjMon.Count; ++i)
            {
                m_MonsterManager.m_listObjMon[i].m_objCardMon.BackToOriginPos();
            }
        }
    }
}
