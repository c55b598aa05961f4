/*
 * Drives a player detail card made of NGUI widgets, shown either for another player (friend or
 * player layout) or for the local user's own profile. Create instantiates the prefab under the UI
 * root, and the caller then fills it with ReInit, which takes an IPlayerInfo and an optional
 * GuildMember, or with SetReInit, which reads the local user's global data. Both paths end in
 * RefreshPanelInfo, which draws the guild name, rank stars, arena icons and up to three favourite
 * heroes. Widgets are found by hierarchy path and cached by name as weak references. ReInit
 * subscribes to the player's detail and vote events and Awake registers a guild member update
 * event, and OnSafeDestroy removes all three.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static FavorInfo;
using TCG;

/// <summary>
/// Every widget accessor is virtual, so a subclass can replace how any single widget is found.
/// </summary>
[BindInterface(typeof(ITemplateFriendViewUI))]
public class TemplateFriendViewUI : TemplateBase
{
    /// <summary>
    /// The base class receives the template UI depth, which places this card in the template layer.
    /// </summary>
    public TemplateFriendViewUI() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    /// <summary>
    /// Keyed by the property's own name, not its path, and shared by both searchComponent
    /// overloads, so the two overloads must never use the same key for different widget types.
    /// </summary>
    public virtual Dictionary<string, WeakReference> componentCache { get { return _componentCache; } }
    private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();
	//PlayerName
    public virtual UILabel m_PlayerName { get { return searchComponent<UILabel>("m_PlayerName", m_PlayerName_PATH); } }
    /// <summary>
    /// Each widget below pairs a property with a path under this object's transform; the property
    /// passes its name as the cache key and this constant as the lookup path.
    /// </summary>
    private const string m_PlayerName_PATH = "MainWidget/PlayerName";
	
	//PlayerLevel
    public virtual UILabel m_PlayerLevel { get { return searchComponent<UILabel>("m_PlayerLevel", m_PlayerLevel_PATH); } }
    private const string m_PlayerLevel_PATH = "MainWidget/LVNum";
	
	//PlayerStatus
    public virtual UILabel m_PlayerStatus { get { return searchComponent<UILabel>("m_PlayerStatus", m_PlayerStatus_PATH); } }
    private const string m_PlayerStatus_PATH = "MainWidget/PlayState";
	
	//PlayerRelation
    public virtual UILabel m_PlayerRelation { get { return searchComponent<UILabel>("m_PlayerRelation", m_PlayerRelation_PATH); } }
    private const string m_PlayerRelation_PATH = "MainWidget/FriendLevel";
	
	//PlayerRalationProgress
    public virtual UIProgressBar m_PlayerRalationProgress { get { return searchComponent<UIProgressBar>("m_PlayerRalationProgress", m_PlayerRalationProgress_PATH); } }
    /// <summary>
    /// This progress bar does double duty: ReInit fills it with the friendship ratio, while
    /// SetReInit reuses it to show the local user's experience.
    /// </summary>
    private const string m_PlayerRalationProgress_PATH = "MainWidget/FriendSlider";
	
	//DeleteFriend
    public virtual GameObject m_DeleteFriend { get { return searchComponent("m_DeleteFriend", m_DeleteFriend_PATH); } }
    private const string m_DeleteFriend_PATH = "MainWidget/DeleteBtn";
	
	//BackBtn
    public virtual GameObject m_BackBtn { get { return searchComponent("m_BackBtn", m_BackBtn_PATH); } }
    private const string m_BackBtn_PATH = "MainWidget/BackBtn";
	
	//PlusAP
    public virtual GameObject m_PlusAP { get { return searchComponent("m_PlusAP", m_PlusAP_PATH); } }
    private const string m_PlusAP_PATH = "MainWidget/PlusAPIcon";
	
	//OKBtn
    public virtual GameObject m_OKBtn { get { return searchComponent("m_OKBtn", m_OKBtn_PATH); } }
    /// <summary>
    /// The path ends at the button's Label child, so the close handler bound in ReInit and
    /// SetReInit is attached to that label object.
    /// </summary>
    private const string m_OKBtn_PATH = "MainWidget/OKBtn/Label";
	
	//rankLab
    public virtual UILabel m_rankLab { get { return searchComponent<UILabel>("m_rankLab", m_rankLab_PATH); } }
    private const string m_rankLab_PATH = "MainWidget/RankWidget/RankLevelLab";
	
	//turRankBigIcon
    public virtual UITexture m_turRankBigIcon { get { return searchComponent<UITexture>("m_turRankBigIcon", m_turRankBigIcon_PATH); } }
    private const string m_turRankBigIcon_PATH = "MainWidget/RankWidget/RankIcon";
	
	//sprRankNumIcon
    public virtual UISprite m_sprRankNumIcon { get { return searchComponent<UISprite>("m_sprRankNumIcon", m_sprRankNumIcon_PATH); } }
    private const string m_sprRankNumIcon_PATH = "MainWidget/RankWidget/RankNumIcon";
	
	//labWinNum
    public virtual UILabel m_labWinNum { get { return searchComponent<UILabel>("m_labWinNum", m_labWinNum_PATH); } }
    private const string m_labWinNum_PATH = "MainWidget/ArenaWidget/ArenaNum";
	
	//turArenaIcon
    public virtual UITexture m_turArenaIcon { get { return searchComponent<UITexture>("m_turArenaIcon", m_turArenaIcon_PATH); } }
    private const string m_turArenaIcon_PATH = "MainWidget/ArenaWidget/ArenaIcon";
	
	//turArenaCircle
    public virtual UITexture m_turArenaCircle { get { return searchComponent<UITexture>("m_turArenaCircle", m_turArenaCircle_PATH); } }
    private const string m_turArenaCircle_PATH = "MainWidget/ArenaWidget/ArenaHuan";
	
	//turArenaFlower1
    public virtual UITexture m_turArenaFlower1 { get { return searchComponent<UITexture>("m_turArenaFlower1", m_turArenaFlower1_PATH); } }
    private const string m_turArenaFlower1_PATH = "MainWidget/ArenaWidget/ArenaFlower1";
	
	//turArenaFlower2
    public virtual UITexture m_turArenaFlower2 { get { return searchComponent<UITexture>("m_turArenaFlower2", m_turArenaFlower2_PATH); } }
    private const string m_turArenaFlower2_PATH = "MainWidget/ArenaWidget/ArenaFlower2";
	
	//turHero1
    public virtual UITexture m_turHero1 { get { return searchComponent<UITexture>("m_turHero1", m_turHero1_PATH); } }
    private const string m_turHero1_PATH = "MainWidget/UseHeroWidget/Hero1";
	
	//turHero2
    public virtual UITexture m_turHero2 { get { return searchComponent<UITexture>("m_turHero2", m_turHero2_PATH); } }
    private const string m_turHero2_PATH = "MainWidget/UseHeroWidget/Hero2";
	
	//turHero3
    public virtual UITexture m_turHero3 { get { return searchComponent<UITexture>("m_turHero3", m_turHero3_PATH); } }
    private const string m_turHero3_PATH = "MainWidget/UseHeroWidget/Hero3";
	
	//gridLevelStar
    public virtual UIGrid m_gridLevelStar { get { return searchComponent<UIGrid>("m_gridLevelStar", m_gridLevelStar_PATH); } }
    /// <summary>
    /// RefreshPanelInfo expects children named Star1 to Star5 under this grid and repositions it
    /// after toggling them.
    /// </summary>
    private const string m_gridLevelStar_PATH = "MainWidget/RankWidget/Grid";
	
	//stairScore
    public virtual UILabel m_stairScore { get { return searchComponent<UILabel>("m_stairScore", m_stairScore_PATH); } }
    /// <summary>
    /// Shown only for legend ranks; otherwise the rank number sprite is shown in its place.
    /// </summary>
    private const string m_stairScore_PATH = "MainWidget/PlayerIcon/StairScore";
	
	//rankStairScore
    public virtual UILabel m_rankStairScore { get { return searchComponent<UILabel>("m_rankStairScore", m_rankStairScore_PATH); } }
    private const string m_rankStairScore_PATH = "MainWidget/RankWidget/RankStairScore";
	
	//EXPNow
    public virtual UILabel m_EXPNow { get { return searchComponent<UILabel>("m_EXPNow", m_EXPNow_PATH); } }
    private const string m_EXPNow_PATH = "MainWidget/ExpSlider/EXPNow";
	
	//EXPMax
    public virtual UILabel m_EXPMax { get { return searchComponent<UILabel>("m_EXPMax", m_EXPMax_PATH); } }
    private const string m_EXPMax_PATH = "MainWidget/ExpSlider/EXPMAX";
	
	//EXPSlider
    public virtual UISlider m_EXPSlider { get { return searchComponent<UISlider>("m_EXPSlider", m_EXPSlider_PATH); } }
    /// <summary>
    /// ReInit hides this slider; only SetExpInfo, called from SetReInit, writes its value and
    /// labels.
    /// </summary>
    private const string m_EXPSlider_PATH = "MainWidget/ExpSlider";

    /// <summary>
    /// Returns the cached component when the cache holds a live reference under name; otherwise it
    /// resolves path relative to this transform, takes the T component there and stores a new weak
    /// reference, replacing any stale entry.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T:UnityEngine.Component
    {
        UnityEngine.Object _component = null;
        WeakReference _wr;
        componentCache.TryGetValue(name, out _wr);
        // A lookup is redone both when the key was never cached and when the weakly held target
        // has been collected.
        if (object.Equals(null, _wr) || object.Equals(null, _wr.Target))
        {
            _component = transform.FindChild(path).GetComponent<T>();
            _wr = new WeakReference(_component);
            componentCache[name] = _wr;
        }
        else
        {
            _component = (T)_wr.Target;
        }
        return (T)(object)_component;
    }
    
    /// <summary>
    /// Same caching scheme as the generic overload, but caches and returns the GameObject at path
    /// itself rather than a component on it.
    /// </summary>
    private GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object _component = null;
        WeakReference _wr;
        componentCache.TryGetValue(name, out _wr);
        if (object.Equals(null, _wr) || object.Equals(null, _wr.Target))
        {
            _component = (transform.FindChild(path)).gameObject;
            _wr = new WeakReference(_component);
            componentCache[name] = _wr;
        }
        else
        {
            _component = (GameObject)_wr.Target;
        }
        return (GameObject)(object)_component;
    }
	
	
	/// <summary>
	/// Each RespondData_ wrapper binds one widget's path to a data module field through the base
	/// RespondData, typing the responder to that widget's component; they differ only in path and
	/// component type.
	/// </summary>
	private void RespondData_PlayerName(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
	{
		RespondData(m_PlayerName_PATH, interestDataMdl, interestDataField, responder);
	}
	
	
	private void RespondData_PlayerLevel(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
	{
		RespondData(m_PlayerLevel_PATH, interestDataMdl, interestDataField, responder);
	}
	
	
	private void RespondData_PlayerStatus(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
	{
		RespondData(m_PlayerStatus_PATH, interestDataMdl, interestDataField, responder);
	}
	
	
	private void RespondData_PlayerRelation(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
	{
		RespondData(m_PlayerRelation_PATH, interestDataMdl, interestDataField, responder);
	}
	
	
	private void RespondData_PlayerRalationProgress(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIProgressBar> responder)
	{
		RespondData(m_PlayerRalationProgress_PATH, interestDataMdl, interestDataField, responder);
	}
	
	
	private void RespondData_rankLab(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
	{
		RespondData(m_rankLab_PATH, interestDataMdl, interestDataField, responder);
	}
	
	
	private void RespondData_turRankBigIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
	{
		RespondData(m_turRankBigIcon_PATH, interestDataMdl, interestDataField, responder);
	}
	
	
	private void RespondData_sprRankNumIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
	{
		RespondData(m_sprRankNumIcon_PATH, interestDataMdl, interestDataField, responder);
	}
	
	
	private void RespondData_labWinNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
	{
		RespondData(m_labWinNum_PATH, interestDataMdl, interestDataField, responder);
	}
	
	
	private void RespondData_turArenaIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
	{
		RespondData(m_turArenaIcon_PATH, interestDataMdl, interestDataField, responder);
	}
	
	
	private void RespondData_turArenaCircle(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
	{
		RespondData(m_turArenaCircle_PATH, interestDataMdl, interestDataField, responder);
	}
	
	
	private void RespondData_turArenaFlower1(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
	{
		RespondData(m_turArenaFlower1_PATH, interestDataMdl, interestDataField, responder);
	}
	
	
	private void RespondData_turArenaFlower2(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
	{
		RespondData(m_turArenaFlower2_PATH, interestDataMdl, interestDataField, responder);
	}
	
	
	private void RespondData_turHero1(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
	{
		RespondData(m_turHero1_PATH, interestDataMdl, interestDataField, responder);
	}
	
	
	private void RespondData_turHero2(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
	{
		RespondData(m_turHero2_PATH, interestDataMdl, interestDataField, responder);
	}
	
	
	private void RespondData_turHero3(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
	{
		RespondData(m_turHero3_PATH, interestDataMdl, interestDataField, responder);
	}
	
	
	private void RespondData_gridLevelStar(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIGrid> responder)
	{
		RespondData(m_gridLevelStar_PATH, interestDataMdl, interestDataField, responder);
	}
	
	
	private void RespondData_stairScore(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
	{
		RespondData(m_stairScore_PATH, interestDataMdl, interestDataField, responder);
	}
	
	
	private void RespondData_rankStairScore(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
	{
		RespondData(m_rankStairScore_PATH, interestDataMdl, interestDataField, responder);
	}
	
	
	private void RespondData_EXPNow(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
	{
		RespondData(m_EXPNow_PATH, interestDataMdl, interestDataField, responder);
	}
	
	
	private void RespondData_EXPMax(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
	{
		RespondData(m_EXPMax_PATH, interestDataMdl, interestDataField, responder);
	}
	
	
	private void RespondData_EXPSlider(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISlider> responder)
	{
		RespondData(m_EXPSlider_PATH, interestDataMdl, interestDataField, responder);
	}
	
	/// <summary>
	/// Caches the level buttons and rank icon sprites before any fill method runs, since
	/// UpdateUpDownBtn and RefreshPanelInfo use these fields directly.
	/// </summary>
	protected override void OnSafeAwake()
    {
	    _levelUp = MGUtility.GetObj(gameObject, "MainWidget/LevelUpButton");
	    _levelDown = MGUtility.GetObj(gameObject, "MainWidget/LevelDownButton");

        m_playericon = MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/PlayerIcon");
        m_playericonnum = MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/PlayerIcon/Num");
        // Subscribes for guild member updates for the card's whole life; OnSafeDestroy removes the
        // same handler.
        EventManager.RegisterEvent(GameEvent.EventType.UPDATE_MEMBER_INFO, UpdateMemberInfo);
	    // Both level buttons start hidden and only UpdateUpDownBtn can show them again.
	    _levelUp.SetActive(false);
	    _levelDown.SetActive(false);
    }

    /// <summary>
    /// Fills the static captions from the message table by id; these labels do not depend on which
    /// player is shown.
    /// </summary>
    protected override void OnSafeStart()
    {

        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/Label").text = MessageManager.Instance.GetMessageInfo(859);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/HeroIcon/Label").text = MessageManager.Instance.GetMessageInfo(856);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/RankIcon/Label").text = MessageManager.Instance.GetMessageInfo(857);        
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ArenaIcon/Label").text = MessageManager.Instance.GetMessageInfo(858);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/DeleteBtn/Label").text = MessageManager.Instance.GetMessageInfo(860);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/AddFriendButton/Label").text = MessageManager.Instance.GetMessageInfo(861);       
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ArenaWidget/ArenaLab").text = MessageManager.Instance.GetMessageInfo(862);
        
        //操作模块
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/GuildDismissMemberButton/Label").text = MessageManager.Instance.GetMessageInfo(868);//开除成员
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/GuildTransferMasterButton/Label").text = MessageManager.Instance.GetMessageInfo(869);//转让会长
    }

    /// <summary>
    /// The returned card is still empty, so the caller must follow with ReInit or SetReInit.
    /// </summary>
    public static TemplateFriendViewUI Create()
    {
        GameObject template = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(RES_PATH);
        GameObject instance = UnityEngine.Object.Instantiate(template) as GameObject;

        TemplateFriendViewUI ins = instance.GetComponent<TemplateFriendViewUI>();
        // Assigning transform.parent keeps the world transform, so the local scale is reset
        // afterwards to give the card unit scale under the root.
        instance.transform.parent = GameObject.Find("/UI Root").transform;
        instance.transform.localScale = new Vector3(1, 1, 1);
        return ins;
    }
    
    /// <summary>
    /// Rank icon and rank number sprites, cached in OnSafeAwake and re-atlased by RefreshPanelInfo.
    /// </summary>
    private UISprite m_playericon;
    private UISprite m_playericonnum;
	/// <summary>
	/// Promote and demote buttons, cached in OnSafeAwake; visibility is decided only in
	/// UpdateUpDownBtn.
	/// </summary>
	private GameObject _levelUp;
	private GameObject _levelDown;
	
	/// <summary>
	/// Read for guild roles and the guild id; it is not assigned anywhere in this class, only
	/// marked with InjectData.
	/// </summary>
	[InjectData]
	private GuildDetailModule guildDetail;

	/// <summary>
	/// Handler for UPDATE_MEMBER_INFO; the first argument is taken as the updated GuildMember and
	/// passed on for the button check.
	/// </summary>
	void UpdateMemberInfo(object[] args)
	{
		var guildMemberInfo = args[0] as GuildMember;
		UpdateUpDownBtn(guildMemberInfo);
	}
	
	/// <summary>
	/// Resource path of the prefab that Create loads and instantiates.
	/// </summary>
	public const string RES_PATH = "Prefab/UI/TemplateUI/FriendUI/TemplateFriendViewUI";
    /// <summary>
    /// Set by ReInit and read by the guild confirm dialogs, UpdateUpDownBtn and OnSafeDestroy; it
    /// stays null when the card was filled with SetReInit, so member update events are then
    /// ignored.
    /// </summary>
    private IPlayerInfo m_friendInfo;
	/// <summary>
	/// Fills the card for another player. The player is stored first because UpdateUpDownBtn,
	/// reached at the end or from later events, returns early unless its uid matches this stored
	/// player.
	/// </summary>
	public void ReInit(IPlayerInfo friendInfo, GuildMember guildMember = null, Action callBackParam = null)
    {
        m_friendInfo = friendInfo;

        // Outside the friend layout the frame caption is hidden.
        if (friendInfo.layoutState != PlayerDetailLayoutState.Friend)
        {
            MGUtility.GetObj(gameObject, "MainWidget/FramWidget/Label").SetActive(false);
        }

        m_PlayerName.text = friendInfo.displayName;
        // A status of -1 shows only the text before the first comma of its status string, in gray
        // inside parentheses; any other status shows the whole string in parentheses after an NGUI
        // color tag.
        if (friendInfo.status == -1)
        {
            string[] statusArray = GameDefine.GetUserStatusStr((GameDefine.UserStatus)friendInfo.status).Split(',');
            m_PlayerStatus.text = GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_GRAY) + "(" + statusArray[0] + ")";
        }
        else
        {
            m_PlayerStatus.text = "[26FF1E](" +GameDefine.GetUserStatusStr((GameDefine.UserStatus)friendInfo.status)+ ")";
        }
        // The status label is shown only in the friend layout, after being filled above either
        // way.
        if (friendInfo.layoutState != PlayerDetailLayoutState.Friend)
        {
            m_PlayerStatus.gameObject.SetActive(false);
        }
        float MaxFriendShip = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_FRIEND_MAX_EXP);
        // Friendship is shown as a fraction of the configured maximum, for example 50 out of 200
        // gives a bar value of 0.25.
        m_PlayerRalationProgress.value = friendInfo.friendShip / MaxFriendShip;
        m_EXPSlider.gameObject.SetActive(false);
        // Message 607 is used as a format string with the level as its only argument.
        m_PlayerLevel.text = string.Format(MessageManager.Instance.GetMessageInfo(607), friendInfo.lv);

        // Deleting sends the request and destroys the card at once, without waiting for the
        // server's reply.
        RespondButtonClick(m_DeleteFriend, 
            (GameObject btn) => 
            {
                Singleton<NetSender>.Instance.C2S_FRIEND_INFO_DeleteFriend(friendInfo.uid);
                UnityEngine.Object.Destroy(this.gameObject);
            } );
        RespondButtonClick(m_BackBtn, OnCloseClick);
        RespondButtonClick(m_OKBtn, OnCloseClick);
        // The vote icon is grayed while voting is not allowed; a successful click callback grays
        // it for good and marks the player as voted, whatever error code the callback receives.
        if (friendInfo.showVote)
        {
            m_PlusAP.GetComponent<UISprite>().Gray = !friendInfo.canVote;
            RespondButtonClick(m_PlusAP, 
                (GameObject btn) => 
                {
                    Singleton<NetSender>.Instance.C2S_FRIEND_INFO_Vote(friendInfo.uid, 
                        ((int err) =>
                        {
                            // Unity's overloaded equality makes a destroyed card compare equal to
                            // null, so a reply arriving after the card is gone does nothing.
                            if (this == null) { return; }
                            m_PlusAP.GetComponent<UISprite>().Gray = true;
                            friendInfo.SetVoted();
                        }));
                } );
        }
        else
        {
            m_PlusAP.SetActive(false);
        }

        // Keeps the vote icon in step with later changes to the player's vote permission;
        // OnSafeDestroy unsubscribes.
        friendInfo.canVoteChanged += OnCanVoteChanged;

        // If the detail is already loaded it is drawn now; the OnChanged subscription below draws
        // it whenever it arrives or changes later, and each fill makes the panel visible.
        if (friendInfo.Detail.isDetailInited)
        {
            FillFriendView(friendInfo.Detail);
            GetComponent<UIPanel>().alpha = 1f;
        }
        friendInfo.Detail.OnChanged += FillFriendView;

        // The delete button is shown only in the friend layout.
        MGUtility.GetObj(gameObject, m_DeleteFriend_PATH)
            .SetActive(friendInfo.layoutState == PlayerDetailLayoutState.Friend);

        // Transfer asks for confirmation with the player's name formatted into message 818; the
        // card is popped down after any reply, while callBackParam runs only when the error code
        // is 0.
        RespondButtonClick("MainWidget/GuildTransferMasterButton", (GameObject go) =>
            {
                Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.SELECT, string.Format(MessageManager.Instance.GetMessageInfo(818), m_friendInfo.displayName), () =>
                {
                    Singleton<NetSender>.Instance.C2S_GUILD_GIVE_CHAIRMAN(friendInfo.uid, err =>
                    {
                        if(err == 0 && callBackParam != null) { callBackParam(); }
                        Singleton<UIManager>.Instance.Popdown(gameObject);
                    });
                }, null);
            });

        // Dismissal follows the same pattern with message 817: pop down on any reply, callback
        // only on error code 0.
        RespondButtonClick("MainWidget/GuildDismissMemberButton", (GameObject go) =>
            {
                Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.SELECT, string.Format(MessageManager.Instance.GetMessageInfo(817), m_friendInfo.displayName), () =>
                {
                    Singleton<NetSender>.Instance.C2S_GUILD_DELETE(friendInfo.uid, err =>
                    {
                        if(err == 0 && callBackParam != null) { callBackParam(); }
                        Singleton<UIManager>.Instance.Popdown(gameObject);
                    });
                }, null);
            });

        // The friend request is made by display name, and the card closes immediately.
        RespondButtonClick("MainWidget/AddFriendButton", (go) =>
            {
                Globals.Instance.m_socialMgr.AddFriend(friendInfo.displayName);
                Singleton<UIManager>.Instance.Popdown(gameObject);
           
            });

        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/LevelUpButton/Label").text = MessageManager.Instance.GetMessageInfo(811);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/LevelDownButton/Label").text = MessageManager.Instance.GetMessageInfo(812);

        RespondButtonClick("MainWidget/LevelUpButton", (go) =>
            {
                // Uses the member id recorded by UpdateUpDownBtn, which is the only place that can
                // reveal the promote button, so it works with or without a member passed in.
                Singleton<NetSender>.Instance.C2S_GUILD_UPGRADE(_guildMemberId, err=>
                {
                    // After a successful promotion the guild is requested again so guild data
                    // reflects the change.
                    if (err == 0)
                    {
                        Singleton<NetSender>.Instance.C2S_GUILD_WATCH(guildDetail.guildId.Value, null);
                    }
                });
            });

        RespondButtonClick("MainWidget/LevelDownButton", (go) =>
        {
            // Demotion is sent only once UpdateUpDownBtn has recorded a member id; -1 means none
            // was recorded.
            if (_guildMemberId != -1)
            {
                Singleton<NetSender>.Instance.C2S_GUILD_DOWNGRADE(_guildMemberId, err =>
                {
                    if (err == 0)
                    {
                        Singleton<NetSender>.Instance.C2S_GUILD_WATCH(guildDetail.guildId.Value, null);
                    }
                });
            }
        });

	    // With a member given, its own rules decide the guild buttons; without one, the same three
	    // buttons are decided here from the layout state, and the level buttons stay hidden.
	    if (guildMember != null)
	    {
			UpdateUpDownBtn(guildMember);
	    }
	    else
	    {
	        // Transfer is shown only in the player layout, when the local user is guild master and
	        // the shown player is someone else.
	        MGUtility.GetObj(gameObject, "MainWidget/GuildTransferMasterButton")
	                .SetActive(friendInfo.layoutState == PlayerDetailLayoutState.Player && guildDetail.IsGuildMaster(Globals.Instance.m_userData.m_nUserID) && friendInfo.uid != Globals.Instance.m_userData.m_nUserID);

	        // Dismiss is shown only in the player layout, when the local user is a guild manager,
	        // the shown player is someone else and has Member authority.
	        MGUtility.GetObj(gameObject, "MainWidget/GuildDismissMemberButton")
	                .SetActive(friendInfo.layoutState == PlayerDetailLayoutState.Player && guildDetail.IsGuildManager(Globals.Instance.m_userData.m_nUserID) 
	                && friendInfo.uid != Globals.Instance.m_userData.m_nUserID && guildDetail.IsGuildAuthority(friendInfo.uid, GuildDetailModule.Authority.Member));

	        // Add friend is shown only in the player layout, for someone who is neither a current
	        // friend nor the local user.
	        MGUtility.GetObj(gameObject, "MainWidget/AddFriendButton")
	                .SetActive(friendInfo.layoutState == PlayerDetailLayoutState.Player && Globals.Instance.m_socialMgr.GetFriend(friendInfo.uid) == null && friendInfo.uid != Globals.Instance.m_userData.m_nUserID);
	    }
    }

    /// <summary>
    /// Grays the vote icon whenever voting is not allowed.
    /// </summary>
    void OnCanVoteChanged(bool canVote)
    {
        m_PlusAP.GetComponent<UISprite>().Gray = !canVote;
    }

    /// <summary>
    /// Unsubscribes from the stored player only when ReInit ran; the event manager registration
    /// from OnSafeAwake is removed in every case.
    /// </summary>
    protected override void OnSafeDestroy()
    {
        if (m_friendInfo != null)
        {
            m_friendInfo.Detail.OnChanged -= FillFriendView;
            m_friendInfo.canVoteChanged -= OnCanVoteChanged;
        }
        EventManager.UnRegisterEvent(GameEvent.EventType.UPDATE_MEMBER_INFO, UpdateMemberInfo);
    }

    /// <summary>
    /// Turns the detail's hero id list into favourite hero entries by searching the hero config for
    /// each id in list order, keeping the first three that are found. For ids 5, 9, 12, 20 with 9
    /// missing from the config, the kept heroes are 5, 12 and 20.
    /// </summary>
    void FillFriendView(IPlayerDetail friendDetail)
    {
        List<FavorData.FavorHeroData> favorHeros = new List<FavorData.FavorHeroData>();
        friendDetail.heroIdList.ForEach(heroId =>
            {
                FavorData.FavorHeroData curFavorHero = (FavorData.FavorHeroData)StaticData.GetDataList<FavorInfo.FavorHero>(StaticData.DataType.DT_FavorHero_Config).Find(info => info.ID == heroId);
                if (favorHeros.Count < 3 && curFavorHero != null)
                {
                    favorHeros.Add(curFavorHero);
                }
            });

        // The best win count becomes the arena level id in RefreshPanelInfo.
        RefreshPanelInfo(friendDetail.strGuildName, friendDetail.stair, friendDetail.star, friendDetail.stairScore, friendDetail.bestWin, favorHeros);
        GetComponent<UIPanel>().alpha = 1f;
    }

    /// <summary>
    /// Fills the card with the local user's own profile instead of another player's. Guild, friend
    /// and delete controls are hidden, and the friendship bar is reused to show experience.
    /// </summary>
    public void SetReInit()
    {
        MGUtility.GetObj(gameObject, "MainWidget/FramWidget/Label").SetActive(false);
        MGUtility.GetObj(gameObject, "MainWidget/GuildTransferMasterButton").SetActive(false);
        MGUtility.GetObj(gameObject, "MainWidget/GuildDismissMemberButton").SetActive(false);
	    MGUtility.GetObj(gameObject, "MainWidget/AddFriendButton").SetActive(false);

        m_PlayerName.text = Globals.Instance.m_userData.strUserName;
        //自己不显示游戏状态
        m_PlayerStatus.gameObject.SetActive(false);
        m_PlayerLevel.text = string.Format(MessageManager.Instance.GetMessageInfo(607), Globals.Instance.m_userData.m_nLv.ToString());

        m_DeleteFriend.gameObject.SetActive(false);

        // With level 3 needing 1200 experience and 300 earned, the label reads 300 / 1200 and the
        // bar gets 0.25; if no config row matches the level, the label and bar keep their previous
        // values.
        UILabel label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FriendSlider/FriendLab");
        LevelInfo curGlobalLevelInfo = null;
        List<LevelInfo> listLevelInfo = StaticData.GetDataList<LevelInfo>(StaticData.DataType.DT_Level_Config);
        if (listLevelInfo != null)
        {
            curGlobalLevelInfo = listLevelInfo.Find(_info => _info.m_nLevel == Globals.Instance.m_userData.m_nLv);
        }
        if (curGlobalLevelInfo != null)
        {
            label.text = Globals.Instance.m_userData.m_nExp.ToString() + " / " + curGlobalLevelInfo.m_nExp.ToString();
            m_PlayerRalationProgress.value = (float)Globals.Instance.m_userData.m_nExp / curGlobalLevelInfo.m_nExp;
            label.transform.localPosition = new Vector3(98.3f, 2f, 0);
        }
        RespondButtonClick(m_BackBtn, OnCloseClick);
        RespondButtonClick(m_OKBtn, OnCloseClick);
        
        // Removes heroes with a use count of 0 from the shared global list itself, walking
        // backwards so removals do not shift entries that have not been checked yet.
        for (int i = Globals.Instance.m_favorInfo.CurrentFavorHeroOrderByUseCount.Count - 1; i >= 0; i--)
        {
            if (Globals.Instance.m_favorInfo.CurrentFavorHeroOrderByUseCount[i].useCount == 0)
            {
                Globals.Instance.m_favorInfo.CurrentFavorHeroOrderByUseCount.Remove(Globals.Instance.m_favorInfo.CurrentFavorHeroOrderByUseCount[i]);
            }
        }

        // Without a guild module the name stays empty, which RefreshPanelInfo shows as message
        // 352.
        var guildModule = DataRepository.GlobalRepo.FetchDataModule<PlayerGuildModule>();
        string guildName = string.Empty;
        if (guildModule != null)
        {
            guildName = guildModule.guildName.Value;
        }

        RefreshPanelInfo(guildName, Globals.Instance.m_userData.m_stair, Globals.Instance.m_userData.m_star, Globals.Instance.m_userData.m_stairScore, Globals.Instance.m_arenaData.m_nBestWinNum, Globals.Instance.m_favorInfo.CurrentFavorHeroOrderByUseCount);
        // Experience is filled last, into the EXP slider and labels, from the same level config
        // lookup.
        SetExpInfo();
    }

	/// <summary>
	/// Id of the guild member whose promote and demote requests the buttons send; -1 until
	/// UpdateUpDownBtn records one.
	/// </summary>
	private int _guildMemberId = -1;
	
	/// <summary>
	/// Decides guild button visibility for a member and records its id; reached from ReInit and
	/// from UPDATE_MEMBER_INFO events.
	/// </summary>
	private void UpdateUpDownBtn(GuildMember guildMember)
	{
		// UPDATE_MEMBER_INFO events for any member other than the player this card shows are
		// ignored, also when the card was filled without a member.
		if (m_friendInfo == null || m_friendInfo.uid != guildMember.uid.Value)
		{
			return;
		}
		
		var isGuildMaster = guildDetail.IsGuildMaster(Globals.Instance.m_userData.m_nUserID);
	    // When the local user is guild master and the member is someone else, a member with power
	    // value 2 gets only demote, and any other member gets promote unless the guild manager
	    // count is full; otherwise the level buttons keep their current state.
	    if (isGuildMaster && Globals.Instance.m_userData.m_nUserID != guildMember.uid.Value)
        {
			if (guildMember.power.Value == 2)
			{
				_levelUp.SetActive(false);
				_levelDown.SetActive(true);
			}
			else
			{
				_levelUp.SetActive(!guildDetail.IsFullGuildManagerNum());
				_levelDown.SetActive(false);
			}
        }

        // These three rules match the ones in ReInit but without the layout state condition.
        MGUtility.GetObj(gameObject, "MainWidget/GuildTransferMasterButton")
            .SetActive(guildDetail.IsGuildMaster(Globals.Instance.m_userData.m_nUserID) && guildMember.uid.Value != Globals.Instance.m_userData.m_nUserID);

        MGUtility.GetObj(gameObject, "MainWidget/GuildDismissMemberButton")
            .SetActive(guildDetail.IsGuildManager(Globals.Instance.m_userData.m_nUserID) && guildMember.uid.Value != Globals.Instance.m_userData.m_nUserID 
            && guildDetail.IsGuildAuthority(guildMember.uid.Value, GuildDetailModule.Authority.Member));

        MGUtility.GetObj(gameObject, "MainWidget/AddFriendButton")
			.SetActive(Globals.Instance.m_socialMgr.GetFriend(guildMember.uid.Value) == null && guildMember.uid.Value != Globals.Instance.m_userData.m_nUserID);

		// The member id is recorded for the promote and demote buttons.
		_guildMemberId = guildMember.uid.Value;
	}

	/// <summary>
	/// Draws the guild name, rank, arena and hero sections from plain values, so both the
	/// other-player and own-profile paths can share it.
	/// </summary>
	private void RefreshPanelInfo(string strGuildName, int nStair, int nStar, int stairScore, int nBestWinNum, 
			List<FavorData.FavorHeroData> listFavorHeroData, int nBestStair = 0,
			int nBestScore = 0)
	{
        string strGroup = MessageManager.Instance.GetMessageInfo(808) + ":";
        // A null or empty guild name shows message 352 after the prefix.
        if (string.IsNullOrEmpty(strGuildName))
		{
            strGroup += MessageManager.Instance.GetMessageInfo(352);//无
		}
		else 
		{ 
			strGroup += strGuildName;
		}
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/GroupName").text = strGroup;

        // All five stars are first activated so the loop below starts from a known state.
        UISprite[] arrSprite = new UISprite[5];
        for (int i = 0; i < 5; ++i)
        {
            arrSprite[i] = MGUtility.GetCompt<UISprite>(m_gridLevelStar.gameObject, "Star" + (i + 1).ToString());
            arrSprite[i].gameObject.SetActive(true);
        }
        UITexture[] arrTexture = new UITexture[3];
        arrTexture[0] = m_turHero1; arrTexture[1] = m_turHero2; arrTexture[2] = m_turHero3;
	    var curStair = new RankStair(nStair, stairScore);
		
	    if (curStair != null)
	    {
		    MGUtility.ChangeAtlas(m_playericon, "PlayerIcon1",curStair.StairRank);
		    MGUtility.ChangeAtlas(m_playericonnum, "RankLevelAtlas", curStair.RankNum.ToString());
		    m_stairScore.text = curStair.StairScore + "";
            m_stairScore.gameObject.SetActive(curStair.IsLegend);
            m_playericonnum.gameObject.SetActive(!curStair.IsLegend);  
	    }
        // For a non-legend rank the first Star count sprites are shown, filled below nStar and
        // empty otherwise. With Star 3 and nStar 2, stars 1 and 2 are filled, star 3 is empty and
        // stars 4 and 5 are hidden; a legend rank hides all five.
        for (int i = 0; i < 5; ++i)
        {
            if (i < curStair.Star && !curStair.IsLegend)
            {
                arrSprite[i].gameObject.SetActive(true);
                if (i < nStar)
                    arrSprite[i].spriteName = "xingxing";
                else
                    arrSprite[i].spriteName = "xingdi";
            }
            else
            {
                arrSprite[i].gameObject.SetActive(false);
            }
        }
	    // The grid is repositioned after the stars are toggled so the visible ones are laid out
	    // again.
	    m_gridLevelStar.Reposition();
		
        m_rankLab.text = curStair.BattleName;
        m_turRankBigIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject("Opening/RankLevel/" + curStair.StairRank) as Texture;
        m_sprRankNumIcon.spriteName = curStair.RankNum.ToString();
        m_rankStairScore.text = curStair.StairScore + "";
        // As with the player icon, legend ranks show the score label and others show the rank
        // number sprite.
        m_rankStairScore.gameObject.SetActive(curStair.IsLegend);	
        m_sprRankNumIcon.gameObject.SetActive(!curStair.IsLegend);
        List<ArenaLevelInfo> listArenaLevelInfo = StaticData.GetDataList<ArenaLevelInfo>(StaticData.DataType.DT_ArenaLevel_Config);
        // The arena level row is the one whose id equals the best win count.
        ArenaLevelInfo curLevelInfo = listArenaLevelInfo.Find(_levelInfo => _levelInfo.nID == nBestWinNum);

        m_labWinNum.text = nBestWinNum.ToString();

        m_turArenaIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject("ArenaIcon/" + curLevelInfo.strMainTex) as Texture;
        m_turArenaCircle.mainTexture = Singleton<GameDataManager>.Instance.LoadObject("ArenaIcon/" + curLevelInfo.strCircleTex) as Texture;
        // Both flower textures load the same flower image from the arena level row.
        m_turArenaFlower1.mainTexture = Singleton<GameDataManager>.Instance.LoadObject("ArenaIcon/" + curLevelInfo.strFlowerTex) as Texture;
        m_turArenaFlower2.mainTexture = Singleton<GameDataManager>.Instance.LoadObject("ArenaIcon/" + curLevelInfo.strFlowerTex) as Texture;
        // Slots beyond the hero count are hidden by alpha 0 instead of being deactivated; filled
        // slots are sized to their texture by MakePixelPerfect.
        for (int i = 0; i < 3; ++i)
        {
            if (i < listFavorHeroData.Count)
            {
                arrTexture[i].alpha = 1;
                arrTexture[i].mainTexture = Singleton<GameDataManager>.Instance.LoadObject(
                    "Hero/HeroIcon/" + listFavorHeroData[i].CurHeroSkin.strIconName) as Texture;
                arrTexture[i].MakePixelPerfect();
            }
            else
            {
                arrTexture[i].alpha = 0;
            }
        }
    }

    /// <summary>
    /// Looks up the current level's required experience and fills the EXP labels and slider; with
    /// 300 of 1200 the slider value is 0.25, and nothing changes when no row matches the level.
    /// </summary>
    void SetExpInfo()
    {
        LevelInfo curGlobalLevelInfo = null;
        List<LevelInfo> listLevelInfo = StaticData.GetDataList<LevelInfo>(StaticData.DataType.DT_Level_Config);
        if (listLevelInfo != null)
        {
            curGlobalLevelInfo = listLevelInfo.Find(_info => _info.m_nLevel == Globals.Instance.m_userData.m_nLv);
        }
        if (curGlobalLevelInfo != null)
        {
            m_EXPNow.text = Globals.Instance.m_userData.m_nExp.ToString();
            m_EXPMax.text = curGlobalLevelInfo.m_nExp.ToString();
            m_EXPSlider.value = (float)Globals.Instance.m_userData.m_nExp / curGlobalLevelInfo.m_nExp;
            Debug.Log("exp:" + m_EXPNow.text + "/" + m_EXPMax.text);
        }
    }
}
