/*
 * Holds main-menu state that persists between screens: PVE progress and rewards, arena and
 * team-battle data, the chosen deck, and an AP timer. It lives in a lazily created shared
 * instance, alongside handlers that menu buttons call to open windows. Clear swaps in fresh
 * PVEData, ArenaUIData and TeamBattleData objects rather than emptying the old ones, so anything
 * still holding an old object keeps the old contents. The handlers load prefabs through
 * GameDataManager, instantiate them and attach them under the scene's UI Root. TimeCountDown has
 * to be started as a coroutine by some MonoBehaviour to advance m_nTime.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using teltaRix;

/// <summary>
/// 最简信息PVE课题
/// </summary>
public struct PVECountData
{
    public int m_nBuyCount;
    public int m_nRemainCount;

    public PVECountData(int nBuyCount, int nMaxCount, int nRemainCount)
    {
        m_nBuyCount = nBuyCount;
        m_nRemainCount = nRemainCount;
    }
}
/// <summary>
/// PVE课题
/// </summary>
public class PVEData
{
    /// <summary>
    /// 1星数量
    /// 2评星
    /// 3完成度
    /// </summary>
    public int m_nStarRefType;
    /// <summary>
    /// 1剩余数/总数
    /// 2剩余数
    /// </summary>
    public int m_nCountRefType;                     
    public int m_nNormalStage;
    public int m_nEliteStage;
    /// <summary>
    /// 扫荡奖励
    /// </summary>
    public int m_nSweepRewardGold;
    public int m_nSweepRewardExp;
    /// <summary>
    /// 战斗奖励
    /// </summary>
    public int m_nBattleRewardGold;
    /// <summary>
    /// 百分制关卡得到的金币倍率
    /// </summary>
    public int m_nBattleRewardGoldCount;
    /// <summary>
    /// 百分制关卡得到的经验倍率
    /// </summary>
    public int m_nBattleRewardExp;
    /// <summary>
    /// 百分制关卡得到的好感度倍率
    /// </summary>
    public int m_nBattleRewardFavor;
    public int m_curLevelId;
    public int m_curPVEChapter;
    /// <summary>
    /// boss关id
    /// </summary>
    public int m_nBossId;
    /// <summary>
    /// 前置剧情Id
    /// </summary>
    public int m_nPreStroyId;
    /// <summary>
    /// 后置剧情Id
    /// </summary>
    public int m_nEndStroyId;
    public int m_nBattleRewardStars;

    /// <summary>
    /// 关卡星级
    /// </summary>
    public Dictionary<int, int> m_dicStageStar = new Dictionary<int, int>();
    public Dictionary<int, int> m_dicChapterStar = new Dictionary<int, int>();
    /// <summary>
    /// <stageID,nBuyCount/nMaxCount/nRemainCount>
    /// </summary>
    public Dictionary<int, PVECountData> m_dicStageCount = new Dictionary<int, PVECountData>();
    /// <summary>
    /// 扫荡奖励数据
    /// </summary>
    public List<SweepRewardData> m_listSweepRewards = new List<SweepRewardData>();
    /// <summary>
    /// 当前关卡类型
    /// </summary>
    public CHAPTER_TYPE m_curPVE_ChapterType = CHAPTER_TYPE.Normal;
    /// <summary>
    /// 首通奖励数据
    /// </summary>
    public List<RewardObjectData> m_listBattleReward = new List<RewardObjectData>();
    /// <summary>
    /// 最近领取的章节蓝礼
    /// </summary>
    public List<int> chapterRewardedList = new List<int>();
    public List<int> chapterRewardedDailyList = new List<int>();//实际上面是前面领取的 下面是后面领取的，而且不同章节智能领最新的 不能领更早的
    public List<int> stageRewardedList = new List<int>();


    /// <summary>
    /// 扫荡券资料
    /// </summary>
    public List<StageTicketInfo> ShopChapterList = new List<StageTicketInfo>();

    //认领过的章节 <id,index> 
    public Dictionary<int, int> m_finishedTicketIndex = new Dictionary<int, int>();
    //认领过的章节的关卡<id,<stageidList>> 
    public Dictionary<int, List<int>> m_finishedTicketStageRewardList = new Dictionary<int, List<int>>();
    public List<DrawReward> rewardContent = new List<DrawReward>();



}

//竞技场UI数据
public class ArenaUIData
{
    public bool m_isGoInChoseHero;
}

public class TeamBattleData
{
    //多次商店购买的物品已购买的ID列表
    public List<MultiShopItemData> m_listMultiShopData = new List<MultiShopItemData>();
    public List<int> m_listAlreadyBuyItem = new List<int>();
    public int m_nBestKillNum;
    public int m_nCurScore;
    public int m_nRefreshShopCount;
}

public class ModuleGIMainMenu
{
    //Module界面
    private const string CHECK_UI_PATH = "Prefab/UI/TemplateUI/TemplateCheckUI";
    private const string SET_WINDOW_PATH = "Prefab/UI/TemplateUI/TemplateSetWindow";
    private const string EXCHANGE_REWARD_PATH = "Prefab/UI/TemplateUI/TemplateExchangeRewardWindow";

    
	public int 			  m_nTime;       // 当AP为200时计时0秒开始

	public string		  m_strChoseCardGroupName;        //选择卡组名字
	public int 			  m_nChoseCardGroupID;

    //专属PVE数据
    public PVEData m_pveData = new PVEData();   

    //竞技场UI数据
    public ArenaUIData m_arenaData = new ArenaUIData();

    private LayoutBattleReady m_layoutBattleReady;


    /// <summary>
    /// 打开卡组选择窗口页面
    /// </summary>
    public TemplateGroupChooseWindow m_templateChoseBattleCardGroup;


    public TeamBattleData m_teamBattleData = new TeamBattleData();

	//确认UI的游戏对象
	private GameObject m_objCheckUI;

    /// <summary>
    /// Public and writable, so it can be replaced or set to null directly; Instance then creates a
    /// new object on its next access.
    /// </summary>
    public static ModuleGIMainMenu sInstance;
	
    /// <summary>
    /// Created on first access and reused until sInstance is replaced.
    /// </summary>
    public static ModuleGIMainMenu Instance 
	{
		get
		{
				if (sInstance == null)
				{
						sInstance = new ModuleGIMainMenu();
				}
				return sInstance;
        }
	}

	/// <summary>
	/// 清除数据
	/// </summary>
	public void Clear()
	{
			// Resets the deck choice and timer and replaces the data objects. m_layoutBattleReady
			// and m_templateChoseBattleCardGroup are left as they are.
			m_nTime                             = 0;
			m_strChoseCardGroupName             = string.Empty;
			m_nChoseCardGroupID                 = 0;
        
			//初始化PVE数据
			m_pveData                           = new PVEData();
        
			//初始化竞技场UI数据
			m_arenaData                         = new ArenaUIData();
		
            m_teamBattleData = new TeamBattleData();

			// Clearing this private field is the only thing in the class that lets OnPushCheckUI
			// open another check window.
			m_objCheckUI                        = null;
	}

	/// <summary>
	/// 点击加体力按钮
	/// </summary>
	public void OnPushAddAP()
	{
		Singleton<NetSender>.Instance.CS_BuyVitality();
    }

	/// <summary>
	/// 点击聊天按钮
	/// </summary>
	public void OnPushCommunication()
	{
		// The first call creates the battle-ready layout and keeps a reference to it. Later calls
		// look the layout up through UIManager and reactivate it with the same four flags. In both
		// cases the main menu is hidden afterwards.
		if (m_layoutBattleReady == null)
		{
			m_layoutBattleReady = Singleton<UIManager>.Instance.CreatUI(UIDefine.LAYOUT_TYPE.LayoutBattleReady) as LayoutBattleReady;
			m_layoutBattleReady.SetActiveInit(true, false, true,true);
		}
		else
		{
			Singleton<UIManager>.Instance.FindUI<LayoutBattleReady>().SetVisible(true);
			Singleton<UIManager>.Instance.FindUI<LayoutBattleReady>().ActiveInit(true, false, true,true);
		}

		Singleton<UIManager>.Instance.FindUI<LayoutMainMenu>().SetVisible(false);
	}

	/// <summary>
	/// 点击设置按钮
	/// </summary>
	public void OnPushSet()
	{	
		// Unlike the check window, no reference is kept here, so each click instantiates another
		// settings window.
		GameObject obj = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(SET_WINDOW_PATH)) as GameObject;	
		Singleton<UIManager>.Instance.Attach(GameObject.Find("/UI Root"), obj);
	}

	/// <summary>
	/// 弹出基础数据修改界面
	/// </summary>
	public void OnPushCheckUI(CheckUIType type, int nTypeId, int nId, int nMoney)
	{
		// While m_objCheckUI is set, calls return without doing anything, so at most one check
		// window is created until Clear runs.
		if (m_objCheckUI != null)
		{
			return;
		}
		
		m_objCheckUI = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(CHECK_UI_PATH)) as GameObject;
		Singleton<UIManager>.Instance.Attach(GameObject.Find("/UI Root"), m_objCheckUI);
		TemplateCheckUI templateCheckUI = m_objCheckUI.GetComponent<TemplateCheckUI>();
		// The four arguments pass straight through to the window's SetCheckUIInfo.
		templateCheckUI.SetCheckUIInfo(type, nTypeId, nId, nMoney);
	}

	/// <summary>
	/// 点击奖励
	/// </summary>
	public void OnPushReward()
	{
		// Like the settings window, each click instantiates a new exchange-reward window under UI
		// Root.
		GameObject obj = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(EXCHANGE_REWARD_PATH)) as GameObject;
		Singleton<UIManager>.Instance.Attach(GameObject.Find("/UI Root"), obj);
	}


    /// <summary>
    /// Ap倒计时
    /// </summary>
    /// <returns></returns>
	public IEnumerator TimeCountDown()
	{
		// The loop never ends on its own; it stops only when its coroutine is stopped or its owner
		// is disabled or destroyed. WaitForSeconds uses scaled time, so after 3 unpaused seconds
		// m_nTime has grown by 3, and a timeScale of 0 halts it.
		while (true)
		{	
			yield return new WaitForSeconds(1);
			m_nTime++;
		}
	}
}
