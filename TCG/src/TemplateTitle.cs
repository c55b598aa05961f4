/*
 * Builds and refreshes the top title bar, which shows the player's name, level, currencies, rank
 * icon and experience. SetTitleType picks one of two title prefabs and instantiates it as
 * children. FindChildTrans then looks up the widgets, wires the buttons, fills them through Init
 * and publishes the component through the static Instance property. OnSafeAwake subscribes
 * OnRefreshTitleInfomation to UI_REFRESH_TITLE so later events redraw the labels from Globals user
 * data, and OnSafeDestroy removes that subscription.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TemplateTitle : TemplateBase
{ 
	private const string TITLE_PATH_1 = "Prefab/UI/TemplateUI/TemplateTitle1";
	private const string TITLE_PATH_2 = "Prefab/UI/TemplateUI/TemplateTitle2";
	private const string TITLE_PATH_3 = "Prefab/UI/TemplateUI/TemplateTitle3";
	private const string TITLE_PATH_4 = "Prefab/UI/TemplateUI/TemplateTitle4";
	private const string TITLE_PATH_5 = "Prefab/UI/TemplateUI/TemplateTitle5";
	private const string TEMPLATEFRIEND_VIEWUI_PATH = "Prefab/UI/TemplateUI/FriendUI/TemplateFriendViewUI";
	/// <summary>
	/// Assigned only at the end of FindChildTrans, so Instance stays null until a SetTitleType call
	/// has loaded a layout.
	/// </summary>
	private static TemplateTitle m_sInstace;
	private int m_nAPTimeDiffer;
	private int m_nRecoveryNum;
	/// <summary>
	/// Replaced on every SetTitleType call; onClickBack does nothing while it is null.
	/// </summary>
	private Action m_uiBack;
	
	private UILabel m_labName;
	private UILabel m_labLevel;
	private UILabel m_labExp;
	private UISlider m_sliEXP;
	private UILabel m_labRmb;
	private UILabel m_labGold;
	private UILabel m_labCoupons;
	private UILabel m_labTeamScore;
	private Animator m_titleani;
	private UISprite m_playerIcon;
	private UISprite m_playerIconnum;
	private GameObject m_objPlayerIcon;
	
	private UIGrid m_gridMaterial;
	private GameObject m_btnAddAcer;
	private GameObject m_btnAddGold;
	private GameObject m_btnSet;
	private GameObject m_btnBack;
	private GameObject m_obj;

	private TemplateTitle()
		:base(UIDefine.UI_DEPTH.TITLE)
	{
	}

	protected override void OnSafeAwake()
	{
		m_obj = this.gameObject;
		
		ListenEvent();
	}
	
	protected override void OnSafeStart()
	{
		
	}

	
	/// <summary>
	/// Every path here must exist in both prefabs that SetTitleType loads, because the coupon, team
	/// score and back widgets are dereferenced right after this runs, with no null checks.
	/// </summary>
	private void FindChildTrans()
	{
		m_labName               = MGUtility.GetCompt<UILabel>(m_obj, 	"MainWidget/NameWidget/Label");
		m_labLevel              = MGUtility.GetCompt<UILabel>(m_obj, 	"MainWidget/LevelWidget/LevelLabel");
		m_labRmb  				= MGUtility.GetCompt<UILabel>(m_obj, 	"MainWidget/TopRightWidget/Grid/Money2/DiamonNum");
		m_labGold				= MGUtility.GetCompt<UILabel>(m_obj, 	"MainWidget/TopRightWidget/Grid/Money1/CoinNum");
		m_labCoupons			= MGUtility.GetCompt<UILabel>(m_obj, 	"MainWidget/TopRightWidget/Grid/Money3/SoulNum");
		m_labTeamScore			= MGUtility.GetCompt<UILabel>(m_obj,    "MainWidget/TopRightWidget/Grid/Money4/ScoreNum");
		m_labExp                = MGUtility.GetCompt<UILabel>(m_obj, 	"MainWidget/ExpWidget/EXPLabel");
		
		m_gridMaterial          = MGUtility.GetCompt<UIGrid>(m_obj, 	"MainWidget/TopRightWidget/Grid");
		
		m_sliEXP                = MGUtility.GetCompt<UISlider>(m_obj, 	"MainWidget/ExpWidget/ExpSlider");
		m_playerIcon			= MGUtility.GetCompt<UISprite >(m_obj,	"MainWidget/TopBGWidget/Topround");
		m_playerIconnum			= MGUtility.GetCompt<UISprite >(m_obj,	"MainWidget/TopBGWidget/Topround/Num");
		
		m_btnAddAcer            = MGUtility.GetObj(m_obj, 				"MainWidget/TopRightWidget/Grid/Money2/GetDiamondBtn");
		m_btnAddGold            = MGUtility.GetObj(m_obj, 				"MainWidget/TopRightWidget/Grid/Money1/GetCoinBtn");
		
		// The diamond purchase button is visible only when IS_ENABLE_PAY is nonzero;
		// onClickAddAcer repeats the same check at click time.
		int pay = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY);
		m_btnAddAcer.SetActive(pay != 0);
		m_btnSet                = MGUtility.GetObj(m_obj, 				"MainWidget/ButtonWidget/ConfigBtn");
		m_btnBack               = MGUtility.GetObj(m_obj, 				"MainWidget/ButtonWidget/BackBtn");
		m_objPlayerIcon			= MGUtility.GetObj(m_obj, 				"MainWidget/TopBGWidget/Topround");
		m_titleani				= MGUtility.GetCompt<Animator>(m_obj, 	"MainWidget");
		
		RespondButtonClick(m_btnAddAcer,              onClickAddAcer);
		RespondButtonClick(m_btnAddGold,              onClickAddMoney);
		RespondButtonClick(m_btnSet,                  onClickSet);
		RespondButtonClick(m_btnBack,                 onClickBack);
		RespondButtonClick(m_objPlayerIcon,			  onClickLookSelfInfo);
		// Records the level shown when the layout is built; OnRefreshTitleInfomation does the same
		// for experience through m_nLastExp.
		Globals.Instance.m_userData.m_nLastLv = Globals.Instance.m_userData.m_nLv;
		
		Init();
		m_sInstace = this;
	}
	
	void Init()
	{
		OnRefreshTitleInfomation(null);
	}

	public override void ReInit ()
	{
		if(m_obj != null)
		{
			UIPanel panel = m_obj.GetComponent<UIPanel>();
			if(panel != null)
			{
				panel.depth = 120;
			}
		}
	}
	public static TemplateTitle Instance
	{
		get {return m_sInstace;}
	}

	
	#region 事件監聽及對應處理
	private void ListenEvent()
	{
		EventManager.RegisterEvent(GameEvent.EventType.UI_REFRESH_TITLE, OnRefreshTitleInfomation);
	}
	#endregion
	
	#region 刷新畫面終成
	/// <summary>
	/// Main-menu style layouts get TITLE_PATH_3 and sub-screen layouts get TITLE_PATH_4. Any other
	/// layout hides the whole bar but still replaces the back callback.
	/// </summary>
	public void SetTitleType(UIDefine.LAYOUT_TYPE layoutType, Action uiBack)
	{
		GameObject prefab = null;
		gameObject.SetActive(true);
		m_uiBack = uiBack;
		switch(layoutType)
		{
			case UIDefine.LAYOUT_TYPE.LayoutMainMenu:
			case UIDefine.LAYOUT_TYPE.LayoutTeamBattleUI:
			case UIDefine.LAYOUT_TYPE.LayoutPvPMenu:
			case UIDefine.LAYOUT_TYPE.LayoutPurchase:
			case UIDefine.LAYOUT_TYPE.LayoutVIP:
				prefab = GameDataManager.Instance.LoadObject(TITLE_PATH_3) as GameObject;
				UIToolsClass.Instance.InstantiateChildrenFromPrefab(transform, prefab);
				FindChildTrans();
				m_labCoupons.parent.gameObject.SetActive(false);
				m_labTeamScore.parent.gameObject.SetActive(false);
				// Back is hidden for the PvP menu and purchase screens; LayoutVIP, for example,
				// shows it.
				m_btnBack.SetActive(layoutType != UIDefine.LAYOUT_TYPE.LayoutPvPMenu 
					&& layoutType != UIDefine.LAYOUT_TYPE.LayoutShopUI
					&& layoutType != UIDefine.LAYOUT_TYPE.LayoutPurchase);
				
				break;
				
			case UIDefine.LAYOUT_TYPE.LayoutBattlePVE:
			case UIDefine.LAYOUT_TYPE.LayoutFriend:
			case UIDefine.LAYOUT_TYPE.LayoutArenaUI:
			case UIDefine.LAYOUT_TYPE.LayoutGalUI:
			case UIDefine.LAYOUT_TYPE.LayoutQuestUI:
			case UIDefine.LAYOUT_TYPE.LayoutShopUI:
			case UIDefine.LAYOUT_TYPE.LayoutMailUI:
			case UIDefine.LAYOUT_TYPE.LayoutGuild:
			case UIDefine.LAYOUT_TYPE.LayoutRankUI:
			case UIDefine.LAYOUT_TYPE.LayoutAdvanceReward:
			case UIDefine.LAYOUT_TYPE.LayoutDeckStore:
			case UIDefine.LAYOUT_TYPE.LayoutActivity:
			case UIDefine.LAYOUT_TYPE.LayoutViewFavorShow:
				prefab = GameDataManager.Instance.LoadObject(TITLE_PATH_4) as GameObject;
				UIToolsClass.Instance.InstantiateChildrenFromPrefab(transform, prefab);
				FindChildTrans();
				
				m_labCoupons.parent.gameObject.SetActive(false);
				m_labTeamScore.parent.gameObject.SetActive(false);
				m_btnBack.SetActive(layoutType != UIDefine.LAYOUT_TYPE.LayoutPvPMenu 
					&& layoutType != UIDefine.LAYOUT_TYPE.LayoutShopUI
					&& layoutType != UIDefine.LAYOUT_TYPE.LayoutPurchase);
				break;
				
			default:
				gameObject.SetActive(false);
				break;
		}
		
		// Re-lays out the currency grid after slots were hidden, so the visible entries close
		// ranks. The grid reference is null until a layout has been found.
		if(m_gridMaterial)
		{
			m_gridMaterial.Reposition();
		}
	}
	

	private void OnRefreshTitleInfomation(params object[] args)
	{
		// Skips redraws while the bar is inactive, as happens after SetTitleType hid it for an
		// unlisted layout.
		if(gameObject == null || !gameObject.active)
            return;
		
		m_labGold		.text        		= OmitNumber( Globals.Instance.m_userData.m_nGold, 1 );
		
		m_labLevel      .text        		= Globals.Instance.m_userData.m_nLv.ToString();
		m_labCoupons	.text        		= Globals.Instance.m_userData.m_nTicket.ToString();
		m_labRmb		.text   	 		= OmitNumber( Globals.Instance.m_userData.m_nRmb, 1 );
		m_labName		.text 				= Globals.Instance.m_userData.strUserName;
		m_labTeamScore	.text				= ModuleGIMainMenu.Instance.m_teamBattleData.m_nCurScore.ToString();
		
		StairInfo player = null;
		// If the player's stair ID has no entry, the rank icon and number keep their previous
		// sprites.
		StaticData.ms_stairlistDic.TryGetValue(Globals.Instance.m_userData.m_stair, out player);
		if(player != null)
		{
			MGUtility.ChangeAtlas(m_playerIcon,"PlayerIcon1",player.StairRank,false);
			MGUtility.ChangeAtlas(m_playerIconnum,"RankLevelAtlas",player.RankNum.ToString(),false);
			// Stair entries with ID 12 through 20 put the rank number at y 4.77; every other ID
			// puts it at y 9.83.
			if(player.ID > 11 && player.ID < 21)
			{
				m_playerIconnum.transform.localPosition = new Vector3(0.79f, 4.77f, 0f);
			}
			else
			{
				m_playerIconnum.transform.localPosition = new Vector3(0.79f, 9.83f, 0f);
			}
		}
		
		LevelInfo nextLevelInfo = null;
		LevelInfo curLevelInfo = null;
		// Finds the level config row for the current level; without that row the experience
		// widgets and m_nLastExp are left untouched.
		List<LevelInfo> tmpDataList = StaticData.GetDataList<LevelInfo>(StaticData.DataType.DT_Level_Config);
		if(tmpDataList != null)
		{
			curLevelInfo = tmpDataList.Find( 
			                                (LevelInfo _info)=>{ 
				return _info.m_nLevel == Globals.Instance.m_userData.m_nLv;
			} ); 
		}
		if(curLevelInfo != null)
		{
			nextLevelInfo = tmpDataList.Find( 
			                                (LevelInfo _info)=>{ 
				return _info.m_nLevel == Globals.Instance.m_userData.m_nLv + 1;
			} ); 
			// A missing row for the next level is treated as the level cap: the label reads MAX
			// and the slider is full.
			if(nextLevelInfo == null)
			{
				m_labExp.text = "MAX";
				m_sliEXP.value = 1.0f;
			}
			else
			{
				// The denominator comes from the current level's row: with 300 experience and
				// m_nExp 1000, the label reads 300 /1000 and the slider is set to 0.3.
				m_labExp.text = Globals.Instance.m_userData.m_nExp.ToString() + " /" + curLevelInfo.m_nExp.ToString();
				m_sliEXP.value = (float)Globals.Instance.m_userData.m_nExp /(float)curLevelInfo.m_nExp ;
			}
			Globals.Instance.m_userData.m_nLastExp = Globals.Instance.m_userData.m_nExp;
		}
	}
	
	/// <summary>
	/// Abbreviates large counts by truncating, not rounding. With decimalDigits 1, 1,299,999
	/// becomes 12.99999, is floored to 12 and divided by 10, giving 1.2M; 15,678 becomes 156.78,
	/// floored to 156, giving 15.6K. The format string always prints one decimal place, and a
	/// negative decimalDigits is clamped to 0.
	/// </summary>
	private string OmitNumber(float num, int decimalDigits)
	{
		if( decimalDigits < 0 )
			decimalDigits = 0;
		
		if(num >= 1000 * 1000)
		{
			return string.Format("{0:0.0}",Math.Round(((Mathf.FloorToInt(num / Mathf.Pow(10, 6 - decimalDigits))) / Mathf.Pow(10, decimalDigits)), decimalDigits)) + "M";
		}
		else if(num >= 10000)
		{
			return string.Format("{0:0.0}",Math.Round(((Mathf.FloorToInt(num / Mathf.Pow(10, 3 - decimalDigits))) / Mathf.Pow(10, decimalDigits)), decimalDigits))  + "K";
		}
		else
		{
			// Below 10,000 the value passes through its string form into decimal and is rounded to
			// a whole number, so 9,999 prints as 9999.
			return decimal.Round( decimal.Parse(num.ToString()), 0).ToString();
		}
	}
	#endregion
	

	#region 點取事件
	private void onClickAddAcer(GameObject obj)
	{
		int pay = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY);
		if(pay != 0)
		{
			// Opens the purchase layout with 0 as the second argument; the gold button passes 1.
			UIManager.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase, 0);
		}
	}

	private void onClickAddMoney(GameObject obj)
	{
		UIManager.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase, 1);
	}
	
	void onClickSet(GameObject obj)
	{
		ModuleGIMainMenu.Instance.OnPushSet();
	}
	
	void onClickBack(GameObject obj)
	{
		if(m_uiBack != null)
		{
			m_uiBack();
		}
	}
	
	void onClickLookSelfInfo(GameObject obj)
	{
		GameObject friendView = GameDataManager.Instance.LoadObject<GameObject>(TEMPLATEFRIEND_VIEWUI_PATH);
		GameObject templateView = Instantiate(friendView) as GameObject;
		TemplateFriendViewUI view = templateView.GetComponent<TemplateFriendViewUI>();
		
		view.SetReInit();
		UIManager.Instance.Attach(GameObject.Find("/UI Root"), templateView);
	}
	#endregion


	protected override void OnSafeDestroy()
	{
		// Removes the handler added in OnSafeAwake, so a destroyed title no longer receives
		// refresh events.
		EventManager.UnRegisterEvent(GameEvent.EventType.UI_REFRESH_TITLE, OnRefreshTitleInfomation);
	}
	
	private int RevertTime
	{
		get{
			return GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.REVERT_ONE_POINT_AP_TIME);
		}
	}
	
	
}
