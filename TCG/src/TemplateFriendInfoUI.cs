/*
 * code generator        : Json2MonoUI.exe
 * code template version : v2.0
 * Json2MonoUI version   : 1.0.0.0
 * generated at          : 10/17/2016 7:06:22 PM
 */
 
using System;
using System.Collections.Generic;
using UnityEngine;

#region TheClass
/// <summary>
/// <para>[公共-UI-己方-好友治療信息];  </para>
/// <para>        /GameMenu/Resources/Prefab/Template/FriendUI/TemplateFriendInfoUI.prefab;  </para>
/// <para>        TemplateFriendInfoUI;  </para>
/// <para>        TemplateBase;  </para>
/// <para>        template;  </para>
/// <para>2016-10-17 18:42:54;  </para>
/// </summary>
[BindInterface(typeof(global::IBindTemplateFriendInfoUI))]
public partial class TemplateFriendInfoUI : TemplateBase
{
    #region Constructor
    /// <summary>
    /// Every instance hands the same UIDefine.UI_DEPTH.TEMPLATE depth to TemplateBase, so all
    /// friend rows share one depth.
    /// </summary>
    public TemplateFriendInfoUI() : base(UIDefine.UI_DEPTH.TEMPLATE) { }
    #endregion
}
#endregion

#region Generated
public partial class TemplateFriendInfoUI
{
    #region private_widgets_path
    /// <summary>
    /// Each path is resolved against this object's own transform by transform.FindChild, so a path
    /// must match the child's name in the prefab exactly; YesBtn and NoBtn sit directly under the
    /// root, while StairScore is nested one level down under AvatarImage.
    /// </summary>
    private const string m_PlayerName_PATH = "PlayerName";
    private const string m_PlayerState_PATH = "PlayerState";
    private const string m_InServer_PATH = "InServer";
    private const string m_BattleBtn_PATH = "BattleBtn";
    private const string m_ViewBtn_PATH = "ViewBtn";
    private const string m_PlusApBtn_PATH = "PlusApBtn";
    private const string m_HaveMessage_PATH = "HaveMessage";
    private const string m_PendingYesBtn_PATH = "YesBtn";
    private const string m_PendingNoBtn_PATH = "NoBtn";
    private const string m_stairScore_PATH = "AvatarImage/StairScore";
    /// <summary>
    /// Loaded through GameDataManager.LoadObject and instantiated only when the row is clicked
    /// while the friend is online.
    /// </summary>
    private const string TemplateFriendChatUIPrefabPath = "Prefab/UI/TemplateUI/FriendUI/TemplateFriendTalkUI";
	#endregion
    #region private_widgets_cached
	/// <summary>
	/// Keys are the property names such as "m_PlayerName", not the paths. searchComponent fills
	/// entries on first use and overwrites an entry whose weak target has been collected.
	/// </summary>
	private Dictionary<string, System.WeakReference> _componentCache = new Dictionary<string, System.WeakReference>();
    public virtual Dictionary<string, System.WeakReference> componentCache { get { return this._componentCache; } }
    #endregion
    #region private_widgets
    /// <summary>
    /// Every get goes through searchComponent. Only the first access, or one after the cached
    /// target was collected, pays for a FindChild walk.
    /// </summary>
    public virtual UILabel m_PlayerName
    {
        get { return this.searchComponent<UILabel>("m_PlayerName", m_PlayerName_PATH); }
    }
    public virtual UILabel m_PlayerState
    {
        get { return this.searchComponent<UILabel>("m_PlayerState", m_PlayerState_PATH); }
    }
    public virtual UILabel m_InServer
    {
        get { return this.searchComponent<UILabel>("m_InServer", m_InServer_PATH); }
    }
    public virtual UISprite m_BattleBtn
    {
        get { return this.searchComponent<UISprite>("m_BattleBtn", m_BattleBtn_PATH); }
    }
    public virtual UISprite m_ViewBtn
    {
        get { return this.searchComponent<UISprite>("m_ViewBtn", m_ViewBtn_PATH); }
    }
    public virtual UISprite m_PlusApBtn
    {
        get { return this.searchComponent<UISprite>("m_PlusApBtn", m_PlusApBtn_PATH); }
    }
    public virtual UISprite m_HaveMessage
    {
        get { return this.searchComponent<UISprite>("m_HaveMessage", m_HaveMessage_PATH); }
    }
    public virtual UISprite m_PendingYesBtn
    {
        get { return this.searchComponent<UISprite>("m_PendingYesBtn", m_PendingYesBtn_PATH); }
    }
    public virtual UISprite m_PendingNoBtn
    {
        get { return this.searchComponent<UISprite>("m_PendingNoBtn", m_PendingNoBtn_PATH); }
    }
    public virtual UILabel m_stairScore
    {
        get { return this.searchComponent<UILabel>("m_stairScore", m_stairScore_PATH); }
    }
    #endregion
   	#region search_component
    /// <summary>
    /// Looks up name in componentCache and searches the hierarchy only on a miss. For example, the
    /// first read of m_PlayerName finds child "PlayerName", takes its UILabel, and stores a weak
    /// reference under "m_PlayerName". Later reads return that cached label until the garbage
    /// collector clears the reference.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T : UnityEngine.Component
    {
        UnityEngine.Object result = null;

        WeakReference wr;
        this.componentCache.TryGetValue(name, out wr);
        // wr stays null when TryGetValue finds no key. wr.Target is null once the weakly held
        // object has been collected. Either case forces a fresh search.
        if (object.Equals(null, wr) || object.Equals(null, wr.Target))
        {
            // If no child exists at path, FindChild returns null and the GetComponent call throws.
            // If the child lacks a T, a null is wrapped and cached, so the next call searches
            // again because its Target is null.
            result = this.transform.FindChild(path).GetComponent<T>();
            wr = new WeakReference(result);
            this.componentCache[name] = wr;
        }
        else
        {
            result = (T)wr.Target;
        }

        return (T)(object)result;
    }
    /// <summary>
    /// The GameObject variant writes to the same dictionary as the generic one, so the two must
    /// never be called with the same name, or one overwrites the other's entry.
    /// </summary>
    private GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object result = null;

        WeakReference wr;
        this.componentCache.TryGetValue(name, out wr);
        if (object.Equals(null, wr) || object.Equals(null, wr.Target))
        {
            result = this.transform.FindChild(path).gameObject;
            wr = new WeakReference(result);
            this.componentCache[name] = wr;
        }
        else
        {
            result = (GameObject)wr.Target;
        }

        return (GameObject)(object)result;
    }
	#endregion
    #region responder_to_interest_data_node
    /// <summary>
    /// Each RespondData_ method forwards its widget's path constant and a delegate typed to that
    /// widget to RespondData. This keeps the binding on the same child that the matching property
    /// looks up.
    /// </summary>
    private void RespondData_PlayerName(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_PlayerName_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_PlayerState(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_PlayerState_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_InServer(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_InServer_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_BattleBtn(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData<UISprite>(m_BattleBtn_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_ViewBtn(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData<UISprite>(m_ViewBtn_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_PlusApBtn(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData<UISprite>(m_PlusApBtn_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_HaveMessage(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData<UISprite>(m_HaveMessage_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_PendingYesBtn(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData<UISprite>(m_PendingYesBtn_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_PendingNoBtn(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData<UISprite>(m_PendingNoBtn_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_stairScore(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_stairScore_PATH, interestDataMdl, interestDataField, responder);
    }
	#endregion
}
#endregion
public partial class TemplateFriendInfoUI
{
    /// <summary>
    /// Found once by the "Level" path in OnSafeAwake rather than through componentCache. ReInit
    /// writes its text, so it relies on that lookup having run first.
    /// </summary>
    private UILabel m_level;
    /// <summary>
    /// Holds the friend from the latest ReInit. Update reads it, and so does the row click handler
    /// for its online check and mail data.
    /// </summary>
    private SocialMgr.FriendInfo m_friendInfo;
    /// <summary>
    /// Only ever set to true, by a pending-mode ReInit. Once set, Update stops driving
    /// m_HaveMessage for this instance.
    /// </summary>
    private bool isFriendRequireUI = false;

    protected override void OnSafeAwake()
    {
        m_level = MGUtility.GetCompt<UILabel>(gameObject, "Level");
    }

    protected override void OnSafeStart()
    {
        // Fills the fixed frame label once at start from message id 2985. Unlike the fields that
        // ReInit refreshes, this text does not depend on the friend.
        MGUtility.GetCompt<UILabel>(gameObject, "FramWidget/Label").text = MessageManager.Instance.GetMessageInfo(2985);
    }

    /// <summary>
    /// Fills the text fields and the rank avatar, then wires the buttons for either a pending
    /// request or a normal friend. Click handlers are assigned with =, so a repeated ReInit
    /// replaces the previous handlers rather than stacking them. Closures capture the friendInfo
    /// argument of this call, except where the row handler reads m_friendInfo. The "lv{0,2}" format
    /// right-aligns the level in two characters, so level 7 becomes "lv 7".
    /// </summary>
    public void ReInit(SocialMgr.FriendInfo friendInfo, bool isPending = false)
    {
        m_friendInfo = friendInfo;

        // name display
        m_PlayerName.text = string.Format("{0}", friendInfo.displayName);

        // lv
        m_level.text = string.Format("lv{0,2}", friendInfo.lv);

        // state
        m_PlayerState.text = string.Format("{0}{1}"
            , friendInfo.isOnLine ? "" : GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_GRAY)
            , friendInfo.UserStatus
            );

        // online 
        m_InServer.text = string.Format("{0}{1}"
            , friendInfo.isOnLine ? "" : GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_GRAY)
            , MessageManager.Instance.GetMessageInfo(1154)
            );

        // detail info 
        TCG.RankStair rankStair = new TCG.RankStair(friendInfo.Detail.stair, friendInfo.Detail.stairScore);
        if (rankStair != null)
        {
            // The avatar frame sprite is chosen by name from RankStair.StairRank.
            UISprite sprite = MGUtility.GetCompt<UISprite>(gameObject, "AvatarImage");
            if (sprite != null)
            {
                sprite.spriteName = rankStair.StairRank;
            }

            sprite = MGUtility.GetCompt<UISprite>(gameObject, "AvatarImage/Level");
            if (sprite != null)
            {
                // The rank number selects a sprite by its decimal text, so RankNum 3 picks the
                // sprite named "3".
                sprite.spriteName = rankStair.RankNum.ToString();
            }

            m_stairScore.text = rankStair.StairScore + "";
            // Legend ranks show the numeric stair score and hide the rank-number sprite, while
            // other ranks do the opposite. At this point sprite refers to the AvatarImage/Level
            // sprite, because the variable was reassigned above.
            m_stairScore.gameObject.SetActive(rankStair.IsLegend);
            sprite.gameObject.SetActive(!rankStair.IsLegend);
        }

        // state
        if (isPending)
        {
            // pending friend
            MGUtility.GetCompt<UILabel>(m_PendingYesBtn.gameObject, "Label").text = MessageManager.Instance.GetMessageInfo(2987);
            MGUtility.GetCompt<UILabel>(m_PendingNoBtn.gameObject, "Label").text = MessageManager.Instance.GetMessageInfo(867);

            // Yes and No both call Net_AcceptFriend for this friend's uid, with true to accept and
            // false to refuse.
            UIEventListener.Get(m_PendingYesBtn.gameObject).onClick = delegate(GameObject btn)
            {
                Globals.Instance.m_socialMgr.Net_AcceptFriend(friendInfo.uid, true);
            };

            UIEventListener.Get(m_PendingNoBtn.gameObject).onClick = delegate(GameObject btn)
            {
                Globals.Instance.m_socialMgr.Net_AcceptFriend(friendInfo.uid, false);
            };
            // Marks the row as a request row, which makes Update leave the message indicator
            // alone.
            isFriendRequireUI = true;
        }
        else
        {
            // normal friend
            MGUtility.GetCompt<UILabel>(m_BattleBtn.gameObject, "Label").text = MessageManager.Instance.GetMessageInfo(2980);
            // Button captions come from message ids 2980 and 865.
            MGUtility.GetCompt<UILabel>(m_ViewBtn.gameObject, "Label").text = MessageManager.Instance.GetMessageInfo(865);

            // view btn
            UIEventListener.Get(m_ViewBtn.gameObject).onClick = delegate(GameObject btn)
            {
                // Opens the friend view with only the local friendInfo, then requests details from
                // the server with a null callback.
                TemplateFriendViewUI viewUI = TemplateFriendViewUI.Create();
                viewUI.ReInit(friendInfo, null, null);
                Globals.Instance.m_socialMgr.Net_GetFriendDetail(friendInfo.uid, null);
            };

            // Challegable decides whether the battle button gets a live handler or is grayed out.
            if (friendInfo.Challegable)
            {
                // battle btn
                UIEventListener.Get(m_BattleBtn.gameObject).onClick = delegate(GameObject btn)
                {
                    // The PendingBattleContain check blocks a second start for the same uid.
                    // AddPendingBattle runs before Net_StartBattle, so a repeat click already sees
                    // the pending entry.
                    if (!Globals.Instance.m_socialMgr.PendingBattleContain(friendInfo.uid))
                    {
                        Globals.Instance.m_socialMgr.AddPendingBattle(friendInfo);
                        Globals.Instance.m_socialMgr.Net_StartBattle(friendInfo.uid, false, 0);
                        string battleOp = "";
                        battleOp = MessageManager.Instance.GetMessageInfo(1151);
                        // Shows another template carrying the text of message 1151 for this
                        // friend.
                        Globals.Instance.m_socialMgr.CreateTemplateFriendOtherPrefabPath(battleOp, friendInfo);
                    }
                };
            }
            else
            {
                m_BattleBtn.Gray = true;
                // Clearing onClick removes any battle handler left from an earlier ReInit, when
                // this friend was still challengeable.
                UIEventListener.Get(m_BattleBtn.gameObject).onClick = null;
            }

            // Create friend talk
            UIEventListener.Get(gameObject).onClick = delegate(GameObject btn)
            {
                // A click on the whole row opens a live chat if the friend is online, and a mail
                // form otherwise.
                if (m_friendInfo.isOnLine)
                {
                    // On line
                    GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateFriendChatUIPrefabPath);
                    // A fresh chat object is created on every click.
                    GameObject chatObj = (GameObject)GameObject.Instantiate(prefab);
                    TemplateFriendTalkUI chatUI = chatObj.GetComponent<TemplateFriendTalkUI>();
                    chatUI.ReInit(friendInfo);

                    LayoutFriend friendUI = Singleton<UIManager>.Instance.FindUI<LayoutFriend>();
                    if (friendUI != null)
                    {
                        // Assigning transform.parent keeps the world scale, so localScale is reset
                        // afterwards. If no LayoutFriend is open, the chat object stays at the
                        // scene root.
                        chatObj.transform.parent = friendUI.transform;
                        chatObj.transform.localScale = Vector3.one;
                    }
                }
                else
                {
                    // The friend layout is destroyed before the mail form opens. The callback
                    // passed to ReInit recreates LayoutFriend.
                    Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutFriend);

                    // is off line
                    TemplateWriteMailUI writeMail = TemplateWriteMailUI.Create();
                    writeMail.ReInit(m_friendInfo.uid, m_friendInfo.displayName, () =>
                        {
                            Singleton<UIManager>.Instance.CreatUI(UIDefine.LAYOUT_TYPE.LayoutFriend);
                        });

                    // The mail form is parented under the object found at the absolute path "/UI
                    // Root", then its scale and position are reset. If that object is missing,
                    // Find returns null and this line throws.
                    writeMail.transform.parent = GameObject.Find("/UI Root").transform;
                    writeMail.transform.localScale = Vector3.one;
                    writeMail.transform.localPosition = Vector3.zero;
                }
            };
        }
    }

    /// <summary>
    /// Runs every frame, but only for normal rows that have received data from ReInit.
    /// </summary>
    void Update()
    {
        if ((isFriendRequireUI == false) &&  m_friendInfo != null)
        {
            // The indicator is shown or hidden through alpha 1 or 0 while its object stays active.
            m_HaveMessage.alpha = Globals.Instance.m_socialMgr.HasPendingMsg(m_friendInfo.uid) == true ? 1 : 0;         
        }
    }
}
