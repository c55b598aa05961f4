/*
 * Keeps the client-side friend state: current friends, incoming friend requests, per-peer chat
 * queues and history, and pending friend-battle challenges, all updated from server messages
 * through the Process methods. ProcessFriendInfo rebuilds or patches the two friend lists,
 * re-sorts the friends and refreshes the red point and the friend UI. ProcessChat queues incoming
 * messages, which PullMsg later moves into history. Battle challenges flow through
 * ProcessFriendBattle, which opens dialogs, sets the user status and starts a 30-second
 * auto-reject coroutine that Net_StartBattle and Net_CancelBattle stop. One general dialog and one
 * challenge dialog are tracked at a time, and assigning a new one destroys the previous one.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.Threading;

using tcg;
using teltaRix;
using UnityEngine;
using Object = UnityEngine.Object;

public class SocialMgr
{
    #region fields

    private const string TemplateSmallTalkUI = "Prefab/UI/TemplateUI/FriendUI/TemplateSmallTalkUI";
    private const string TemplateFriendBattlePrefabPath = "Prefab/UI/TemplateUI/FriendUI/TemplateChallengeFriendUI";
    private const string TemplateFriendOtherPrefabPath = "Prefab/UI/TemplateUI/FriendUI/TemplateFriendOtherUI";

    private CoroutineMgr m_cor;

    /// <summary>
    /// Friends who have sent a request that is not yet answered; its count drives the friend red
    /// point.
    /// </summary>
    public List<FriendInfo> m_PendingFriendRequire = new List<FriendInfo>();
    /// <summary>
    /// Current friends, re-sorted by ProcessFriendInfo whenever a friend entry arrives.
    /// </summary>
    public List<FriendInfo> m_CurrentFriend = new List<FriendInfo>();

    /// <summary>
    /// Set once the notification bubble is shown; while it is true, OnFriendRequest shows no
    /// further bubble.
    /// </summary>
    public bool isMsgBubInDisplay = false;
    /// <summary>
    /// When true, OnFriendRequest skips creating the bubble.
    /// </summary>
    public bool isFriendUIOpened = false;

    private GameObject _Dialog;
    private GameObject _friendBattleObj;
    /// <summary>
    /// uid of the most recent Net_GetFriendDetail call; ProcessFriendDetail applies the reply to
    /// this friend. It stays -1 until the first request.
    /// </summary>
    private int lastRequestFriendUID = -1;

    /// <summary>
    /// Running auto-reject coroutine for an incoming challenge, or null; it is kept so it can be
    /// removed from the coroutine manager.
    /// </summary>
    private IEnumerator corDefferredRejectBattle;
    /// <summary>
    /// Deck-choosing window opened for a challenge; it is destroyed when a type 2 challenge message
    /// arrives.
    /// </summary>
    private TemplateGroupChooseWindow templateGroupChooseWindow;
    #endregion

    public SocialMgr()
    {

    }

    /// <summary>
    /// Linear search by uid; returns null when no current friend matches.
    /// </summary>
    public FriendInfo GetFriend(int id)
    {
        FriendInfo info = m_CurrentFriend.Find(delegate(FriendInfo friend){ return friend.uid == id;});
        
        return info;
    }

    public void RemoveFriend(int id)
    {
        // Removes every entry with the uid, so duplicates go too; a uid that is not present
        // changes nothing.
        m_CurrentFriend.RemoveAll(info => info.uid == id);
    }

    public void AcceptFriend(int id)
    {
    }

    /// <summary>
    /// Sends the add request by name. Only error code 0 shows a confirmation dialog, whose submit
    /// action closes it; other codes show nothing here.
    /// </summary>
    public void AddFriend(string uname)
    {
        Singleton<NetSender>.Instance.C2S_FRIEND_INFO_AddFriend(uname, errCode =>
            {
                if (errCode == 0)
                {
                    CreateTemplateFriendOther(string.Empty, TemplateFriendOtherUI.Style.AddFriend, () =>
                    {
                        DestroyDialog();
                    });
                }
            });
    }
    #region 提供对外接口

    /// <summary>
    /// The red point is refreshed after removal, so it turns off once no request remains.
    /// </summary>
    private void RemovePendingFriend(int id)
    {
        m_PendingFriendRequire.RemoveAll(requireFriend => requireFriend.uid == id);
        CheckFriendRedPoint();
    }

    /// <summary>
    /// Shows a single notification bubble for a friend request or a chat message. Null input, such
    /// as a chat from someone who is not a friend, is ignored, and so is any call made while a
    /// bubble is already shown.
    /// </summary>
    private void OnFriendRequest(FriendInfo friendInfo)
    {
        if (null == friendInfo || true == isMsgBubInDisplay)
            return;

        if( false == isFriendUIOpened )
        {
            var templateSmallTalkUIObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateSmallTalkUI);
            var notifyObj = Object.Instantiate(templateSmallTalkUIObj) as GameObject;
            // Setting transform.parent keeps the world scale, so the local scale is reset to one
            // on the next lines.
            var root = GameObject.Find("/UI Root").transform;
            notifyObj.transform.parent = root;
            notifyObj.transform.localScale = Vector3.one;
            UIPanel panel = root.GetComponent<UIPanel>();
            // Places the bubble's Grid 65% of the way from the root panel's first local corner to
            // its second.
            notifyObj.transform.Find("Grid").localPosition = Vector3.Lerp(panel.localCorners[0], panel.localCorners[1], 0.65f);
            isMsgBubInDisplay = true;
        }
    }

    #region 红点显示
    
    /// <summary>
    /// Publishes a City_Friend red point with value 1 when any request is pending and 0 otherwise;
    /// nothing is sent while the module's red point list is null.
    /// </summary>
    public void CheckFriendRedPoint()
    {
        var redPointModule = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.RedPointModule>();

        if (null != redPointModule.redPointList)
        {
            TCG.RedPointData data = new TCG.RedPointData(TCG.RedPointData.Type.City_Friend, 0, m_PendingFriendRequire.Count > 0 ? 1 : 0);

            redPointModule.UpdateRedPointData(data);
        }
    }


    #endregion

    /// <summary>
    /// Applies watch info to the friend last requested through Net_GetFriendDetail, and drops the
    /// reply if that friend is no longer in the list. With overlapping requests, every reply goes
    /// to the latest uid.
    /// </summary>
    public void ProcessFriendDetail(S2C_WatchInfo info)
    {
	    FriendInfo fi = m_CurrentFriend.Find( friend => friend.uid == lastRequestFriendUID );
	    if ( fi != null )
        {
		    fi.Parse( info );
	    }
    }

    public void ProcessFriendInfo(S2C_FriendInfo info)
    {
        // bInit 1 marks a full snapshot, so both lists are emptied before the rest of the message
        // is applied.
        if (info.bInit == 1)
        {
            m_PendingFriendRequire.Clear();
            m_CurrentFriend.Clear();
        }

        // Removed uids leave both the pending list and the current list.
        info.removeList.ForEach(id =>
        {
            RemovePendingFriend(id);
            RemoveFriend(id);
        });

        // Each new request is added to pending, may show the bubble and refreshes the red point.
        info.applyList.ForEach(apply =>
        {
            FriendInfo newFriend = new FriendInfo(apply.uid, apply.username, apply.stair, apply.stairScore);
            m_PendingFriendRequire.Add(newFriend);
            OnFriendRequest(newFriend);
            CheckFriendRedPoint();
        });

        bool friendChanged = false;
        // A friend entry replaces any existing entry with the same uid and clears a pending
        // request from that uid, as when a request turns into a friendship.
        info.friends.ForEach(friend =>
        {
            friendChanged = true;
            RemoveFriend(friend.uid);
            m_CurrentFriend.Add(new FriendInfo(friend));
            RemovePendingFriend(friend.uid);
        });

        if (friendChanged == true)
        {
            // string.Compare uses the current culture, so the thread culture is switched to zh-CN
            // for the name ordering and restored afterwards.
            CultureInfo bak = System.Threading.Thread.CurrentThread.CurrentCulture;

            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("zh-CN");
            // Sorts by status in descending order, then by name. For example, status 2 comes
            // before status 0, and offline entries (-1) go last.
            m_CurrentFriend.Sort(delegate(FriendInfo a, FriendInfo b)
            {
                if (a.status > b.status)
                {
                    return -1;
                }
                else if (a.status == b.status)
                {
                    return string.Compare(a.displayName, b.displayName);
                }

                return 1;
            });

            System.Threading.Thread.CurrentThread.CurrentCulture = bak;
        }
        
        // The refresh event is sent for every message, even when nothing changed.
        EventManager.SendEvent(GameEvent.EventType.UI_FRIEND_REFRESH_CONTENT, new object[] {});
    }

    #region 保存每个uid的聊天记录和incoming队列

    /// <summary>
    /// 对应uid的所有聊天记录
    /// (peerUID, List<ChatInfo>)
    /// </summary>
    public Dictionary<int, List<ChatInfo>> m_ChatHistory = new Dictionary<int, List<ChatInfo>>();

    /// <summary>
    /// 所有没有显示的聊天消息记录
    /// (peerUID, Queue<Chatinfo>)
    /// </summary>
    public Dictionary<int, Queue<ChatInfo>> m_ChatIncomingQueues = new Dictionary<int, Queue<ChatInfo>>();

    /// <summary>
    /// Creates an empty history list for a peer on first use.
    /// </summary>
    private void CheckInitHistoryDic(int key)
    {
        if (false == m_ChatHistory.ContainsKey(key))
        {
            m_ChatHistory[key] = new List<ChatInfo>();
        }
    }

    /// <summary>
    /// Creates an empty unread queue for a peer on first use.
    /// </summary>
    private void CheckInitIncomingQueueDic(int key)
    {
        if (!m_ChatIncomingQueues.ContainsKey(key))
        {
            m_ChatIncomingQueues[key] = new Queue<ChatInfo>();
        }
    }

    /// <summary>
    /// The default -1 matches only a queue stored under key -1.
    /// </summary>
    public bool HasPendingMsg(int peerUID = -1)
    {
        return m_ChatIncomingQueues.ContainsKey(peerUID) && m_ChatIncomingQueues[peerUID].Count > 0;
    }

    /// <summary>
    /// Moves the oldest unread message from the peer's queue into its history and returns it.
    /// Returns null for -1, for an unknown peer or for an empty queue.
    /// </summary>
    public ChatInfo PullMsg(int peerUID = -1)
    {
        if (peerUID == -1 || !m_ChatIncomingQueues.ContainsKey(peerUID))
            return null;

        if (m_ChatIncomingQueues[peerUID].Count > 0)
        {
            ChatInfo peek = m_ChatIncomingQueues[peerUID].Dequeue();
            CheckInitHistoryDic(peerUID);
            m_ChatHistory[peerUID].Add(peek);

            return peek;
        }
        
        return null;
    }

    /// <summary>
    /// Returns the first unread message found across peers, in the dictionary's enumeration order,
    /// which follows no peer priority. PullMsg changes only queue contents and the history
    /// dictionary, never this dictionary's keys, so the loop's enumerator stays usable.
    /// </summary>
    public ChatInfo PullMsgAllQueue()
    {
        foreach (var key in m_ChatIncomingQueues.Keys)
        {
            var chatInfo = PullMsg(key);
            if (chatInfo != null)
                return chatInfo;
        }

        return null;
    }

    /// <summary>
    /// Adds a message straight to history without queuing it, as for messages the local user sends;
    /// the default key is -1.
    /// </summary>
    public void PushMsg(ChatInfo chatInfo, int peerUID = -1)
    {
        CheckInitHistoryDic(peerUID);
        m_ChatHistory[peerUID].Add(chatInfo);
    }

    /// <summary>
    /// Queues the incoming message as unread under the sender's uid, then shows the bubble only if
    /// the sender is a current friend.
    /// </summary>
    public void ProcessChat(S2C_ChatInfo info)
    {
        CheckInitIncomingQueueDic(info.fromUid);

        m_ChatIncomingQueues[info.fromUid].Enqueue(new ChatInfo().Parse(info));

        /////send notification
        OnFriendRequest(m_CurrentFriend.Find(friend => friend.uid == info.fromUid));
    }
    #endregion
    #endregion

    #region 提供弹出界面接口
    /// <summary>
    /// Setting a new value destroys the previous dialog first, so only one is kept.
    /// </summary>
    private GameObject Dialog
    {
        get
        {
            return _Dialog;
        }
        set
        {
            if (_Dialog != null)
                Object.Destroy(Dialog);

            _Dialog = value;
        }
    }

    /// <summary>
    /// Destroys the tracked dialog and clears the reference; does nothing when no dialog is open.
    /// </summary>
    private void DestroyDialog()
    {
        if (_Dialog != null)
        {
            Object.Destroy(_Dialog);
            _Dialog = null;
        }
    }

    /// <summary>
    /// Opens the pending-challenge dialog for a friend; its submit action cancels the battle with
    /// that friend. It replaces any tracked dialog that is open.
    /// </summary>
    public void CreateTemplateFriendOtherPrefabPath(string msg, FriendInfo friendInfo)
    {
        var TemplateFriendOtherObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateFriendOtherPrefabPath);
        var Dialog = Object.Instantiate(TemplateFriendOtherObj) as GameObject;
        var dialogComponent = Dialog.GetComponent<TemplateFriendOtherUI>();
        dialogComponent.ReInit(TemplateFriendOtherUI.Style.PendingChallenge, msg, () =>
        {
            Net_CancelBattle(friendInfo.uid);
        });

        // Setting the parent keeps the world scale, so the local scale is reset to one.
        Dialog.transform.parent = GameObject.Find("/UI Root").transform;
        Dialog.transform.localScale = Vector3.one;

        this.Dialog = Dialog;

    }

    /// <summary>
    /// Opens the shared dialog prefab with the given style, message and submit action, replacing
    /// any tracked dialog.
    /// </summary>
    public void CreateTemplateFriendOther(string msg, TemplateFriendOtherUI.Style style, Action onSubmit)
    {
        var TemplateFriendOtherObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateFriendOtherPrefabPath);
        var Dialog = Object.Instantiate(TemplateFriendOtherObj) as GameObject;
        var dialogComponent = Dialog.GetComponent<TemplateFriendOtherUI>();
        dialogComponent.ReInit(style, msg, onSubmit);

        Dialog.transform.parent = GameObject.Find("/UI Root").transform;
        Dialog.transform.localScale = Vector3.one;

        this.Dialog = Dialog;
    }

    /// <summary>
    /// As with Dialog, assigning a new value destroys the previous challenge dialog.
    /// </summary>
    private GameObject friendBattleObj
    {
        get
        {
            return _friendBattleObj;
        }
        set
        {
            if (_friendBattleObj != null)
            {
                Object.Destroy(_friendBattleObj);
                _friendBattleObj = null;
            }

            _friendBattleObj = value;
        }
    }

    /// <summary>
    /// Friends whose challenge still awaits an answer. Adding does not check for duplicates, but
    /// PendingBattleClear removes all entries for a uid.
    /// </summary>
    List<FriendInfo> PendingBattleRequest = new List<FriendInfo>();

    public void AddPendingBattle(FriendInfo friendInfo)
    {
        PendingBattleRequest.Add(friendInfo);
    }

    /// <summary>
    /// Acts on the list held by the global Globals.Instance.m_socialMgr instance.
    /// </summary>
    public void PendingBattleClear(int uid)
    {
        Globals.Instance.m_socialMgr.PendingBattleRequest.RemoveAll(pendingBattle => pendingBattle.uid == uid);
    }

    public bool PendingBattleContain(int uid)
    {
        return PendingBattleRequest.Exists(friendInfo => friendInfo.uid == uid);
    }

    /// <summary>
    /// With isDeck false, this sends the initial challenge, sets PRE_FRIEND_PK and stops any
    /// auto-reject timer. With isDeck true, it sends the chosen deck ID. In both cases, pending
    /// challenges from the uid are cleared.
    /// </summary>
    public void Net_StartBattle(int uid, bool isDeck, int deckID = 0)
    {
        if (!isDeck)
        {
            Globals.Instance.m_userData.SetUserStatus(GameDefine.UserStatus.PRE_FRIEND_PK, true);
            cancelDefferredRejectBattle();
        }

        Singleton<NetSender>.Instance.CS_FRIEND_FIGHT_INFO_Battle_Request(uid, isDeck, deckID);

        PendingBattleClear(uid);
    }

    /// <summary>
    /// Accepting sets the status to PRE_FRIEND_PK and rejecting returns it to ONLINE, before the
    /// answer is sent.
    /// </summary>
    public void Net_AcceptBattle(int uid, bool accept)
    {
        Globals.Instance.m_userData.SetUserStatus(accept ? GameDefine.UserStatus.PRE_FRIEND_PK : GameDefine.UserStatus.ONLINE, true);

        Singleton<NetSender>.Instance.CS_FRIEND_FIGHT_INFO_Battle_Accept(uid, accept);
    }

    /// <summary>
    /// Resets the status to ONLINE, sends the cancel, drops pending entries for the uid and stops
    /// the auto-reject timer.
    /// </summary>
    public void Net_CancelBattle(int uid)
    {
        Globals.Instance.m_userData.SetUserStatus(GameDefine.UserStatus.ONLINE, true);

        Singleton<NetSender>.Instance.CS_FRIEND_FIGHT_INFO_Battle_Cancel(uid);
        PendingBattleClear(uid);
        cancelDefferredRejectBattle();
    }

    public void Net_AcceptFriend( int uid, bool accept )
    {
        Singleton<NetSender>.Instance.C2S_FRIEND_INFO_AcceptFriend( uid, accept );
    }

    /// <summary>
    /// Records the uid first so ProcessFriendDetail can match the reply.
    /// </summary>
    public void Net_GetFriendDetail(int uid, Action<int> callback = null)
    {
        lastRequestFriendUID = uid;

        Singleton<NetSender>.Instance.C2S_WATCH_FRIEND(uid, callback );
    }

    /// <summary>
    /// Waits 30 seconds of frame time, summing Time.deltaTime, so the time scale affects the wait.
    /// If the challenge from uid is still pending afterwards, it rejects it and destroys the dialog
    /// object.
    /// </summary>
    private IEnumerator deferredRejectBattle(int uid, UnityEngine.GameObject obj)
    {
        float time = 0f;
        float timeout = 30f;
        while (time < timeout)
        {
            time += Time.deltaTime;
            yield return null;
        }

        if (PendingBattleContain(uid))
        {
            Net_AcceptBattle(uid, false);
            Object.Destroy(obj);
        }

        yield break;
    }

    /// <summary>
    /// The coroutine is given the current friendBattleObj. It is registered with the coroutine
    /// manager and kept for cancelDefferredRejectBattle.
    /// </summary>
    private void startDefferredRejectBattle(int uid, UnityEngine.GameObject obj)
    {
        corDefferredRejectBattle = deferredRejectBattle(uid, friendBattleObj);
        Globals.Instance.Coroutine.AddCoroutine(corDefferredRejectBattle, CoroutineMgr.CoroutineType.None);
    }

    /// <summary>
    /// Removes the coroutine before it reaches the reject step; does nothing when none is running.
    /// </summary>
    private void cancelDefferredRejectBattle()
    {
        if (null != corDefferredRejectBattle)
        {
            Globals.Instance.Coroutine.RemoveCoroutine(corDefferredRejectBattle);
            corDefferredRejectBattle = null;
        }
    }

    /// <summary>
    /// Handles a challenge message by info.type; types other than 1 to 4 are ignored.
    /// </summary>
    public void ProcessFriendBattle(S2C_FightInfo info)
    {
        // Type 1 is an incoming challenge: the status becomes PRE_FRIEND_PK, the challenge dialog
        // replaces any previous one, and the 30-second auto-reject timer starts.
        if( info.type == 1 )
        {
            Globals.Instance.m_userData.SetUserStatus(GameDefine.UserStatus.PRE_FRIEND_PK, true);

            var templateFriendBattleObj = Singleton<GameDataManager>.Instance.LoadObject<UnityEngine.GameObject>(SocialMgr.TemplateFriendBattlePrefabPath);
            friendBattleObj = Object.Instantiate(templateFriendBattleObj) as UnityEngine.GameObject;
            var dialogComponent = friendBattleObj.GetComponent<TemplateChallengeFriendUI>();
            dialogComponent.ReInit(info.uid, string.Empty);

            friendBattleObj.transform.parent = UnityEngine.GameObject.Find("UI Root").transform;
            // Named so the type 2 confirm callback can find and destroy it under the UI root.
            friendBattleObj.name = "TemplateChallengeFriendUI";
            friendBattleObj.transform.localScale = UnityEngine.Vector3.one;
            startDefferredRejectBattle(info.uid, friendBattleObj);
        }
        else if (info.type == 2) 
        {
            // Type 2 returns the status to ONLINE and closes the tracked dialog. It then shows a
            // confirm box whose OK stops matching on the loading scene and removes a remaining
            // challenge dialog. Finally it destroys the deck window and cancels the battle.
            Globals.Instance.m_userData.SetUserStatus(GameDefine.UserStatus.ONLINE, true);

            DestroyDialog();

            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ONLYOK,
                                                        1150,
                                                         () =>
                                                         {
                                                             if (Singleton<SceneManager>.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_LOAD)
                                                             {
                                                                 EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_STOP_MATCHING, default(int));
                                                             }

                                                             if (Singleton<UIManager>.Instance.Root.Find("TemplateChallengeFriendUI") != null)
                                                             {
                                                                 Singleton<GameDataManager>.Instance.DestroyObject(Singleton<UIManager>.Instance.Root.Find("TemplateChallengeFriendUI").gameObject);
                                                             }
                                                            },
                                                            null);

            if (null != templateGroupChooseWindow && null != templateGroupChooseWindow.gameObject)
            {
                Singleton<GameDataManager>.Instance.DestroyObject(templateGroupChooseWindow.gameObject);
            }

            Net_CancelBattle(info.uid);
        }
        else if (info.type == 3)
        {
            // Type 3 opens the deck choice; a result of -1 cancels the battle, and any other ID
            // starts it with that deck.
            templateGroupChooseWindow = TemplateGroupChooseWindow.Create(TemplateGroupChooseWindow.SHOW_TYPE.PVP_FRIEND, (cardGroupID) =>
            {
                if (-1 == cardGroupID)
                {
                    Net_CancelBattle(info.uid);   
                }
                else
                {
                    Net_StartBattle(info.uid, true, cardGroupID);
                }
            });

            DestroyDialog();
        }
        else if( info.type == 4 )
        {
            // Type 4 returns the status to ONLINE and shows a cancel notice. This notice is not
            // stored in Dialog, so DestroyDialog and later dialogs leave it open.
            Globals.Instance.m_userData.SetUserStatus(GameDefine.UserStatus.ONLINE, true);

            DestroyDialog();

            var TemplateFriendOtherObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateFriendOtherPrefabPath);
            var Dialog = Object.Instantiate(TemplateFriendOtherObj) as GameObject;
            var dialogComponent = Dialog.GetComponent<TemplateFriendOtherUI>();
            
            string InfoWarning = MessageManager.Instance.GetMessageInfo(1152);
            dialogComponent.ReInit(TemplateFriendOtherUI.Style.CancelChallenge, InfoWarning, null);

            Dialog.transform.parent = GameObject.Find("UI Root").transform;
            Dialog.transform.localScale = Vector3.one;

            // Removing the pending entry means a still-running auto-reject timer will not send a
            // reject.
            PendingBattleClear(info.uid);
        }
    }

    #endregion

    #region subClass
    /// <summary>
    /// One friend or friend request as shown in the UI; status -1 means offline.
    /// </summary>
    public class FriendInfo : IPlayerInfo
    {
        public event System.Action<bool> canVoteChanged;

        public PlayerDetailLayoutState layoutState { get; set; }

        public int uid { get; private set; }
        public string displayName { get; private set; }
        public int friendShip { get; private set; }
        public int lv { get; private set; }
        public int status { get; private set; }
        public int vote { get; private set; }
        public int lastTime { get; private set; }

        public IPlayerDetail Detail { get; private set; }

        /// <summary>
        /// Converts the stored server timestamp lastTime through TimeMgr.
        /// </summary>
        public System.DateTime dtLastTime
        {
            get
            {
                return TimeMgr.TimeStamp2ServerDateTime(lastTime);
            }
        }

        /// <summary>
        /// Time since the friend was last seen, recomputed on each read.
        /// </summary>
        public TimeSpan dtAfkTime
        {
            get
            {
                return TimeMgr.CurrentDateTime - dtLastTime;
            }
        }
        public bool isOnLine
        {
            get
            {
                return status != -1;
            }
        }
        /// <summary>
        /// Empty for online friends. For offline friends, it splits the OFFLINE status string on
        /// commas and picks a pattern by time away. Over 7 days uses index 5 with whole weeks; 1 to
        /// 7 days uses index 4 with days; at least an hour uses index 3 with hours; then come index
        /// 2 with minutes, index 1 for seconds and index 0 otherwise. For example, 15 days away
        /// gives index 5 with 15 / 7 = 2, while exactly 7 days still uses index 4.
        /// </summary>
        private string UserOfflineStatus
        {
            get
            {
                if (status == -1)
                {
                    string userStatus = GameDefine.GetUserStatusStr(GameDefine.UserStatus.OFFLINE);
                    // Needs at least six comma-separated entries; with fewer, the longer absences
                    // throw IndexOutOfRangeException.
                    string[] statusArray = userStatus.Split(',');
                    if (dtAfkTime.Days > 7)
                    {
                        return string.Format(statusArray[5], dtAfkTime.Days / 7);
                    }
                    else if (dtAfkTime.Days >= 1)
                    {
                        return string.Format(statusArray[4], dtAfkTime.Days);
                    }
                    else if (dtAfkTime.Hours >= 1)
                    {
                        return string.Format(statusArray[3], dtAfkTime.Hours);
                    }
                    else if (dtAfkTime.Minutes > 0)
                    {
                        return string.Format(statusArray[2], dtAfkTime.Minutes);
                    }
                    else if (dtAfkTime.Seconds > 0)
                    {
                        return string.Format(statusArray[1]);
                    }
                    else
                    {
                        return string.Format(statusArray[0]);
                    }
                }

                return string.Empty;
            }
        }
        /// <summary>
        /// Returns the offline text when offline, and otherwise the status string for the numeric
        /// status.
        /// </summary>
        public string UserStatus
        {
            get
            {
                string tmpUserStatus = UserOfflineStatus;//切换用户状态显示：dtAfkTime是缺省值，创建实例的时候不执行;
                if (tmpUserStatus == string.Empty)
                {
                    return GameDefine.GetUserStatusStr((GameDefine.UserStatus)status);
                }
                else
                {
                    return tmpUserStatus;
                }
            }
        }

        /// <summary>
        /// Built from a friend request: only uid, name and stair data are set, so status and vote
        /// stay 0, leaving canVote true.
        /// </summary>
        public FriendInfo(int uid, string displayName, int stair, int stairScore)
        {
            this.displayName = displayName;
            this.uid = uid;
            this.Detail = new FriendDetail();
            ((FriendDetail)this.Detail).Parse(stair, stairScore);
        }

        /// <summary>
        /// Built from a full friend entry.
        /// </summary>
        public FriendInfo(Friend info)
        {
            Parse(info);
        }

        /// <summary>
        /// Goes through the canVote setter, which raises canVoteChanged with false.
        /// </summary>
        public void SetVoted()
        {
            canVote = true;
        }

        public bool showVote { get { return true; } }
        /// <summary>
        /// Voting can happen once: assigning any value sets vote to 1, which makes canVote false.
        /// The event is raised only when it has a subscriber.
        /// </summary>
        public bool canVote
        {
            get
            {
                return vote != 1;
            }
            set
            {
                vote = 1;
                if (canVoteChanged != null)
                    canVoteChanged(canVote);
            }
        }

        /// <summary>
        /// Whether the friend's current status allows a challenge, as GameDefine decides.
        /// </summary>
        public bool Challegable
        {
            get
            {
                return GameDefine.GetUserStatusChallenge((GameDefine.UserStatus)this.status);
            }
        }

        /// <summary>
        /// Copies all fields, with vote taken from sendVitality. Detail is replaced with a new
        /// object, so watch details parsed earlier and handlers on the old Detail's OnChanged are
        /// dropped.
        /// </summary>
        public void Parse(Friend info)
        {
            uid = info.uid;
            displayName = info.username;
            friendShip = info.friendShip;
            lv = info.lv;
            status = info.status;
            vote = info.sendVitality;
            lastTime = info.lastTime;

            layoutState = PlayerDetailLayoutState.Friend;
            Detail = new FriendDetail();
            ((FriendDetail)Detail).Parse(info.stair, info.stairScore);
        }

        /// <summary>
        /// Forwards the watch info to Detail.
        /// </summary>
        public void Parse(S2C_WatchInfo info)
        {
            this.Detail.Parse(info);
        }

        /// <summary>
        /// Ranking and watch details. The stair values come from the friend entry; the rest arrive
        /// only with a watch reply.
        /// </summary>
        public class FriendDetail : IPlayerDetail
        {
            public event Action<IPlayerDetail> OnChanged;

            public bool isDetailInited { get; private set; }
            public int bestWin { get; private set; }
            public List<int> heroIdList { get; private set; }
            public int stair { get; private set; }
            public int star { get; private set; }
            public int stairScore { get; set; }
            public string strGuildName { get; private set; }
            /// <summary>
            /// The proto is expected to be an S2C_WatchInfo; any other type yields null, and the
            /// first access throws. heroIdList is copied, stairScore is left unchanged, and
            /// subscribers are notified once the details are set.
            /// </summary>
            public void Parse(IProto proto)
            {
                S2C_WatchInfo info = proto as S2C_WatchInfo;

                heroIdList = new List<int>(info.heroIdList);
                bestWin = info.bestWin;
                stair = info.stair;
                star = info.star;
                strGuildName = info.guildName;

                isDetailInited = true;

                if (OnChanged != null)
                    OnChanged(this);
            }
            /// <summary>
            /// Sets only the stair values; isDetailInited and OnChanged are untouched.
            /// </summary>
            public void Parse(int nStair, int nStairScore)
            {
                stair = nStair;
                stairScore = nStairScore;
            }
        }
    }

    /// <summary>
    /// One chat line; isIncoming separates received messages from sent ones.
    /// </summary>
    public class ChatInfo
    {
        /// <summary>
        /// Used by ProcessChat before Parse fills the fields.
        /// </summary>
        public ChatInfo()
        {
        }

        /// <summary>
        /// For a message the local user sends: it is outgoing, stamped with the current time and
        /// stripped of NGUI symbol codes. fromUid and name stay unset.
        /// </summary>
        public ChatInfo( string msg )
        {
            isIncoming      = false;

            Time            = TimeMgr.CurrentDateTime;
            message         = NGUIText.StripSymbols(msg);
        }


        public int fromUid { get;private set; }
        public string message { get;private set; }
        public string name { get; private set; }

        public System.DateTime Time { get; private set; }
        public bool isIncoming { get; private set; }

        // i am the receiver, otherwise, i sended this message out.
        
        public ChatInfo Parse(S2C_ChatInfo info)
        {
            isIncoming = true;

            fromUid = info.fromUid;
            message = NGUIText.StripSymbols(info.message);
            name = info.name;
            
            // Stamped with the local time of receipt, not a time from the message.
            Time = TimeMgr.CurrentDateTime;

            // Returning this lets ProcessChat create and parse a message in one expression.
            return this;
        }
    }
    #endregion
}
