/*
 * Drives the friend screen. Its widgets are found by fixed child paths and cached by name. The
 * pending-request grid and the friend grid are rebuilt from the social manager's lists by cloning
 * row prefabs. The player's own rank icon, name, status, level and friend count are shown, and the
 * back and add-friend buttons are wired. OnSafeAwake subscribes fillAllFriendInfo to
 * UI_FRIEND_REFRESH_CONTENT, ReInit fills the screen, and OnSafeDestroy unsubscribes. The social
 * manager's isFriendUIOpened flag is set in ReInit, follows SetVisible and is cleared in Close.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using TCG;

[BindInterface(typeof(ILayourFriend))]
public class LayoutFriend : UIBase, ILayourFriend, IComBindExtension
{
    const string m_PlayerInfo_PATH = "MainWidget/PlayerInfoWidget/PlayerName";

    const string m_LevelNum_PATH = "MainWidget/PlayerInfoWidget/LevelNum";

    const string m_IDNum_PATH = "MainWidget/PlayerInfoWidget/IDNum";

    const string m_PlayerState_PATH = "MainWidget/PlayerInfoWidget/PlayerState";

    const string m_FriendNow_PATH = "MainWidget/PlayerInfoWidget/FriendNow";

    const string m_FriendMax_PATH = "MainWidget/PlayerInfoWidget/FriendMax";

    const string m_FriendTable_PATH = "MainWidget/FriendScrollView/FriendTable";

    const string m_PendingGrid_PATH = "MainWidget/FriendScrollView/FriendTable/WaitForBeGrid";

    const string m_FriendGrid_PATH = "MainWidget/FriendScrollView/FriendTable/FriendInfoGrid";

    const string m_AddFriendBtn_PATH = "MainWidget/PlusFriendBtn";

    const string m_BackBtn_PATH = "MainWidget/BackBtn";

    const string TemplateFriendInfoUIPrefab = @"Prefab/UI/TemplateUI/FriendUI/TemplateFriendInfoUI";

    const string TemplateBeFriendUIPrefab = @"Prefab/UI/TemplateUI/FriendUI/TemplateBeFriendUI";

    const string TemplateFindFriendUIPrefabPath = @"Prefab/UI/TemplateUI/FriendUI/TemplateFindFriendUI";

    /// <summary>
    /// Lookup cache shared by both searchComponent overloads and keyed by property name. A name
    /// must therefore map to one kind of object, because each overload casts whatever is stored
    /// under it.
    /// </summary>
    private Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();

    public LayoutFriend():base(UIDefine.LAYOUT_TYPE.LayoutFriend,UIDefine.UI_DEPTH.FRIEND_UI)
    {

    }

    public virtual Dictionary<string, UnityEngine.Object> componentCache
    {
        get { return _componentCache; }
    }

    public virtual UILabel m_PlayerInfo
    {
        get { return searchComponent<UILabel>("m_PlayerInfo", m_PlayerInfo_PATH); }
    }

    public virtual UILabel m_LevelNum
    {
        get { return searchComponent<UILabel>("m_LevelNum", m_LevelNum_PATH); }
    }

    public virtual UILabel m_IDNum
    {
        get { return searchComponent<UILabel>("m_IDNum", m_IDNum_PATH); }
    }

    public virtual UILabel m_PlayerState
    {
        get { return searchComponent<UILabel>("m_PlayerState", m_PlayerState_PATH); }
    }

    public virtual UILabel m_FriendNow
    {
        get { return searchComponent<UILabel>("m_FriendNow", m_FriendNow_PATH); }
    }

    public virtual UILabel m_FriendMax
    {
        get { return searchComponent<UILabel>("m_FriendMax", m_FriendMax_PATH); }
    }

    public virtual UITable m_FriendTable
    {
        get { return searchComponent<UITable>("m_FriendTable", m_FriendTable_PATH); }
    }

    public virtual UIGrid m_PendingGrid
    {
        get { return searchComponent<UIGrid>("m_PendingGrid", m_PendingGrid_PATH); }
    }

    public virtual UIGrid m_FriendGrid
    {
        get { return searchComponent<UIGrid>("m_FriendGrid", m_FriendGrid_PATH); }
    }

    public virtual GameObject m_AddFriendBtn
    {
        get { return searchComponent("m_AddFriendBtn", m_AddFriendBtn_PATH); }
    }

    public virtual GameObject m_BackBtn
    {
        get { return searchComponent("m_BackBtn", m_BackBtn_PATH); }
    }

    /// <summary>
    /// Looks up a component once and then returns the cached one. Only a missing or null entry
    /// causes a FindChild lookup. The path must exist under this transform because its result is
    /// dereferenced directly.
    /// </summary>
    private T searchComponent<T> (string name, string path) where T : Component
    {
        UnityEngine.Object go = null;
        componentCache.TryGetValue (name, out go);
        if (object.Equals (null, go)) {
            go = this.transform.FindChild (path).GetComponent<T>();
            componentCache [name] = go;
        }
        // This cast holds because each name is only ever stored by this overload with the same T.
        return (T)go;
    }

    /// <summary>
    /// Same caching as the generic overload, but it stores and returns the child GameObject itself
    /// rather than a component.
    /// </summary>
    private GameObject searchComponent (string name, string path)
    {
        UnityEngine.Object go = null;
        componentCache.TryGetValue (name, out go);
        if (object.Equals (null, go)) {
            go = this.transform.FindChild (path).gameObject;
            componentCache [name] = go;
        }
        return (GameObject)go;
    }

    /// <summary>
    /// Each RespondData_ helper only fixes the widget path and component type for the inherited
    /// RespondData call.
    /// </summary>
    private void RespondData_PlayerInfo (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_PlayerInfo_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_LevelNum (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_LevelNum_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_IDNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_IDNum_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_PlayerState (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_PlayerState_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_FriendNow (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel> (m_FriendNow_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_FriendMax (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel> (m_FriendMax_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_FriendTable (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITable> responder)
    {
        RespondData<UITable> (m_FriendTable_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_PendingGrid (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIGrid> responder)
    {
        RespondData<UIGrid> (m_PendingGrid_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_FriendGrid (IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIGrid> responder)
    {
        RespondData<UIGrid> (m_FriendGrid_PATH, interestDataMdl, interestDataField, responder);
    }

    private SocialMgr m_socialInfo{
        get{
            return Globals.Instance.m_socialMgr;
        }
    }

    /// <summary>
    /// Signature matches the event callback. args is never read, so ReInit can pass null.
    /// </summary>
    private void fillAllFriendInfo(object[] args)
    {  
        // DestroyImmediate removes old rows now rather than at frame end. Otherwise the rebuilt
        // grids would still list and lay out the old children along with the new ones.
        m_PendingGrid.GetChildList().ForEach(child => GameObject.DestroyImmediate(child.gameObject));
        m_FriendGrid.GetChildList().ForEach(child => GameObject.DestroyImmediate(child.gameObject));
        fillPendingFriendGrid();
        fillCurrentFriendGrid();
    }

    /// <summary>
    /// Adds one request row per pending entry. An empty list adds no rows but still triggers a
    /// relayout.
    /// </summary>
    private void fillPendingFriendGrid()
    {
        m_socialInfo.m_PendingFriendRequire.ForEach(curFriend=>{
            GameObject rowTemplate = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateBeFriendUIPrefab);
            GameObject rowObj = GameObject.Instantiate(rowTemplate) as GameObject;
            m_PendingGrid.AddChild(rowObj.transform);
            // After reparenting into the grid, the scale is reset so the row renders at template
            // size.
            rowObj.transform.localScale = Vector3.one;
            TemplateFriendInfoUI rowHandler = rowObj.GetComponent<TemplateFriendInfoUI>();
            // The second argument is true here and false for current friends, which tells the
            // shared row handler that this row is a pending request.
            rowHandler.ReInit(curFriend, true);
        });
        m_PendingGrid.repositionNow = true;
        // The table stacks both grids, so it is repositioned too once a grid's height may have
        // changed.
        m_FriendTable.repositionNow = true;

    }

    private void fillCurrentFriendGrid()
    {
        m_socialInfo.m_CurrentFriend.ForEach(curFriend=>{
            GameObject rowTemplate = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateFriendInfoUIPrefab);
            GameObject rowObj = GameObject.Instantiate(rowTemplate) as GameObject;
            m_FriendGrid.AddChild(rowObj.transform);
            rowObj.transform.localScale = Vector3.one;
            TemplateFriendInfoUI rowHandler = rowObj.GetComponent<TemplateFriendInfoUI>();
            rowHandler.ReInit(curFriend, false);
        });
        m_FriendGrid.repositionNow = true;
        m_FriendTable.repositionNow = true;
        // Friend count as plain text; for example, 12 entries in m_CurrentFriend shows "12".
        m_FriendNow.text = m_socialInfo.m_CurrentFriend.Count + "";
    }

    protected override void OnSafeAwake()
    {
        // Registered in awake so a refresh event rebuilds both grids while the layout exists. The
        // matching removal is in OnSafeDestroy.
        EventManager.RegisterEvent(GameEvent.EventType.UI_FRIEND_REFRESH_CONTENT,fillAllFriendInfo);
    }

    protected override void OnSafeStart()
    {        
        // Static captions come from message ids and are set once at start, not on each ReInit.
        MGUtility.GetCompt<UILabel> (gameObject, "MainWidget/PlusFriendBtn/Label").text = MessageManager.Instance.GetMessageInfo (1160);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/PlayerInfoWidget/FramWidget/FriendNumLab").text = MessageManager.Instance.GetMessageInfo(2409) + ":";
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/Label").text = MessageManager.Instance.GetMessageInfo(1165);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ShareBtn/Label").text = MessageManager.Instance.GetMessageInfo(205);    
    }

    public override void ReInit()
    {
        // Marks the friend UI as open on the social manager. SetVisible and Close keep this flag
        // in step afterwards.
        Globals.Instance.m_socialMgr.isFriendUIOpened=true;
        this.SetDepth(m_nDepth);
        UIPanel panel = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/FriendScrollView");
        // The scroll view panel is placed one depth above the layout so its clipped rows draw over
        // the base panel.
        if (panel != null)
            panel.depth = m_nDepth + 1;
        fillAllFriendInfo (null);
        MGUtility.GetObj(gameObject, "MainWidget/ShareBtn").gameObject.SetActive(false);
        RespondButtonClick(m_BackBtn, delegate(GameObject btn) {
            Close();        
        });
        RespondButtonClick(m_AddFriendBtn, delegate(GameObject btn)
        {
            // Opens the find-friend popup. It is initialised before being parented under this
            // layout, and then its scale is reset.
            GameObject templateFindFriendGO = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateFindFriendUIPrefabPath);
            GameObject findFriendObj = GameObject.Instantiate(templateFindFriendGO) as GameObject;
            TemplateFindFriendUI findFriendHandler = findFriendObj.GetComponent<TemplateFindFriendUI>();
            findFriendHandler.ReInit();
            findFriendObj.transform.parent = transform;
            findFriendObj.transform.localScale = Vector3.one;
        });
        UserData selfData = Globals.Instance.m_userData;       
        // The third argument is true only when the stored old stair score is zero.
        RankStair rankStair = new RankStair (Globals.Instance.m_userData.m_stair, Globals.Instance.m_userData.m_stairScore, Globals.Instance.m_userData.m_oldStairScore == 0);
        if (rankStair != null) {
            MGUtility.ChangeAtlas (MGUtility.GetObj (gameObject, "MainWidget/PlayerInfoWidget/PlayerIcon"), "PlayerIcon1", rankStair.StairRank);
            MGUtility.ChangeAtlas (MGUtility.GetObj (gameObject, "MainWidget/PlayerInfoWidget/PlayerIcon/PlayerIconNum"), "RankLevelAtlas", rankStair.RankNum.ToString ());
            // Exactly one of the rank number sprite and the legend score label is active, chosen
            // by IsLegend.
            MGUtility.GetObj (gameObject, "MainWidget/PlayerInfoWidget/PlayerIcon/PlayerIconNum").gameObject.SetActive (!rankStair.IsLegend);
            MGUtility.GetObj (gameObject, "MainWidget/PlayerInfoWidget/PlayerIcon/LegendNum").gameObject.SetActive (rankStair.IsLegend);
            MGUtility.GetCompt<UILabel> (gameObject, "MainWidget/PlayerInfoWidget/PlayerIcon/LegendNum").text = rankStair.StairScore.ToString ();
        }
        m_PlayerInfo.text = selfData.strUserName;
        m_PlayerState.text = GameDefine.GetUserStatusStr(Globals.Instance.m_userData.status);
        m_FriendNow.text = m_socialInfo.m_CurrentFriend.Count.ToString ();
        // The maximum shown is a fixed 100 and is not read from data.
        m_FriendMax.text = 100.ToString ();

        m_LevelNum.text = selfData.m_nLv.ToString ();
    }

    /// <summary>
    /// Keeps the open flag equal to the requested visibility, so hiding the layout also clears it.
    /// </summary>
    public override void SetVisible(bool v) {
        base.SetVisible(v);
        Globals.Instance.m_socialMgr.isFriendUIOpened = v;
    }

    public override void Close()
    {
        // After closing, the flag is cleared and the PvP menu layout is opened to replace this
        // screen.
        base.Close();
        Globals.Instance.m_socialMgr.isFriendUIOpened=false;
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutPvPMenu,false);
    }

    protected override void OnSafeDestroy()
    {
        // Removal uses the same method group that was registered, so the delegate matches and the
        // event no longer calls into this layout. The component itself is then destroyed.
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_FRIEND_REFRESH_CONTENT,fillAllFriendInfo);
        GameObject.Destroy(this);
    }
}
