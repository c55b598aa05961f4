/*
 * Drives the arena screen from the arena status held in Globals.Instance.m_arenaData, switching
 * among buy-attempts, hero choice, deck choice, matching and reward views. OnSafeAwake caches
 * child widgets, fills labels and subscribes to the two arena refresh events, and ReInit or the
 * status event then routes through ArenaStatus. That method creates each sub-view from a prefab
 * the first time it is needed and reuses it later. Back tears these children down so the next
 * status rebuilds them, while Update watches the layout animator to start the draw animation.
 */
using System.Collections.Generic;
using TCG;
using UnityEngine;

public class LayoutArenaUI : UIBase
{
    const string OTHER_WINDOW_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEOtherWindow";
    const string CHOSE_HERO_PATH = "Prefab/UI/TemplateUI/ArenaUI/TemplateChoseHero";
    const string CHOSE_CARD_PATH = "Prefab/UI/TemplateUI/ArenaUI/TemplateChoseCardGroup";
    const string MATCHING_ARENA_PATH = "Prefab/UI/TemplateUI/ArenaUI/TemplateMatching";

    const string LOOK_SPRITE_GREY_NAME = "zuoxiajiaotubiao3";
    const string LOOK_SPRITE_LIGHT_NAME = "zuoxiajiaotubiao4";
    const string LOOK_GROUP_PATH = "Prefab/UI/TemplateUI/ArenaUI/TemplateLookGroup";

    //UI
    private string LOOK_CARD = string.Empty;
	/// <summary>
	/// Set at the end of OnSafeAwake, after the widgets are cached and the events are registered.
	/// </summary>
	public static LayoutArenaUI Instance;
	private UIGrid m_gridCardGroup;
	private UILabel m_labLook;
	private GameObject m_objCardIcon;
	public ARENA_TYPE m_arenaType;
	
	//OtherWindow
	private TemplateOtherWindow m_otherWindow;
	private GameObject m_objOtherWindow;
	
	//ChoseHero
	private TemplateChoseArenaHero m_choseArenaHero;
	private GameObject m_objChoseArenaHero;
	private List<GroupHeroData> m_listHeroData = new List<GroupHeroData>();
	

	//MatchingArena
	private TemplateMatchingArena m_matchingArena;
	private GameObject m_objMatchingArena;
	private TemplateHeroView m_heroView;
	
	//LookCardGroup
	private TemplateLookCardGroup m_lookCardGroup;
	private GameObject m_objLookCardGroup;
	private UISprite m_sprLookGrey;
	
	//ChoseCardGroup
	private List<GameObject> m_listObjCardGroup = new List<GameObject>();
	
	//result
	public GET_REWARD_TYPE m_getRewardType = GET_REWARD_TYPE.OVER;

	public Animator m_aniLayoutArena;

    private GameObject m_choosefram;

    public LayoutArenaUI() : base(UIDefine.LAYOUT_TYPE.LayoutArenaUI, UIDefine.UI_DEPTH.LAYOUT)
    {
    }

    GameObject m_btnLookCardGroup;
    GameObject m_btnBack;
    GameObject m_btnGiveUp;
    GameObject m_obj;

    /// <summary>
    /// Caches widgets by fixed child paths, so renaming a child in the prefab leaves the matching
    /// field null. Init runs after m_obj, m_btnBack and m_btnGiveUp are cached because it reads all
    /// three. The look button and the animator start disabled until a status turns them on.
    /// </summary>
    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_btnLookCardGroup = MGUtility.GetObj(m_obj, "MainWidget/LookCardBtn");
        m_btnBack = MGUtility.GetObj(m_obj, "MainWidget/BtnPanel/BackBtn");
        m_gridCardGroup = MGUtility.GetCompt<UIGrid>(m_obj, "MainWidget/CardChoseGroupGrid");
        m_labLook = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/LookCardBtn/LookLab");
        m_objCardIcon = MGUtility.GetObj(m_obj, "MainWidget/LookCardBtn/CardIcon");
        m_sprLookGrey = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/LookCardBtn");
        m_btnGiveUp = MGUtility.GetObj(m_obj, "MainWidget/GiveupBtn");
        m_choosefram = MGUtility.GetObj(m_obj, "MainWidget/ChooseWidget");
        m_aniLayoutArena = m_obj.GetComponent<Animator>();

		Init();

        UIEventListener.Get(m_btnLookCardGroup).onClick = OnClickLookGroup;
        UIEventListener.Get(m_btnBack).onClick = OnClickBack;
        UIEventListener.Get(m_btnGiveUp).onClick = OnClickGiveUp;
		
        m_btnLookCardGroup.SetActive(false);
        m_aniLayoutArena.enabled = false;
		
		ListenEvent();
		Instance = this;
    }  

	void Init()
	{
        m_btnGiveUp.SetActive(false);
        MGUtility.GetCompt<UILabel>(m_btnBack, "BackLab").text = MessageManager.Instance.GetMessageInfo(404);

        LOOK_CARD = MessageManager.Instance.GetMessageInfo(401);

        MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/ChooseWidget/Label").text = MessageManager.Instance.GetMessageInfo(2969);
        MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/LookCardBtn/LookLab").text = MessageManager.Instance.GetMessageInfo(2970);
        MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/GiveupBtn/Label").text = MessageManager.Instance.GetMessageInfo(2972);

	}

	void ListenEvent()
	{
        // Both handlers are removed in OnSafeDestroy; these registrations need that pairing.
        EventManager.RegisterEvent(GameEvent.EventType.UI_ARENA_REFRESH_STATUS, OnRefreshStatus, false);
		EventManager.RegisterEvent(GameEvent.EventType.UI_ARENA_REFRESH_CARD_GROUP, OnRefreshCardGroup, false);
	}
	
	protected override void OnSafeDestroy()
	{
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_ARENA_REFRESH_STATUS, OnRefreshStatus);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_ARENA_REFRESH_CARD_GROUP, OnRefreshCardGroup);
	}
	
	/// <summary>
	/// The event carries no payload; the status is always re-read from the shared arena data.
	/// </summary>
	void OnRefreshStatus(params object[] args)
	{
        ArenaStatus(Globals.Instance.m_arenaData.m_nStatus);
	}
	
	void OnRefreshCardGroup(params object[] args)
	{
		// No slots exist until ChoseCard has run, so a refresh before deck choice does nothing.
		if (m_listObjCardGroup.Count == 0)  
            return;
        
		for (int i = 0; i < 2; i++)
		{
            // Looks the deck slot up by the name ChoseCard gave it ("TemplateChoseCardGroup" + i),
            // so changing that naming breaks this refresh; a slot ChoseCard did not create is skipped.
            Transform _slot = transform.FindChild("MainWidget/CardChoseGroupGrid/TemplateChoseCardGroup" + i);
            if (_slot == null)
                continue;
            GameObject _obj = _slot.gameObject;
			TemplateChoseArenaCardGroup _choseCardGroup = _obj.GetComponent<TemplateChoseArenaCardGroup>();
            // Passes a null callback, so a refresh never rewires the second slot's ShowCard hook
            // that ChoseCard set.
            _choseCardGroup.SetCardAtt(Globals.Instance.m_arenaData.m_cardGroupID[i], i+1, null);
		}
	}
	
	public override void ReInit()
	{
        // Keeps the back-button panel above other layouts, for example BACK_BTN plus 2 when two
        // layouts are open.
        UIPanel UIBtnPanel = MGUtility.GetCompt<UIPanel>(m_obj, "MainWidget/BtnPanel");
        if (UIBtnPanel != null)
        {
            UIBtnPanel.depth = (int)UIDefine.UI_DEPTH.BACK_BTN + Singleton<UIManager>.Instance.m_nLayoutCount;
        }

        UIPanel UIBtnPanel_StartReward = MGUtility.GetCompt<UIPanel>(m_obj, "MainWidget/RewardStartPanel");
        if (UIBtnPanel_StartReward != null)
        {
            UIBtnPanel_StartReward.depth = (int)UIDefine.UI_DEPTH.REWARDSTARTPANEL;
        }

        // The give-up button is hidden again and the reward gate reset before the status is
        // applied, so a reopened screen starts from the status alone.
        m_btnGiveUp.SetActive(false);  
        m_getRewardType = GET_REWARD_TYPE.OVER;
        ArenaStatus(Globals.Instance.m_arenaData.m_nStatus);
	}

	void Update()
	{
		// Polls the animator every frame. Once the DoorOut state has played through
		// (normalizedTime reaches 1), OpenArenaDrawUI is called on each later frame while that
		// state remains current. Setting enabled to true again has no further effect.
		if (m_aniLayoutArena.GetCurrentAnimatorStateInfo(0).IsName("DoorOut"))
		{
			if (m_aniLayoutArena.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
			{
				OpenArenaDrawUI();
			}
		}
	}
	
    /************************* 竞技状态 *************************/
    #region
	public void ArenaStatus(int nStatus)
	{
		// Unknown status values fall through to default and leave the screen unchanged.
		switch (nStatus)
		{
			case (int)GameDefine.ARENA_STATE_RECEIVER.BUY:
				if (m_getRewardType != GET_REWARD_TYPE.OVER)
				{
					break;
				}
				BuyArenaTimes();

				m_btnLookCardGroup.SetActive(false);

                m_choosefram.SetActive(false);
				break;
			
			case (int)GameDefine.ARENA_STATE_RECEIVER.CHOOSE:
				// The hero picker opens only when no hero is chosen (-1) and the buy window has
				// never been opened. With no hero but an existing buy window, neither branch acts.
				if (Globals.Instance.m_arenaData.m_nHeroId == -1 && m_otherWindow == null)
				{
					ChoseHero();

					m_btnLookCardGroup.SetActive(false);

					// ChoseHero has just created or reused this object, so it is non-null here.
					m_objChoseArenaHero.SetActive(true);
                    m_choosefram.SetActive(false);
				}
				else
				{
					if (Globals.Instance.m_arenaData.m_nHeroId != -1)
					{
                        m_choosefram.SetActive(true);
						m_btnLookCardGroup.SetActive(true);
						m_objCardIcon.SetActive(true);
						// The look button shows the grey sprite during deck choice and matching.
						m_sprLookGrey.GetComponent<UISprite>().spriteName = LOOK_SPRITE_GREY_NAME;
						ChoseCard();
					}
				}
				break;
			
			case (int)GameDefine.ARENA_STATE_RECEIVER.MATCHING:
			    // Destroys the deck-choice slots so only the matching view stays under the layout.
			    if (m_listObjCardGroup.Count != 0)
			    {
			        for (int i= 0; i< m_listObjCardGroup.Count; i++)
			        {
			            DestroyImmediate(m_listObjCardGroup[i]);
			        }
			        m_listObjCardGroup.Clear();
			    }

                m_choosefram.SetActive(false);
			    m_btnGiveUp.SetActive(true);

				MatchingBattleArena(nStatus);

				break;
			
			case (int)GameDefine.ARENA_STATE_RECEIVER.GET_REWARD:
                m_choosefram.SetActive(false);
				m_btnGiveUp.SetActive(false);
				
				// Shares the matching view with MATCHING and passes the status through so that
				// view can show the reward state.
				MatchingBattleArena(nStatus);
				m_btnLookCardGroup.SetActive(false);
				break;
			
			default:
				break;
		}
	}


	public void OpenArenaDrawUI()
	{
		// Found through the name "TemplateMatcingArena" that MatchingBattleArena gives its
		// instance, so the two names must stay the same. Before that view exists the lookup fails
		// and nothing happens.
		Animator _draw = MGUtility.GetCompt<Animator>(m_obj, "TemplateMatcingArena/TemplateArenaDrawUI");

		if (_draw == null)
			return;

		_draw.enabled = true;
	}
	#endregion
    /************************* 购买竞技次数 *************************/
    #region 
	void BuyArenaTimes()
	{
		m_arenaType = ARENA_TYPE.BUY_ARENA;
		
		// The popup is created and attached once, then reused. Its data and depth are set again on
		// every call, three above this layout's depth.
		if (m_objOtherWindow == null)
		{
            m_objOtherWindow = Singleton<UIManager>.Instance.Popup(OTHER_WINDOW_PATH);
            Singleton<UIManager>.Instance.Attach(gameObject.transform.gameObject, m_objOtherWindow);
			m_objOtherWindow.transform.name = "TemplatePVEOtherWindow";
		}
		
		m_otherWindow = m_objOtherWindow.GetComponent<TemplateOtherWindow>();
		m_otherWindow.SetData(TemplateOtherWindow.TYPE.ARENA_PAY, new object[]{});
		m_otherWindow.SetParentDepth(m_nDepth + 3);
	}
    #endregion

    /************************* 选择英雄 *************************/
    #region
	void ChoseHero()
	{
		m_arenaType = ARENA_TYPE.CHOSE_HERO;
		// The hero list is built only when the picker is first created. Later calls reactivate it
		// with the cached list, so later changes to m_listHeroID are not reflected until
		// SetUIactive destroys the picker.
		if (m_objChoseArenaHero == null)
		{
			m_listHeroData.Clear();
			
            m_objChoseArenaHero = Instantiate(Singleton<GameDataManager>.Instance.LoadObject(CHOSE_HERO_PATH)) as GameObject;
            m_objChoseArenaHero.transform.parent = this.transform;
			m_objChoseArenaHero.transform.localScale = new Vector3(1f, 1f, 1f);
			m_objChoseArenaHero.transform.name = "TemplateChoseArenaHero";
			m_choseArenaHero = m_objChoseArenaHero.GetComponent<TemplateChoseArenaHero>();
			
			List<ArenaHeroInfo> _listHero = StaticData.GetDataList<ArenaHeroInfo>(StaticData.DataType.DT_ArenaHero_Config);
			for (int i = 0; i < Globals.Instance.m_arenaData.m_listHeroID.Count; i++)
			{
				// Maps each arena hero ID to its config row. IDs missing from the config, and rows
				// whose nID is 0, are logged and skipped.
				ArenaHeroInfo _info = _listHero.Find(_hero => _hero.nID == Globals.Instance.m_arenaData.m_listHeroID[i]);
                if (_info == null)
                {
                    LogMgr.Log(Globals.Instance.m_arenaData.m_listHeroID[i] + "配表中找不到相应的ID", LogType.Log);
                    continue;
                }
                if (_info.nID == 0)
                {
                    LogMgr.Log(Globals.Instance.m_arenaData.m_listHeroID[i] + "英雄ID为0", LogType.Log);
                    continue;
                }

                // The row's nHeroID, not the arena ID, selects the hero data. If that hero is
                // missing, a log line is written and the entry is still added.
                GroupHeroData _groupHeroData = new GroupHeroData(_info.nHeroID, false);
                if (_groupHeroData.m_heroinfo == null)
                {
                    LogMgr.Log(Globals.Instance.m_arenaData.m_listHeroID[i] + "英雄ID不存在", LogType.Log);
                }
                m_listHeroData.Add(_groupHeroData);
            }
            
			m_choseArenaHero.SetChoseHeroAtt(m_listHeroData);
		}
		else
		{
			m_objChoseArenaHero.SetActive(true);
            m_choseArenaHero.SetChoseHeroAtt(m_listHeroData);
		}
	}
    #endregion
    /************************* 选择卡组 *************************/
    #region
	void ChoseCard()
	{
		m_arenaType = ARENA_TYPE.CHOSE_CARD;

	    // Old slots are destroyed first so repeated CHOOSE statuses don't stack duplicate slots in
	    // the grid.
	    if (m_listObjCardGroup.Count != 0)
	    {
	        for (int j = 0; j < m_listObjCardGroup.Count; j++)
	        {
	            DestroyImmediate(m_listObjCardGroup[j]);
	        }
	        m_listObjCardGroup.Clear();
	    }

		for (int i = 0; i < 2; i++)
		{
			// Stops at the first empty deck ID. If the first entry is empty, no slot is created
			// and the method returns before Reposition.
			if (Globals.Instance.m_arenaData.m_cardGroupID[i].Length == 0)
				return;
			
            GameObject _cardGroup = (GameObject)Instantiate(Singleton<GameDataManager>.Instance.LoadObject(CHOSE_CARD_PATH));
            _cardGroup.transform.parent = m_gridCardGroup.transform;
			_cardGroup.transform.localScale = new Vector3(1f, 1f, 1f);
			// The index suffix is what OnRefreshCardGroup searches for, so both places must use
			// the same naming.
			_cardGroup.transform.name = "TemplateChoseCardGroup" + i;
			TemplateChoseArenaCardGroup _choseChardGroup = _cardGroup.GetComponent<TemplateChoseArenaCardGroup>();
		    _choseChardGroup.SetParentDepth(m_nDepth);
			// Only the second slot gets the ShowCard callback; when it fires, every slot reveals
			// its cards. The 1-based number passed is 1 or 2.
			if (i == 1)
                _choseChardGroup.SetCardAtt(Globals.Instance.m_arenaData.m_cardGroupID[i], i+1, ShowCard);
			else
                _choseChardGroup.SetCardAtt(Globals.Instance.m_arenaData.m_cardGroupID[i], i+1, null);
			
			m_listObjCardGroup.Add(_cardGroup);
		}
		m_gridCardGroup.Reposition();
	}
	
	void ShowCard()
	{
		for (int i = 0; i < m_listObjCardGroup.Count; i++)
		{
			// A destroyed slot compares equal to null in Unity, and the loop stops there.
			if (m_listObjCardGroup[i] == null)
				return;
			
			TemplateChoseArenaCardGroup _choseCardGroup = m_listObjCardGroup[i].GetComponent<TemplateChoseArenaCardGroup>();
			_choseCardGroup.ShowCard();
		}
	}
    #endregion
    /************************* 匹配 *************************/
    #region
	void MatchingBattleArena(int nStatus)
	{
		m_arenaType = ARENA_TYPE.MATCHING_BATTLE;
		m_btnLookCardGroup.SetActive(true);
		m_objCardIcon.SetActive(true);
        m_sprLookGrey.GetComponent<UISprite>().spriteName = LOOK_SPRITE_GREY_NAME;

		// After SetUIactive destroys the view, the cached component compares equal to null, so the
		// next call builds a fresh instance.
		if (m_matchingArena == null)
		{
            m_objMatchingArena = Instantiate(Singleton<GameDataManager>.Instance.LoadObject(MATCHING_ARENA_PATH)) as GameObject;
			m_objMatchingArena.transform.parent = this.transform;
			m_objMatchingArena.transform.localScale = new Vector3(1f, 1f, 1f);
			m_objMatchingArena.transform.name = "TemplateMatcingArena";
			m_matchingArena = m_objMatchingArena.GetComponent<TemplateMatchingArena>();
			m_matchingArena.SetParentDepth(m_nDepth);
			
			m_matchingArena.SetMatchingAtt(nStatus);
		}
		else
		{
			m_objMatchingArena.SetActive(true);
			m_matchingArena.SetMatchingAtt(nStatus);
		}
	}
    #endregion
	//查看卡组
	void OnClickLookGroup(GameObject obj)
	{
        List<ArenaHeroInfo> _listHero = StaticData.GetDataList<ArenaHeroInfo>(StaticData.DataType.DT_ArenaHero_Config);
        // The hero config must contain m_nHeroId, because its fields are read below without a
        // check.
        ArenaHeroInfo _heroInfo = _listHero.Find(_info => _info.nID == Globals.Instance.m_arenaData.m_nHeroId);

        DeckDetailData dataModule = DataRepository.GlobalRepo.FetchDataModule<DeckDetailData>();
        if (dataModule != null)
        {
            // The deck module is cleared before the arena's base cards are copied in, each with 3
            // as the second argument and its own count.
            dataModule.Clear();
            for (int i = 0; i < Globals.Instance.m_arenaData.m_listBaseCard.Count; i++)
            {
                CardInGroupData _card = Globals.Instance.m_arenaData.m_listBaseCard[i];
                dataModule.AddCard(_card.m_nCardID, 3, _card.m_nCardNum);
            }
            dataModule.equips.Value = _heroInfo.listEquip;
            dataModule.groupCardName.Value = _heroInfo.strHeroName;
            dataModule.heroId.Value = _heroInfo.nHeroID;
            dataModule.deckType.Value = 1;
        }

        // The deck view reads the module filled above, so the module is filled before the popup
        // opens.
        GameObject detailGroupObj = Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/ArrayCard/CardGroupDisplay/TemplateCardGroupShow");
        Singleton<UIManager>.Instance.Attach(gameObject, detailGroupObj);
	}
	
	//退出
	void OnClickBack(GameObject obj)
	{
        // In any of these four states, leaving reports the stay time, clears the event type and
        // tears down the child views. Every state then returns through OnUIBack.
        if (m_arenaType == ARENA_TYPE.CHOSE_HERO ||
			m_arenaType == ARENA_TYPE.CHOSE_CARD ||
			m_arenaType == ARENA_TYPE.MATCHING_BATTLE ||
			m_arenaType == ARENA_TYPE.BUY_ARENA
			)
        {
            if (Globals.Instance.m_eventType != UIDefine.UIEventType.None)
            {
                Singleton<UIStayManager>.Instance.SendUIStayTime(Globals.Instance.m_eventType, Globals.Instance.nUIStayStartTime);
            }

			Globals.Instance.m_eventType = UIDefine.UIEventType.None;
			SetUIactive();
        }
		
        OnUIBack();
	}
	
	void OnClickGiveUp(GameObject obj)
	{
		
        // Only a confirmed dialog (message 416) sends the GIVE_UP request with argument 0; the
        // screen itself changes only when a later status event arrives.
        Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, 416, () =>
        {
            Singleton<NetSender>.Instance.CS_ARENA_INFO((int)GameDefine.ARENA_STATE_SEND.GIVE_UP, 0);
        }, null); 
	}
	
	/// <summary>
	/// Destroys the matching view, the hero picker and the deck slots so the next entry rebuilds
	/// them from current data. The buy window is kept. Also restores the look label and stops the
	/// layout animator.
	/// </summary>
	void SetUIactive()
	{
		if (m_objMatchingArena != null)
		{
			DestroyImmediate(m_objMatchingArena);
		}
		
		if (m_objChoseArenaHero != null)
		{
			DestroyImmediate(m_objChoseArenaHero);
		}
		
		if (m_listObjCardGroup.Count != 0)
		{
	        for (int j = 0; j < m_listObjCardGroup.Count; j++)
	        {
	            DestroyImmediate(m_listObjCardGroup[j]);
	        }
	        m_listObjCardGroup.Clear();
		}
		
		m_labLook.text = LOOK_CARD;


		m_aniLayoutArena.enabled = false;
	}
	
}
