/*
 * Builds and tracks the game's UIPanel-based screens under the "/UI Root" object. Full-screen
 * layouts are loaded from prefabs named after LAYOUT_TYPE values, cached in m_dicComp, hidden by
 * panel alpha rather than deactivation, and recorded on a back stack that popup conditions read.
 * Update drains two queues: confirm dialogs shown through one reusable confirm object, and popup
 * windows created one at a time when their CheckShowCondition passes. A notice is shown only after
 * the previous one has finished. OpenLayout also keeps one shared title bar and sends main-menu
 * toggle events, and a battle-start event destroys a fixed set of layouts.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.IO;

public class UIManager : Singleton<UIManager> 
{
	/// <summary>
	/// Cache of built layouts keyed by type. Each value is the component LoadPrefab added, and its
	/// gameObject is the layout root under /UI Root. Entries are removed by DestroyUI and dropped,
	/// without destroying the objects, by Clear.
	/// </summary>
	Dictionary<UIDefine.LAYOUT_TYPE, Component> m_dicComp = new Dictionary<UIDefine.LAYOUT_TYPE, Component>();
	/// <summary>
	/// Pending popup requests. UpdatePopupWindow scans them in list order and shows the first whose
	/// condition passes. AddPopupWindowData2 can put a request at the front.
	/// </summary>
	private List<PopupWindowData> m_listPopupWindowData;

	public int m_nLayoutCount = 0;
    public int m_nTemplateCount = 0;
	/// <summary>
	/// Back stack of opened layouts. LayoutMainMenu and LayoutStoryTalkUI are never pushed, and
	/// GetLastOpenLayout reports LayoutMainMenu when the stack is empty.
	/// </summary>
	private Stack<UIExecuteRecord> m_stackRecord;
	/// <summary>
	/// Shared title bar, created by the first OpenLayout call and reused by every later one.
	/// </summary>
	private GameObject m_objTitle;
	/// <summary>
	/// Single confirm dialog, reused for every queued entry: inactive means it is free to show the
	/// next one. It stays assigned while hidden, so popup windows wait until it is destroyed
	/// (Unity's == then reports null) or Clear(true) runs.
	/// </summary>
	GameObject m_ObjConfirm;
	/// <summary>
	/// Popup window currently on screen. While it compares non-null, no other popup is created.
	/// Destroying the window makes Unity's == report null, which lets the next request through.
	/// </summary>
	GameObject m_ObjCurPopupWindow;
	/// <summary>
	/// Confirm queue. UpdateConfirm always displays the last element, and the CreateConfirm
	/// overloads insert ERROR entries at index 0.
	/// </summary>
	List<ConfirmData> m_listConfirmData;

	public bool m_bIsNoticePlayEnd;	 //注意notice播放结束
    /// <summary>
    /// Makes the CREATE_NAME window be instantiated at most once until Clear(true) resets it.
    /// </summary>
    private bool bIsloadedCreateName = false;

	/// <summary>
	/// Recreates the dictionary if it has been set to null, so callers never get null back.
	/// </summary>
	public Dictionary<UIDefine.LAYOUT_TYPE, Component> DicComp
	{
		get 
		{
			if( m_dicComp == null )
			{
				m_dicComp = new Dictionary<UIDefine.LAYOUT_TYPE, Component>();
			}
			return m_dicComp;
		}
	}

	/// <summary>
	/// Always empties the layout cache. Only the references are dropped: the layout GameObjects
	/// themselves stay in the scene.
	/// </summary>
	public void Clear(bool bIsAllClear = false)
	{
		if (m_dicComp != null)
			m_dicComp.Clear();

		// A full reset repeats the constructor's setup and also resets bIsloadedCreateName, which
		// the constructor leaves to its field initializer. It does not register the battle-start
		// listener again, so the single registration made in the constructor stays in place.
		if (bIsAllClear)
        {
            m_stackRecord = new Stack<UIExecuteRecord>();
            m_listConfirmData = new List<ConfirmData>();
            m_listPopupWindowData = new List<PopupWindowData>();
            m_objTitle = null;
            m_ObjConfirm = null;
            m_ObjCurPopupWindow = null;
            m_bIsNoticePlayEnd = true;
			m_nLayoutCount = 0;
            m_nTemplateCount = 0;
            bIsloadedCreateName = false;
        }
	}
	/// <summary>
	/// Sets up the queues and flags, then registers OnBattleStartHandle once for the lifetime of
	/// this instance.
	/// </summary>
	public UIManager()
	{
		m_stackRecord = new Stack<UIExecuteRecord>();
		m_listConfirmData = new List<ConfirmData>();
		m_listPopupWindowData = new List<PopupWindowData>();
		m_objTitle = null;
		m_ObjConfirm = null;
		m_ObjCurPopupWindow = null;
		m_bIsNoticePlayEnd = true;
		m_nLayoutCount = 0;
		m_nTemplateCount = 0;

		InitEventListener();
	}
	void InitEventListener()
	{
		EventManager.RegisterEvent(GameEvent.EventType.BATTLE_START, OnBattleStartHandle, false);
	}

	// 每帧更新 包括提示 成就 引导 升级 两两之间均有依赖关系
	public void Update()
	{
		// Notices and popup windows are processed only in game or battle status, and only once the
		// main UI animation has ended.
		if (Globals.Instance.m_gameStatus == GameDefine.GAME_STATUS.GAME_STA_GAME
			|| Globals.Instance.m_gameStatus == GameDefine.GAME_STATUS.GAME_STA_BATTLE
			)
		{
			if(Globals.Instance.m_bIsPlayMainUIAniEnd)
			{
				UpdateNotice();
				UpdatePopupWindow();
			}
		}
		// Runs outside the status check, so confirm and error dialogs are shown in any game
		// status.
		UpdateConfirm();
	}

	void UpdateNotice()
	{
		if( ! m_bIsNoticePlayEnd )
			return;
		// Takes the next notification from m_notifyInfo and turns it into text. An empty result
		// means there is nothing to show this call.
		string txtNotice = NoticeInfo.GetNotice(Globals.Instance.m_notifyInfo.PopNotify());
		if( string.IsNullOrEmpty(txtNotice) )
			return;
		GameObject objNotice = Popup("Prefab/UI/TemplateUI/TemplateNoticeUI");
		if( objNotice == null )
			return;
        Attach( GameObject.Find("/UI Root"), objNotice );
        TemplateNotice noticeComp = objNotice.GetComponent<TemplateNotice>();
		// The flag is cleared only when the prefab carries TemplateNotice. Without it, nothing
		// blocks another notice on the next call.
		if( noticeComp )
		{
			noticeComp.SetNoticeContent(txtNotice);
            m_bIsNoticePlayEnd = false;
		}
	}
	
	void UpdatePopupWindow()
	{
		// No popup windows are shown before login has finished.
		if (!Globals.Instance.m_userData.m_bIsLoginEnd)
			return;
		if( m_ObjConfirm != null
			|| m_ObjCurPopupWindow != null )
            return;
		if( m_listPopupWindowData == null
			|| m_listPopupWindowData.Count == 0 )
			return;
		if( m_ObjCurPopupWindow == null )
        {
            bool bhaveType = false;

            // If any entry in m_dicTypeDelay is true, every queued popup is postponed.
            foreach (KeyValuePair<int, bool> pair in Globals.Instance.m_dicTypeDelay)
            {
                if (pair.Value == false)
                    continue;

                bhaveType = true;
                break;
            }

            if (bhaveType)
                return;

			// Peeks at the stack without popping, so conditions see the layout now on top.
			UIDefine.LAYOUT_TYPE currentLayout = GetLastOpenLayout();
			// Example: queue [UPLEVEL, QUEST_FINISH] in the battle scene. UPLEVEL fails its scene
			// check and stays queued, QUEST_FINISH is shown and removed. An entry is removed even
			// when CreatePopupWindow shows nothing for it, as with a repeated CREATE_NAME.
			foreach( PopupWindowData data in m_listPopupWindowData )
			{
				if( ! data.CheckShowCondition(currentLayout) )
				{
					continue;
				}
				CreatePopupWindow(data);
				// Remove on a struct list uses field-wise equality: type plus the same args array
				// reference, which identifies the entry just found. The break that follows is
				// required, because continuing a foreach after changing the list would throw.
				m_listPopupWindowData.Remove(data);
				break;
			}
		}
	}

	/// <summary>
	/// Creates the confirm object lazily and then reuses it. Entries are not removed here: the
	/// shown entry stays in the list until DeleteConfirmData removes it, so if the dialog is hidden
	/// without deleting it, the same entry is shown again on the next call.
	/// </summary>
	void UpdateConfirm()
	{
		if( m_listConfirmData == null
			|| m_listConfirmData.Count == 0 )
			return;

		if( m_ObjConfirm == null )
		{
			m_ObjConfirm = Popup("Prefab/UI/TemplateUI/TemplateConfirmUI");
            // Attach activates the object, so it is deactivated straight away and stays hidden
            // until data has been set.
            Attach( GameObject.Find("/UI Root"), m_ObjConfirm );
            m_ObjConfirm.SetActive(false);
		}

		if( m_ObjConfirm != null
			&& ! m_ObjConfirm.activeSelf )
		{
			// Count is already known to be above zero, so this is Count-1. With 3 entries the
			// index is 2, the most recently appended non-error entry.
			int nIndex = m_listConfirmData.Count-1 < 0 ? 0 : m_listConfirmData.Count-1;
			ConfirmData conData = m_listConfirmData[nIndex];
			TemplateConfirm comp = m_ObjConfirm.GetComponent<TemplateConfirm>();
			if( comp != null )
			{
			
				comp.SetData(conData);
				m_ObjConfirm.SetActive(true);
			}
		}
	}

	//delete m_listConfirmData data by nConfirmData.id
	public void DeleteConfirmData(ConfirmData conData)
	{
		for(int i=0; i<m_listConfirmData.Count;  i++)
		{
			if(m_listConfirmData[i].id == conData.id)
			{
				m_listConfirmData.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Returns the UIBase of a cached layout even while that layout is hidden. Returns null when
	/// the type is not cached.
	/// </summary>
	public UIBase GetOpenLayout(UIDefine.LAYOUT_TYPE layoutType)
	{
		Component comp = null;
		if( m_dicComp.TryGetValue(layoutType, out comp) )
		{			
			return comp.GetComponent<UIBase>();
		}
		return null;
	}

	/// <summary>
	/// Falling back to LayoutMainMenu on an empty stack is why the main menu never needs a record
	/// of its own.
	/// </summary>
	public UIDefine.LAYOUT_TYPE GetLastOpenLayout(bool bIsPop = false)//pop 是否要出栈 true:出栈 false:不出栈
	{
		UIDefine.LAYOUT_TYPE nRet = UIDefine.LAYOUT_TYPE.LayoutMainMenu;
		if( m_stackRecord != null && m_stackRecord.Count > 0 )
		{
			UIExecuteRecord record = null;
			if( bIsPop )
				record = m_stackRecord.Pop();
			else
				record = m_stackRecord.Peek();
			if( record != null )
			{
				nRet = record.m_layoutType;
			}
		}
		return nRet;
	}

	/// <summary>
	/// Opening the main menu, or passing bIsClearRecord, wipes the back stack first. Every other
	/// cached layout is then hidden, except the battle main UI, the main menu and the target. The
	/// target is built or reshown, a record is pushed, the title bar is pointed at the target, and
	/// a main-menu toggle event is sent. Repeated opens push repeated records: opening ShopUI twice
	/// leaves two ShopUI entries on the stack.
	/// </summary>
	public GameObject OpenLayout(UIDefine.LAYOUT_TYPE layoutType, bool bIsClearRecord = false)
	{
		if( bIsClearRecord 
            || layoutType == UIDefine.LAYOUT_TYPE.LayoutMainMenu 
            )
		{
			if( m_stackRecord != null )
			{
				m_stackRecord.Clear();
			}
		}

		if( m_dicComp == null )
		{
			m_dicComp = new Dictionary<UIDefine.LAYOUT_TYPE, Component>();
		}
        Component comp = null;
        if (m_dicComp.ContainsKey(layoutType))
            comp = m_dicComp[layoutType];

		UIDefine.LAYOUT_TYPE[] arrTypeAll = new UIDefine.LAYOUT_TYPE[]
		{
            UIDefine.LAYOUT_TYPE.LayoutBattleMainUI,
			UIDefine.LAYOUT_TYPE.LayoutMainMenu,
			layoutType
		};
		HideUIExcept(arrTypeAll);
		// comp is null when the type is not cached, and DestroyUI then does nothing. It is also
		// null when the cached component has been destroyed (Unity's ==); DestroyUI then removes
		// the entry if the object is still named under /UI Root, so CreatUI can load a fresh
		// prefab.
		if (comp == null)
		{
			DestroyUI(layoutType);
			comp = CreatUI(layoutType);
		}
		else if (comp.gameObject != null)
		{
			// HideUIExcept hides a layout with alpha 0 and disabled MeshRenderers while leaving it
			// active, so a visible-but-active layout must have both undone here.
			if (comp.gameObject.activeSelf)
			{
				UIBase baseComp = comp.GetComponent<UIBase>();

				UIPanel uiPanel = comp.gameObject.GetComponent<UIPanel>();
				if (uiPanel)
				{
					uiPanel.alpha = 1;
					foreach (MeshRenderer mr in uiPanel.GetComponentsInChildren<MeshRenderer>())
						mr.enabled = true;
				}
			}
			else
			{
				comp.gameObject.SetActive(true);
			}
		}

		// Each open pushes a fresh record, so the same layout can appear several times on the
		// stack.
		if( m_stackRecord != null && layoutType != UIDefine.LAYOUT_TYPE.LayoutMainMenu && layoutType != UIDefine.LAYOUT_TYPE.LayoutStoryTalkUI )//主菜单不放入栈内 剧情从界面也不放入栈内
		{
			UIExecuteRecord record = new UIExecuteRecord();	 //当前操作层记录
			record.m_layoutType = layoutType;
			m_stackRecord.Push(record);
		}			

		if( m_objTitle == null )
		{
            // Loaded directly rather than through Popup, so the title bar gets no data injection.
            m_objTitle = Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TemplateTitle")) as GameObject;
            Attach( GameObject.Find("/UI Root"), m_objTitle );
		}

		if( m_objTitle != null )
		{
			// The title's back button calls the layout's UIBase.OnUIBack, or gets null if the
			// layout root has no UIBase.
			Action backCallBack = null;
			UIBase compType = comp.gameObject.GetComponent<UIBase>();
			if( compType != null)
				backCallBack = compType.OnUIBack;
			TemplateTitle comp2 = m_objTitle.GetComponent<TemplateTitle>();
			comp2.SetTitleType(layoutType, backCallBack);	   //设置标题类型
		}

		// Toggle payloads differ by layout. Some send only the toggle to select, and others add a
		// bool as a second element. LayoutShopUI sends its toggle only when no draw-bag child is
		// open under it.
		switch( layoutType )
		{
        case UIDefine.LAYOUT_TYPE.LayoutArrayCard:	   //布阵界面	
            EventManager.SendEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, new object[2] { MainMenuToggleType.ToggleBattle, false });
            break;
        case UIDefine.LAYOUT_TYPE.LayoutPurchase:
            EventManager.SendEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, new object[2] { MainMenuToggleType.ToggleBattle, false });
            break;
		case UIDefine.LAYOUT_TYPE.LayoutBattlePVE:
        case UIDefine.LAYOUT_TYPE.LayoutFriend:
        case UIDefine.LAYOUT_TYPE.LayoutQuestUI:
        case UIDefine.LAYOUT_TYPE.LayoutMailUI:
        case UIDefine.LAYOUT_TYPE.LayoutTeamBattleUI:
		case UIDefine.LAYOUT_TYPE.LayoutPvPMenu:
			EventManager.SendEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, new object[1] { MainMenuToggleType.ToggleBattle });
			break;
		case UIDefine.LAYOUT_TYPE.LayoutArenaUI:
        case UIDefine.LAYOUT_TYPE.LayoutGalUI:
        case UIDefine.LAYOUT_TYPE.LayoutRankUI:
		case UIDefine.LAYOUT_TYPE.LayoutAdvanceReward:
			EventManager.SendEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, new object[2] { MainMenuToggleType.ToggleBattle, false });
			break;
		case UIDefine.LAYOUT_TYPE.LayoutDeckStore:			
			EventManager.SendEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, new object[1] { MainMenuToggleType.ToggleDeckStore });
            break;
        case UIDefine.LAYOUT_TYPE.LayoutShopUI:
            // FindChild looks only at direct children, using the name Unity gives to instantiated
            // copies.
            if (null == comp.transform.FindChild("TemplateDrawBagUI(Clone)"))
            {
                EventManager.SendEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, new object[1] { MainMenuToggleType.ToggleShop });
            }
			break;
		case UIDefine.LAYOUT_TYPE.LayoutGuild:			//公会界面
			EventManager.SendEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, new object[1] { MainMenuToggleType.ToggleGuild });
			break;
        case UIDefine.LAYOUT_TYPE.LayoutActivity:
             EventManager.SendEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, new object[2] { MainMenuToggleType.ToggleBattle, true });
            break;

		default:
			break;
		}
		return comp.gameObject;
	}

	/// <summary>
	/// Returns the cached component when there is one, and otherwise loads the prefab and caches
	/// the result. callBack runs in both cases, even when comp ends up null.
	/// </summary>
	public Component CreatUI(UIDefine.LAYOUT_TYPE layoutType, Action callBack = null)
	{
		string strLayoutType = layoutType.ToString();
		if( String.IsNullOrEmpty(strLayoutType) )
			return null;
		if( m_dicComp == null )
		{
			m_dicComp = new Dictionary<UIDefine.LAYOUT_TYPE, Component>();
		}

		
		Component comp = null;
		if (m_dicComp.ContainsKey(layoutType))
		{
			comp = m_dicComp[layoutType];
		}
		else 
		if (LoadPrefab(layoutType.ToString(), ref comp))
			m_dicComp[layoutType] = comp;
        if (callBack != null)
            callBack();
		
		return comp;
	}

	/// <summary>
	/// Loads "Prefab/UI/MainUI/&lt;name&gt;", instantiates it under /UI Root, and adds a component
	/// by type name. A MonoBehaviour class with exactly the layout's enum name must therefore
	/// exist. The method returns true whenever it gets past instantiation.
	/// </summary>
	private bool LoadPrefab(string uiName, ref Component comp)
	{      
		string strPath = "Prefab/UI/MainUI/" + uiName;

		GameObject layoutObj = Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>( strPath )) as GameObject;
		// DestroyUI and the layout overload of Popup find layouts by this name, so it must stay
		// equal to the enum value's name.
		layoutObj.name = uiName;
		layoutObj.transform.parent = GameObject.Find("/UI Root").transform;
		// Setting transform.parent keeps world scale, so local scale is reset to one for the UI
		// root's space.
		layoutObj.transform.localScale = Vector3.one;
		comp = layoutObj.AddComponent(uiName);					
		return true;
	}

	/// <summary>
	/// Acts only on cached types. It finds the object by name under /UI Root and removes the cache
	/// entry only after destroying it. On any early return the entry stays cached.
	/// </summary>
	public void DestroyUI(UIDefine.LAYOUT_TYPE layoutType)
	{
		if( m_dicComp == null )
			return;
		if( m_dicComp.ContainsKey(layoutType) )
		{
			GameObject m_obj = GameObject.Find("/UI Root");
			if( m_obj == null )
			{
                LogMgr.Log("DestroyUI Error : layoutType = " + layoutType + " ; m_obj is null", LogType.Log);
				return;
			}
			
			Transform transform = m_obj.transform.Find(layoutType.ToString());
			if( transform == null )
			{
                LogMgr.Log("DestroyUI Error : layoutType = " + layoutType + " ; transform is null", LogType.Log);
				return;
			}
			
			GameObject obj = transform.gameObject;
			if( m_obj == null )
			{
                LogMgr.Log("DestroyUI Error : layoutType = " + layoutType + " ; obj is null", LogType.Log);
				return;
			}
			// Destroys at once rather than at the end of the frame. OpenLayout calls CreatUI right
			// after this, and the new object has the same name.
			DestroyImmediate(obj);
			
			m_dicComp.Remove(layoutType);
		}
	}	  

	/// <summary>
	/// A null array does nothing. A repeated type in the array is harmless, because the second call
	/// no longer finds a cache entry.
	/// </summary>
	public void DestroyUI(UIDefine.LAYOUT_TYPE[] arrType)
	{
		if( arrType == null )
			return;
		for( int i = 0; i < arrType.Length; i++ )
		{
			DestroyUI(arrType[i]);
		}
	}

	/// <summary>
	/// Walks every LAYOUT_TYPE value and destroys each cached one not listed. A null array destroys
	/// all cached layouts.
	/// </summary>
	public void DestroyUIExcept(UIDefine.LAYOUT_TYPE[] exceptArrType)
	{
		Array arrayType = Enum.GetValues(typeof(UIDefine.LAYOUT_TYPE));
		foreach (UIDefine.LAYOUT_TYPE type in arrayType)
		{
			bool bIsDestroy = true;
			if (exceptArrType != null)
			{
				for (int i = 0; i < exceptArrType.Length; i++)
				{
					UIDefine.LAYOUT_TYPE exceptType = exceptArrType[i];
					if (exceptType == type)
					{
						bIsDestroy = false;
						break;
					}
				}
			}

			if (!bIsDestroy)
				continue;

			DestroyUI(type);
		}
	}

	/// <summary>
	/// Hiding is visual only: objects stay active and cached, with alpha 0 and MeshRenderers off.
	/// Unlike DestroyUIExcept, a null array does nothing at all rather than hiding everything.
	/// </summary>
	public void HideUIExcept(UIDefine.LAYOUT_TYPE[] exceptArrType)
	{
		if( exceptArrType == null )
			return;

		foreach( KeyValuePair<UIDefine.LAYOUT_TYPE, Component> pair in m_dicComp )
		{						
			bool bIsHide = true;			
			for (int i = 0; i < exceptArrType.Length; i++ )
			{
				UIDefine.LAYOUT_TYPE exceptType = exceptArrType[i];
				if( exceptType == pair.Key )
				{
					bIsHide = false;
					break;			   
				}
			}

			if( !bIsHide )
				continue;

			if (pair.Value != null && pair.Value.gameObject != null)
			{				
				UIPanel uiPanel = pair.Value.gameObject.GetComponent<UIPanel>();
				if (uiPanel)
				{				
					uiPanel.alpha = 0;
					foreach (MeshRenderer mr in uiPanel.GetComponentsInChildren<MeshRenderer>())
						mr.enabled = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Maps T's class name to the enum value of the same name, then casts the cached component to
	/// T. This relies on LoadPrefab having added a component of that name. Example:
	/// FindUI&lt;LayoutGalUI&gt;() parses "LayoutGalUI" and returns the cached LayoutGalUI, or
	/// default when it is not cached. Enum.Parse throws for names that are not in LAYOUT_TYPE.
	/// </summary>
	public T FindUI<T>()	   //T为LAYOUT_TYPE内定义的任意类型
	{
		T result = default(T);
		string strType = typeof(T).Name;
		if( String.IsNullOrEmpty(strType) )
			return result;
		UIDefine.LAYOUT_TYPE layoutType = (UIDefine.LAYOUT_TYPE)Enum.Parse(typeof(UIDefine.LAYOUT_TYPE), strType);
		if( m_dicComp == null )
			return result;
		if( ! m_dicComp.ContainsKey(layoutType) )
			return result;
		object comp = m_dicComp[layoutType];
		return (T)comp;
	}

	/// <summary>
	/// Highest depth among all live UIPanels, never below 0. Depths -5, 3 and 12 give 12, and
	/// all-negative depths give 0.
	/// </summary>
	public int GetPanelDepth(bool bIsFront = true)
	{
		int nMaxDepth = 0;
		List<UIPanel> listPanel = UIPanel.list;
		if( listPanel == null || listPanel.Count == 0 )
			return nMaxDepth;
		foreach( UIPanel uiPanel in listPanel )
		{
			if( uiPanel == null || uiPanel.gameObject == null )
				continue;
			if( uiPanel.depth > nMaxDepth )
				nMaxDepth = uiPanel.depth;
		}
		return nMaxDepth;
	}

	/// <summary>
	/// The root's panel gets nBaseDepth+1. A descendant panel gets nBaseDepth plus 1 plus the
	/// number of transforms walked from its parent panel up to and including objRoot. With base 10:
	/// the root panel gets 11, and a panel whose parent panel sits on the root gets 12. Panels with
	/// no parent panel are skipped.
	/// </summary>
	public void PlaneDepthSort(GameObject objRoot, int nBaseDepth)
	{
		if( objRoot == null )
			return;
		List<UIPanel> listPanel = UIPanel.list;
		if( listPanel == null || listPanel.Count == 0 )
			return;
		List<DepthData> listDepth = new List<DepthData>();
		foreach( UIPanel uiPanel in listPanel )
		{
			if( uiPanel == null || uiPanel.gameObject == null )
				continue;
			if( uiPanel.gameObject == objRoot )
			{
				DepthData rootData;
				rootData.uiPanel = uiPanel;
				rootData.nDepth = 1 + nBaseDepth;
				listDepth.Add(rootData);
				continue;
			}
			if( uiPanel.parent == null )
				continue;
			bool bIsChild = false;
			int nLevel = 1;
			// nLevel starts at 1 and is incremented for every transform checked, including objRoot
			// itself.
			for( Transform trans = uiPanel.parent.transform; trans != null; trans = trans.parent )
			{
				nLevel++;
				if( trans.gameObject == objRoot )
				{
					bIsChild = true;
					break;
				}
			}
			if( bIsChild )
			{
				DepthData childData;
				childData.uiPanel = uiPanel;
				childData.nDepth = nLevel + nBaseDepth;
				listDepth.Add(childData);
			}
		}
		// Depths are assigned only after collection, so the walk above reads an unchanged
		// hierarchy.
		foreach( DepthData data in listDepth )
		{
			if( data.uiPanel == null )
				continue;
			data.uiPanel.depth = data.nDepth;
		}
	}

	/// <summary>
	/// A queued popup request. m_args is read by position in CreatePopupWindow, and its layout
	/// differs per type.
	/// </summary>
	public struct PopupWindowData
	{
		public UIDefine.POPUPWINDOW_TYPE m_type;
		public object[] m_args;
		/// <summary>
		/// result starts false, so a type with no case here fails every check and stays queued.
		/// </summary>
		public bool CheckShowCondition(UIDefine.LAYOUT_TYPE curLayout)
		{
			bool result = false;
			switch (m_type)
			{
				//等级提升
				case UIDefine.POPUPWINDOW_TYPE.UPLEVEL:
				{
					// A level-up waits for the main scene and for no pending battle teach.
					if (SceneManager.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN
						 && ! Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.BATTLE_TEACH, -1, true))
						result = true;
				}
				break;

				//未取名字
                case UIDefine.POPUPWINDOW_TYPE.CREATE_NAME:
                    {
                        result = true;
                    }
                    break;

				//公会交易结束
				case UIDefine.POPUPWINDOW_TYPE.GUILD_TRADE_END:
				{
					// A guild trade end is shown only in game status, with ArrayCard, PvPMenu or
					// Guild on top of the back stack.
					if (Globals.Instance.m_gameStatus == GameDefine.GAME_STATUS.GAME_STA_GAME
						&& (curLayout == UIDefine.LAYOUT_TYPE.LayoutArrayCard
						|| curLayout == UIDefine.LAYOUT_TYPE.LayoutPvPMenu
						|| curLayout == UIDefine.LAYOUT_TYPE.LayoutGuild)
						)
						result = true;
				}
				break;

				//任务完成
				case UIDefine.POPUPWINDOW_TYPE.QUEST_FINISH:
				{
					result = true;
				}
				break;

				//获得新英雄
                case UIDefine.POPUPWINDOW_TYPE.PIECE_BILD:
				case UIDefine.POPUPWINDOW_TYPE.HERO_GET:
				{
					// Shown only in the main scene, while some layout other than the main menu is
					// on top of the stack.
					if (SceneManager.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN
						&& curLayout != UIDefine.LAYOUT_TYPE.LayoutMainMenu)
						result = true;
				}
				break;
				//七日奖励
                case UIDefine.POPUPWINDOW_TYPE.Seven_Bag:
                case UIDefine.POPUPWINDOW_TYPE.PVP_SEASON:
                case UIDefine.POPUPWINDOW_TYPE.ACTIVITY_AD:
                case UIDefine.POPUPWINDOW_TYPE.RANK_UI:
				{
                    // For new-hand state "1" the gate uses MAIN_TEACH step 11, and for "0" it uses
                    // step 30. An empty or any other value leaves checkNewHand false, which blocks
                    // these popups.
                    bool checkNewHand = false;
                    string value = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.PLAYER_NEW_HAND_STATE);
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.CompareTo("1") == 0 &&
                            Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 11, false) == false)
                        {
                            checkNewHand = true;
                        }
                        else
                            if (value.CompareTo("0") == 0 &&
                            Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 30, false) == false)
                            {
                                checkNewHand = true;
                            }

                    }

					if (SceneManager.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN
                        && checkNewHand
						&& !Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.BATTLE_TEACH, -1, true)
						&& curLayout != UIDefine.LAYOUT_TYPE.LayoutMainMenu)
						result = true;
				}
				break;

				//pvp加入pve引导
                case UIDefine.POPUPWINDOW_TYPE.PVP_TO_PVE_TIPS:
                case UIDefine.POPUPWINDOW_TYPE.CARD_BAG_OPEN:
				{
					if (SceneManager.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN
						&& curLayout != UIDefine.LAYOUT_TYPE.LayoutMainMenu)
						result = true;
				}
				break;

					// Uses the same new-hand gate. In the main scene the story talk layout blocks
					// it. In the battle scene it is shown once LayoutBattleMainUI.bIsShowBattleEnd
					// is set.
					case UIDefine.POPUPWINDOW_TYPE.REWARD_UI:
					{
                        bool checkNewHand = false;
                        string value = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.PLAYER_NEW_HAND_STATE);
                        if (!string.IsNullOrEmpty(value))
                        {
                            if (value.CompareTo("1") == 0 &&
                                Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 11, false) == false)
                            {
                                checkNewHand = true;
                            }
                            else
                                if (value.CompareTo("0") == 0 &&
                                Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 30, false) == false)
                            {
                                checkNewHand = true;
                            }

                        }
                        if (SceneManager.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN
							&& curLayout != UIDefine.LAYOUT_TYPE.LayoutStoryTalkUI
							&& checkNewHand
							)
							result = true;
						if (SceneManager.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_BATTLE
							&& LayoutBattleMainUI.bIsShowBattleEnd
                            && checkNewHand
							)
							result = true;
					}
					break;
			case UIDefine.POPUPWINDOW_TYPE.SEVEN_RECHARGE:
                    result = true;
                    break;
				default:
					break;
			}
			return result;
		}
	};

	/// <summary>
	/// Pairs a panel with the depth computed for it, so the depths can be applied in a second pass.
	/// </summary>
	private struct DepthData
	{
		public UIPanel uiPanel;
		public int nDepth;
	};

	/// <summary>
	/// Builds the window for one request and records it in m_ObjCurPopupWindow, which blocks
	/// further popups. Casts such as (int)data.m_args[0] unbox, so the argument must be a boxed int
	/// exactly; any other numeric type throws InvalidCastException.
	/// </summary>
	private void CreatePopupWindow(PopupWindowData data)
	{
		switch (data.m_type)
		{
			case UIDefine.POPUPWINDOW_TYPE.UPLEVEL:
				m_ObjCurPopupWindow = Popup("Prefab/UI/TemplateUI/AfterBattleUI/TemplateLevelUpWindow");
                if (m_ObjCurPopupWindow != null)
                {
                    Attach(GameObject.Find("/UI Root"), m_ObjCurPopupWindow);
                    TemplateLevelUp comp = m_ObjCurPopupWindow.GetComponent<TemplateLevelUp>();
                    if (comp != null)
                    {
                        comp.SetData(data.m_args[0] as UserLVData);
                    }
                }
			break;
            case UIDefine.POPUPWINDOW_TYPE.CREATE_NAME:
			// On a repeated CREATE_NAME nothing is created and m_ObjCurPopupWindow stays null, so
			// the queue moves on at once.
			if (bIsloadedCreateName == false)
			{
                bIsloadedCreateName = true;
                m_ObjCurPopupWindow = Popup("Prefab/UI/TemplateUI/TemplateRandomNameUI");
                if (m_ObjCurPopupWindow != null)
                {
                    Attach(GameObject.Find("/UI Root"), m_ObjCurPopupWindow );
                }
			}
			break;
            case UIDefine.POPUPWINDOW_TYPE.GUILD_TRADE_END:
                // args[0] becomes the injected data module. A non-matching type gives null through
                // as, and Popup then injects without a module.
                m_ObjCurPopupWindow = Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildTradeOver", data.m_args[0] as TCG.ChangeSoulInfoData);
                if (m_ObjCurPopupWindow != null)
                {
                    Attach(GameObject.Find("/UI Root"), m_ObjCurPopupWindow);
                }
                break;
            case UIDefine.POPUPWINDOW_TYPE.QUEST_FINISH:
                m_ObjCurPopupWindow = Popup("Prefab/UI/TemplateUI/QuestUI/TemplateFinishQuestUI");
                if (m_ObjCurPopupWindow != null)
                {
                    Attach(GameObject.Find("/UI Root"), m_ObjCurPopupWindow);
                    TemplateFinishQuestUI comp = m_ObjCurPopupWindow.GetComponent<TemplateFinishQuestUI>();
                    if (comp != null)
                    {
                        List<QuestInfo.IRewardList> list = data.m_args[0] as List<QuestInfo.IRewardList>;
                        if (list != null)
                        {
                            comp.ReInit(list.ToArray());
                        }
                    }
                }
                break;
            //获得英雄
            case UIDefine.POPUPWINDOW_TYPE.HERO_GET:
                m_ObjCurPopupWindow = Popup("Prefab/UI/TemplateUI/TemplateGetHeroOrCard");
                if (m_ObjCurPopupWindow != null)
                {
                    Attach(GameObject.Find("/UI Root"), m_ObjCurPopupWindow);
                    TemplateGetHeroOrCard comp = m_ObjCurPopupWindow.GetComponent<TemplateGetHeroOrCard>();
                    if (comp != null)
                    {
                        int nHeroID = (int)data.m_args[0];
                        comp.HeroGet(nHeroID);
                    }
                }
                break;
            case UIDefine.POPUPWINDOW_TYPE.PIECE_BILD:
                m_ObjCurPopupWindow = Popup("Prefab/UI/TemplateUI/TemplateGetHeroOrCard");
                if (m_ObjCurPopupWindow != null)
                {
                    Attach(GameObject.Find("/UI Root"), m_ObjCurPopupWindow);
                    TemplateGetHeroOrCard comp = m_ObjCurPopupWindow.GetComponent<TemplateGetHeroOrCard>();
                    if (comp != null)
                    {
                        int nHeroID = (int)data.m_args[0];
                        comp.BuildGet(nHeroID);
                    }
                }
                break;
			case UIDefine.POPUPWINDOW_TYPE.Seven_Bag:
				m_ObjCurPopupWindow = Popup("Prefab/UI/TemplateUI/MonthSign/TemplateSevenReward");
                if (m_ObjCurPopupWindow != null)
                {
                    Attach(GameObject.Find("/UI Root"), m_ObjCurPopupWindow);
                }
				break;
            case UIDefine.POPUPWINDOW_TYPE.ACTIVITY_AD:
                m_ObjCurPopupWindow = Popup("Prefab/UI/TemplateUI/Activity/TemplateActivityAd");
                if (m_ObjCurPopupWindow != null)
                {
                    Attach(GameObject.Find("/UI Root"), m_ObjCurPopupWindow);
                }
				break;
            case UIDefine.POPUPWINDOW_TYPE.PVP_TO_PVE_TIPS:
                m_ObjCurPopupWindow = Popup("Prefab/UI/TemplateUI/TemplateToPVEGuide");
                if (m_ObjCurPopupWindow != null)
                {
                    Attach(GameObject.Find("/UI Root"),m_ObjCurPopupWindow);
                }
				break;
            case UIDefine.POPUPWINDOW_TYPE.CARD_BAG_OPEN:
                m_ObjCurPopupWindow = Popup("Prefab/UI/TemplateUI/AfterBattleUI/TemplateStairCardViewOpen");
                if (m_ObjCurPopupWindow != null)
                {
                    Attach(GameObject.Find("/UI Root"), m_ObjCurPopupWindow);
                    TemplateCardBagOpen comp = m_ObjCurPopupWindow.GetComponent<TemplateCardBagOpen>();
                    if(comp !=null)
                    {
                        // Unboxes to int first, then converts to the enum. A direct enum cast of a
                        // boxed int would also work, but only from an int.
                        TemplateCardBagOpen.TYPE type = (TemplateCardBagOpen.TYPE)(int)data.m_args[0];
                        comp.Init(type);
                    }
                }
			break;
			case UIDefine.POPUPWINDOW_TYPE.RANK_UI:
				{
					// RANK_UI expects seven arguments in this order: old stair, old score,
					// old-is-new flag, new stair, new score, arena gold, arena score.
					int oldStair = (int)data.m_args[0];
					int oldStairScore = (int)data.m_args[1];
					bool isOldNew = (bool)data.m_args[2];

					int newStair = (int)data.m_args[3];
					int newStairScore = (int)data.m_args[4];
					int arenaGold = (int)data.m_args[5];
					int arenaScore = (int)data.m_args[6];

                    TCG.RankStair rankStairOld = new TCG.RankStair(oldStair, oldStairScore, isOldNew);

                    // 是否passion
                    if (rankStairOld.IsLegend)
                    {
                        // The legend path takes its previous score from m_oldStairScore in user
                        // data rather than from args[1].
                        TemplateRankLegend comp = TemplateRankLegend.Create(Globals.Instance.m_userData.m_oldStairScore, rankStairOld.StairScore, rankStairOld.IsFirstTrigger);
                        m_ObjCurPopupWindow = comp.gameObject;
                        comp.transform.parent = UIManager.Instance.Root;
                        comp.transform.localScale = Vector3.one;
                    }
                    else
                    {
                        TemplateRankUI comp = TemplateRankUI.Create();
                        m_ObjCurPopupWindow = comp.gameObject;
                        comp.ReInit(newStair, newStairScore, arenaGold, arenaScore, .2f);
                        comp.transform.parent = UIManager.Instance.Root;
                        comp.transform.localScale = Vector3.one;
                    }
                }
                break;
            case UIDefine.POPUPWINDOW_TYPE.PVP_SEASON:
                m_ObjCurPopupWindow = null;
                // Example: old score 0 and new score 40 make isAllNew true. Old score 25 and new
                // score 40 make isNew true but isAllNew false.
                bool isNew = (Globals.Instance.m_userData.m_oldStairScore != Globals.Instance.m_userData.m_stairScore) ? true : false;
                bool isAllNew = Globals.Instance.m_userData.m_oldStairScore == 0 && isNew;
                TCG.RankStair rankStair = new TCG.RankStair(Globals.Instance.m_userData.m_stair, Globals.Instance.m_userData.m_stairScore, isAllNew);
                if (rankStair == null) break;
				Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.LAST_SHARE_PVP_VALUE, "25,0", true);
                // A pickable reward takes precedence over a season review. If neither flag is set,
                // no window is created and the queue moves on.
                if (Globals.Instance.m_userData.hasPickableReward)
                {
                    TemplatePVPTreasure comp = TemplatePVPTreasure.Create(rankStair,
                                                                        () =>
                                                                        {
                                                                            Globals.Instance.m_userData.m_oldStairScore = Globals.Instance.m_userData.m_stairScore;
                                                                            Globals.Instance.m_userData.hasPickableReward = false;
                                                                            Globals.Instance.m_userData.hasPvPReview = false;
                                                                        }
                        );
                    comp.transform.parent = UIManager.Instance.Root;
                    comp.transform.localScale = Vector3.one;
                    m_ObjCurPopupWindow = comp.gameObject;
                    // Cleared immediately. The callback given to Create also updates the old score
                    // and the review flag.
                    Globals.Instance.m_userData.hasPickableReward = false;
                }
                else if (Globals.Instance.m_userData.hasPvPReview)
                {
                    TemplatePVPSeason comp = TemplatePVPSeason.Create(rankStair,() =>
                                                                         {
                                                                             NetSender.Instance.C2S_SEASON_WATCH(null);
                                                                         }
                        );
                    comp.transform.parent = UIManager.Instance.Root;
                    comp.transform.localScale = Vector3.one;
                    m_ObjCurPopupWindow = comp.gameObject;
                    // The review path updates the old score and clears both flags right away,
                    // rather than in a callback.
                    Globals.Instance.m_userData.m_oldStairScore = Globals.Instance.m_userData.m_stairScore;
                    Globals.Instance.m_userData.hasPickableReward = false;
                    Globals.Instance.m_userData.hasPvPReview = false;
                }
			break;
            case UIDefine.POPUPWINDOW_TYPE.REWARD_UI:
                {
                    //弹出“奖励”界面
                    string rewardTitle = (string)data.m_args[0];
                    bool isChest = (bool)data.m_args[1];
                    List<RewardItemData> list = data.m_args[2] as List<RewardItemData>;
                    Dictionary<int, int> dic = null;
                    if (list == null) dic = data.m_args[2] as Dictionary<int, int>;

                    TemplateRewardUI comp = TemplateRewardUI.Create(rewardTitle, isChest);
                    if (comp != null)
                    {
                        if (list != null || dic != null)
                        {
                            m_ObjCurPopupWindow = comp.gameObject;
                            if (list != null)
                                comp.Init(list);
                            else if (dic != null)
                                comp.Init(dic);

                            Attach(GameObject.Find("/UI Root"), m_ObjCurPopupWindow);
                        }
                    }
                }
                break;
            case UIDefine.POPUPWINDOW_TYPE.SEVEN_RECHARGE:
                // This view is not stored in m_ObjCurPopupWindow, so it does not hold back the
                // next popup.
                TemplateSevenDepositView.Create();
                break;
			default:
				break;
		}
	}

    void OnBattleStartHandle(object[] args)
    {
        // Leaves the main scene for battle loading, or forces it on reconnect (a replay stays in its
        // own scene), then destroys the listed layouts so they are built again after the battle.
        if (!Globals.Instance.m_isRecord && (SceneManager.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN || BattleData.Instance.m_bIsReConnect))
            SceneManager.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_PVE_LOAD);
        // Destroyed rather than hidden, so these layouts are built fresh the next time they are
        // opened.
        UIDefine.LAYOUT_TYPE[] arrType = new UIDefine.LAYOUT_TYPE[]
		{
			UIDefine.LAYOUT_TYPE.LayoutMainMenu,
			UIDefine.LAYOUT_TYPE.LayoutBattleReady,
			UIDefine.LAYOUT_TYPE.LayoutBattlePVE,
            UIDefine.LAYOUT_TYPE.LayoutArrayCard,
            UIDefine.LAYOUT_TYPE.LayoutArenaUI, 
            UIDefine.LAYOUT_TYPE.LayoutBattlePVE,
            UIDefine.LAYOUT_TYPE.LayoutQuestUI,
            UIDefine.LAYOUT_TYPE.LayoutGalUI,
            UIDefine.LAYOUT_TYPE.LayoutMailUI,
            UIDefine.LAYOUT_TYPE.LayoutShopUI,
            UIDefine.LAYOUT_TYPE.LayoutTeamBattleUI,
		};
		DestroyUI(arrType);
    }
    /// <summary>
    /// 创建预制物体
    /// </summary>
    /// <param name="prefabPath"></param>
    /// <param name="parent"></param>
    /// <returns></returns>
    public GameObject CreateObject(string prefabPath, GameObject parent)
    {
        // Instantiates the prefab and, with a parent, resets its local transform. If the object
        // has a TemplateBase and the parent a UIPanel, it is given a base depth of the parent's
        // depth plus the number of active panels under the parent. That count includes the parent
        // itself and the new object's own panels: a parent at depth 10 with one child panel and a
        // new object with one panel gives 13.
        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(prefabPath);
        GameObject obj = Instantiate(prefab) as GameObject;
        if (parent != null)
        {
            obj.transform.SetParent(parent.transform);
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.localScale = Vector3.one;

            TemplateBase templateBase = obj.GetComponent<TemplateBase>();
            if (templateBase != null && parent.GetComponent<UIPanel>() != null)
            {
                int nParentPanelDepth = parent.GetComponent<UIPanel>().depth;
                int nParentPanelCount = parent.GetComponentsInChildren<UIPanel>().Length;
                templateBase.SetParentDepth(nParentPanelDepth + nParentPanelCount);
            }
        }

        return obj;
    }

    public GameObject Popup(string prefabPath)
    {
        // The cast picks the GameObject-parent overload. Every Popup overload ends in the
        // three-argument one, which injects data.
        return Popup(prefabPath, (GameObject)null);
    }

    public GameObject Popup(string prefabPath, TCG.IDataModule dataMdl)
    {
        return Popup(prefabPath, null, dataMdl);
    }

    public GameObject Popup(string prefabPath, GameObject parent, TCG.IDataModule dataMdl)
    {
        GameObject obj = CreateObject(prefabPath, parent);
        // With no module the one-argument Inject is used. Otherwise the given module is passed
        // along.
        if (dataMdl == null)
            TCG.DataInjector.Instance.Inject(obj);
        else
            TCG.DataInjector.Instance.Inject(obj, dataMdl);
        return obj;
    }

    /// <summary>
    /// 弹出预制物体，使子类继承父类的深度
    /// </summary>
    /// <param name="prefabPath"></param>
    /// <param name="parent"></param>
    public GameObject Popup(string prefabPath, GameObject parent)
    {
        return Popup(prefabPath, parent, (TCG.IDataModule)null);
    }

    /// <summary>
    /// 弹出预制物体到具体层上
    /// </summary>
    /// <param name="prefabPath"></param>
    /// <param name="layout"></param>
    public GameObject Popup(string prefabPath, UIDefine.LAYOUT_TYPE layout)
    {
        return Popup(prefabPath, layout, null);
    }

    public GameObject Popup(string prefabPath, UIDefine.LAYOUT_TYPE layout, TCG.IDataModule dataMdl)
    {
        // Parents under the named layout object when it exists, and falls back to /UI Root with a
        // warning.
        GameObject uiRoot = MGUtility.GetObj(null, "/UI Root");
        GameObject obj = MGUtility.GetObj(uiRoot, layout.ToString());
        if (obj == null)
        {
            LogMgr.Log(string.Format("layout {0} is null, pop up to uiroot", layout.ToString()), LogType.Warning);
        }
        return Popup(prefabPath, obj == null ? uiRoot : obj, dataMdl);
    }

    /// <summary>
    /// Destruction goes through GameDataManager. A null object is ignored.
    /// </summary>
    public void Popdown(GameObject obj)
    {
        if (obj != null)
            Singleton<GameDataManager>.Instance.DestroyObject(obj);
    }

    /// <summary>
    /// 弹出预制的挂点
    /// </summary>
    /// <param name="parentObj"></param>
    /// <param name="targObj"></param>
    public void Attach(GameObject parentObj, GameObject targObj)
    {
        // Always activates the target when a parent is given. UpdateConfirm deactivates the object
        // straight after, to undo this. With no parent it only logs, and the target keeps its
        // current parent and active state.
        if (parentObj == null)
        {
            Debug.Log("Attach Obj is null!!!");
            return;
        }
        targObj.transform.parent = parentObj.transform;
        targObj.transform.localPosition = Vector3.zero;
        targObj.transform.localScale = Vector3.one;
        targObj.SetActive(true);
    }

	//快捷入口
	public void QuickEntrance(UIDefine.LAYOUT_TYPE layoutType, int nParam = 0)
	{
        // For BattlePVE, values from 1 to 999 are chapter ids and are validated. Zero or below
        // skips validation, and 1000 or more goes straight to StageInterface.
        switch (layoutType)
        {
            case UIDefine.LAYOUT_TYPE.LayoutBattlePVE:
                if (nParam < 1000)
                {
                    if (nParam > 0)
                    {
                        List<BattleEnterInfo> infoList = TCG.ScenarioDataModule.GetStageListInChapter(nParam);
                        // The null check comes before infoList[0] is read, so the order of these
                        // tests matters. Example: with m_nEliteStage 4 and a first stage number of
                        // 6, 5 < 6 queues error 1013.
                        if (nParam > GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.CHAPTER_MAX_ID)
                            || infoList == null
                            || Globals.Instance.m_userData.m_nLv < infoList[0].nUnlockLv
                            || ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage + 1 < infoList[0].nStageNum
                            )
                        {
                            CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1013);
                            return;
                        }
                    }

                    // The scenario module is initialised before the layout opens, so the layout
                    // can read the chosen chapter.
                    TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.ScenarioDataModule>().Init(0, nParam);
                    OpenLayout(UIDefine.LAYOUT_TYPE.LayoutBattlePVE);
                }
                else
                {
                    //冒险关活动关卡直接进入
                    LayoutBattlePVE.StageInterface(nParam);
                }
                break;
            case UIDefine.LAYOUT_TYPE.LayoutGuild:
                {
                    // Injects data into the layout root after it has been opened or reshown.
                    GameObject layout = Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutGuild);
                    TCG.DataInjector.Instance.Inject(layout);
                    break;
                }
            case UIDefine.LAYOUT_TYPE.LayoutPurchase:
                // 1 opens the coin page. Any other value opens the diamond page, and only when
                // IS_ENABLE_PAY is non-zero; otherwise nothing opens.
                if (nParam == 1)
                {
                    LayoutPurchase lp = OpenLayout(UIDefine.LAYOUT_TYPE.LayoutPurchase).GetComponent<LayoutPurchase>();
                    lp.SetOpenMethod(LayoutPurchase.OpenMethod.OpenCoin);
                }
                else
                {
                    //IOS默认不启用充值界面
                    int value = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY);
                    if (value != 0)
                    {
                        LayoutPurchase lp = OpenLayout(UIDefine.LAYOUT_TYPE.LayoutPurchase).GetComponent<LayoutPurchase>();
                        lp.SetOpenMethod(LayoutPurchase.OpenMethod.OpenDiamond);
                    }
                }
                break;
            case UIDefine.LAYOUT_TYPE.LayoutGalUI:
                LayoutGalUI comp = OpenLayout(UIDefine.LAYOUT_TYPE.LayoutGalUI).GetComponent<LayoutGalUI>();
                if (nParam > 0)
                    comp.SetFocusedHeroWithID(nParam);
				break;
			case UIDefine.LAYOUT_TYPE.LayoutArenaUI:
				// The arena opens only when CheckLock returns false.
				if (!UnlockManager.CheckLock(UnlockManager.UnlockType.Arena))
				{
					Singleton<UIManager>.Instance.OpenLayout(layoutType);
				}
				break;
			default:
                Singleton<UIManager>.Instance.OpenLayout(layoutType);
                break;
        }
	}

    /// <summary>
    /// Gets id 0 and no duplicate check. An ERROR entry goes to the front and UI_HIDE_CONFIRM is
    /// sent; every other type is appended.
    /// </summary>
    public void CreateConfirm(UIDefine.CONFIRM_TYPE type, string strContent, Action okHandle = null, Action cancelHandle = null)
    {
        if (m_listConfirmData == null)
            m_listConfirmData = new List<ConfirmData>();
        ConfirmData conData;
        conData.id = 0;
        conData.type = type;
        conData.strContent = strContent;
        conData.okHandle = okHandle;
        conData.cancelHandle = cancelHandle;

        if ((int)UIDefine.CONFIRM_TYPE.ERROR == type)
        {
            m_listConfirmData.Insert(0, conData);
            EventManager.SendEvent(GameEvent.EventType.UI_HIDE_CONFIRM);
        }
        else
            m_listConfirmData.Add(conData);
    }

	public void CreateConfirm(UIDefine.CONFIRM_TYPE type, int nID, Action okHandle = null, Action cancelHandle = null)
	{
		if (m_listConfirmData == null)
			m_listConfirmData = new List<ConfirmData>();
        // A request is dropped when an entry with the same id and the same type is already queued.
        bool bIsRepeat = false;
        for (int i = 0; i < m_listConfirmData.Count; i++)
        {
            if(m_listConfirmData[i].id == nID)
            {
                if(m_listConfirmData[i].type == type)
                {
                    bIsRepeat = true;
                    break;
                }
            }
        }

        if (bIsRepeat == true)
        {
            return;
        }
        string strContent = string.Empty;
		switch( type )
		{
			case UIDefine.CONFIRM_TYPE.ERROR:
				ErrorInfo errorInfo = null;
				StaticData.ms_dicErrorInfo.TryGetValue(nID, out errorInfo);
				if( errorInfo != null )
				{
					strContent = errorInfo.strError;
                    
				}
				else
                    strContent = MessageManager.Instance.GetMessageInfo(635) + nID + ")";		//表里没有Erro消息
                break;
            case UIDefine.CONFIRM_TYPE.NORMAL:
            case UIDefine.CONFIRM_TYPE.ONLYOK:
            case UIDefine.CONFIRM_TYPE.EXIT:
            case UIDefine.CONFIRM_TYPE.SELECT:
                strContent = MessageManager.Instance.GetMessageInfo(nID);
				break;
		}

        ConfirmData conData;
        conData.id = nID;
		conData.type = type;
		conData.strContent = strContent;
		conData.okHandle = okHandle;
		conData.cancelHandle = cancelHandle;

		// ERROR goes to the front, and UI_HIDE_CONFIRM is sent, only when other entries are
		// already queued. Into an empty list it is simply appended and no event is sent.
		if ((int)UIDefine.CONFIRM_TYPE.ERROR == type && m_listConfirmData.Count > 0)
		{
			m_listConfirmData.Insert(0, conData);
			EventManager.SendEvent(GameEvent.EventType.UI_HIDE_CONFIRM);
		}
		else
			m_listConfirmData.Add(conData);
	}

	/// <summary>
	/// Does nothing before the first OpenLayout has created the title. Showing also re-enables the
	/// Animator on the MainWidget child.
	/// </summary>
	public void ChangeTitleStatus(bool bIsShow)
	{
		if(	m_objTitle == null )
			return;
		if( bIsShow )
		{
			Animator animator = MGUtility.GetCompt<Animator>(m_objTitle, "MainWidget");
			if( animator != null )
			{
				animator.enabled = true;
			}
			m_objTitle.SetActive(true);
		}
		else
		{
			m_objTitle.SetActive(false);
		}
	}

	/// <summary>
	/// Appends without a duplicate check. The params array is stored as given.
	/// </summary>
	public void AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE type, params object[] args)
	{
		PopupWindowData newData;
		newData.m_type = type;
		newData.m_args = args;
		m_listPopupWindowData.Add(newData);
	}

	/// <summary>
	/// With bCheckRepeat, the request is dropped if any queued entry has the same type, whatever
	/// its args. With bFirst it goes to the front and is tested first. Example: with bFirst true, a
	/// queued [QUEST_FINISH] becomes [UPLEVEL, QUEST_FINISH].
	/// </summary>
	public void AddPopupWindowData2(UIDefine.POPUPWINDOW_TYPE type, bool bCheckRepeat, bool bFirst, params object[] args)
	{
		PopupWindowData newData = new PopupWindowData();
		newData.m_type = type;
		newData.m_args = args;

		if (bCheckRepeat)
		{
			for (int i = 0; i < m_listPopupWindowData.Count; i++)
			{
				if (m_listPopupWindowData[i].m_type == type)
				{
					return;
				}
			}
		}
		if (bFirst)
		{
			m_listPopupWindowData.Insert(0, newData);
		}
		else
		{
			m_listPopupWindowData.Add(newData);
		}
	}

	/// <summary>
	/// Looks up /UI Root on every access rather than caching it.
	/// </summary>
	public Transform Root
	{
		get
		{
			return GameObject.Find("/UI Root").transform;
		}
	}
}
