/*
 * Shows a battle-ready screen with PVE and PVP start buttons, an exit button and three drop-down
 * lists for deck, difficulty and battle mode. Opening any list closes the other two, and a click
 * on the background closes all of them. Choices are kept in fields: the deck in the label text or
 * on the choose button's ChoseGroup, the difficulty from the hard button's name, and the boss id
 * from the battle-mode row. The start buttons turn these into a CS_ReqPVE or CS_ReqPVP request.
 * The connection overlay is shown and hidden by network and battle-start events.
 */
using UnityEngine;
using System.Collections.Generic;
using TCG;

/// <summary>
///  登陆初始化游戏界面脚本
/// </summary>
public class LayoutBattleReady:UIBase
{
    // 组件资源
    private GameObject startPVPBtn;
    private GameObject startPVEBtn;
    private GameObject exitBtn;
    private GameObject m_LoginChoseBtn;
    private UILabel m_labGroupName;
    private UIGrid m_choseGrid;
    private UIGrid m_battleModeGrid;
    private GameObject m_objGroupList;
    private UILabel m_labBattleModeName;
    private GameObject m_objConnection;
    private GameObject m_objChoseHard;
    private GameObject m_objChoseHardView;
    private GameObject m_objChoseBattleMode;
    private GameObject m_objBattleModeList;

    private GameObject m_objBlackBg;       // 背景预制体
    private const string GROUP_LIST_PATH = "Prefab/UI/TemplateUI/TemplateDeckButton";
    /// <summary>
    /// Deck id text built by the start handlers just before it is parsed.
    /// </summary>
    private string m_CardGroupId;
    /// <summary>
    /// Battle info id sent with CS_ReqPVE. It starts as the first configured battle and is changed
    /// by OnClickChoseBattleMode.
    /// </summary>
    private int m_nbossId;
    /// <summary>
    /// Difficulty sent with CS_ReqPVE, parsed from the digits in the chosen hard button's name.
    /// </summary>
    private int m_ndifficulty;
    private bool m_isPVE;
    private bool m_isPVP;
    private bool m_isChoseHard;
    private bool m_isChoseBoss;
    private GameObject m_obj;

    private List<GameObject> m_listGroupList = new List<GameObject>();
    /// <summary>
    /// Four difficulty buttons whose names end in the difficulty value that OnClickChoseHard
    /// parses.
    /// </summary>
    private GameObject[] m_objHard = new GameObject[4];
    /// <summary>
    /// True means the deck id is the numeric text of m_labGroupName. False means it is read from
    /// the ChoseGroup on the choose button.
    /// </summary>
    private bool m_is90 = true;
    /// <summary>
    /// Loaded at the end of OnSafeStart. A deck appears in the list only when its card total equals
    /// this value exactly.
    /// </summary>
    private int CARD_MAX_NUM ;
    /// <summary>
    /// Card totals per user deck, in the same order as grouplistinfo, rebuilt on each open of the
    /// deck list.
    /// </summary>
    private List<int> m_groupCardNum = new List<int>();
    private List<GroupListData> m_listChoseGroup = new List<GroupListData>();
    /// <summary>
    /// Battle-mode rows, created once and reused on later opens.
    /// </summary>
    private List<GameObject> m_listBattleObj = new List<GameObject>();

    #region 生命周期
    /// <summary>
    /// 构造函数
    /// </summary>
    public LayoutBattleReady():base(UIDefine.LAYOUT_TYPE.LayoutBattleReady, UIDefine.UI_DEPTH.LAYOUT) { }
    /// <summary>
    /// 正式开始
    /// </summary>
    protected override void OnSafeStart()
    {
        m_obj = this.gameObject;
        startPVEBtn = MGUtility.GetObj(m_obj, "LoginUI/StartBtn_PVE");
        startPVPBtn = MGUtility.GetObj(m_obj, "LoginUI/StartBtn_PVP");

        exitBtn = MGUtility.GetObj(m_obj, "LoginUI/ExitBtn");
        m_choseGrid = MGUtility.GetCompt<UIGrid>(m_obj, "LoginUI/LoginChoose/SelectScrollView/Grid");
        m_labGroupName = MGUtility.GetCompt<UILabel>(m_obj, "LoginUI/LoginChoose/ChooseBtn/Label");
        m_LoginChoseBtn = MGUtility.GetObj(m_obj, "LoginUI/LoginChoose/ChooseBtn");
        m_objGroupList = MGUtility.GetObj(m_obj, "LoginUI/LoginChoose/SelectScrollView");
        m_objBattleModeList = MGUtility.GetObj(m_obj, "LoginUI/StageChoose/SelectScrollView");
        m_battleModeGrid = MGUtility.GetCompt<UIGrid>(m_obj, "LoginUI/StageChoose/SelectScrollView/Grid");
        m_objChoseBattleMode = MGUtility.GetObj(m_obj, "LoginUI/StageChoose/ChooseBtn");
        m_labBattleModeName = MGUtility.GetCompt<UILabel>(m_objChoseBattleMode, "Label");
        m_objConnection = MGUtility.GetObj(m_obj, "ConnetUI");
        m_objBlackBg = MGUtility.GetObj(m_obj, "BackGroundPannei");
        m_objHard[0] = MGUtility.GetObj(m_obj, "LoginUI/HardChoose/SelectScrollView/Grid/HardButton000");
        m_objHard[1] = MGUtility.GetObj(m_obj, "LoginUI/HardChoose/SelectScrollView/Grid/HardButton030");
        m_objHard[2] = MGUtility.GetObj(m_obj, "LoginUI/HardChoose/SelectScrollView/Grid/HardButton060");
        m_objHard[3] = MGUtility.GetObj(m_obj, "LoginUI/HardChoose/SelectScrollView/Grid/HardButton100");
        m_objChoseHard = MGUtility.GetObj(m_obj, "LoginUI/HardChoose/ChooseBtn");
        m_objChoseHardView = MGUtility.GetObj(m_obj, "LoginUI/HardChoose/SelectScrollView");
        // All drop-down lists and the connection overlay start hidden.
        m_objBattleModeList.SetActive(false);

        // The start handlers disable these colliders, and only this method enables them again.
        startPVEBtn.GetComponent<BoxCollider>().enabled = true;
        startPVPBtn.GetComponent<BoxCollider>().enabled = true;
        exitBtn.GetComponent<BoxCollider>().enabled = true;
        m_objGroupList.SetActive(false);
        m_objConnection.SetActive(false);
        m_objChoseHardView.SetActive(false);

        RespondButtonClick(this.startPVEBtn, OnClickPVE);

        RespondButtonClick(this.startPVPBtn, OnClickPVP);

        RespondButtonClick(this.exitBtn, OnClickExit);

        RespondButtonClick(this.m_LoginChoseBtn, OnClicksShowCardGroup);

        RespondButtonClick(m_objBlackBg, OnClickCloseList);

        RespondButtonClick(m_objChoseHard, OnClickShowHardType);

        RespondButtonClick(m_objChoseBattleMode, OnClickShowBattleMode);

        for (int i = 0; i < m_objHard.Length; i++)
        {
            RespondButtonClick(m_objHard[i], OnClickChoseHard);
        }
        // Init registers the events that OnSafeDestroy removes.
        Init();
        // Applies the flags stored by SetActiveInit. Calling SetActiveInit after start only stores
        // them until ActiveInit is called again.
        ActiveInit(m_isPVE, m_isPVP, m_isChoseHard, m_isChoseBoss);
        CARD_MAX_NUM = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TYPE_CARDNUM_MAX);
    }
    private void Init()
    {
        // Reads index 0, so the battle config must contain at least one entry.
        List<BattleInfo> listBattle = StaticData.GetDataList<BattleInfo>(StaticData.DataType.DT_BattleInfo_Config);
        this.m_nbossId = listBattle[0].nID;
        m_labBattleModeName.text = listBattle[0].strBattleName;
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_START, OnBattleStartHandle);
        EventManager.RegisterEvent(GameEvent.EventType.NETWORK_INTO_BATTLE_ROOM_OK, OnShowConnection);
    }
    /// <summary>
    /// 释放
    /// </summary>
    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_START, OnBattleStartHandle);
        EventManager.UnRegisterEvent(GameEvent.EventType.NETWORK_INTO_BATTLE_ROOM_OK, OnShowConnection);
    }
    /// <summary>
    /// Stores which buttons to show without touching the UI. OnSafeStart applies the flags through
    /// ActiveInit.
    /// </summary>
    public void SetActiveInit(bool isPVE, bool isPVP, bool isChoseHard, bool isChoseBoss)
    {
        this.m_isPVE = isPVE;
        this.m_isPVP = isPVP;
        this.m_isChoseHard = isChoseHard;
        this.m_isChoseBoss = isChoseBoss;
    }
    // 初始化UI界面按钮
    public void ActiveInit(bool isPVE, bool isPVP, bool isChoseHard, bool isChoseBoss)
    {
        this.startPVEBtn.SetActive(isPVE);
        this.startPVPBtn.SetActive(isPVP);
        this.m_objChoseHard.SetActive(isChoseHard);
        this.m_objChoseBattleMode.SetActive(isChoseBoss);
    }
    /// <summary>
    /// Hides every list and resets the difficulty, boss id, deck mode and labels to their starting
    /// values. It runs before the screen is hidden on exit.
    /// </summary>
    private void Clear()
    {
        m_objBattleModeList.SetActive(false);
        m_objChoseHardView.SetActive(false);
        m_objGroupList.SetActive(false);
        m_nbossId = 1;
        m_ndifficulty = 0;
        m_is90 = true;
        List<BattleInfo> listBattle = StaticData.GetDataList<BattleInfo>(StaticData.DataType.DT_BattleInfo_Config);
        
        m_labBattleModeName.text = listBattle[0].strBattleName;
        // With m_is90 true, this label text is what the start handlers parse as the deck id.
        m_labGroupName.text = "9001";
        MGUtility.GetCompt<UILabel>(m_objChoseHard, "Label").text = MessageManager.Instance.GetMessageInfo(200);
    }
    #endregion

    #region 按钮事件响应
    /// <summary>
    /// 退出响应
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickExit(GameObject obj)
    {
        // Clears the selections first, so the next visit starts from the defaults.
        Clear();
        Singleton<UIManager>.Instance.FindUI<LayoutBattleReady>().SetVisible(false);
        Singleton<UIManager>.Instance.FindUI<LayoutMainMenu>().SetVisible(true);

    }
    /// <summary>
    /// PVE开始战斗
    /// </summary>
    private void OnClickPVE(GameObject obj)
    {
        // Disabled so the start buttons cannot be pressed twice while the request is pending.
        startPVEBtn.GetComponent<BoxCollider>().enabled = false;
        startPVPBtn.GetComponent<BoxCollider>().enabled = false;
        exitBtn.GetComponent<BoxCollider>().enabled = false;
        Singleton<UIManager>.Instance.FindUI<LayoutMainMenu>().SetVisible(true);
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutArrayCard);
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutMainMenu);
        // Picks the deck id source from m_is90: the label's text by default, or the deck index
        // stored on the choose button after a list pick.
        this.m_CardGroupId = m_is90 ? m_labGroupName.text : m_LoginChoseBtn.GetComponent<ChoseGroup>().m_groupCardData.m_nCardIndex.ToString();

        string strText = this.m_CardGroupId;
        int nCardGroupID = 0;

        // Null or empty text leaves the id at 0. Text that is not a number makes int.Parse throw.
        if (strText != null && strText != string.Empty)
        {
            nCardGroupID = int.Parse(strText);
        }

        // Ids of zero or below send nothing, and the colliders stay disabled.
        if (nCardGroupID > 0)
        {
            Singleton<NetSender>.Instance.CS_ReqPVE(nCardGroupID, m_nbossId, m_ndifficulty);
        }
    }
    /// <summary>
    /// PVP开始战斗
    /// </summary>
    private void OnClickPVP(GameObject obj)
    {
        startPVEBtn.GetComponent<BoxCollider>().enabled = false;
        startPVPBtn.GetComponent<BoxCollider>().enabled = false;
        exitBtn.GetComponent<BoxCollider>().enabled = false;
        // Unlike PVE, this path does not destroy LayoutArrayCard.
        Singleton<UIManager>.Instance.FindUI<LayoutMainMenu>().SetVisible(true);
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutMainMenu);
        this.m_CardGroupId = m_is90 ? m_labGroupName.text : m_LoginChoseBtn.GetComponent<ChoseGroup>().m_groupCardData.m_nCardIndex.ToString();

        string strText = this.m_CardGroupId;
        int nCardGroupID = 0;

        if (strText != null && strText != string.Empty)
        {
            nCardGroupID = int.Parse(strText);
        }

        if (nCardGroupID > 0)
        {
            // Only the deck id is sent; the difficulty and boss selections are not used for PVP.
            Singleton<NetSender>.Instance.CS_ReqPVP(nCardGroupID);
        }
    }
    /// <summary>
    /// 显示卡组内容
    /// </summary>
    private void OnClicksShowCardGroup(GameObject obj)
    {
        // Toggles the deck list, then closes the other two lists.
        if (!m_objGroupList.activeSelf)
        {
            m_objGroupList.SetActive(true);
        }
        else
        {
            m_objGroupList.SetActive(false);
        }
        m_objChoseHardView.SetActive(false);
        m_objBattleModeList.SetActive(false);
        // 把卡组数目满的数据存入m_listChoseGroup里面
        #region 判断进入对战界面的卡组数目是否凑满
        m_listChoseGroup.Clear();
        // Both lists are rebuilt from scratch each time the button is pressed.
        m_groupCardNum.Clear();
        for (int i = 0; i < Globals.Instance.m_userCardGroupData.grouplistinfo.Count; i++)
        {
            int groupCardNum = 0;
            foreach (KeyValuePair<int, int> pair in Globals.Instance.m_userCardGroupData.grouplistinfo[i].m_listCardInfo)
            {
                // Sums the copies of each card; only decks that reach CARD_MAX_NUM are offered.
                groupCardNum += pair.Value;
            }
            m_groupCardNum.Add(groupCardNum);
        }
        for (int i = 0; i < m_groupCardNum.Count; i++)
        {
            // Example: if CARD_MAX_NUM is 30, a deck totalling 30 cards is listed and a deck of 29
            // is not.
            if (m_groupCardNum[i] == CARD_MAX_NUM)
            {
                m_listChoseGroup.Add(Globals.Instance.m_userCardGroupData.grouplistinfo[i]);
            }
        }
        #endregion
        for (int i = 0; i < m_listChoseGroup.Count; i++)
        {
            GameObject objGroupList = null;
            // Existing rows are reused and given the current deck again.
            if (i < m_listGroupList.Count)
            {
                objGroupList = m_listGroupList[i].gameObject;
                objGroupList.GetComponent<ChoseGroup>().SetGroupName(m_listChoseGroup[i]);
            }
            else
            {
                // New rows are created from the deck button prefab, parented to the grid and named
                // by their index.
                objGroupList = Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(GROUP_LIST_PATH)) as GameObject;
                Singleton<UIManager>.Instance.Attach(m_choseGrid.gameObject, objGroupList.gameObject);
                objGroupList.name = "TemplateDeckButton0" + i.ToString();
                ChoseGroup comp = objGroupList.GetComponent<ChoseGroup>();
                comp.SetGroupName(m_listChoseGroup[i]);
                m_listGroupList.Add(objGroupList);
            }
        }
        // Runs over every row; rows left over from an earlier, longer list are hidden.
        for (int i = 0; i < m_listGroupList.Count; i++)
        {
            m_listGroupList[i].SetActive(i < m_listChoseGroup.Count);
            // The click handler is registered again on every row each time the list opens.
            RespondButtonClick(m_listGroupList[i], OnClickChoseCardGroup);
        }
        // Re-lays out the grid after rows are shown or hidden.
        m_choseGrid.Reposition();
    }
    /// <summary>
    /// 选择卡组A点击
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickChoseCardGroup(GameObject obj)
    {
        // Switches the deck id source to the choose button's ChoseGroup, because the label now
        // holds a name rather than an id.
        m_is90 = false;
        m_labGroupName.text = obj.GetComponent<ChoseGroup>().m_groupCardData.m_strGroupName;
        GroupListData groupData = obj.GetComponent<ChoseGroup>().m_groupCardData;
        ChoseGroup group = m_LoginChoseBtn.GetComponent<ChoseGroup>();
        // Copies the picked deck onto the choose button. The start handlers read m_nCardIndex from
        // there.
        group.SetGroupName(groupData);
        m_objGroupList.SetActive(false);
    }
    /// <summary>
    /// 选择默认卡组点击
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickDefault(GameObject obj)
    {
        // Switches back to using the label text as the deck id.
        m_is90 = true;
        m_labGroupName.text = MGUtility.GetCompt<UILabel>(obj, "Label").text;
        m_objGroupList.SetActive(false);
    }
    /// <summary>
    /// 选择难度按钮点击事件
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickChoseHard(GameObject obj)
    {
        // Splits the button name on 'n' and parses the second part. For example, "HardButton030"
        // gives "030", which becomes 30; "HardButton100" gives 100.
        m_ndifficulty = System.Convert.ToInt32(obj.transform.name.Split('n')[1]);
        m_objChoseHardView.SetActive(false);
        // The choose button's label takes the chosen button's text.
        MGUtility.GetCompt<UILabel>(m_objChoseHard, "Label").text = MGUtility.GetCompt<UILabel>(obj, "Label").text;
    }
    /// <summary>
    /// 点击选择难度按钮响应事件
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickShowHardType(GameObject obj)
    {
        // Toggles the difficulty list and closes the deck and battle-mode lists.
        if (!m_objChoseHardView.activeSelf)
        {
            m_objChoseHardView.SetActive(true);
        }
        else
        {
            m_objChoseHardView.SetActive(false);
        }
        m_objGroupList.SetActive(false);
        m_objBattleModeList.SetActive(false);
    }
    /// <summary>
    /// 关闭所有列表
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickCloseList(GameObject obj)
    {
        m_objGroupList.SetActive(false);
        m_objChoseHardView.SetActive(false);
        m_objBattleModeList.SetActive(false);
    }
    /// <summary>
    /// 打开选择战斗地点按钮
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickShowBattleMode(GameObject obj)
    {
        if (!m_objBattleModeList.activeSelf)
        {
            m_objBattleModeList.SetActive(true);
        }
        else
        {
            m_objBattleModeList.SetActive(false);
        }
        m_objChoseHardView.SetActive(false);
        m_objGroupList.SetActive(false);
        // Builds rows from the battle config. Rows that already exist keep the data they were
        // created with.
        List<BattleInfo> listBattle = StaticData.GetDataList<BattleInfo>(StaticData.DataType.DT_BattleInfo_Config);
        for (int i = 0; i < listBattle.Count; i++)
        {
            BattleModeData battleData = new BattleModeData(listBattle[i].nID);
            GameObject objBattleMode;
            if (i < m_listBattleObj.Count)
            {
                objBattleMode = m_listBattleObj[i];
            }
            else
            {
                // Uses the same prefab path as the deck rows and reads a BattleModeLogin component
                // from it.
                objBattleMode = Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(GROUP_LIST_PATH)) as GameObject;
                Singleton<UIManager>.Instance.Attach(m_battleModeGrid.gameObject, objBattleMode);
                objBattleMode.name = "BattleMode_" + i.ToString();
                BattleModeLogin bLogin = objBattleMode.GetComponent<BattleModeLogin>();
                bLogin.SetBattleMode(battleData);
                m_listBattleObj.Add(objBattleMode);
            }

        }
        m_battleModeGrid.Reposition();
        for (int i = 0; i < m_listBattleObj.Count; i++)
        {
            // Handlers are registered again on every row each time the list opens.
            RespondButtonClick(m_listBattleObj[i], OnClickChoseBattleMode);
        }
    }
    /// <summary>
    /// 点击选中战斗地点响应
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickChoseBattleMode(GameObject obj)
    {
        BattleModeLogin bLogin = obj.GetComponent<BattleModeLogin>();
        m_labBattleModeName.text = bLogin.m_labBattleName.text;
        // This id becomes the boss id sent by OnClickPVE.
        m_nbossId = bLogin.m_battleData.m_nID;
        m_objBattleModeList.SetActive(false);
    }
    /// <summary>
    /// 开始战斗响应
    /// </summary>
    /// <param name="args"></param>
    private void OnBattleStartHandle(object[] args)
    {
        // BATTLE_START hides the overlay that NETWORK_INTO_BATTLE_ROOM_OK showed.
        m_objConnection.SetActive(false);
    }
    /// <summary>
    /// 正在进入战斗地点
    /// </summary>
    /// <param name="args"></param>
    private void OnShowConnection(object[] args)
    {
        m_objConnection.SetActive(true);
    }

    #endregion

}
