/*
 * Runs tutorial guidance in battles and in the main menu by matching configured teach entries
 * against event data that other code reports. The two event handlers store reported values in a
 * TeachStateData; each frame Update first stops active entries whose cancel condition holds, then
 * starts entries whose trigger conditions hold (in battle only after something stopped), and each
 * started entry becomes an ActiveTeachData whose UI or one-shot action ShowTeachUI produces.
 * Main-menu entries run one group at a time, and completed group IDs are saved to user data as a
 * comma list. Entries must be loaded with SetMainTeachData or SetBattleTeachData, and m_bIsStart
 * set, before Update acts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The constructor registers both state handlers, so the event listeners exist as soon as the
/// singleton instance is created; all teach state lives in the two data objects and the
/// completed-group list declared below.
/// </summary>
public class TeachManager : Singleton<TeachManager> {
	/// <summary>
	/// Arrives as the first element of each TEACH_UPDATE_BATTLE_STATE_DATA argument array and is
	/// cast from int in OnUpdateBattleStateData; values follow declaration order from 0, so
	/// inserting a member shifts every value after it.
	/// </summary>
	public enum BATTLE_STATE_TYPE {
		ROUND_START = 0,
		PLAY_START,
		
		REQUEST_PUSH_DOWN,
		PUSH_DOWN,
		
		CALL_MONSTER,
		TOUCH_CARD,
		HERO_HIT,
		MONSTER_HIT,
		MONSTER_DEAD,
		BATTLE_END,
		
		SELECT_TARGET_SUC,
		BTN_BATTLE_START_CLICK,
	}
	
	/// <summary>
	/// Arrives as the first element of each TEACH_UPDATE_MAIN_STATE_DATA argument array; values
	/// follow declaration order from 0, so inserting a member shifts every later value.
	/// </summary>
	public enum MAIN_STATE_TYPE {
		OPEN_LAYOUT_UI = 0,
		ON_TARGET_UI_CLICK,
		ON_GET_CARD_BY_SHOP,
		ON_CLICK_CARD_BY_ARRAYCARD,
		ON_ADD_CARD_BY_BUILDCARD,
		ON_FAVOR_ADD,
		
		ON_GET_NEW_CHEST,
		ON_CHEST_CD_OVER,
		ON_GET_CHEST_REWARD_OVER,
		
		ON_PASS_PVE_BAT,
	}
	
	public enum TEACH_TYPE {
		BATTLE_TEACH = 0,
		MAIN_TEACH,
	}

	/// <summary>
	/// One started teach entry; the code that creates it sets the info field matching m_nType, and
	/// m_nStartTime holds TimeMgr.CurrentTime at start, which the timed cancel conditions add their
	/// param to.
	/// </summary>
	public class ActiveTeachData {
		public TEACH_TYPE m_nType = TEACH_TYPE.BATTLE_TEACH;
		public BaseTeachUI m_baseTeachUI = null;

		public BattleTeachInfo m_BattleTeachInfo = null;
		public MainTeachInfo m_MainTeachInfo = null;
		
		public int m_nStartTime = 0;
		
		public ActiveTeachData(TEACH_TYPE type) {
			m_nType = type;
		}
		
		/// <summary>
		/// With bIsOnlyTeachUI true only the UI is torn down; otherwise the guide effect is also
		/// reverted, which for SHOW_OR_HIDE_BAT_GRID means sending the display event with false.
		/// The info field for m_nType must be non-null on the full path.
		/// </summary>
		public void Destroy(bool bIsOnlyTeachUI = false) {
			// 移除教学ui
			if (m_baseTeachUI != null) {
				m_baseTeachUI.Destroy();
			}
			
			if(bIsOnlyTeachUI) {
				return;
			}

			// 清除非UI部分的效果
			MainTeachInfo.GUIDE_TYPE guideType = MainTeachInfo.GUIDE_TYPE.NONE;
			if (m_nType == TEACH_TYPE.BATTLE_TEACH) {
				guideType = m_BattleTeachInfo.m_guideType;
			}
			else {
				guideType = m_MainTeachInfo.m_guideType;
			}
			
			// LIGHT and SHOW_OR_HIDE_UI_COMPONENT have nothing reverted here, and any other guide
			// type passes through the switch untouched.
			switch (guideType) {
				case MainTeachInfo.GUIDE_TYPE.LIGHT: {
					
				}
				break;
				
				case MainTeachInfo.GUIDE_TYPE.SHOW_OR_HIDE_UI_COMPONENT: {
					
				}
				break;
				
				case MainTeachInfo.GUIDE_TYPE.SHOW_OR_HIDE_BAT_GRID: {
					EventManager.SendEvent(GameEvent.EventType.TEACH_CHANGE_SOME_DISPLAY, new object[2]{guideType, false});
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Latest reported event values that trigger and cancel conditions compare against; numeric IDs
	/// use 0 for nothing reported (m_nBattleEndResult uses -1), which is why many conditions treat
	/// a param of 0 as any ID.
	/// </summary>
	public class TeachStateData{
		// 回合相关
		public int m_nRound;
		public bool m_bIsRoundStart;
		public bool m_bIsRoundPlay;
		
		// 战斗结束
		public int m_nBattleEndResult;
		
		// 请求放下卡牌
		public int m_nRequestPutDownGrid;
		
		// 放下卡牌
		public int m_nPutDownCardID;
		
		// 点击卡牌
		public int m_nTouchCardID;
		
		// 召唤随从
		public List<int> m_listMonsterCallID;
		
		// 随从死亡
		public int m_nMonsterDeadID;
		
		// 随从获得伤害
		public int m_nMonsterHitID;
		
		// 英雄受伤
		public int m_nHeroHitType;
		
		// 目标选择成功
		public bool m_bIsSelTargetSuc;

		// 推送卡牌
		public bool m_bIsPushCard;
		
		// 触摸屏幕任意位置
		public bool m_bIsTouchAnyWhere;
		
		// 开始战斗按钮
		public bool m_bIsBatStartClick;

		// 当前pve战斗胜利的ID
		public int m_nCurPassPveBatID;

		// 当前打开的主UI界面
		public int m_nCurOpenLayoutUI;

		// 通过商店购买卡牌的卡牌ID
		public int m_nGetCardIDByShop;

		// 点击卡牌阵列中的某张卡牌
		public int m_nClickCardOnArrayCard;

		// 建立卡组时拖拽的一张卡牌
		public int m_nCardIDForBuildCardGroup;

		// Favor增加
		public bool m_bIsFavorAdd;

		// 获得宝箱
		public bool m_bIsGetNewChest;

		// 宝箱CD结束
		public bool m_bIsChestCDOver;

		// 获得宝箱奖励
		public bool m_bIsGetChestRewardOver;

		// 停止的教学索引节点
		public List<int> m_listStopedIndex;
		
		public GameObject m_obj;
		
		public TeachStateData() {}
		
		/// <summary>
		/// Resets per-round values; m_nCurPassPveBatID, m_nCurOpenLayoutUI and the three chest
		/// flags are left as they were, so they survive a new battle round and ReInit. The lists
		/// are replaced, not emptied, so a reference taken earlier keeps its old contents.
		/// </summary>
		public void Clear() {
			m_nRound = 0;
			// -1 keeps ON_BATTLE_END unmet until a result above 0 is reported.
			m_nBattleEndResult = -1;
			m_nRequestPutDownGrid = 0;
			m_nPutDownCardID = 0;
			m_nTouchCardID = 0;
			m_nMonsterDeadID = 0;
			m_nMonsterHitID = 0;
			m_nHeroHitType = 0;
			m_nGetCardIDByShop = 0;
			m_nClickCardOnArrayCard = 0;
			m_nCardIDForBuildCardGroup = 0;
			
			m_bIsSelTargetSuc = false;
			m_bIsFavorAdd  = false;

			m_bIsRoundStart = false;
			m_bIsRoundPlay = false;
			m_bIsTouchAnyWhere = false;
			m_bIsBatStartClick = false;
			
			m_bIsPushCard = false;
			
			m_listStopedIndex = new List<int>();
			m_listMonsterCallID = new List<int>();
			
			m_obj = null;
		}
	}
	
	/// <summary>
	/// Runtime state for main-menu teaching: pending groups copied from the static table, the one
	/// group currently running with its UI object cache, started entries, and m_nActiveTeachCount,
	/// raised per started entry and lowered per stopped or replaced one.
	/// </summary>
	public class MainTeachData {
		public List<TeachGroupInfo> m_listMainTeachGroup;
		
		public TeachGroupInfo m_curActiveTeachGroup;
		public Dictionary<string, GameObject> m_curActiveUIObjCache;
		
		public List<ActiveTeachData> m_listActiveTeach;
		
		public TeachStateData m_TeachStateData;
		
		public int m_nCurIndex;
		public int m_nCurTeachGroup;
		public int m_nActiveTeachCount;
		
		protected bool m_bIsHaveTeach;
		
		/// <summary>
		/// Set true once any battle entry or main group is loaded; CheckTriggerBattleTeach clears
		/// it for battles when the entry list runs empty, and Update skips a context while it is
		/// false.
		/// </summary>
		public bool IsHaveBT {
			get {
				return m_bIsHaveTeach;
			}
			set {
				m_bIsHaveTeach = value;
			}
		}
		
		public MainTeachData() {
			Clear();
		}
		
		public virtual void Clear() {
			m_nCurIndex = 0;
			m_nCurTeachGroup = 0;
			m_nActiveTeachCount = 0;
			m_bIsHaveTeach = false;			
			
			m_curActiveTeachGroup = null;
			m_curActiveUIObjCache = null;
			
			m_TeachStateData = new TeachStateData();
			
			m_listMainTeachGroup = new List<TeachGroupInfo>();
			m_listActiveTeach = new List<ActiveTeachData>();
		}
	}
	
	/// <summary>
	/// Reuses the main data shape and adds the battle's entry list; here m_nActiveTeachCount counts
	/// only started entries flagged to pause the fight.
	/// </summary>
	public class BattleTeachData : MainTeachData {
		public List<BattleTeachInfo> m_listBattleTeach;
		
		/// <summary>
		/// The base constructor has already run the overridden Clear, including StartNewRound,
		/// before this body executes; this body then sets the list fields again.
		/// </summary>
		public BattleTeachData() {
			m_listBattleTeach = null;
			m_listActiveTeach = new List<ActiveTeachData>();
		}
		
		/// <summary>
		/// Emptying m_listBattleTeach in place is harmless to the static table because
		/// SetBattleTeachData gives each battle its own copied list.
		/// </summary>
		public override void Clear() {
			base.Clear();
			
			if(m_listBattleTeach != null) {
				m_listBattleTeach.Clear();
			}
			m_listBattleTeach = null;
			
			m_bIsHaveTeach = false;

			m_nCurIndex = 0;
			m_nActiveTeachCount = 0;

			m_listActiveTeach = new List<ActiveTeachData>();
			
			StartNewRound();
		}
		
		/// <summary>
		/// Called on every ROUND_START event, so all per-round state, including the stopped-index
		/// list read by ON_OTHER_TEACH_OVER, is forgotten at each round boundary.
		/// </summary>
		public void StartNewRound() {
			m_TeachStateData.Clear();
		}
	}

	TeachManager.MainTeachData m_MainTeachData;
	TeachManager.BattleTeachData m_BattleTeachData;
	
	/// <summary>
	/// Parsed from StaticData.ms_misc in SetMainTeachData and null before that;
	/// IsAllBattleTeachComplete does not read them while m_bInit is false.
	/// </summary>
	List<int> juniorGuideGroup;
	List<int> seniorGuideGroup;
	
	/// <summary>
	/// Completed main-group IDs, in the same order as the comma list saved under
	/// PAIR_TEACH_COMPLETE.
	/// </summary>
	List<int> m_listCompleteGroup;
	
	/// <summary>
	/// Becomes true at the end of SetMainTeachData; until then IsAllBattleTeachComplete reports
	/// true.
	/// </summary>
	public bool m_bInit = false;
	public bool m_bIsStart = false;
	/// <summary>
	/// Set false when a battle talk entry starts and back to true when any battle entry stops.
	/// </summary>
	public bool m_bCanMoveCard = true;

	public TeachManager() {
		Clear();

		EventManager.RegisterEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA, OnUpdateBattleStateData, false);
		EventManager.RegisterEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, OnUpdateMainStateData, false);
	}
	
	/// <summary>
	/// Also discards completed-group knowledge; SetMainTeachData must run again to rebuild it from
	/// user data.
	/// </summary>
	public void Clear(){
		m_bInit = false;
		m_bIsStart = false;
		m_bCanMoveCard = true;
		
		m_listCompleteGroup = new List<int>();
		
		m_MainTeachData = new MainTeachData();
		m_BattleTeachData = new BattleTeachData();
	}
	
	// 重置教学
	public void ReInit() {
		// Puts the running main group back to its start: its copy is removed from the pending list
		// and a fresh copy built from TeachGroupInfo.DicMainTeachGroup is appended at the end, so
		// entries consumed while it ran are available again. Only the group ID and entry
		// dictionary are copied. Active entries are dropped without Destroy being called on them.
		m_bCanMoveCard = true;
		
		// 将当前正在进行的教学组完成
		if (m_MainTeachData != null) {
			if(m_MainTeachData.m_curActiveTeachGroup != null) {
				foreach(TeachGroupInfo item in m_MainTeachData.m_listMainTeachGroup) {
					if(item.m_nGroupID != m_MainTeachData.m_curActiveTeachGroup.m_nGroupID) {
						continue;
					}
					// Removing inside foreach works here only because break follows at once,
					// before the enumerator advances.
					m_MainTeachData.m_listMainTeachGroup.Remove(item);
					break;
				}
				
				foreach(KeyValuePair<int, TeachGroupInfo> item in TeachGroupInfo.DicMainTeachGroup) {
					if(m_MainTeachData.m_curActiveTeachGroup.m_nGroupID != item.Key) {
						continue;
					}
					
					TeachGroupInfo newTeachGroup = new TeachGroupInfo();
					
					newTeachGroup.m_nGroupID = item.Value.m_nGroupID;
					// A new dictionary, so removing used entries later leaves the static group
					// whole; the MainTeachInfo objects themselves are shared.
					newTeachGroup.m_dicMainTeach = new Dictionary<int, MainTeachInfo>(item.Value.m_dicMainTeach);
					
					m_MainTeachData.m_listMainTeachGroup.Add(newTeachGroup);
					break;
				}				
			}
			
			m_MainTeachData.m_curActiveTeachGroup = null;
			m_MainTeachData.m_curActiveUIObjCache = null;
			
			m_MainTeachData.m_nActiveTeachCount = 0;
			
			m_MainTeachData.m_listActiveTeach = new List<ActiveTeachData>();
			m_MainTeachData.m_TeachStateData.Clear();
		}
	}
	
	/// <summary>
	/// Nothing runs until m_bIsStart is true; each context is checked only in its own game status.
	/// </summary>
	public void Update() {
		if(!m_bIsStart) {
			return;
		}
		
		if(Globals.Instance.m_gameStatus == GameDefine.GAME_STATUS.GAME_STA_BATTLE) {
			if(IsHaveTeach(TEACH_TYPE.BATTLE_TEACH)) {
				// 记录触摸
				if(Input.GetMouseButtonDown(0)) {
					// The touch flag lives only for this frame's stop check and is cleared right
					// after, so an ON_TOUCH cancel sees only a press made this frame.
					m_BattleTeachData.m_TeachStateData.m_bIsTouchAnyWhere = true;
				}
				
				bool bHaveStopBattleTeach = CheckTriggerBattleTeachStop();
				
				m_BattleTeachData.m_TeachStateData.m_bIsTouchAnyWhere = false;

				// 有停止教学就开始检测教学
				if(bHaveStopBattleTeach)
				{
					// In battle, new entries are looked for only after some entry stopped; the
					// first entries of a battle are started by ICheckTriggerBattleTeach.
					CheckTriggerBattleTeach();
				}
			}
		}
		else if (Globals.Instance.m_gameStatus == GameDefine.GAME_STATUS.GAME_STA_GAME) {
			// Main teaching runs only in the main scene, and below only after the main UI
			// animation has finished.
			if (Singleton<SceneManager>.Instance.getCurSceneType() != SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN) {
				return;
			}
			
			if(IsHaveTeach(TEACH_TYPE.MAIN_TEACH)) {
				if(!Globals.Instance.m_bIsPlayMainUIAniEnd) {
					return;
				}
				
				// 记录触摸
				if(Input.GetMouseButtonDown(0)) {
					m_MainTeachData.m_TeachStateData.m_bIsTouchAnyWhere = true;
				}
				
				// 检测是否有过消失的教学
				CheckTriggerMainTeachStop();
				
				m_MainTeachData.m_TeachStateData.m_bIsTouchAnyWhere = false;

				// 必须先检测停止，再检测是否开始教学
				CheckTriggerMainTeach();
			}
		}
	}
	
	/// <summary>
	/// Records the new-hand choice: completed groups reset to just 0, the flag and the completed
	/// string '0' are saved, then pending groups are pruned. Example with bIsNewHand true: group 0
	/// and every OLD_PLAYER group are removed. The loop runs backwards so each Remove does not
	/// shift unvisited elements.
	/// </summary>
	public void SetNewOldPlayer(bool bIsNewHand) {
		m_listCompleteGroup.Clear();
		m_listCompleteGroup.Add(0);
				
		string strComplete = "0";

		// 对方指定玩家是否新手
		if(bIsNewHand == true) {
			Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.PLAYER_NEW_HAND_STATE, "1", true);
		}
		else {
			Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.PLAYER_NEW_HAND_STATE, "0", true);
		}
		
		Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.PAIR_TEACH_COMPLETE, strComplete, true);
		
		for(int i = m_MainTeachData.m_listMainTeachGroup.Count - 1; i >= 0; --i) {
			TeachGroupInfo item = m_MainTeachData.m_listMainTeachGroup[i];
			if(m_listCompleteGroup.Contains(item.m_nGroupID)) {
				m_MainTeachData.m_listMainTeachGroup.Remove(item);
			}
			//细分教学组
			else if(bIsNewHand == true && item.m_playerType == MainTeachInfo.PLAYER_TYPE.OLD_PLAYER) {
				m_MainTeachData.m_listMainTeachGroup.Remove(item);
			}
			else if(bIsNewHand == false && item.m_playerType == MainTeachInfo.PLAYER_TYPE.NEW_PLAYER) {
				m_MainTeachData.m_listMainTeachGroup.Remove(item);
			}
		}
	}

	/// <summary>
	/// Returns true before SetMainTeachData has run. Junior groups are checked only when the
	/// new-hand flag is unset or '1', so a player stored as '0' passes that step; senior groups are
	/// checked only on request and only if the junior step passed. Example: junior [1,2] and
	/// completed [0,1] leave group 2 missing, giving false.
	/// </summary>
	public bool IsAllBattleTeachComplete(bool bIsContainSenior = false) {
		if(!m_bInit) {
			return true;
		}
		
		bool bIsAllComplete = true;
		
		string strNewHand = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.PLAYER_NEW_HAND_STATE);
		// 用新账号启动的或满足了新手引导的
		if(string.IsNullOrEmpty(strNewHand) || (!string.IsNullOrEmpty(strNewHand) && strNewHand.CompareTo("1") == 0)) {
			foreach(int item in juniorGuideGroup) {
				if(m_listCompleteGroup.Contains(item)) {
					continue;
				}
				
				bIsAllComplete = false;
				break;
			}
		}

		if(bIsAllComplete && bIsContainSenior) {
			foreach(int item in seniorGuideGroup) {
				if(m_listCompleteGroup.Contains(item)) {
					continue;
				}
				
				bIsAllComplete = false;
				break;
			}
		}
		
		return bIsAllComplete;
	}
	
	/// <summary>
	/// With nGroupID -1 this reports whether anything was loaded for the context. With a group ID,
	/// for main teaching only, it asks whether that group is the running one (bIsActive) or is
	/// still in the pending list; battle ignores the group arguments.
	/// </summary>
	public bool IsHaveTeach(TEACH_TYPE type, int nGroupID = -1, bool bIsActive = true) {
		bool bIsHave = false;
		
		switch(type) {
			case TEACH_TYPE.BATTLE_TEACH: {
				if(m_BattleTeachData != null) {
					bIsHave = m_BattleTeachData.IsHaveBT;
				}
			}
			break;
			
			case TEACH_TYPE.MAIN_TEACH: {
				if(m_MainTeachData != null) {
					if(nGroupID > -1) {
						if(bIsActive) {
							if(m_MainTeachData.m_curActiveTeachGroup != null && nGroupID == m_MainTeachData.m_curActiveTeachGroup.m_nGroupID) {
								bIsHave = true;
							}
						}
						else {
							if(m_MainTeachData.m_listMainTeachGroup != null) {
								foreach(TeachGroupInfo item in m_MainTeachData.m_listMainTeachGroup) {
									if(item.m_nGroupID != nGroupID) {
										continue;
									}
									
									bIsHave = true;
									break;
								}
							}
						}
					}
					else {
						bIsHave = m_MainTeachData.IsHaveBT;
					}
				}
			}
			break;
		}
		
		return bIsHave;
	}
	
	/////////////////
	// private
	/////////////////
	
	// 显示教学ui
	BaseTeachUI ShowTeachUI(ActiveTeachData activeTeachData) {
		// Reads the entry's guide settings and either builds a teach UI object, returned to be
		// kept in ActiveTeachData, or performs a one-shot action and returns null. Both paths need
		// the '/UI Root' object, and when it is missing nothing happens at all. Only built UI
		// objects receive SetData.
		if(activeTeachData == null) {
			return null;
		}
		
		GameObject root = GameObject.Find("/UI Root");
		if(root == null) {
			return null;
		}
		
		MainTeachInfo.GUIDE_TYPE guideType = MainTeachInfo.GUIDE_TYPE.NONE;
		int guideParam = 0;
		MainTeachInfo.TARGET_TYPE targetType = MainTeachInfo.TARGET_TYPE.NONE;
		string targetParam = string.Empty;
		int guideAniParam = 0;
		string content = string.Empty;
		bool isMask = false;
		
		if(activeTeachData.m_nType == TEACH_TYPE.BATTLE_TEACH) {
			guideType = activeTeachData.m_BattleTeachInfo.m_guideType;
			guideParam = activeTeachData.m_BattleTeachInfo.m_nGuideParam;
			targetType = activeTeachData.m_BattleTeachInfo.m_targetType;
			targetParam = activeTeachData.m_BattleTeachInfo.m_strTargetParam;
			guideAniParam = activeTeachData.m_BattleTeachInfo.m_nGuideAniParam;
			content = activeTeachData.m_BattleTeachInfo.m_strContent;
			isMask = activeTeachData.m_BattleTeachInfo.m_bIsMask;
		}
		else {
			guideType = activeTeachData.m_MainTeachInfo.m_guideType;
			guideParam = activeTeachData.m_MainTeachInfo.m_nGuideParam;
			targetType = activeTeachData.m_MainTeachInfo.m_targetType;
			targetParam = activeTeachData.m_MainTeachInfo.m_strTargetParam;
			guideAniParam = activeTeachData.m_MainTeachInfo.m_nGuideAniParam;
			content = activeTeachData.m_MainTeachInfo.m_strContent;
			isMask = activeTeachData.m_MainTeachInfo.m_bIsMask;
		}
		
		BaseTeachUI teachUI = null;
		
		switch(guideType) {
			case MainTeachInfo.GUIDE_TYPE.ARROW: {
				teachUI = new TeachUIArrow(root);
				break;
			}
			
			case MainTeachInfo.GUIDE_TYPE.ARROW_TIPS: {
				teachUI = new TeachUIArrowTips(root);
				break;
			}
			
			case MainTeachInfo.GUIDE_TYPE.COMPLEX_TALK: {
				teachUI = new TeachUIComplexTalk(root);
				break;
			}
			
			case MainTeachInfo.GUIDE_TYPE.CONTENT_WINDOWS: {
				teachUI = new TeachUIContentWin(root);
				break;
			}
			
			case MainTeachInfo.GUIDE_TYPE.SIMPLE_TALK: {
				teachUI = new TeachUISimpleTalk(root);
				break;
			}
			
			case MainTeachInfo.GUIDE_TYPE.TERRAIN_INTRODUCE: {
				teachUI = new TeachTerrainIntroduce(root);
				break;			
			}
			
			case MainTeachInfo.GUIDE_TYPE.UI_ANIMATION: {
				teachUI = new TeachAnimation(root);
				break;
			}
			
			case MainTeachInfo.GUIDE_TYPE.TO_LAYOUT: {
				// guideParam picks the action: 50 opens a PVE stage whose number is parsed from
				// targetParam, 60 shows the new/old-hand choice popup, and any other value is cast
				// to a layout type for QuickEntrance, with 8 also passing a stage number parsed
				// from targetParam. An unparsable targetParam gives stage 0.
				if(guideParam == 50) {
					int nStageNum = 0;
					int.TryParse(targetParam, out nStageNum);
					LayoutBattlePVE.StageInterface(nStageNum);
				}
				// 进入选择新手，老手界面
				else if(guideParam == 60) {
					GameObject child = Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/TemplateNewOldHandChoose");
					Singleton<UIManager>.Instance.Attach(GameObject.Find("/UI Root"), child);
				}
				// 直接进入战斗
				else if (guideParam == 8) {
					int stageNum = 0;
					if (!string.IsNullOrEmpty(targetParam)) {
						int.TryParse(targetParam, out stageNum);
					}

					Singleton<UIManager>.Instance.QuickEntrance((UIDefine.LAYOUT_TYPE)guideParam, stageNum);
				}
				else {
					Singleton<UIManager>.Instance.QuickEntrance((UIDefine.LAYOUT_TYPE)guideParam, 0);
				}
				break;
			}
			
			case MainTeachInfo.GUIDE_TYPE.LIGHT: {
				break;
			}
			
			case MainTeachInfo.GUIDE_TYPE.TO_CARD_PAGE: {
				if(guideParam > 0) {
					EventManager.SendEvent(GameEvent.EventType.TEACH_CARDGROUP_GOTO_PAGE_BYID, new object[1]{guideParam});
				}
				break;
			}
			
			case MainTeachInfo.GUIDE_TYPE.SHOW_OR_HIDE_UI_COMPONENT: {
				// guideParam 0 hides the object and any other value shows it; the object is cached
				// so later lookups in this group still find it after it is inactive, which
				// GameObject.Find cannot do.
				bool bIsActive = (guideParam == 0) ? false : true;
				
				GameObject obj = GetUIObj(targetParam, true);
				if(obj != null) {
					obj.SetActive(bIsActive);
				}
				break;
			}
			
			case MainTeachInfo.GUIDE_TYPE.SHOW_OR_HIDE_BAT_GRID: {
				// Same 0-or-not rule; targetParam is forwarded for the listener to choose the
				// grid.
				bool bIsAcitve = (guideParam == 0) ? false : true;
				EventManager.SendEvent(GameEvent.EventType.TEACH_CHANGE_SOME_DISPLAY, new object[3]{guideType, bIsAcitve, targetParam});
				break;
			}
			
			case MainTeachInfo.GUIDE_TYPE.CHANGE_UI_COLLIDER_STATUS: {
				bool bIsEnable = (guideParam == 0) ? false : true;
				
				GameObject obj = GetUIObj(targetParam, true);
				if(obj != null) {
					Collider col = obj.GetComponent<Collider>();
					if(col != null) {
						col.enabled = bIsEnable;
					}
				}
				break;
			}
			
			case MainTeachInfo.GUIDE_TYPE.CHANGE_PVP_STATE: {
				EventManager.SendEvent(GameEvent.EventType.TEACH_CHANGE_PVP_STATUS, new object[2]{guideParam, targetParam});
				break;
			}
			
			case MainTeachInfo.GUIDE_TYPE.CHANGE_UI_LABEL_CONTENT: {
				GameObject obj = GetUIObj(targetParam, true);
				if(obj != null) {
					UILabel label = obj.GetComponent<UILabel>();
					if(label != null) {
						// guideParam is a message ID here, not a flag.
						label.text = MessageManager.Instance.GetMessageInfo(guideParam);
					}
				}
				break;
			}
			
			case MainTeachInfo.GUIDE_TYPE.DESTROY_UI: {
				GameObject obj = GetUIObj(targetParam, true);
				if(obj != null) {
					Singleton<GameDataManager>.Instance.DestroyObject(obj);
				}
				break;
			}
			
			case MainTeachInfo.GUIDE_TYPE.HIGHTLIGHT: {
				teachUI = new TeachHighlight(root);
				break;
			}
		}
		
		if(teachUI != null) {
			teachUI.SetData(targetType, targetParam, guideParam, guideAniParam, content, isMask);			
		}
		
		return teachUI;
	}
	
	/// <summary>
	/// Consumes the state fields of a trigger that has fired so the same event does not start
	/// entries again. The chain is else-if, so only the first matching type in this order is
	/// cleared; for triggers (ON_GET_CARD, ON_BTN_CLICK) only m_bIsBatStartClick is reset. Types
	/// with no branch, such as ON_ROUND_START, stay set.
	/// </summary>
	void ClearTriggerData(TEACH_TYPE type, MainTeachInfo.TRIGGER_TYPE triggerType1, MainTeachInfo.TRIGGER_TYPE triggerType2 = MainTeachInfo.TRIGGER_TYPE.NONE){ 
		TeachStateData teachStateData = null;
		if(type == TEACH_TYPE.BATTLE_TEACH && m_BattleTeachData != null) {
			teachStateData = m_BattleTeachData.m_TeachStateData;
		}
		else if(type == TEACH_TYPE.MAIN_TEACH && m_MainTeachData != null) {
			teachStateData = m_MainTeachData.m_TeachStateData;
		}
		
		if(teachStateData == null) {
			return;
		}
		
		if(triggerType1 == MainTeachInfo.TRIGGER_TYPE.ON_BTN_CLICK || triggerType2 == MainTeachInfo.TRIGGER_TYPE.ON_BTN_CLICK) {
			teachStateData.m_bIsBatStartClick = false;
		}
		else if(triggerType1 == MainTeachInfo.TRIGGER_TYPE.ON_HERO_PUT_DOWN_CARD || triggerType2 == MainTeachInfo.TRIGGER_TYPE.ON_HERO_PUT_DOWN_CARD) {
			teachStateData.m_nPutDownCardID = 0;
		}
		else if(triggerType1 == MainTeachInfo.TRIGGER_TYPE.ON_HERO_HAND_CARD_CLICK || triggerType2 == MainTeachInfo.TRIGGER_TYPE.ON_HERO_HAND_CARD_CLICK) {
			teachStateData.m_nTouchCardID = 0;
		}
		else if(triggerType1 == MainTeachInfo.TRIGGER_TYPE.ON_MONSTER_CALL || triggerType2 == MainTeachInfo.TRIGGER_TYPE.ON_MONSTER_CALL) {
			teachStateData.m_listMonsterCallID.Clear();
		}
		else if((triggerType1 == MainTeachInfo.TRIGGER_TYPE.ON_EMBATTLE_FIXED_POS || triggerType2 == MainTeachInfo.TRIGGER_TYPE.ON_EMBATTLE_FIXED_POS) ||
				(triggerType1 == MainTeachInfo.TRIGGER_TYPE.ON_EMBATTLE_FIXED_POS_REVERSE || triggerType2 == MainTeachInfo.TRIGGER_TYPE.ON_EMBATTLE_FIXED_POS_REVERSE)) {
			teachStateData.m_nRequestPutDownGrid = 0;
		}
		else if(triggerType1 == MainTeachInfo.TRIGGER_TYPE.ON_EMBATTLE_SELECT_TARGET_SUC || triggerType2 == MainTeachInfo.TRIGGER_TYPE.ON_EMBATTLE_SELECT_TARGET_SUC) {
			teachStateData.m_bIsSelTargetSuc = false;
		}
		else if(triggerType1 == MainTeachInfo.TRIGGER_TYPE.ON_GET_CARD || triggerType2 == MainTeachInfo.TRIGGER_TYPE.ON_GET_CARD) {
			teachStateData.m_nGetCardIDByShop = 0;
		}
		else if(triggerType1 == MainTeachInfo.TRIGGER_TYPE.ON_CLICK_UICARD || triggerType2 == MainTeachInfo.TRIGGER_TYPE.ON_CLICK_UICARD ||
			    triggerType1 == MainTeachInfo.TRIGGER_TYPE.ON_CLICK_UICARD_REVERSE || triggerType2 == MainTeachInfo.TRIGGER_TYPE.ON_CLICK_UICARD_REVERSE) {
			teachStateData.m_nClickCardOnArrayCard = 0;
		}
		else if(triggerType1 == MainTeachInfo.TRIGGER_TYPE.ON_DRAG_UICARD || triggerType2 == MainTeachInfo.TRIGGER_TYPE.ON_DRAG_UICARD ||
			    triggerType1 == MainTeachInfo.TRIGGER_TYPE.ON_DRAG_UICARD_REVERSE || triggerType2 == MainTeachInfo.TRIGGER_TYPE.ON_DRAG_UICARD_REVERSE) {
			teachStateData.m_nCardIDForBuildCardGroup = 0;
		}
		else if(triggerType1 == MainTeachInfo.TRIGGER_TYPE.ON_ADD_FAVOR_TO_HERO || triggerType2 == MainTeachInfo.TRIGGER_TYPE.ON_ADD_FAVOR_TO_HERO) {
			teachStateData.m_bIsFavorAdd = false;
		}
		else if(triggerType1 == MainTeachInfo.TRIGGER_TYPE.ON_GET_NEW_CHEST || triggerType2 == MainTeachInfo.TRIGGER_TYPE.ON_GET_NEW_CHEST) {
			teachStateData.m_bIsGetNewChest = false;
		}
		else if(triggerType1 == MainTeachInfo.TRIGGER_TYPE.ON_CHEST_CD_OVER || triggerType2 == MainTeachInfo.TRIGGER_TYPE.ON_CHEST_CD_OVER) {
			teachStateData.m_bIsChestCDOver = false;
		}
		else if(triggerType1 == MainTeachInfo.TRIGGER_TYPE.ON_GET_CHEST_REWARD_OVER || triggerType2 == MainTeachInfo.TRIGGER_TYPE.ON_GET_CHEST_REWARD_OVER) {
				teachStateData.m_bIsGetChestRewardOver = false;
			}
	}
	
	// 用于检测触发教学的条件是否全部符合
	bool CheckTeachCondition(TEACH_TYPE teachType, MainTeachInfo.TRIGGER_TYPE type1, int param1, MainTeachInfo.TRIGGER_TYPE type2, int param2) {
		// Both triggers must hold; a NONE trigger counts as met, so an entry with triggers (X,
		// NONE) depends on X alone.
		bool bIsMeet = false;
		
		if(CheckTriggerCondition(teachType, type1, param1)) {
			if (CheckTriggerCondition(teachType, type2, param2)) {
				bIsMeet = true;
			}
		}
		
		return bIsMeet;
	}

	/// <summary>
	/// Tests one trigger or cancel condition against the context's state data. nStartTime matters
	/// only for ON_AUTO_HIDE and ON_TOUCH, where stop checks pass the active entry's start time.
	/// With no state object or type NONE the condition counts as met; a type with no case, and the
	/// two empty cases below, is never met.
	/// </summary>
	bool CheckTriggerCondition(TEACH_TYPE teachType, MainTeachInfo.TRIGGER_TYPE type, int param, int nStartTime = 0) {
		TeachStateData teachStateData = null;
		if(teachType == TEACH_TYPE.BATTLE_TEACH && m_BattleTeachData != null) {
			teachStateData = m_BattleTeachData.m_TeachStateData;
		}
		else if(teachType == TEACH_TYPE.MAIN_TEACH && m_MainTeachData != null) {
			teachStateData = m_MainTeachData.m_TeachStateData;
		}
		
		if (teachStateData == null) {
			return true;
		}
		
		if(type == MainTeachInfo.TRIGGER_TYPE.NONE) {
			return true;
		}
		
		bool bIsMeet = false;
		
		switch(type) {
			// 回合开始
			case MainTeachInfo.TRIGGER_TYPE.ON_ROUND_START: {
				if(teachStateData.m_bIsRoundStart) {
					// Round 0 matches any param; otherwise the round must equal param, so param 3
					// is met only in round 3.
					if(teachStateData.m_nRound == 0) {
						bIsMeet = true;
					}
					else {
						bIsMeet = teachStateData.m_nRound == param ? true : false;
					}
				}
			}
			break;
			
			// 战斗阶段
			case MainTeachInfo.TRIGGER_TYPE.ON_FIGHT_ROUND: {
				if(teachStateData.m_bIsRoundPlay) {
					if(teachStateData.m_nRound == 0) {
						bIsMeet = true;
					}
					else {
						// Unlike round start this uses >=, so param 2 is met in every play phase
						// from round 2 on.
						bIsMeet = teachStateData.m_nRound >= param ? true : false;
					}
				}
			}
			break;
			
			// 战斗按钮
			case MainTeachInfo.TRIGGER_TYPE.ON_BTN_CLICK: {
				if(teachStateData.m_bIsBatStartClick) {
					// param 0 needs no card pushed yet this round and 1 needs one pushed; 2 and 3
					// look up hand card 0 through BattleMain, 2 being met when it is absent and 3
					// when present. Other params are never met.
					switch(param) {
						// 抽卡阶段
						case 0: {
							bIsMeet = !teachStateData.m_bIsPushCard;
						}
						break;
					
						// 结束阶段
						case 1: {
							bIsMeet = teachStateData.m_bIsPushCard;
						}
						break;
						
						// 进入战斗而没有 “下一个”代表等待时间到点了
						case 2:
						case 3: {
							BaseCard cardTmp = BattleMain.Instance.GetHandCardByID(0, true);
							if(cardTmp == null && param == 2){
								bIsMeet = true;
							}else if(cardTmp != null && param == 3){
								bIsMeet = true;
							}
						}
						break;
					}
				}
			}
			break;
			
			// 英雄出牌
			case MainTeachInfo.TRIGGER_TYPE.ON_HERO_PUT_DOWN_CARD: {
				// The same pattern holds for the other ID cases below: a reported ID above 0 is
				// required, and param 0 accepts any ID, otherwise the IDs must be equal.
				if(teachStateData.m_nPutDownCardID > 0) {
					if (param == 0 || param == teachStateData.m_nPutDownCardID) {
						bIsMeet = true;
					}
				}
			}
			break;
			
			// 点击手牌
			case MainTeachInfo.TRIGGER_TYPE.ON_HERO_HAND_CARD_CLICK: {
				if(teachStateData.m_nTouchCardID > 0) {
					if (param == 0 || param == teachStateData.m_nTouchCardID) {
						bIsMeet = true;
					}
				}
			}
			break;
			
			// 召唤随从
			case MainTeachInfo.TRIGGER_TYPE.ON_MONSTER_CALL: {
				if(teachStateData.m_listMonsterCallID != null) {
					foreach(int item in teachStateData.m_listMonsterCallID) {
						if(param == 0 || param == item) {
							bIsMeet = true;
							break;
						}
					}
				}
			}
			break;

			// 英雄被攻击
			case MainTeachInfo.TRIGGER_TYPE.ON_HERO_HIT: {
				// Plain equality, so param 0 is met whenever no hit was reported this round, since
				// Clear and the HERO_HIT handler reset the field to 0.
				bIsMeet = (teachStateData.m_nHeroHitType == param) ? true : false;
			}
			break;
			
			// 随从被攻击
			case MainTeachInfo.TRIGGER_TYPE.ON_MONSTER_HIT: {
				if(teachStateData.m_nMonsterHitID > 0) {
					if(param == 0 || param == teachStateData.m_nMonsterHitID) {
						bIsMeet = true;
					}
				}
			}
			break;
			
			// 随从死亡
			case MainTeachInfo.TRIGGER_TYPE.ON_MONSTER_DEAD: {
				if(teachStateData.m_nMonsterDeadID > 0) {
					if(param == 0 || param == teachStateData.m_nMonsterDeadID) {
						bIsMeet = true;
					}
				}
			}
			break; 
			
			// 战斗完成
			case MainTeachInfo.TRIGGER_TYPE.ON_BATTLE_END: {
				if(teachStateData.m_nBattleEndResult > 0) {
					bIsMeet = (teachStateData.m_nBattleEndResult == param) ? true : false;
				}
			}
			break;
			
			// 限时
			case MainTeachInfo.TRIGGER_TYPE.ON_AUTO_HIDE: {
				// Example: start time 100 and param 5 give met from time 105 on, in
				// TimeMgr.CurrentTime units.
				bIsMeet = (TimeMgr.CurrentTime >= (param + nStartTime)) ? true : false;
			}
			break;
			
			// 触摸任意
			case MainTeachInfo.TRIGGER_TYPE.ON_TOUCH: {
				// A touch in the first 2 time units after the entry started does not count.
				if (TimeMgr.CurrentTime >= (2 + nStartTime) && teachStateData.m_bIsTouchAnyWhere) {
					bIsMeet = true;
				}
			}
			break;
			
			// Met when the entry whose index ID equals param has stopped since the stopped list
			// was last reset; both stop checks add to that list.
			case MainTeachInfo.TRIGGER_TYPE.ON_OTHER_TEACH_OVER: {
				if(teachStateData.m_listStopedIndex == null) {
					bIsMeet = false;
					break;
				}
				
				for(int i = teachStateData.m_listStopedIndex.Count - 1; i >= 0; --i) {
					if(teachStateData.m_listStopedIndex[i] == param) {
						bIsMeet = true;
						break;
					}
				}
			}
			break;

			// 请求出牌
			case MainTeachInfo.TRIGGER_TYPE.ON_EMBATTLE_FIXED_POS: {
				// Equality, so param 0 matches while no grid request is pending.
				bIsMeet = (teachStateData.m_nRequestPutDownGrid == param) ? true : false;
			}
			break;
			
			// 不允许出牌
			case MainTeachInfo.TRIGGER_TYPE.ON_EMBATTLE_FIXED_POS_REVERSE: {
				// Met only for a pending request on a grid other than param.
				bIsMeet = (teachStateData.m_nRequestPutDownGrid > 0 && teachStateData.m_nRequestPutDownGrid != param) ? true : false;
			}
			break;
			
			case MainTeachInfo.TRIGGER_TYPE.ON_EMBATTLE_SELECT_TARGET_SUC: {
				bIsMeet = teachStateData.m_bIsSelTargetSuc;
			}
			break;
			
			case MainTeachInfo.TRIGGER_TYPE.ON_UPLEVEL: {
				bIsMeet = (Globals.Instance.m_userData.m_nLv >= param) ? true : false;
			}
			break;
			
			case MainTeachInfo.TRIGGER_TYPE.ON_OPEN_LAYOUT: {
				bIsMeet = (teachStateData.m_nCurOpenLayoutUI > 0 && teachStateData.m_nCurOpenLayoutUI == param) ? true : false;
			}
			break;
			
			case MainTeachInfo.TRIGGER_TYPE.ON_PASS_PVE_BAT: {
				bIsMeet = (teachStateData.m_nCurPassPveBatID == param) ? true : false;
			}
			break;
			
			// 购买一张卡
			case MainTeachInfo.TRIGGER_TYPE.ON_GET_CARD: {
				if(teachStateData.m_nGetCardIDByShop > 0) {
					if(param == 0 || param == teachStateData.m_nGetCardIDByShop) {
						bIsMeet = true;
					}
				}
			}
			break;
			
			// 点击卡牌列阵中的某张卡牌
			case MainTeachInfo.TRIGGER_TYPE.ON_CLICK_UICARD: {
				if(teachStateData.m_nClickCardOnArrayCard > 0) {
					if(param == 0 || param == teachStateData.m_nClickCardOnArrayCard) {
						bIsMeet = true;
					}
				}
			}
			break;
			
			// 点击非卡牌列阵中的某张卡牌
			case MainTeachInfo.TRIGGER_TYPE.ON_CLICK_UICARD_REVERSE: {
				// Reverse form: needs a nonzero param and a different reported card, so param 0 is
				// never met; the drag reverse case below follows the same rule.
				if(teachStateData.m_nClickCardOnArrayCard > 0) {
					if(param != 0 && param != teachStateData.m_nClickCardOnArrayCard) {
						bIsMeet = true;
					}
				}
			}
			break;
			
			// 拖拽建立卡组中指定的卡牌
			case MainTeachInfo.TRIGGER_TYPE.ON_DRAG_UICARD: {
				if(teachStateData.m_nCardIDForBuildCardGroup > 0) {
					if(param == 0 || param == teachStateData.m_nCardIDForBuildCardGroup) {
						bIsMeet = true;
					}
				}
			}
			break;
			
			// 拖拽建立卡组中非指定卡牌
			case MainTeachInfo.TRIGGER_TYPE.ON_DRAG_UICARD_REVERSE: {
				if(teachStateData.m_nCardIDForBuildCardGroup > 0) {
					if(param != 0 && param != teachStateData.m_nCardIDForBuildCardGroup) {
						bIsMeet = true;
					}
				}
			}
			break;
			
			// 完成教学组
			case MainTeachInfo.TRIGGER_TYPE.ON_COMPLETE_TEACH_GROUP: {
				// A negative param means no group completed yet; otherwise the param group must be
				// in the completed list.
				if(param < 0) {
					if(m_listCompleteGroup.Count == 0) {
						bIsMeet = true;
					}
				}
				else {
					for(int i = 0; i < m_listCompleteGroup.Count; ++i) {
						if(param != m_listCompleteGroup[i]) {
							continue;
						}
						
						bIsMeet = true;
						break;
					}
				}
			}
			break;
			
			// 送英雄礼物Favor增加
			case MainTeachInfo.TRIGGER_TYPE.ON_ADD_FAVOR_TO_HERO: {
				bIsMeet = teachStateData.m_bIsFavorAdd;
			}
			break;
			
			// Favor等级提升
			case MainTeachInfo.TRIGGER_TYPE.ON_ACTIVE_HERO_STORY: {
			}
			break;
			
			// Met while the entry keyed param is still in the running group's dictionary, that is,
			// before it has been started and removed as a one-time entry.
			case MainTeachInfo.TRIGGER_TYPE.ON_TEACH_UNACTIVE: {
				if(m_MainTeachData != null && m_MainTeachData.m_curActiveTeachGroup != null) {
					if(m_MainTeachData.m_curActiveTeachGroup.m_dicMainTeach != null) {
						foreach(KeyValuePair<int, MainTeachInfo> item in m_MainTeachData.m_curActiveTeachGroup.m_dicMainTeach) {
							if(item.Key != param) {
								continue;
							}
							
							bIsMeet = true;
							break;
						}
					}
				}
			}
			break;
			
			// 触发界面点击成功
			case MainTeachInfo.TRIGGER_TYPE.ON_UI_CLICK_SUC: {
			}
			break;
			
			case MainTeachInfo.TRIGGER_TYPE.ON_GET_NEW_CHEST: {
				bIsMeet = teachStateData.m_bIsGetNewChest;
			}
			break;
			
			case MainTeachInfo.TRIGGER_TYPE.ON_CHEST_CD_OVER: {
				bIsMeet = teachStateData.m_bIsChestCDOver;
			}
			break;
			
			case MainTeachInfo.TRIGGER_TYPE.ON_GET_CHEST_REWARD_OVER: {
				bIsMeet = teachStateData.m_bIsGetChestRewardOver;
			}
			break;
			
			// 拥有卡牌
			case MainTeachInfo.TRIGGER_TYPE.ON_HAVE_CARD: {
				// A param of 0 or below skips the card check and counts as met; ON_HAVE_NOT_CARD
				// below does the same.
				if(param <= 0) {
					bIsMeet = true;
				}
				else {
					bIsMeet = (Globals.Instance.m_userCardGroupData.GetCardNum(param) > 0) ? true : false;
				}
			}
			break;
			
			// 没有卡牌
			case MainTeachInfo.TRIGGER_TYPE.ON_HAVE_NOT_CARD: {
				if(param <= 0) {
					bIsMeet = true;
				}
				else {
					bIsMeet = (Globals.Instance.m_userCardGroupData.GetCardNum(param) <= 0) ? true : false;
				}
			}
			break;
			
			// 拥有英雄
			case MainTeachInfo.TRIGGER_TYPE.ON_HAVE_HERO: {
				foreach(FavorData.FavorHeroData item in Globals.Instance.m_favorInfo.CurrentFavorHero) {
					if (item == null || item.curFavorHero == null) {
						continue;
					}
					if (item.curFavorHero.ID != param) {
						continue;
					}
					
					bIsMeet = true;
					break;
				}
			}
			break;
			
			// 没有英雄
			case MainTeachInfo.TRIGGER_TYPE.ON_HAVE_NOT_HERO: {
				// Starts true and only finding the hero turns it false, so an empty hero list
				// meets it.
				bIsMeet = true;
				foreach(FavorData.FavorHeroData item in Globals.Instance.m_favorInfo.CurrentFavorHero) {
					if (item == null || item.curFavorHero == null) {
						continue;
					}
					if (item.curFavorHero.ID != param) {
						continue;
					}
					
					bIsMeet = false;
					break;
				}				
			}
			break;
		}

		return bIsMeet;
	}
	
	// 目前主要不稳定的只有掉出去删除了的,位置改变了的
	GameObject GetUIObj(string strPath, bool bSave = false) {
		// Finds the target object: the cache first, then a purely numeric path is taken as a hero
		// ID and looked up in the open LayoutGalUI, and any other string goes to GameObject.Find,
		// which sees only active objects. Found objects are cached only with bSave and only while
		// a main group's cache exists.
		GameObject obj = null;
		
		if (m_MainTeachData.m_curActiveUIObjCache != null) {
			m_MainTeachData.m_curActiveUIObjCache.TryGetValue(strPath, out obj);
		}
		
		if (obj == null) {
			int heroId = 0;
			if (int.TryParse(strPath, out heroId)) {
				LayoutGalUI gal = Singleton<UIManager>.Instance.FindUI<LayoutGalUI>();
				if (gal != null) {
					obj = gal.FindGameObjectWithHeroId(heroId);
				}
			} else {
				obj = GameObject.Find(strPath);
			}
		}
		
		if(obj != null) {
			if (bSave && m_MainTeachData.m_curActiveUIObjCache != null) {
				m_MainTeachData.m_curActiveUIObjCache[strPath] = obj;
			}
		}
		
		return obj;
	}
	
	///////////////////
	// battle teach opt
	///////////////////
	public bool SetBattleTeachData(int battleID = -1, int nStageNum = -1) {
		// Loads the entries of battle battleID and returns whether any exist; the previous
		// battle's state is cleared first, and the default -1 or an unknown ID yields false.
		// nStageNum is not read.
		if (m_BattleTeachData == null) {
			m_BattleTeachData = new BattleTeachData();
		}
		
		m_BattleTeachData.Clear();
		
		if(BattleTeachInfo.DicBattleTeach == null) {
			return m_BattleTeachData.IsHaveBT;
		}
		
		List<BattleTeachInfo> listBattleTeach = null;
		if (battleID != -1) {
			BattleTeachInfo.DicBattleTeach.TryGetValue(battleID, out listBattleTeach);
		}
		
		if(listBattleTeach == null) {
			return m_BattleTeachData.IsHaveBT;
		}
		
		// A copied list, so removing one-time entries during the battle leaves the static table
		// intact.
		m_BattleTeachData.m_listBattleTeach = new List<BattleTeachInfo>(listBattleTeach.ToArray());
		
		if(m_BattleTeachData.m_listBattleTeach != null && m_BattleTeachData.m_listBattleTeach.Count > 0) {
			m_BattleTeachData.IsHaveBT = true;
		}
		
		return m_BattleTeachData.IsHaveBT;		
	}
	
	/// <summary>
	/// Coroutine that starts entries once and then yields every frame while any started pause-fight
	/// entry is still active; that count drops only as CheckTriggerBattleTeachStop, driven by
	/// Update, stops those entries.
	/// </summary>
	public IEnumerator ICheckTriggerBattleTeach() {
		if(m_BattleTeachData.m_listBattleTeach != null) {
			CheckTriggerBattleTeach();
			
			while(m_BattleTeachData.m_nActiveTeachCount > 0) {
				yield return null;
			}
		}

		yield return null;
	}
	
	/// <summary>
	/// Starts every battle entry whose triggers hold and which is not already active, returning
	/// true if any started. Runs backwards because one-time entries are removed with RemoveAt(i) as
	/// they start.
	/// </summary>
	public bool CheckTriggerBattleTeach() {
		bool bIsStartTeach = false;
		
		// An empty list also clears IsHaveBT, so Update stops checking battle teaching for the
		// rest of the battle.
		if(m_BattleTeachData.m_listBattleTeach == null || m_BattleTeachData.m_listBattleTeach.Count == 0) {
			m_BattleTeachData.IsHaveBT = false;
			return bIsStartTeach;
		}
		
		for(int i = m_BattleTeachData.m_listBattleTeach.Count - 1; i >= 0; --i) {
			BattleTeachInfo item = m_BattleTeachData.m_listBattleTeach[i];
			if(item == null) {
				continue;
			}
			
			// 中间类，不做触发用
			if(item.m_triggerType1 == MainTeachInfo.TRIGGER_TYPE.NONE && item.m_triggerType2 == MainTeachInfo.TRIGGER_TYPE.NONE) {
				// Entries without triggers are only referenced by other entries and are never
				// started here.
				continue;
			}
			
			// 检测是否触发条件满足
			bool bIsMeet = CheckTeachCondition(TEACH_TYPE.BATTLE_TEACH, item.m_triggerType1, item.m_nTriggerParam1, item.m_triggerType2, item.m_nTriggerParam2);
			if(!bIsMeet) {
				continue;
			}
			
			// 做一下当前帧的射线，确定是否执行特现引导
			if(UICamera.currentCamera == null) {
				// When no UI camera is current a raycast is made first; if currentCamera is still
				// null afterwards the check below skips the entry for this frame.
				UICamera.Raycast(new Vector3());
			}
			
			// 先检查UI相关的Target是否存在
			string[] itemSplit = item.m_strTargetParam.Split(new char[]{';'});
			// Only the part of the target parameter before the first ';' is the object path; a
			// UI_WIDGET entry waits until that object can be found.
			if(item.m_targetType == MainTeachInfo.TARGET_TYPE.UI_WIDGET && GetUIObj(itemSplit[0]) == null) {
				continue;
			}

			// 检测当前帧上是否摄像机发射有问题
			if(UICamera.currentCamera == null || Camera.main == null) {
				continue;
			}
			
			// 把触发的教学数据相关的值清空
			ClearTriggerData(TEACH_TYPE.BATTLE_TEACH, item.m_triggerType1, item.m_triggerType2);

			if(m_BattleTeachData.m_listActiveTeach == null) {
				continue;
			}
			
			// An entry whose index ID is already active is not started twice, although its trigger
			// data was already consumed above.
			int hadTeach = 0;
			for(int j = m_BattleTeachData.m_listActiveTeach.Count - 1; j >= 0; --j) {
				ActiveTeachData activeTeachItem = m_BattleTeachData.m_listActiveTeach[j];
				if(activeTeachItem == null || activeTeachItem.m_BattleTeachInfo == null) {
					continue;
				}
				
				if(activeTeachItem.m_BattleTeachInfo.m_nIndexID == item.m_nIndexID) {
					hadTeach = 1;
					break;
				}
			}
			
			if(hadTeach == 1) {
				continue;
			}
			
			ActiveTeachData data = new ActiveTeachData(TEACH_TYPE.BATTLE_TEACH);

			data.m_BattleTeachInfo = item;
			data.m_baseTeachUI = ShowTeachUI(data);
			data.m_nStartTime = TimeMgr.CurrentTime;
			
			m_BattleTeachData.m_listActiveTeach.Add(data);
			
			// Loop-check entries stay in the list and can start again once their active copy has
			// stopped.
			if(!item.m_bIsLoopCheck) {
				m_BattleTeachData.m_listBattleTeach.RemoveAt(i);
			}
			
			// 有暂停游戏战斗增加1
			if(item.m_bIsPauseFight) {
				// This is the count ICheckTriggerBattleTeach waits on.
				m_BattleTeachData.m_nActiveTeachCount++;
			}
			
			// Card moving is blocked while a talk is shown; any later battle stop sets it back to
			// true.
			if(item.m_guideType == MainTeachInfo.GUIDE_TYPE.SIMPLE_TALK || item.m_guideType == MainTeachInfo.GUIDE_TYPE.COMPLEX_TALK) {
				m_bCanMoveCard = false;
			}

			if (item.m_guideType == MainTeachInfo.GUIDE_TYPE.SIMPLE_TALK || item.m_guideType == MainTeachInfo.GUIDE_TYPE.COMPLEX_TALK
				|| item.m_targetType == MainTeachInfo.TARGET_TYPE.HANDS_CARD || item.m_targetType == MainTeachInfo.TARGET_TYPE.CAN_MOVE_CARD) {
				EventManager.SendEvent(GameEvent.EventType.BATTLE_CARD_ON_POS_REFRESH, new object[0]{});
			}

			bIsStartTeach = true;
		}
		
		return bIsStartTeach;
	}
	
	/// <summary>
	/// Stops every active battle entry whose cancel condition holds, timed from that entry's start,
	/// and returns true if any stopped, which is what lets Update start new entries. Each stop adds
	/// the index ID to the stopped list so ON_OTHER_TEACH_OVER chains can follow.
	/// </summary>
	public bool CheckTriggerBattleTeachStop() {
		bool bIsStopTeach = false;
		
		if(m_BattleTeachData.m_listActiveTeach == null || m_BattleTeachData.m_listActiveTeach.Count == 0) {
			return bIsStopTeach;
		}
		
		List<MainTeachInfo.TRIGGER_TYPE> listMainTriggerType = null;
		
		// Backwards so RemoveAt(i) does not skip the next active entry.
		for(int i = m_BattleTeachData.m_listActiveTeach.Count - 1; i >= 0; --i) {
			ActiveTeachData actItem = m_BattleTeachData.m_listActiveTeach[i];
			if(actItem == null) {
				continue;
			}
			
			BattleTeachInfo item = actItem.m_BattleTeachInfo;
			if(item == null) {
				continue;
			}
			
			// 检测Cancel的类型是否达成
			bool bIsMeet = CheckTriggerCondition(TEACH_TYPE.BATTLE_TEACH, item.m_cancelType, item.m_cancelParam, actItem.m_nStartTime);
			if(!bIsMeet) {
				continue;
			}
				
			// 记录下来
			if(listMainTriggerType == null) {
				listMainTriggerType = new List<MainTeachInfo.TRIGGER_TYPE>();
			}
			
			listMainTriggerType.Add(item.m_cancelType);
			
			if(m_BattleTeachData.m_TeachStateData.m_listStopedIndex == null) {
				m_BattleTeachData.m_TeachStateData.m_listStopedIndex = new List<int>();
			}
			
			m_BattleTeachData.m_TeachStateData.m_listStopedIndex.Add(item.m_nIndexID);
			
			// Statistics are sent for one-time entries only, with the battle ID offset by
			// 10000000; battle 12, index 3 sends (10000012, 3).
			if(!item.m_bIsLoopCheck) {
				// 向服务器发送统计数据，10000000为战斗类型的起始值
				Singleton<NetSender>.Instance.C2S_SLOG_CLIENT(10000000 + item.m_nBattleID, item.m_nIndexID);
			}
			
			actItem.Destroy();
			actItem = null;
			
			m_BattleTeachData.m_listActiveTeach.RemoveAt(i);
			
			if(item.m_bIsPauseFight) {
				m_BattleTeachData.m_nActiveTeachCount--;
			}
			
			// Reset on any stop, not only of the talk entry that set it false.
			m_bCanMoveCard = true;
			
			if(item.m_guideType == MainTeachInfo.GUIDE_TYPE.SIMPLE_TALK || item.m_guideType == MainTeachInfo.GUIDE_TYPE.COMPLEX_TALK) {
				EventManager.SendEvent(GameEvent.EventType.BATTLE_CARD_ON_POS_REFRESH, new object[0]{});
			}
			
			bIsStopTeach = true;
		}
		
		return bIsStopTeach;
	}

	// 根据条件判断是否有战斗类型教学
	public bool CheckConditionByBattleTeach(MainTeachInfo.TRIGGER_TYPE type, MainTeachInfo.TRIGGER_TYPE type2 = MainTeachInfo.TRIGGER_TYPE.NONE) {
		// Asks whether a pending battle entry with a matching trigger has its conditions met now.
		// An entry is skipped only when all four comparisons differ; with type2 left as NONE, an
		// entry whose second trigger is NONE passes the filter whatever its first, so
		// (ON_GET_CARD, NONE) is evaluated when asking about ON_BTN_CLICK.
		bool bIsMeet = false;
		
		if(!IsHaveTeach(TEACH_TYPE.BATTLE_TEACH)) {
			return bIsMeet;
		}
		
		for(int i = 0; i < m_BattleTeachData.m_listBattleTeach.Count; ++i) {
			BattleTeachInfo item = m_BattleTeachData.m_listBattleTeach[i];
			if(item == null) {
				continue;
			}
			
			if(item.m_triggerType1 != type && item.m_triggerType2 != type2 &&
			   item.m_triggerType2 != type && item.m_triggerType1 != type2) {
				continue;
			}
			
			if(CheckTeachCondition(TEACH_TYPE.BATTLE_TEACH, item.m_triggerType1, item.m_nTriggerParam1, item.m_triggerType2, item.m_nTriggerParam2)) {
				bIsMeet = true;
				break;
			}
		}
		
		return bIsMeet;
	}
	
	/// <summary>
	/// args[0] is the state type as a boxed int, and later values must be boxed as exactly the type
	/// cast below, int or GameObject, or the unboxing cast throws. Events are ignored while no
	/// battle teaching is loaded.
	/// </summary>
	void OnUpdateBattleStateData(params object[] args) {
		if(!IsHaveTeach(TEACH_TYPE.BATTLE_TEACH)) {
			return;
		}
		
		if(args == null) {
			return;
		}
		
		int argsCount = args.Length;
		if(argsCount == 0) {
			return;
		}
		
		BATTLE_STATE_TYPE eventType = (BATTLE_STATE_TYPE)(int)args[0];
		switch(eventType) {
			case BATTLE_STATE_TYPE.ROUND_START: {
				// The previous round's state is wiped before the new round number is set, so
				// triggers see only this round's events.
				m_BattleTeachData.StartNewRound();
				
				if(argsCount >= 2) {
					m_BattleTeachData.m_TeachStateData.m_nRound = (int)args[1];
					m_BattleTeachData.m_TeachStateData.m_bIsRoundStart = true;
					m_BattleTeachData.m_TeachStateData.m_bIsRoundPlay = false;
				}
			}
			break;

			case BATTLE_STATE_TYPE.PLAY_START: {
				m_BattleTeachData.m_TeachStateData.m_bIsRoundStart = false;
				m_BattleTeachData.m_TeachStateData.m_bIsRoundPlay = true;
			}
			break;
			
			// The ID is reset first, so a short argument list leaves 0; m_bIsPushCard stays true
			// for the rest of the round, which ON_BTN_CLICK params 0 and 1 test.
			case BATTLE_STATE_TYPE.PUSH_DOWN: {
				m_BattleTeachData.m_TeachStateData.m_nPutDownCardID = 0;
				
				if(argsCount >= 3) {
					m_BattleTeachData.m_TeachStateData.m_nPutDownCardID = (int)args[1];
					m_BattleTeachData.m_TeachStateData.m_obj = (GameObject)args[2];
					
					m_BattleTeachData.m_TeachStateData.m_bIsPushCard = true;
				}
			}
			break;
			
			// Call IDs accumulate over the round until ROUND_START or a fired ON_MONSTER_CALL
			// trigger clears them.
			case BATTLE_STATE_TYPE.CALL_MONSTER: {
				if(argsCount >= 3) {
					if(m_BattleTeachData.m_TeachStateData.m_listMonsterCallID != null) {
						m_BattleTeachData.m_TeachStateData.m_listMonsterCallID.Add((int)args[1]);
					}
					
					m_BattleTeachData.m_TeachStateData.m_obj = (GameObject)args[2];
				}
			}
			break;
			
			case BATTLE_STATE_TYPE.TOUCH_CARD: {
				m_BattleTeachData.m_TeachStateData.m_nTouchCardID = 0;
				
				if(argsCount >= 3) {
					m_BattleTeachData.m_TeachStateData.m_nTouchCardID = (int)args[1];
					m_BattleTeachData.m_TeachStateData.m_obj = (GameObject)args[2];
				}
			}
			break;
			
			case BATTLE_STATE_TYPE.HERO_HIT: {
				m_BattleTeachData.m_TeachStateData.m_nHeroHitType = 0;
				
				if(argsCount >= 2) {
					m_BattleTeachData.m_TeachStateData.m_nHeroHitType = (int)args[1];
				}
			}
			break;
			
			case BATTLE_STATE_TYPE.MONSTER_HIT: {
				m_BattleTeachData.m_TeachStateData.m_nMonsterHitID = 0;
				
				if(argsCount >= 3) {
					m_BattleTeachData.m_TeachStateData.m_nMonsterHitID = (int)args[1];
					m_BattleTeachData.m_TeachStateData.m_obj = (GameObject)args[2];
				}
			}
			break;
			
			case BATTLE_STATE_TYPE.MONSTER_DEAD: {
				m_BattleTeachData.m_TeachStateData.m_nMonsterDeadID = 0;
				
				if(argsCount >= 3) {
					m_BattleTeachData.m_TeachStateData.m_nMonsterDeadID = (int)args[1];
					m_BattleTeachData.m_TeachStateData.m_obj = (GameObject)args[2];
				}
			}
			break;
			
			case BATTLE_STATE_TYPE.BATTLE_END: {
				// BATTLE_END and REQUEST_PUSH_DOWN read args[1] without a length check, so senders
				// must pass it.
				m_BattleTeachData.m_TeachStateData.m_nBattleEndResult = (int)args[1];
			}
			break;
			
			case BATTLE_STATE_TYPE.BTN_BATTLE_START_CLICK: {
				m_BattleTeachData.m_TeachStateData.m_bIsBatStartClick = true;
			}
			break;
			
			case BATTLE_STATE_TYPE.REQUEST_PUSH_DOWN: {
				m_BattleTeachData.m_TeachStateData.m_nRequestPutDownGrid = (int)args[1];
			}
			break;
			
			case BATTLE_STATE_TYPE.SELECT_TARGET_SUC: {
				m_BattleTeachData.m_TeachStateData.m_bIsSelTargetSuc = true;
			}
			break;
		}
	}
	
	///////////////////
	// main teach opt
	///////////////////
	public void SetMainTeachData() {
		// Builds main teaching for the current user: parses the junior and senior group lists,
		// reads completed group IDs from user data, and copies each static group that is not
		// completed and fits the new-hand flag into the pending list, then sets m_bInit. Calling
		// it again rebuilds the pending list from scratch.
		string[] strSplit = new string[0];
		
		// juniorGuide 新手教学组
		juniorGuideGroup = new List<int>();
		string strJuniorGuidGroup = StaticData.ms_misc["juniorGuideGroup"];
		if(!string.IsNullOrEmpty(strJuniorGuidGroup)) {
			strSplit = strJuniorGuidGroup.Split(new char[]{','});
			foreach(string item in strSplit) {
				int nGroupID = -1;
				// int.TryParse writes 0 when parsing fails, so a non-numeric entry is added as 0,
				// and only the text -1 is left out; the same holds for the two parse loops below.
				int.TryParse(item, out nGroupID);
				if(nGroupID != -1) {
					juniorGuideGroup.Add(nGroupID);
				}
			}
		}
		
		// seniorGuide 进阶教学组
		seniorGuideGroup = new List<int>();
		string strSeniorGuideGroup = StaticData.ms_misc["seniorGuideGroup"];
		if(!string.IsNullOrEmpty(strSeniorGuideGroup)) {
			strSplit = strSeniorGuideGroup.Split(new char[]{','});
			foreach(string item in strSplit) {
				int nGroupID = -1;
				int.TryParse(item, out nGroupID);
				if(nGroupID != -1) {
					seniorGuideGroup.Add(nGroupID);
				}
			}		
		}
		
		if(m_MainTeachData == null) {
			m_MainTeachData = new MainTeachData();
		}
		else {
			m_MainTeachData.Clear();
		}
		
		if(m_listCompleteGroup != null) {
			m_listCompleteGroup.Clear();
		}
		
		// Example: a stored '0,2,5' gives completed groups [0, 2, 5].
		string strComplete = Globals. Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.PAIR_TEACH_COMPLETE);
		
		// 获得已经完成的教学组ID数据
		if(!string.IsNullOrEmpty(strComplete)) {
			string[] strCompleteSplit = strComplete.Split(new char[]{','});
			foreach(string item in strCompleteSplit) {
				int nComplete = -1;
				int.TryParse(item, out nComplete);
				if(nComplete != -1) {
					m_listCompleteGroup.Add(nComplete);
				}
			}
		}
		
		string strNewHand = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.PLAYER_NEW_HAND_STATE);
		// 添加时候要把已经完成的组ID去掉
		foreach(KeyValuePair<int, TeachGroupInfo> item in TeachGroupInfo.DicMainTeachGroup) {
			bool bIsOver = false;
			
			if(m_listCompleteGroup != null) {
				for(int i = 0; i < m_listCompleteGroup.Count; ++i) {
					if(item.Key != m_listCompleteGroup[i]) {
						continue;
					}
					
					bIsOver = true;
					break;
				}
			}

			if(bIsOver || item.Value == null) {
				continue;
			}
			
			// 是否添加上去需要判断教学组是否需要生成标记，这里只处理一些特殊的，常量为老手；NewHandTag为新手
			if(!string.IsNullOrEmpty(strNewHand)) {
				// 如果是老玩家，将新手引导删掉,如果是新玩家将老手引导删掉
				if((strNewHand.CompareTo("1") == 0 && item.Value.m_playerType == MainTeachInfo.PLAYER_TYPE.OLD_PLAYER) ||
				   (strNewHand.CompareTo("0") == 0 && item.Value.m_playerType == MainTeachInfo.PLAYER_TYPE.NEW_PLAYER)) {
					// With the flag '1' old-player groups are skipped and with '0' new-player
					// groups; an unset flag keeps both kinds.
					continue;
				}
			}

			TeachGroupInfo teachGroup = new TeachGroupInfo();

			teachGroup.m_nGroupID = item.Value.m_nGroupID;
			teachGroup.m_playerType = item.Value.m_playerType;
			// A copied dictionary: entries are removed from it as they run, leaving the static
			// group whole for ReInit.
			teachGroup.m_dicMainTeach = new Dictionary<int, MainTeachInfo>(item.Value.m_dicMainTeach);
			
			// 有转变为[教学组]数据
			m_MainTeachData.m_listMainTeachGroup.Add(teachGroup);
			// IsHaveBT stays false when every group is completed or filtered out, and Update then
			// skips main teaching.
			m_MainTeachData.IsHaveBT = true;
		}
		
		m_bInit = true;
	}
	
	// 根据条件判断是否有主界面类型教学
	public bool CheckConditionByMainTeach(MainTeachInfo.TRIGGER_TYPE type, MainTeachInfo.TRIGGER_TYPE type2 = MainTeachInfo.TRIGGER_TYPE.NONE) {
		// Same query and filter rule as CheckConditionByBattleTeach, but over the running main
		// group's remaining entries; false while no group is running.
		bool bIsMeet = false;
		
		if(m_MainTeachData.m_curActiveTeachGroup == null || m_MainTeachData.m_curActiveTeachGroup.m_dicMainTeach == null) {
			return bIsMeet;
		}
		
		foreach(KeyValuePair<int, MainTeachInfo> iter in m_MainTeachData.m_curActiveTeachGroup.m_dicMainTeach) {
			MainTeachInfo item = iter.Value;
			if(item == null) {
				continue;
			}
			
			if(item.m_triggerType1 != type && item.m_triggerType2 != type2 &&
			   item.m_triggerType2 != type && item.m_triggerType1 != type2) {
				continue;
			}
			
			if(CheckTeachCondition(TEACH_TYPE.MAIN_TEACH, item.m_triggerType1, item.m_nTriggerParam1, item.m_triggerType2, item.m_nTriggerParam2)) {
				bIsMeet = true;
				break;
			}
		}
		return bIsMeet;
	}
	
	/// <summary>
	/// Runs in two phases. While no group is running, groups are scanned in list order and the
	/// first with an entry flagged m_bIsActiveTag whose triggers hold becomes the running group
	/// with a new, empty UI cache. Then every entry of the running group whose triggers hold is
	/// started; returns true if any started.
	/// </summary>
	public bool CheckTriggerMainTeach() {
		bool bIsStart = false;
		
		if(m_MainTeachData.m_curActiveTeachGroup == null) {
			foreach(TeachGroupInfo iter in m_MainTeachData.m_listMainTeachGroup) {
				if(iter == null || iter.m_dicMainTeach == null) {
					continue;
				}
				foreach(KeyValuePair<int, MainTeachInfo> pair in iter.m_dicMainTeach) {
					MainTeachInfo item = pair.Value;
				
					if(item == null || !item.m_bIsActiveTag) {
						continue;
					}
					
					bool bIsMeet = CheckTeachCondition(TEACH_TYPE.MAIN_TEACH, item.m_triggerType1, item.m_nTriggerParam1, item.m_triggerType2, item.m_nTriggerParam2);
					if(!bIsMeet) {
						continue;
					}
					
					// Only the group is chosen here; the activating entry itself starts in the
					// second phase if its conditions still hold, together with its siblings.
					m_MainTeachData.m_curActiveTeachGroup = iter;
					m_MainTeachData.m_curActiveUIObjCache = new Dictionary<string, GameObject>();
					break;
				}
				
				// 符合条件，就没下标什么事了
				if(m_MainTeachData.m_curActiveTeachGroup != null) {
					break;
				}
			}
		}
		
		// 找到组后，开始向组中找条件和对应的教学项	
		if(m_MainTeachData.m_curActiveTeachGroup != null) {
			//当前已经触发过的条件记录下
			List<MainTeachInfo.TRIGGER_TYPE[]> listMainTriggerType = null;
			
			// Keys of one-time entries to remove; the dictionary cannot change while it is
			// enumerated, so removal waits until after the loop.
			List<int> removeIDList = null;
			foreach(KeyValuePair<int, MainTeachInfo> pair in m_MainTeachData.m_curActiveTeachGroup.m_dicMainTeach) { 
                MainTeachInfo item = pair.Value;

				if(item == null) {
					continue;
				}
				
				// 中间类，不做触发用等待其他教学结束用
				if(item.m_triggerType1 == MainTeachInfo.TRIGGER_TYPE.NONE && item.m_triggerType2 == MainTeachInfo.TRIGGER_TYPE.NONE) {
					continue;
				}
					
				bool bIsMeet = CheckTeachCondition(TEACH_TYPE.MAIN_TEACH, item.m_triggerType1, item.m_nTriggerParam1, item.m_triggerType2, item.m_nTriggerParam2);
				if(!bIsMeet) {
					continue;
				}

				// 做一下当前帧的射线，确定是否执行特现引导
				if(UICamera.currentCamera == null) {
					UICamera.Raycast(new Vector3());
				}
				
				// 先检查UI相关的Target是否存在
				string[] itemSplit = item.m_strTargetParam.Split(new char[]{';'});
				// Only the part before the first ';' is the object path; a UI_WIDGET entry waits
				// until that object can be found.
				if(item.m_targetType == MainTeachInfo.TARGET_TYPE.UI_WIDGET && GetUIObj(itemSplit[0]) == null) {
					continue;
				}

				// 检测当前帧上是否摄像机发射有问题
				if(UICamera.currentCamera == null || Camera.main == null) {
					continue;
				}
                    
				// 用来延迟清除触发标记，不然目标类教学会重复触发
				if(listMainTriggerType == null) {
					listMainTriggerType = new List<MainTeachInfo.TRIGGER_TYPE[]>();
				}
				
				// The trigger pair is recorded before the duplicate check, so its data is consumed
				// even if the entry turns out to be active already.
				MainTeachInfo.TRIGGER_TYPE[] listItem = new MainTeachInfo.TRIGGER_TYPE[2]{
					item.m_triggerType1, item.m_triggerType2
				};
				
				listMainTriggerType.Add(listItem);
				
				if(m_MainTeachData.m_listActiveTeach == null) {
					continue;
				}
				
				// 防止组给放到中间
				int hadTeach = 0;
				// hadTeach 1 means this entry is already active and nothing starts; 2 means an
				// active entry of the same group with the same guide type, other than NONE, was
				// stopped to make room and the new entry starts. Running backwards keeps
				// RemoveAt(j) from skipping entries.
				for(int j = m_MainTeachData.m_listActiveTeach.Count - 1; j >= 0; --j) {
					ActiveTeachData activeTeachItem = m_MainTeachData.m_listActiveTeach[j];
					if(activeTeachItem == null || activeTeachItem.m_MainTeachInfo == null) {
						continue;
					}
					
					if(activeTeachItem.m_MainTeachInfo.m_nGroupID != item.m_nGroupID) {
						continue;
					}
					
					if(activeTeachItem.m_MainTeachInfo.m_nIndexID == item.m_nIndexID) {
						hadTeach = 1;
						break;
					}
					// 如果新手引导正在使用箭头，带宝箱滑动与战斗常规引导正在使用箭头，就停止该项引导
					// 对指引类引导，不过滤优先级，强行中断当前教学类型重复的情况
					else {
						if(activeTeachItem.m_MainTeachInfo.m_guideType == MainTeachInfo.GUIDE_TYPE.NONE) {
							continue;
						}

						if(activeTeachItem.m_MainTeachInfo.m_guideType == item.m_guideType) {
							hadTeach = 2;
							
							if(m_MainTeachData.m_TeachStateData.m_listStopedIndex == null) {
								m_MainTeachData.m_TeachStateData.m_listStopedIndex = new List<int>();
							}
							
							m_MainTeachData.m_TeachStateData.m_listStopedIndex.Add(activeTeachItem.m_MainTeachInfo.m_nIndexID);
							
							activeTeachItem.Destroy();
							m_MainTeachData.m_listActiveTeach.RemoveAt(j);
							
							m_MainTeachData.m_nActiveTeachCount--;
						}
					}
				}
				
				if(hadTeach == 1) {
					continue;
				}
					
				ActiveTeachData data = new ActiveTeachData(TEACH_TYPE.MAIN_TEACH);
					
				data.m_MainTeachInfo = item;
				data.m_baseTeachUI = ShowTeachUI(data);
				data.m_nStartTime = TimeMgr.CurrentTime;
				
				m_MainTeachData.m_listActiveTeach.Add(data);
				
				// 判断是否循环看教学内容
				if(!item.m_bIsLoopCheck) {
					if(removeIDList == null) {
						removeIDList = new List<int>();
					}
					
					if(removeIDList != null) { 
						removeIDList.Add(pair.Key);
					}
				}
				
				// Counted for every started main entry, paused or not.
				m_MainTeachData.m_nActiveTeachCount++;
				
				bIsStart = true;
			}

			// 延迟清除触发标记，不然目标类教学会重复触发，优化提示类教学在触发多次的机制
			if(listMainTriggerType != null) {
				// Clearing after the loop lets several entries of the group that share one trigger
				// all fire in the same pass; clearing inside the loop would leave the later ones
				// unmet.
				for(int i = 0; i < listMainTriggerType.Count; ++i) {
					MainTeachInfo.TRIGGER_TYPE[] type = listMainTriggerType[i];
					if (type == null || type.Length < 2) {
						continue;
					}
					
					ClearTriggerData(TEACH_TYPE.MAIN_TEACH, type[0], type[1]);
				}

				listMainTriggerType.Clear();
			}					

			if(removeIDList != null) {
				foreach(int ID in removeIDList) { 
					m_MainTeachData.m_curActiveTeachGroup.m_dicMainTeach.Remove(ID);
				}
			}
		}
		
		return bIsStart;
	}

	/// <summary>
	/// Stops every active main entry whose cancel condition holds. Each stop is recorded in the
	/// stopped list, sends statistics for one-time entries, may mark the running group completed,
	/// and may end the group; returns true if any stopped.
	/// </summary>
	public bool CheckTriggerMainTeachStop() {
		bool bIsStop = false;
			
		if(m_MainTeachData.m_listActiveTeach == null || m_MainTeachData.m_listActiveTeach.Count == 0) {
			return bIsStop;
		}
				
		for(int i = m_MainTeachData.m_listActiveTeach.Count - 1; i >= 0; --i) {
			ActiveTeachData actItem = m_MainTeachData.m_listActiveTeach[i];
				
			if(actItem == null) {
				continue;
			}

			MainTeachInfo item = actItem.m_MainTeachInfo;
			if(item == null) {
				continue;
			}
			
			// 检测Cancel的类型是否达成
			bool bIsMeet = CheckTriggerCondition(TEACH_TYPE.MAIN_TEACH, item.m_cancelType, item.m_cancelParam, actItem.m_nStartTime);				
			if(!bIsMeet) {
				continue;
			}
			
			// 记录下来
			if(m_MainTeachData.m_TeachStateData.m_listStopedIndex == null) {
				m_MainTeachData.m_TeachStateData.m_listStopedIndex = new List<int>();
			}
			
			m_MainTeachData.m_TeachStateData.m_listStopedIndex.Add(item.m_nIndexID);
				
			// 发送统计信息
			if(!item.m_bIsLoopCheck) {
				// The group ID is offset by 100, so group 5, index 2 sends (105, 2).
				Singleton<NetSender>.Instance.C2S_SLOG_CLIENT(100 + item.m_nGroupID, item.m_nIndexID);
			}
				
			if(m_MainTeachData.m_curActiveTeachGroup != null && item.m_bIsCompleteRecordTag) {	// 如果是组中有完成标记的中间值，就该生成完成改组的事件标记
				// List<int>.Find returns the matching ID itself or 0 when none matches, and a
				// result of 0 is treated as not yet completed.
				int findCompleteIndex = m_listCompleteGroup.Find(delegate(int nGroupID) { return m_MainTeachData.m_curActiveTeachGroup.m_nGroupID == nGroupID; });
				if(findCompleteIndex == 0) {		// 未找到
					string strComplete = string.Empty;
					// The saved string lists the existing IDs, then the new one: [0, 2] plus group
					// 5 gives '0,2,5', the format SetMainTeachData parses.
					for(int j = 0; j < m_listCompleteGroup.Count; ++j) {
						strComplete += m_listCompleteGroup[j].ToString() + ",";
					}
				
					m_listCompleteGroup.Add(m_MainTeachData.m_curActiveTeachGroup.m_nGroupID);
					strComplete += m_MainTeachData.m_curActiveTeachGroup.m_nGroupID.ToString();
						
					Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.PAIR_TEACH_COMPLETE, strComplete, true);
					
					// Removed from the pending list so it is never chosen again, while its already
					// running entries continue.
					m_MainTeachData.m_listMainTeachGroup.Remove(m_MainTeachData.m_curActiveTeachGroup);
				}
			}
			
			// An over-tagged entry ends the running group: its remaining entries are discarded and
			// the stopped list is cleared, so the next CheckTriggerMainTeach picks a new group. A
			// group not marked completed stays pending with a null dictionary, which the group
			// scan skips.
			if(item.m_bIsOverTag) {
				m_MainTeachData.m_TeachStateData.m_listStopedIndex.Clear();
				
				if(m_MainTeachData.m_curActiveTeachGroup != null) {
					m_MainTeachData.m_curActiveTeachGroup.m_dicMainTeach.Clear();
					m_MainTeachData.m_curActiveTeachGroup.m_dicMainTeach = null;
					m_MainTeachData.m_curActiveTeachGroup = null;
				}
			}
			
			m_MainTeachData.m_listActiveTeach.RemoveAt(i);

			actItem.Destroy();
			actItem = null;
				
			m_MainTeachData.m_nActiveTeachCount--;

			bIsStop = true;
		}

		return bIsStop;
	}
	
	/// <summary>
	/// Same argument rules as the battle handler; most cases read args[1] as an int and
	/// ON_FAVOR_ADD as a bool. Stored values persist until ClearTriggerData consumes them or ReInit
	/// resets them.
	/// </summary>
	void OnUpdateMainStateData(params object[] args) {
		if(!IsHaveTeach(TEACH_TYPE.MAIN_TEACH)) {
			return;
		}
		
		if(args == null) {
			return;
		}
			
		int argsCount = args.Length;
		if(argsCount == 0) {
			return;
		}
		
		MAIN_STATE_TYPE eventType = (MAIN_STATE_TYPE)(int)args[0];
		switch(eventType) {
			case MAIN_STATE_TYPE.OPEN_LAYOUT_UI: {
				m_MainTeachData.m_TeachStateData.m_nCurOpenLayoutUI = (int)args[1];
			}
			break;

			case MAIN_STATE_TYPE.ON_PASS_PVE_BAT: {
				m_MainTeachData.m_TeachStateData.m_nCurPassPveBatID = (int)args[1];
			}
			break;
			
			case MAIN_STATE_TYPE.ON_TARGET_UI_CLICK: {
				// A click on the target closes the UI of every active entry but leaves the entries
				// active until their cancel condition holds; Destroy(true) does not revert guide
				// effects.
				for(int i = m_MainTeachData.m_listActiveTeach.Count - 1; i >= 0; --i) {
					ActiveTeachData item = m_MainTeachData.m_listActiveTeach[i];
					if(item == null) {
						continue;
					}
					
					item.Destroy(true);
				}
			}
			break;
			
			case MAIN_STATE_TYPE.ON_GET_CARD_BY_SHOP: {
				m_MainTeachData.m_TeachStateData.m_nGetCardIDByShop = (int)args[1];
			}
			break;
			
			case MAIN_STATE_TYPE.ON_CLICK_CARD_BY_ARRAYCARD: {
				m_MainTeachData.m_TeachStateData.m_nClickCardOnArrayCard = (int)args[1];
			}
			break;
			
			case MAIN_STATE_TYPE.ON_ADD_CARD_BY_BUILDCARD: {
				m_MainTeachData.m_TeachStateData.m_nCardIDForBuildCardGroup = (int)args[1];
			}
			break;
			
			case MAIN_STATE_TYPE.ON_FAVOR_ADD: {
				m_MainTeachData.m_TeachStateData.m_bIsFavorAdd = (bool)args[1];
			}
			break;

			case MAIN_STATE_TYPE.ON_GET_NEW_CHEST: {
				m_MainTeachData.m_TeachStateData.m_bIsGetNewChest = true;
			}
			break;
			
			case MAIN_STATE_TYPE.ON_CHEST_CD_OVER: {
				m_MainTeachData.m_TeachStateData.m_bIsChestCDOver = true;
			}
			break;
			
			case MAIN_STATE_TYPE.ON_GET_CHEST_REWARD_OVER: {
				m_MainTeachData.m_TeachStateData.m_bIsGetChestRewardOver = true;
			}
			break;
		}
	}
}
