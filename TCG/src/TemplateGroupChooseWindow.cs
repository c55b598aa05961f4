/*
 * Shows a modal deck picker for battle, guild and sharing flows. Create instantiates the prefab
 * under the UI root and calls Init, which builds two lists and opens one of two tabs: the player's
 * custom decks whose card total exactly matches the configured maximum, and up to ten preset
 * decks. Each tab click rebuilds its grid through UpdateDisplay, which reuses or spawns entry
 * objects and preselects the last saved custom deck. Clicking an entry stores its index in
 * m_CardGroupId. OK passes that index to the caller's callback and, for PVE_READY and PVP_READY,
 * sends the battle request before destroying the window. Cancel reports -1, except in DECK_SHARE
 * mode. The blur on the UI camera is switched on at start and off on OK or destroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class TemplateGroupChooseWindow : TemplateBase
{
    /// <summary>
    /// Selects the prompt, which tabs are offered and what OK does after the callback; only
    /// PVE_READY and PVP_READY send a request from OK, and GUILD_DISPLAY and DECK_SHARE lock the
    /// window to the custom tab.
    /// </summary>
    public enum SHOW_TYPE
    {
        PVE_READY = 0,  // PVE战阵选择,
        PVP_READY,  // PVP战阵选择,
        PVP_FRIEND, // PVP好友切磋战阵选择,
        PVE_FAVOR,  // 精英关卡战阵选择,
        GUILD_DISPLAY,  // 战阵展示,
        GUILD_PVP,
        GUILD_PVE,
        DECK_SHARE, // 战阵分享
    }


    private const string CHOSE_CARDGROUP_WINDOW_PATH = "Prefab/UI/TemplateUI/TemplateGroupChooseWindow";
    private const string GROUP_LIST_PATH = "Prefab/UI/TemplateUI/TemplateGroupList";

    private UIGrid m_gridCustomGroup;
    private UIGrid m_gridDefaultGroup;
    private GameObject m_btnClose;
    private GameObject m_btnOK;
    private GameObject m_objBlackBg;
    private GameObject m_toogCustomBtn;
    private GameObject m_toogDefaultBtn;
    private UILabel m_labCardGroupTitle;

    /// <summary>
    /// Filled once by SetGroupListData during Init; each tab shows one of these two lists.
    /// </summary>
    private List<GroupListData> m_listDefaultGroup;
    private List<GroupListData> m_listCustomGroup;

    private System.Action<int> m_callBack;
    private System.Action<GameObject> callBackClose;
    private TemplateGroupChooseWindow.SHOW_TYPE m_showType;
    private int m_nBattleID;
    private int m_nPreStroyId;
    /// <summary>
    /// Index of the highlighted deck, taken from m_nCardIndex; it is what OK hands to m_callBack
    /// and to the network requests, and it stays 0 until an entry is chosen or preselected.
    /// </summary>
    private int m_CardGroupId;
    /// <summary>
    /// True while the preset tab is shown; OnClickCardGroup checks it so that a preset pick is not
    /// saved to player prefs.
    /// </summary>
    private bool m_bIsShowDefaultTable;
	
	/// <summary>
	/// Card total a custom deck must reach exactly to be listed, read from global config in
	/// OnSafeAwake.
	/// </summary>
	private int CARD_MAX_NUM;

    public TemplateGroupChooseWindow() : base(UIDefine.UI_DEPTH.TEMPLATE) { }
    /// <summary>
    /// Setting this finds the UI root's camera and turns its CameraEffectBlur on or off; if either
    /// the camera or the component is not found, nothing happens.
    /// </summary>
    private bool enabledBlurCamera
    {
        set {
            GameObject obj = GameObject.Find("/UI Root/Camera0");
            if (obj != null)
            {
                CameraEffectBlur blur = obj.GetComponent<CameraEffectBlur>();
                if (blur) { blur.enabled = value; }
            }
        }
    }

    /// <summary>
    /// Returns null if the prefab cannot be instantiated or lacks a TemplateGroupChooseWindow
    /// component; in either case Init is not run.
    /// </summary>
    public static TemplateGroupChooseWindow Create(TemplateGroupChooseWindow.SHOW_TYPE type, System.Action<int> clickHandler = null, int nStoryID = -1, int nBattleID = -1)
    {
        GameObject newWindow = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(CHOSE_CARDGROUP_WINDOW_PATH)) as GameObject;
        if (newWindow == null)
        {
            return null;
        }
        Singleton<UIManager>.Instance.Attach(GameObject.Find("/UI Root"), newWindow);

        TemplateGroupChooseWindow tw = newWindow.GetComponent<TemplateGroupChooseWindow>();
        if (tw == null)
        {
            return null;
        }
        // Init writes to m_labCardGroupTitle and the tab toggles, so it relies on OnSafeAwake
        // having already looked them up when the prefab was instantiated.
        tw.Init(type, clickHandler, nStoryID, nBattleID);

        return tw;
    }

    /// <summary>
    /// Caches child widgets by path, sets the tab labels and wires the buttons to their handlers;
    /// Cancel is reachable both from the back button and from a click on the black background.
    /// </summary>
    protected override void OnSafeAwake()
    {
		CARD_MAX_NUM = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TYPE_CARDNUM_MAX);
        m_gridCustomGroup = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/CardGroup/CustomGrid");
        m_gridDefaultGroup = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/CardGroup/DefaultGrid");
        m_btnClose = MGUtility.GetObj(gameObject, "MainWidget/BackBtn");
        m_btnOK = MGUtility.GetObj(gameObject, "MainWidget/OKBtn");
        m_objBlackBg = MGUtility.GetObj(gameObject, "BlackBG");
        m_labCardGroupTitle = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/CardGroupChooseLab");
        m_toogCustomBtn = MGUtility.GetObj(gameObject, "MainWidget/CustomBtn");
        // Both tabs share the same NGUI toggle group, which makes them mutually exclusive: turning
        // one on turns the other off.
        m_toogCustomBtn.GetComponent<UIToggle>().group = 40;
        m_toogDefaultBtn = MGUtility.GetObj(gameObject, "MainWidget/DefaultBtn");
        m_toogDefaultBtn.GetComponent<UIToggle>().group = 40;
        //备用战阵
        SetLabelContent("MainWidget/DefaultBtn/Label1", MessageManager.Instance.GetMessageInfo(202));
        SetLabelContent("MainWidget/DefaultBtn/Label2", MessageManager.Instance.GetMessageInfo(202));
        //自定义战阵
        SetLabelContent("MainWidget/CustomBtn/Label1", MessageManager.Instance.GetMessageInfo(203));
        SetLabelContent("MainWidget/CustomBtn/Label2", MessageManager.Instance.GetMessageInfo(203));

        RespondButtonClick(m_btnClose, OnClickCancel);
        RespondButtonClick(m_objBlackBg, OnClickCancel);
        RespondButtonClick(m_btnOK, OnClickOk);
        RespondButtonClick(m_toogDefaultBtn, OnClickDefaultBtn);
        RespondButtonClick(m_toogCustomBtn, OnClickCustomBtn);

        callBackClose = OnClickCancel;
    }

    protected override void OnSafeStart()
    {
        enabledBlurCamera = true;
    }

    /// <summary>
    /// Clears the blur and releases the callback references when the window goes away.
    /// </summary>
    protected override void OnSafeDestroy()
    {
        enabledBlurCamera = false;
        m_callBack = null;
        callBackClose = null;
    }

    private void Init(TemplateGroupChooseWindow.SHOW_TYPE type, System.Action<int> clickHandler, int nStoryID = -1, int nBattleID = -1)
    {
        m_showType = type;
        m_callBack = clickHandler;
        m_nBattleID = nBattleID;
        m_nPreStroyId = nStoryID;
        //选择战阵
        m_labCardGroupTitle.text = MessageManager.Instance.GetMessageInfo(201);
        // The lists must exist before the switch, because the switch picks the opening tab by
        // whether any custom deck qualified.
        SetGroupListData();

        UILabel labMsg = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Label");
        switch (m_showType)
        {
            case TemplateGroupChooseWindow.SHOW_TYPE.PVE_READY:
            case TemplateGroupChooseWindow.SHOW_TYPE.PVP_READY:
            case TemplateGroupChooseWindow.SHOW_TYPE.PVP_FRIEND:
            case TemplateGroupChooseWindow.SHOW_TYPE.PVE_FAVOR:
            case TemplateGroupChooseWindow.SHOW_TYPE.GUILD_PVP:
            case TemplateGroupChooseWindow.SHOW_TYPE.GUILD_PVE:
            {
                labMsg.text = MessageManager.Instance.GetMessageInfo(204);

                // Battle modes open on the custom tab when at least one full custom deck exists,
                // and otherwise on the preset tab. Passing null is fine because neither tab
                // handler reads its argument.
                if (m_listCustomGroup != null && m_listCustomGroup.Count > 0)
                {
                    OnClickCustomBtn(null);
                }
                else
                {
                    OnClickDefaultBtn(null);
                }
            }
            break;
            case TemplateGroupChooseWindow.SHOW_TYPE.GUILD_DISPLAY:
            case TemplateGroupChooseWindow.SHOW_TYPE.DECK_SHARE:
            {
                labMsg.text = MessageManager.Instance.GetMessageInfo(205);
                // Display and share modes accept only custom decks, so the preset tab is grayed
                // and its collider is turned off, which makes it unclickable.
                m_toogDefaultBtn.GetComponent<BoxCollider>().enabled = false;
                m_toogDefaultBtn.GetComponent<UISprite>().Gray = true;

                OnClickCustomBtn(null);
            }
            break;
        }
    }

    private void SetLabelContent(string strPath, string strContent)
    {
        UILabel labMsg = MGUtility.GetCompt<UILabel>(gameObject, strPath);
        if (labMsg != null)
        {
            labMsg.text = strContent;
        }
    }

    private void SetGroupListData()
    {
        // Both lists are rebuilt from scratch on each call.
        m_listDefaultGroup = new List<GroupListData>();
        m_listCustomGroup = new List<GroupListData>();
        //find custom group list
        int nLength = 0;
        nLength = Globals.Instance.m_userCardGroupData.grouplistinfo.Count;
        for (int i = 0; i < nLength; i++)
        {
            int nCardNum = 0;
            // A deck's size is the sum of the copy counts in its card map. For example, counts 2,
            // 3 and 1 give 6, and the deck is listed only if CARD_MAX_NUM is also 6.
            foreach (KeyValuePair<int, int> pair in Globals.Instance.m_userCardGroupData.grouplistinfo[i].m_listCardInfo)
            {
                nCardNum += pair.Value;
            }
            if (nCardNum == CARD_MAX_NUM)
            {
                m_listCustomGroup.Add(Globals.Instance.m_userCardGroupData.grouplistinfo[i]);
            }
        }

        //find default group list
        for (int nNeopaID = 8001; nNeopaID <= 8010; ++nNeopaID)
        {
            DeckInfo deckInfo = null;
            StaticData.ms_dicDeck.TryGetValue(nNeopaID, out deckInfo);
            if (deckInfo == null)
            {
                continue;
            }

            HeroSkinInfo heroInfo = null;
            StaticData.ms_heroDic.TryGetValue(deckInfo.nHeroID, out heroInfo);
            if (heroInfo != null)
            {
                GroupListData data = new GroupListData(nNeopaID, heroInfo.strHeroName, heroInfo.nID, null, null);
                m_listDefaultGroup.Add(data);
            }
        }
    }

    /// <summary>
    /// Shows one tab's list in that tab's grid. Existing grid children are reused by position, and
    /// new ones are instantiated only when the list is longer. Children beyond the list length stay
    /// hidden by ClearDisplay. On the custom tab it also preselects a deck and, if one is found,
    /// enables OK.
    /// </summary>
    private void UpdateDisplay(List<GroupListData> listGroupData, bool bIsCustom = false)
    {
        ClearDisplay();
        if (listGroupData == null)
        {
            return;
        }

        // This is the last custom deck index saved by OnClickCardGroup; a value of 0 is treated as
        // no saved choice.
        int nLastSelecCardGrouprID = Singleton<PlayerPrefsManager>.Instance.GetData<int>(PrefsType.Custom_CardGroupID, PrefsDataType.INT);
        bool bHasFindSelectCardGroup = false;
        UIGrid tableGrid = m_gridDefaultGroup;
        List<Transform> tableList = m_gridDefaultGroup.GetChildList();
        if (bIsCustom)
        {
            tableGrid = m_gridCustomGroup;
            tableList = m_gridCustomGroup.GetChildList();
        }

        for (int i = 0; i < listGroupData.Count; ++i)
        {
            GameObject obj = null;
            if (tableList != null && i < tableList.Count)
            {
                obj = tableList[i].gameObject;
            }
            else
            {
                obj = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(GROUP_LIST_PATH)) as GameObject;
            }
            if (obj != null)
            {
                obj.SetActive(true);
                // Entries are named by position, and OnClickCardGroup finds the clicked entry by
                // this name in both grids.
                obj.name = "TemplateDeckButton0" + i.ToString();
                GroupBaseCard groupcard = obj.GetComponent<GroupBaseCard>();
                groupcard.SetGroupBaseCard(listGroupData[i]);
                Singleton<UIManager>.Instance.Attach(tableGrid.gameObject, obj.gameObject);

                //gray color
                bool bIsFavorCardGroup = false;
                // Only decks whose hero ID appears in the favor hero list are clickable; every
                // other deck is grayed and has its collider turned off.
                if (Globals.Instance.m_favorInfo.AllHeroId.Contains(listGroupData[i].m_heroInfo.nID) == true)
                {
                    bIsFavorCardGroup = true;
                }
                obj.GetComponent<Collider>().enabled = bIsFavorCardGroup;
                groupcard.SetGroupGray(!bIsFavorCardGroup);

                // Preselection picks the first clickable entry that matches the saved index, or
                // entry 0 when nothing is saved. For example, with a saved index of 7, a clickable
                // deck with m_nCardIndex 7 at position 2 is lit and chosen. With a saved value of
                // 0 and a non-clickable entry 0, only a clickable deck whose own index is 0 can
                // still be chosen.
                if (bIsCustom && !bHasFindSelectCardGroup && bIsFavorCardGroup)
                {
                    if ((nLastSelecCardGrouprID == 0 && i == 0) || nLastSelecCardGrouprID == groupcard.m_groupCardData.m_nCardIndex)
                    {
                        MGUtility.GetObj(obj, "LightPoint").SetActive(true);
                        m_CardGroupId = groupcard.m_groupCardData.m_nCardIndex;
                        // This mirrors the deck's job ID into the main menu module, just as a
                        // manual click does.
                        ModuleGIMainMenu.Instance.m_nChoseCardGroupID = groupcard.m_groupCardData.m_nJobId;
                        bHasFindSelectCardGroup = true;
                    }
                }

                RespondButtonClick(obj, OnClickCardGroup);
            }
        }
        // Lays the grid out again after entries have been attached and renamed.
        tableGrid.Reposition();
        if (bHasFindSelectCardGroup)
        {
            m_btnOK.GetComponent<BoxCollider>().enabled = true;
            m_btnOK.GetComponent<UISprite>().Gray = false;
        }
    }

    /// <summary>
    /// Disables OK and hides every entry in both grids along with its LightPoint highlight, so
    /// switching tabs leaves neither the other tab's entries nor an old highlight visible.
    /// </summary>
    private void ClearDisplay()
    {
        // reset action button
        m_btnOK.GetComponent<BoxCollider>().enabled = false;
        m_btnOK.GetComponent<UISprite>().Gray = true;
        // reset cardgroup icon color button
        foreach (Transform obj in m_gridCustomGroup.GetChildList())
        {
            MGUtility.GetObj(obj.gameObject, "LightPoint").SetActive(false);
            obj.gameObject.SetActive(false);
        }
        foreach (Transform obj in m_gridDefaultGroup.GetChildList())
        {
            MGUtility.GetObj(obj.gameObject, "LightPoint").SetActive(false);
            obj.gameObject.SetActive(false);
        }
    }

    // 点击取消战阵选择回调
    private void OnClickCancel(GameObject obj)
    {
        // The caller gets -1, meaning no deck was chosen; in share mode the callback is not run on
        // cancel.
        if (m_showType != TemplateGroupChooseWindow.SHOW_TYPE.DECK_SHARE && m_callBack != null)
        {
            m_callBack(-1);
        }

        if (gameObject != null)
        {
            Singleton<GameDataManager>.Instance.DestroyObject(gameObject);
        }
    }

    // 点击确定战阵选择回调
    private void OnClickOk(GameObject obj)
    {
        // OK's collider is turned off first so the button cannot be clicked again while the window
        // closes.
        obj.GetComponent<BoxCollider>().enabled = false;
        obj.GetComponent<UISprite>().enabled = true;
        // The callback runs before any request below and receives the index held in m_CardGroupId.
        if (m_callBack != null)
        {
            m_callBack(m_CardGroupId);
        }

        switch (m_showType)
        {
            case TemplateGroupChooseWindow.SHOW_TYPE.PVE_READY:
                {
                    // A non-zero story ID first plays that cut scene, and the PVE request is sent
                    // only from the delegate passed to PlayCutScene; otherwise the request is sent
                    // immediately.
                    if (m_nPreStroyId != 0)
                    {
                        System.Action viewDestoryHandler;
                        Globals.Instance.m_cutSceneMgr.PlayCutScene(m_nPreStroyId, out viewDestoryHandler, delegate() {
                            Singleton<NetSender>.Instance.CS_ReqPVE(m_CardGroupId, m_nBattleID);
                        });
                    }
                    else
                    {
                        Singleton<NetSender>.Instance.CS_ReqPVE(m_CardGroupId, m_nBattleID);
                    }

                }
                break;
            case TemplateGroupChooseWindow.SHOW_TYPE.PVP_READY:
                {
                    Singleton<NetSender>.Instance.CS_ReqPVP(m_CardGroupId);
                }
                break;
            case TemplateGroupChooseWindow.SHOW_TYPE.PVP_FRIEND:
            case TemplateGroupChooseWindow.SHOW_TYPE.PVE_FAVOR:
                // do nothing , its manager by other view
                break;
            default:
                break;
        }

        // The blur is cleared here before the object is destroyed; this path calls Destroy
        // directly, while Cancel goes through GameDataManager.
        enabledBlurCamera = false;
        Destroy(gameObject);
    }

    // 备用战阵选择
    private void OnClickDefaultBtn(GameObject obj)
    {
        m_bIsShowDefaultTable = true;
        m_labCardGroupTitle.text = MessageManager.Instance.GetMessageInfo(206);

        // Setting the toggle value keeps the tab visuals in step when this handler is called from
        // Init rather than by a click.
        m_toogDefaultBtn.GetComponent<UIToggle>().value = true;
        //refresh show table
        UpdateDisplay(m_listDefaultGroup, false);
    }

    // 自定义战阵选择
    private void OnClickCustomBtn(GameObject obj)
    {
        m_bIsShowDefaultTable = false;
        m_labCardGroupTitle.text = MessageManager.Instance.GetMessageInfo(207);

        m_toogCustomBtn.GetComponent<UIToggle>().value = true;
        //refresh show table
        UpdateDisplay(m_listCustomGroup, true);
    }

    // 点击战阵icon
    private void OnClickCardGroup(GameObject obj)
    {
        // Any click on a clickable entry enables OK. The entry whose name matches the clicked
        // object is then lit in each grid, and every other entry is unlit.
        m_btnOK.GetComponent<BoxCollider>().enabled = true;
        m_btnOK.GetComponent<UISprite>().Gray = false;
        //unselect last card group
        foreach (Transform tfObj in m_gridCustomGroup.GetChildList())
        {
            if (tfObj == null)
            {
                continue;
            }
            else if (obj.name == tfObj.gameObject.name)
            {
                MGUtility.GetObj(tfObj.gameObject, "LightPoint").SetActive(true);
            }
            else
            {
                MGUtility.GetObj(tfObj.gameObject, "LightPoint").SetActive(false);
            }
        }
        foreach (Transform tfObj in m_gridDefaultGroup.GetChildList())
        {
            if (tfObj == null)
            {
                continue;
            }
            else if (obj.name == tfObj.gameObject.name)
            {
                MGUtility.GetObj(tfObj.gameObject, "LightPoint").SetActive(true);
            }
            else
            {
                MGUtility.GetObj(tfObj.gameObject, "LightPoint").SetActive(false);
            }
        }

        // The selected index and job ID come from the entry's data, and the selection voice line
        // plays for that job ID.
        GroupBaseCard tmpCard = obj.GetComponent<GroupBaseCard>();
        if (tmpCard != null && tmpCard.m_groupCardData != null)
        {
            m_CardGroupId = tmpCard.m_groupCardData.m_nCardIndex;
            ModuleGIMainMenu.Instance.m_nChoseCardGroupID = tmpCard.m_groupCardData.m_nJobId;
            Singleton<SoundManager>.Instance.PlayCV(tmpCard.m_groupCardData.m_nJobId, "Selected");
        }

        // Only custom picks are saved, so choosing a preset deck never overwrites the remembered
        // custom deck that UpdateDisplay preselects.
        if (m_bIsShowDefaultTable == false)
        {
            Singleton<PlayerPrefsManager>.Instance.SetData(PrefsType.Custom_CardGroupID, PrefsDataType.INT, m_CardGroupId);
        }
    }
}
