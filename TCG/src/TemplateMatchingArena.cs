/*
 * Arena matching panel that shows the arena level art chosen by the player's win count, one loss
 * marker per recorded failure and the win count. It also has an action button whose label and
 * click depend on a type code of 2 or 3. OnSafeAwake caches the child widgets, wires the clicks,
 * runs Init to fill the counts and register two events, and only then loads the button texts.
 * OnSafeStart caches the arena layout's Animator, which both the type-3 click and the reward event
 * drive. OnSafeDestroy removes the handlers that Init added.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TemplateMatchingArena : TemplateBase
{
    // Arena Texture
    const string ARENA_LEVEL_PATH = "ArenaIcon/";
    /// <summary>
    /// Loaded once in OnSafeAwake and instantiated anew each time the reward event fires.
    /// </summary>
    const string ARENA_REWARD_PATH = "Prefab/UI/TemplateUI/ArenaUI/TemplateArenaDrawUI";
    /// <summary>
    /// NUM sizes m_turFlower, and each index builds a child name, Flower0 or Flower1.
    /// </summary>
    public enum Flower
    {
        LEFT = 0,
        RIGHT,
        NUM
    };

    /// <summary>
    /// Set by SetMatchingAtt. ShowBtnLab and OnClickType act only on 2 and 3; any other value
    /// leaves the label as it was and makes the button do nothing.
    /// </summary>
    int m_nType;

    UITexture m_turLevel;
    UITexture m_turLevelCircle;
    UITexture[] m_turFlower = new UITexture[(int)Flower.NUM];
    /// <summary>
    /// Three loss markers. A slot stays null when its FailBg or Lose child is not found.
    /// </summary>
    UISprite[] m_sprFail = new UISprite[3];
    UILabel m_labWinNum;

    GameObject m_btnStart;
    GameObject m_obj;
    GameObject m_rewardpath;
    
    string START = string.Empty;
    string REWARD = string.Empty;

    ArenaLevelInfo m_arenaLevelInfo;
    Animator m_aniLayoutArena;
    
    UILabel m_btnLab;           // 버튼 레이블

    public TemplateMatchingArena()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;

        m_turLevel = MGUtility.GetCompt<UITexture>(m_obj, "LevelPanel/LevelTexture");
        m_turLevelCircle = MGUtility.GetCompt<UITexture>(m_obj, "LevelPanel/LevelTexture/Fram");
        m_rewardpath = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(ARENA_REWARD_PATH);
        for (int i = 0; i < (int)Flower.NUM; ++i)
        {
            m_turFlower[i] = MGUtility.GetCompt<UITexture>(m_obj, "LevelTexture2/Flower" + i.ToString());
        }

        m_btnStart = MGUtility.GetObj(m_obj, "OKBtn");

        // Every marker that is found starts hidden, and Init and SetMatchingAtt turn them on from
        // the failure count.
        for (int i = 0; i < 3; ++i)
        {
            UISprite spr = MGUtility.GetCompt<UISprite>(m_obj, "FailBg" + i.ToString());
            if (spr == null)
                continue;
            m_sprFail[i] = MGUtility.GetCompt<UISprite>(spr.gameObject, "Lose");
            if (m_sprFail[i] == null)
                continue;

            m_sprFail[i].gameObject.SetActive(false);
        }

        m_labWinNum = MGUtility.GetCompt<UILabel>(m_obj, "WinBg/WinLab/WinNum");
        m_btnLab = MGUtility.GetCompt<UILabel>(m_obj, "OKBtn/BeginLab");

        UIEventListener.Get(m_btnStart).onClick = OnClickStart;
        UIEventListener.Get(m_turLevel.gameObject).onClick = OnClickGetReward;

        // Init reads m_sprFail, m_labWinNum and the level textures, so it has to follow the
        // lookups above.
        Init();

        START = MessageManager.Instance.GetMessageInfo(403);
        REWARD = MessageManager.Instance.GetMessageInfo(406);
        MGUtility.GetCompt<UILabel>(m_obj, "FailLab").text = MessageManager.Instance.GetMessageInfo(400);
    }

    protected override void OnSafeStart()
    {
        // 아레나 UI 에니메이션 가져오기
        m_aniLayoutArena = Singleton<UIManager>.Instance.FindUI<LayoutArenaUI>().gameObject.GetComponent<Animator>();
        MGUtility.GetCompt<UILabel>(m_obj, "TitleSprite/Label").text = MessageManager.Instance.GetMessageInfo(2418);
    }

    void Init()
    {
        // Shows the first m_nFail markers, at most three. With 2 failures, indices 0 and 1 are
        // shown and index 2 keeps its current state.
        for (int i = 0; i < 3; ++i)
        {
            if (i < Globals.Instance.m_arenaData.m_nFail)
            {
                m_sprFail[i].gameObject.SetActive(true);
            }
        }
        
		m_labWinNum.text = Globals.Instance.m_arenaData.m_nWin.ToString();
        EventManager.RegisterEvent(GameEvent.EventType.NETWORK_INTO_BATTLE_ROOM_OK, OnShowMatching);
        EventManager.RegisterEvent(GameEvent.EventType.UI_SHOW_ARENA_REWARD, OnShowArenaReward);
        LevelUp();
    }

    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.NETWORK_INTO_BATTLE_ROOM_OK, OnShowMatching);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_SHOW_ARENA_REWARD, OnShowArenaReward);
    }

    /// <summary>
    /// Stores the type for later clicks, reapplies the loss markers from the current failure count
    /// and updates the button text.
    /// </summary>
    public void SetMatchingAtt(int nType)
    {
        m_nType = nType;
        for (int i = 0; i < 3; ++i)
        {
            if (i < Globals.Instance.m_arenaData.m_nFail)
            {
                m_sprFail[i].gameObject.SetActive(true);
            }
        }

        ShowBtnLab(m_nType);

    }

    //=======================================================
    // 타입에 맞는 레이블 출력
    // 2 : 바로시작
    // 3 : 보상받기
    // Param
    //   - nType : 레이블 타입
    //=======================================================
    void ShowBtnLab(int nType)
    {
        switch (nType)
        {
            case 2:      // 시작
                m_btnLab.text = START;
                break;
            case 3:      // 보상받기
                m_btnLab.text = REWARD;
                break;
            default:
                break; 
        }
    }

    /// <summary>
    /// Picks the level config row whose nID equals the current win count, so 4 wins selects the row
    /// with nID 4. It then loads that row's textures from paths prefixed with ArenaIcon/.
    /// </summary>
    void LevelUp()
    {
        List<ArenaLevelInfo> listArenaLevelInfo = StaticData.GetDataList<ArenaLevelInfo>(StaticData.DataType.DT_ArenaLevel_Config);

        m_arenaLevelInfo = listArenaLevelInfo.Find((_levelInfo) => 
        {
            return _levelInfo.nID == Globals.Instance.m_arenaData.m_nWin;
        });

        // Both flower slots load the same strFlowerTex.
        for (int i = 0; i < (int)Flower.NUM; ++i)
        {
            string Path = ARENA_LEVEL_PATH + m_arenaLevelInfo.strFlowerTex;
            m_turFlower[i].mainTexture = Singleton<GameDataManager>.Instance.LoadObject(Path) as Texture;
        }

        string strTexPath = ARENA_LEVEL_PATH +m_arenaLevelInfo.strMainTex;
        string strCircleTexPath = ARENA_LEVEL_PATH+m_arenaLevelInfo.strCircleTex;
        m_turLevel.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(strTexPath) as Texture;
        m_turLevelCircle.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(strCircleTexPath) as Texture;
    }

    void OnClickStart(GameObject obj)
    {
        OnClickType(m_nType);
    }

    /// <summary>
    /// Type 3 enables the layout Animator before playing PressOKBtn on it and then rebinds it. Type
    /// 2 sends its request and touches no animation.
    /// </summary>
    void OnClickType(int nType)
    {
        switch (nType)
        {
            case 2:         // 바로시작
                {
                    Singleton<NetSender>.Instance.CS_ARENA_INFO(5, 0);
                }
                break;
            case 3:         // 보상받기
                {
                    Singleton<NetSender>.Instance.CS_ARENA_INFO(3, 0);
                    m_aniLayoutArena.enabled = true;
                    Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniLayoutArena, "PressOKBtn", true);
                    m_aniLayoutArena.Rebind();
                }
                break;
            default:
                break;
        }
    }

    void OnClickGetReward(GameObject obj)
    {
    }

    /// <summary>
    /// Handler for UI_SHOW_ARENA_REWARD. It sets the layout's reward type to PLAY, creates the draw
    /// effect from the prefab loaded in OnSafeAwake, attaches it under this panel and lets it show
    /// its rewards. It then plays GetReward on the layout Animator.
    /// </summary>
    void OnShowArenaReward(object[] args)
    {
        LayoutArenaUI.Instance.m_getRewardType = GET_REWARD_TYPE.PLAY;
        GameObject obj = Instantiate(m_rewardpath) as GameObject;

        Animator EffectAnimator = obj.GetComponent<Animator>();
        // The reward count becomes the effect's State value, so three entries in m_listReward give
        // State 3.
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(EffectAnimator, "State", Globals.Instance.m_arenaData.m_listReward.Count, true);
        obj.name = "TemplateArenaDrawUI";
        Singleton<UIManager>.Instance.Attach(gameObject, obj);
        TemplateArenaReward scriptRewardArenaInfo = obj.GetComponent<TemplateArenaReward>();
        scriptRewardArenaInfo.OnShowArenaRewardAtt();

        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniLayoutArena, "GetReward", true);
        m_aniLayoutArena.Rebind();
        
    }

    /// <summary>
    /// Runs on NETWORK_INTO_BATTLE_ROOM_OK and sets the user status to PRE_PVP.
    /// </summary>
    void OnShowMatching(object[] args)
    {
        Globals.Instance.m_userData.SetUserStatus(GameDefine.UserStatus.PRE_PVP, true);
    }

}
