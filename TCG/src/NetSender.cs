/*
 * Builds client request packets for the battle server and the game server, sends them through
 * NetManager.Instance.Send, and keeps the callbacks that wait for their answers. Each send method
 * fills a message object and wraps it with Packet.BuildForBattleServer or
 * Packet.BuildForGameServer. Many methods first queue a caller callback through RegisterConfirm,
 * and each method that registers does so before it sends. Confirmations come back through
 * OnConfirm, keyed by request type, and server-pushed results come back through OnRespond, keyed
 * by server packet type. Both run and dequeue the oldest waiting callback, Reset drops all of them
 * at once, and a DisposableRespond handle lets a caller withdraw its own callbacks early.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using teltaRix;

public class NetSender : Singleton<NetSender>
{
    /// <summary>
    /// One FIFO of confirm callbacks per request type. Several send methods share a type, such as
    /// C2S_FRIEND_INFO, C2S_WATCH_FRIEND and C2S_STAGE_BUY. Their callbacks share one queue and are
    /// matched by arrival order only.
    /// </summary>
    private readonly Dictionary<Packet.PacketTypeC2S, List<Action<int>>> pendingConfirm = new Dictionary<Packet.PacketTypeC2S, List<Action<int>>>();
    /// <summary>
    /// One FIFO of callbacks per server packet type, filled only through RegisterRespond.
    /// </summary>
    private readonly Dictionary<Packet.PacketTypeS2C, List<Action<IProto>>> _pendingConfirm = new Dictionary<Packet.PacketTypeS2C, List<Action<IProto>>>();

    /// <summary>
    /// The constructor sets nothing, because both callback maps are built by their field
    /// initialisers.
    /// </summary>
    public NetSender()
    {
    }

    /// <summary>
    /// Queues onConfirm under C2S_STOP_PVP and then sends a bodiless stop request to the battle
    /// server. Among the battle sends, only this method and CS_ReqChangeCard pass true as Send's
    /// first flag.
    /// </summary>
    public void CS_ReqStopPVP(Action<int> onConfirm = null)
    {
        // The S2C_BEGIN argument has no effect here, because registRespond is false and
        // RegisterConfirm reads respondHead only when that flag is set. The same holds for every
        // other call that passes false.
        RegisterConfirm(Packet.PacketTypeC2S.C2S_STOP_PVP, onConfirm, false, Packet.PacketTypeS2C.S2C_BEGIN, null);
        Packet packet = Packet.BuildForBattleServer(Packet.PacketTypeC2S.C2S_STOP_PVP, null);
        NetManager.Instance.Send(packet, true, true);
    }

    public void CS_ReqStartBattle()
    {
        // All three values are read from the shared user data at call time, and roomId is filled
        // from m_strRoomType. Whatever those fields hold when this runs is what the battle server
        // receives. No callback is queued for this request.
        C2S_StartGame _C2S_StartGame = new C2S_StartGame()
        {
            roomId = Globals.Instance.m_userData.m_strRoomType,
            roomKey = Globals.Instance.m_userData.m_strRoomKey,
            uid = Globals.Instance.m_userData.m_nUserID
        };
        Packet packet = Packet.BuildForBattleServer(Packet.PacketTypeC2S.C2S_START_GAME, _C2S_StartGame);
        NetManager.Instance.Send(packet, false, true);
    }

    public void CS_ReqChangeCard(List<CardDataVo> _listChangerCard, Action<int> onConfirm = null)
    {
        // The callback is queued before the packet goes out so a fast confirmation cannot arrive
        // before its handler exists.
        RegisterConfirm(Packet.PacketTypeC2S.C2S_BATTLE_CHANGE_CARD, onConfirm, false, Packet.PacketTypeS2C.S2C_BEGIN, null);
        // The change-hand flag is raised only for a non-empty selection. An empty list still sends
        // a request with no cards.
        if (_listChangerCard != null && _listChangerCard.Count > 0)
        {
            // This method only sets the flag and never clears it, so it stays raised after the
            // request has gone out.
            BattleData.Instance.m_bIsReqChangeHandCard = true;
        }
        C2S_BattleChangeInfo _C2S_BattleChangeInfo = new C2S_BattleChangeInfo();
        // The cards are sent by m_nCardIndex in list order. For example, a selection of cards with
        // indexes 2 and 5 sends cards [2, 5]. The loop reads Count directly, with no null check of
        // its own.
        for (int i = 0; i < _listChangerCard.Count; i++)
        {
            _C2S_BattleChangeInfo.cards_Add(_listChangerCard[i].m_nCardIndex);
        }
        Packet packet = Packet.BuildForBattleServer(Packet.PacketTypeC2S.C2S_BATTLE_CHANGE_CARD, _C2S_BattleChangeInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void CS_BATTLE_SAY(int nTextId)
    {
        // The body is an S2C_CommonIdInfo that carries only the text id. The packet type alone
        // marks it as a chat line. No callback is queued.
        S2C_CommonIdInfo _S2C_CommonIdInfo = new S2C_CommonIdInfo
        {
            id = nTextId
        };
        Packet packet = Packet.BuildForBattleServer(Packet.PacketTypeC2S.C2S_BATTLE_SAY, _S2C_CommonIdInfo);
        NetManager.Instance.Send(packet, false, true);
    }

    /// <summary>
    /// The last three ids default to 0 and are always assigned, so a caller that omits them sends
    /// explicit zeros, not absent fields.
    /// </summary>
    public void CS_ReqEmbattle(int _bigRound, int _cardIndex, int _position, int _cardMonsterID = 0, int _side = 0, int _targetId = 0, Action<int> onConfirm = null)
    {
        RegisterConfirm(Packet.PacketTypeC2S.C2S_LAYOUT_CARD, onConfirm, false, Packet.PacketTypeS2C.S2C_BEGIN, null);
        C2S_LayoutCard _C2S_LayoutCard = new C2S_LayoutCard();
        _C2S_LayoutCard.cardIndex = _cardIndex;
        // The monster id parameter lands in the message's fighterId field.
        _C2S_LayoutCard.fighterId = _cardMonsterID;
        _C2S_LayoutCard.position = _position;
        _C2S_LayoutCard.side = _side;
        _C2S_LayoutCard.targetId = _targetId;
        _C2S_LayoutCard.bigRound = _bigRound;
        Packet packet = Packet.BuildForBattleServer(Packet.PacketTypeC2S.C2S_LAYOUT_CARD, _C2S_LayoutCard);
        NetManager.Instance.Send(packet, false, true);
        // The battle enters the embattle-lock state right after sending, before any confirmation.
        // Further layout input is therefore held back until something else moves the state on.
        BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE_LOCK;
    }

    public void CS_ReqEmbattleEnd(int _bigRound)
    {
        // C2S_BattlePlayEnd carries only bigRound and is reused by the embattle-end, play-end and
        // roll-back requests. The packet type is what tells them apart. This request queues no
        // callback.
        C2S_BattlePlayEnd _C2S_BattlePlayEnd = new C2S_BattlePlayEnd();
        _C2S_BattlePlayEnd.bigRound = _bigRound;
        Packet packet = Packet.BuildForBattleServer(Packet.PacketTypeC2S.C2S_BATTLE_LAYOUT_END, _C2S_BattlePlayEnd);
        NetManager.Instance.Send(packet, false, true);
    }

    /// <summary>
    /// This differs from CS_ReqEmbattleEnd only in the packet type and the local restore it runs
    /// first.
    /// </summary>
    public void CS_ReqPlayEnd(int _bigRound)
    {
        // Local board state is restored before the play-end packet is sent.
        BattleMain.Instance.OnReStoreAll();
        C2S_BattlePlayEnd _C2S_BattlePlayEnd = new C2S_BattlePlayEnd();
        _C2S_BattlePlayEnd.bigRound = _bigRound;
        Packet packet = Packet.BuildForBattleServer(Packet.PacketTypeC2S.C2S_BATTLE_PLAY_END, _C2S_BattlePlayEnd);
        NetManager.Instance.Send(packet, false, true);
    }

    public void C2S_BATTLE_FAIL()
    {
        // This sends a bodiless battle-server packet and queues no callback, so the caller gets no
        // confirmation handling through this class.
        Packet packet = Packet.BuildForBattleServer(Packet.PacketTypeC2S.C2S_BATTLE_FAIL, null);
        NetManager.Instance.Send(packet, false, true);
    }

    public void C2S_BATTLE_ROLL_BACK(int _bigRound, Action<int> onConfirm = null)
    {
        // Registration comes first, so a confirmation for this big round finds onConfirm at the
        // head of the C2S_BATTLE_ROLL_BACK queue, unless an earlier roll-back is still waiting.
        RegisterConfirm(Packet.PacketTypeC2S.C2S_BATTLE_ROLL_BACK, onConfirm, false, Packet.PacketTypeS2C.S2C_BEGIN, null);
        C2S_BattlePlayEnd _C2S_BattlePlayEnd = new C2S_BattlePlayEnd();
        _C2S_BattlePlayEnd.bigRound = _bigRound;
        Packet packet = Packet.BuildForBattleServer(Packet.PacketTypeC2S.C2S_BATTLE_ROLL_BACK, _C2S_BattlePlayEnd);
        NetManager.Instance.Send(packet, false, true);
    }

    public void C2S_BATTLE_RECONNECT(int _playerID, Action<int> onConfirm = null)
    {
        RegisterConfirm(Packet.PacketTypeC2S.C2S_BATTLE_RECONNECT, onConfirm, false, Packet.PacketTypeS2C.S2C_BEGIN, null);
        // The player id is sent as the single id of a C2S_CommonIdInfo.
        C2S_CommonIdInfo _C2S_CommonIdInfo = new C2S_CommonIdInfo();
        _C2S_CommonIdInfo.id = _playerID;
        Packet packet = Packet.BuildForBattleServer(Packet.PacketTypeC2S.C2S_BATTLE_RECONNECT, _C2S_CommonIdInfo);
        NetManager.Instance.Send(packet, false, true);
    }

    /// <summary>
    /// Sends the index from TimeMgr.GetRequestIndex so the matching reply can be paired with this
    /// request. callback is never registered, so it does not run.
    /// </summary>
    public void C2S_RequestBatServerTime(Action<int> callback = null)
    {
        // Unlike C2S_RequestServerTime, this goes to the battle server and queues nothing under
        // C2S_SERVER_TIME, even though both use that packet type.
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo
        {
            id = TimeMgr.GetRequestIndex()
        };
        Packet packet = Packet.BuildForBattleServer(Packet.PacketTypeC2S.C2S_SERVER_TIME, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, false, true);
    }

    public void C2S_BATTLE_HEART_INFO()
    {
        // This is the battle-server heartbeat. Unlike C2S_HEART_INFO, it has no m_isRecord check
        // and is sent every time it is called.
        Packet packet = Packet.BuildForBattleServer(Packet.PacketTypeC2S.C2S_HEART_INFO, null);
        NetManager.Instance.Send(packet, false, true);
    }

    /// <summary>
    /// This is a private alias for _pendingConfirm. RegisterRespond, OnRespond, Reset and
    /// DisposableRespond.Dispose all reach the respond queues through it.
    /// </summary>
    private Dictionary<Packet.PacketTypeS2C, List<Action<IProto>>> pendingResultMap
    {
        get
        {
            return this._pendingConfirm;
        }
    }

    /// <summary>
    /// Runs the oldest confirm callback queued for the request type in args[0] and passes it the
    /// error code from args[1]. Callbacks for one type run strictly in the order they were
    /// registered. args[0] must be a boxed int, because unboxing straight to int throws for any
    /// other boxed type.
    /// </summary>
    public bool OnConfirm(params object[] args)
    {
        bool ret = false;
        Packet.PacketTypeC2S cmd = (Packet.PacketTypeC2S)((int)args[0]);
        // args[1] goes through Convert.ToInt32, so a boxed int, a long or a numeric string is
        // accepted, and a null value becomes 0.
        int errCode = Convert.ToInt32(args[1]);
        // A missing key and an empty queue both skip the call. For example, after
        // C2S_FRIEND_INFO_AddFriend queues A and C2S_FRIEND_INFO_Vote queues B, a confirmation of
        // (C2S_FRIEND_INFO, 0) runs A with 0 and leaves only B.
        if (this.pendingConfirm.ContainsKey(cmd) && this.pendingConfirm[cmd].Count > 0)
        {
            try
            {
                // Only the head of the queue runs. Two in-flight requests of the same type are
                // matched to confirmations by order alone.
                this.pendingConfirm[cmd][0](errCode);
                // ret becomes true only when the callback returns normally.
                ret = true;
            }
            finally
            {
                // The entry is dequeued in finally so a throwing callback still leaves the queue.
                // Otherwise the next confirmation would reach the same failed handler. The
                // exception still propagates and ret stays false.
                this.pendingConfirm[cmd].RemoveAt(0);
            }
        }
        // Returns false when no callback was waiting, including when registration was skipped
        // because the packet type was locked or the callback was null.
        return ret;
    }

    /// <summary>
    /// Server-pushed counterpart of OnConfirm. It runs the oldest respond callback registered for
    /// the server packet type in args[0].
    /// </summary>
    public void OnRespond(params object[] args)
    {
        // args[0] must be a boxed int here as well, because the unboxing cast throws for any other
        // boxed type.
        Packet.PacketTypeS2C cmd = (Packet.PacketTypeS2C)((int)args[0]);
        if (this.pendingResultMap.ContainsKey(cmd) && this.pendingResultMap[cmd].Count > 0)
        {
            // The delegate is captured before invoking so the finally block removes this exact
            // entry, even if the callback queues more handlers for the same type.
            Action<IProto> callback = this.pendingResultMap[cmd][0];
            try
            {
                // args[1] that is not an IProto arrives as null instead of throwing.
                callback(args[1] as IProto);
            }
            finally
            {
                // Remove drops the first delegate equal to the captured one. If the same delegate
                // was queued twice, the copy that just ran is the head, so that copy is the one
                // dropped.
                this.pendingResultMap[cmd].Remove(callback);
            }
        }
    }

    /// <summary>
    /// Queues onConfirm for the next confirmation of head and, when registRespond is set, also
    /// queues OnRespond for respondHead. Nothing is queued, and Empty is returned, while NetManager
    /// reports head as locked. A caller's callback then never runs.
    /// </summary>
    private NetSender.DisposableRespond RegisterConfirm(Packet.PacketTypeC2S head, Action<int> onConfirm, bool registRespond = false, Packet.PacketTypeS2C respondHead = Packet.PacketTypeS2C.S2C_CONNECTED, Action<IProto> OnRespond = null)
    {
        // The lock check only decides whether callbacks are queued. The calling send methods send
        // their packet whatever this returns.
        if (!NetManager.Instance.IsPackageLock(head))
        {
            if (onConfirm == null)
            {
                // A null callback is logged and ignored, so requests sent without a callback just
                // get no confirmation handling.
                LogMgr.Log("RegisterConfirm couldn't be null.", LogType.Warning);
                return NetSender.DisposableRespond.Empty;
            }
            // cmd is a plain copy of head. The queue key is the request type itself.
            Packet.PacketTypeC2S cmd = head;
            // A list is created on the first registration for a type. Emptied lists stay in the
            // map until Reset clears it.
            if (!this.pendingConfirm.ContainsKey(cmd))
            {
                this.pendingConfirm[cmd] = new List<Action<int>>();
            }
            // Appending at the tail while OnConfirm reads index 0 is what gives each type its
            // first-in, first-out order.
            this.pendingConfirm[cmd].Add(onConfirm);
            if (registRespond)
            {
                // The handle returned by RegisterRespond is discarded, because the combined handle
                // is built on the next line. If OnRespond is null, RegisterRespond logs and queues
                // nothing, yet the combined handle still marks a respond half. Disposing it then
                // removes a null delegate, which matches nothing, since that queue never receives
                // null.
                this.RegisterRespond(head, respondHead, OnRespond);
                // Both registrations go into one handle so a single Dispose withdraws both.
                return new NetSender.DisposableRespond(true, head, onConfirm, true, respondHead, OnRespond);
            }
            // S2C_CONNECTED and null are placeholders, because hasS2CHead is false and Dispose
            // never reads them.
            return new NetSender.DisposableRespond(true, head, onConfirm, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        }
        // When the type is locked, the method returns without logging, so a skipped registration
        // leaves no trace.
        return NetSender.DisposableRespond.Empty;
    }

    /// <summary>
    /// Queues OnRespond under the server packet type concernRespond. head is used only for the lock
    /// check.
    /// </summary>
    private NetSender.DisposableRespond RegisterRespond(Packet.PacketTypeC2S head, Packet.PacketTypeS2C concernRespond, Action<IProto> OnRespond)
    {
        // The same request-type lock check as in RegisterConfirm is repeated here. This is the
        // only guard when the method is reached on its own.
        if (!NetManager.Instance.IsPackageLock(head))
        {
            if (OnRespond == null)
            {
                // The warning text is the same as in RegisterConfirm, so the log does not show
                // which of the two rejected the callback.
                LogMgr.Log("RegisterConfirm couldn't be null.", LogType.Warning);
                return NetSender.DisposableRespond.Empty;
            }
            Packet.PacketTypeC2S cmd = head;
            // The respond queue is keyed by the server packet type concernRespond, not by head.
            // Several requests that expect the same server packet therefore share one queue.
            if (!this.pendingResultMap.ContainsKey(concernRespond))
            {
                this.pendingResultMap[concernRespond] = new List<Action<IProto>>();
            }
            this.pendingResultMap[concernRespond].Add(OnRespond);
            // These locals are plain copies, and the handle below could use the parameters
            // directly with the same result.
            Packet.PacketTypeS2C concernRespond2 = concernRespond;
            Action<IProto> respondHandle = OnRespond;
            // The confirm half is marked absent so disposing this handle never touches
            // pendingConfirm.
            return new NetSender.DisposableRespond(false, (Packet.PacketTypeC2S)0, null, true, concernRespond2, respondHandle);
        }
        return NetSender.DisposableRespond.Empty;
    }

    /// <summary>
    /// Drops every queued callback without calling it. Handles issued earlier then dispose
    /// harmlessly, because Remove on the emptied lists finds nothing.
    /// </summary>
    public void Reset()
    {
        // Both maps are cleared together so no stale respond outlives its confirm.
        this.pendingConfirm.Clear();
        this.pendingResultMap.Clear();
    }

    /// <summary>
    /// Each login variant sends C2S_LOGIN with serverID 0 and GameDefine.VERSION. They differ only
    /// in platform type and in which identity fields are filled.
    /// </summary>
    public void CS_LoginServerForEMA(string session, string strUID)
    {
        // EMA login puts session into platformSession and strUID into platformId, and sets
        // channelId explicitly to empty. platformUid is never assigned.
        PlatformUser user = new PlatformUser()
        {
            platform = PlatformUser.PlatformType.PLATFORM_EMA,
            platformSession = session,
            platformId = strUID,
            channelId = string.Empty,
            serverID = 0,
            version = GameDefine.VERSION
        };

        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_LOGIN, user);
        NetManager.Instance.Send(packet, false, true);
    }

    public void CS_LoginServerForJALBEBEX(string accid, string token, string sergmntflg)
    {
        // JALBEBEX login puts token into platformSession, accid into platformId and sergmntflg
        // into channelId. platformUid is never assigned.
        PlatformUser user = new PlatformUser()
        {
            platform = PlatformUser.PlatformType.PLATFORM_JALBEBEX,
            platformSession = token,
            channelId = sergmntflg,
            platformId = accid,
            serverID = 0,
            version = GameDefine.VERSION
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_LOGIN, user);
        NetManager.Instance.Send(packet, false, true);
    }

    public void CS_LoginServerForMI(string session, int uid)
    {
        // MI login sends the numeric uid in platformUid and an empty platformId. channelId is
        // never assigned.
        PlatformUser user = new PlatformUser()
        {
            platform = PlatformUser.PlatformType.PLATFORM_MI,
            platformSession = session,
            platformUid = uid,
            platformId = string.Empty,
            serverID = 0,
            version = GameDefine.VERSION
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_LOGIN, user);
        NetManager.Instance.Send(packet, false, true);
    }

    public void CS_LoginServerForSelf(string token, int uid)
    {
        // Self login uses PLATFORM_TCG with the same field layout as the MI login: token as
        // session, uid as platformUid, and an empty platformId.
        PlatformUser user = new PlatformUser()
        {
            platform = PlatformUser.PlatformType.PLATFORM_TCG,
            platformSession = token,
            platformUid = uid,
            platformId = string.Empty,
            serverID = 0,
            version = GameDefine.VERSION
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_LOGIN, user);
        NetManager.Instance.Send(packet, false, true);
    }

    public void CS_LoginServerForEDG(string token, string uid, string loginKind)
    {
        // EDG login follows the JALBEBEX layout, with loginKind placed in channelId and the string
        // uid in platformId.
        PlatformUser user = new PlatformUser()
        {
            platform = PlatformUser.PlatformType.PLATFORM_EDGEGAME,
            platformSession = token,
            channelId = loginKind,
            platformId = uid,
            serverID = 0,
            version = GameDefine.VERSION
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_LOGIN, user);
        NetManager.Instance.Send(packet, false, true);
    }

    public void CS_LoginServerForMock(string name)
    {
        // Mock login identifies the user by name alone. The session is empty and the uid is 0.
        PlatformUser user = new PlatformUser()
        {
            platform = PlatformUser.PlatformType.PLATFORM_MOCK,
            platformSession = string.Empty,
            platformUid = 0,
            platformId = name,
            serverID = 0,
            version = GameDefine.VERSION
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_LOGIN, user);
        NetManager.Instance.Send(packet, false, true);
    }

    /// <summary>
    /// The guest identity is the device's unique identifier, so it follows the device rather than
    /// any account.
    /// </summary>
    public void CS_LoginServerForGuest()
    {
        // Guest login sends no session and a uid of 0. None of the login methods queue a callback.
        PlatformUser user = new PlatformUser()
        {
            platform = PlatformUser.PlatformType.PLATFORM_OVERSEAS_GUEST,
            platformSession = string.Empty,
            platformUid = 0,
            platformId = SystemInfo.deviceUniqueIdentifier,
            serverID = 0,
            version = GameDefine.VERSION
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_LOGIN, user);
        NetManager.Instance.Send(packet, false, true);
    }

    public void CS_ReqPVE(int deckId, int bossId, int ndifficulty = 0)
    {
        // A PVE start always sends all three fields, so difficulty goes out as 0 when the caller
        // omits it.
        C2S_BattleDeck c2S_BattleDeck = new C2S_BattleDeck
        {
            deckId = deckId,
            bossId = bossId,
            difficulty = ndifficulty
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_START_PVE, c2S_BattleDeck);
        NetManager.Instance.Send(packet, true, true);
    }

    public void CS_ReqPVP(int deckId)
    {
        // A PVP start assigns only deckId. bossId and difficulty keep whatever default the message
        // has.
        C2S_BattleDeck c2S_BattleDeck = new C2S_BattleDeck
        {
            deckId = deckId
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_START_PVP, c2S_BattleDeck);
        NetManager.Instance.Send(packet, true, true);
    }

    public void CS_BALANCE()
    {
        // The balance request carries no body and queues no callback.
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_BALANCE, null);
        NetManager.Instance.Send(packet, false, true);
    }

    public void CS_BuyVitality()
    {
        // The vitality purchase carries no body and queues no callback, so any result must come
        // back by some route other than OnConfirm.
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_BUY_VITALITY, null);
        NetManager.Instance.Send(packet, false, true);
    }

    public void CS_Sweep(int nStageId, int nType)
    {
        // Both the stage id and the sweep type are passed through unchanged.
        C2S_SweepType c2S_SweepType = new C2S_SweepType
        {
            stageId = nStageId,
            type = nType
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_SWEEP, c2S_SweepType);
        NetManager.Instance.Send(packet, true, true);
    }

    public void CS_Recipe(int nEquipID)
    {
        // The equip id is sent as the single id of a C2S_CommonIdInfo.
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo
        {
            id = nEquipID
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_RECIPE, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_DRAW_REWARD_INFO(int packID, int count, int free)
    {
        // packID goes to id, count to num, and free is passed through as an int, not a bool.
        C2S_DrawCardInfo c2S_DrawCardInfo = new C2S_DrawCardInfo
        {
            id = packID,
            num = count,
            free = free
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_DRAW_REWARD_INFO, c2S_DrawCardInfo);
        NetManager.Instance.Send(packet, false, true);
    }

    public void CS_ARENA_INFO(int nType, int nValue = 0)
    {
        // value is always assigned, so an omitted value goes out as 0.
        C2S_ArenaInfo c2S_ArenaInfo = new C2S_ArenaInfo
        {
            type = nType,
            value = nValue
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_ARENA_INFO, c2S_ArenaInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void CS_MAIN_QUESTION_REWARD(int groupId, Action<int> onConfirm = null)
    {
        // The main-quest reward confirmation runs onConfirm. A null onConfirm is only logged.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_MAIN_QUEST_REWARD, onConfirm, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_MainQuestRewardInfo c2S_MainQuestRewardInfo = new C2S_MainQuestRewardInfo
        {
            groupId = groupId
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_MAIN_QUEST_REWARD, c2S_MainQuestRewardInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    /// <summary>
    /// callback has no default here, but RegisterConfirm still accepts null and only logs a
    /// warning.
    /// </summary>
    public void CS_DAILY_QUESTION_REWARD(int ID, Action<int> onConfirm)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_DAILY_QUEST_REWARD, onConfirm, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_DailyQuestRewardInfo c2S_DailyQuestRewardInfo = new C2S_DailyQuestRewardInfo
        {
            questId = ID
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_DAILY_QUEST_REWARD, c2S_DailyQuestRewardInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void CS_CHALLENGE_QUEST_CHANGE(int ID)
    {
        // This reuses the daily-quest message type with its questId, but under a different packet
        // type, and queues no callback.
        C2S_DailyQuestRewardInfo c2S_DailyQuestRewardInfo = new C2S_DailyQuestRewardInfo
        {
            questId = ID
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_CHALLENGE_QUEST_CHANGE, c2S_DailyQuestRewardInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    /// <summary>
    /// Friend operations share C2S_FRIEND_INFO and are told apart by type: 1 add, 2 answer request,
    /// 3 delete, 4 vote, 5 status, 6 chat.
    /// </summary>
    public void C2S_FRIEND_INFO_AddFriend(string username, Action<int> callback = null)
    {
        // Only AddFriend and Vote queue callbacks under C2S_FRIEND_INFO. A confirmation for any
        // C2S_FRIEND_INFO request runs the head of that shared queue.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_FRIEND_INFO, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_FriendInfo c2S_FriendInfo = new C2S_FriendInfo
        {
            username = username,
            type = 1
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_FRIEND_INFO, c2S_FriendInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    /// <summary>
    /// accept maps to agree = 1, reject to 0.
    /// </summary>
    public void C2S_FRIEND_INFO_AcceptFriend(int uid, bool accept)
    {
        // No callback is queued, so answering a request adds nothing to the shared C2S_FRIEND_INFO
        // queue.
        C2S_FriendInfo c2S_FriendInfo = new C2S_FriendInfo
        {
            uid = uid,
            type = 2,
            agree = ((!accept) ? 0 : 1)
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_FRIEND_INFO, c2S_FriendInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_FRIEND_INFO_DeleteFriend(int uid)
    {
        // Deleting a friend sends uid with type 3 and queues nothing.
        C2S_FriendInfo c2S_FriendInfo = new C2S_FriendInfo
        {
            uid = uid,
            type = 3
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_FRIEND_INFO, c2S_FriendInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_FRIEND_INFO_Vote(int uid, Action<int> callback = null)
    {
        // Vote queues in the same C2S_FRIEND_INFO list as AddFriend, so pending adds and votes are
        // served strictly in the order they were made.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_FRIEND_INFO, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_FriendInfo c2S_FriendInfo = new C2S_FriendInfo
        {
            uid = uid,
            type = 4
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_FRIEND_INFO, c2S_FriendInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_FRIEND_INFO_ChangeStatus(int status)
    {
        // This is the only send in this class whose second Send flag is false. It also passes
        // false as the first flag.
        C2S_FriendInfo c2S_FriendInfo = new C2S_FriendInfo
        {
            type = 5,
            status = status
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_FRIEND_INFO, c2S_FriendInfo);
        NetManager.Instance.Send(packet, false, false);
    }

    public void C2S_FRIEND_INFO_SendChat(int uid, string msg)
    {
        // Chat sends uid and message with type 6 and passes false as Send's first flag, unlike the
        // other friend operations.
        C2S_FriendInfo c2S_FriendInfo = new C2S_FriendInfo
        {
            type = 6,
            uid = uid,
            message = msg
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_FRIEND_INFO, c2S_FriendInfo);
        NetManager.Instance.Send(packet, false, true);
    }

    /// <summary>
    /// type 4 is sent when a deck is chosen, otherwise 1. Cancel uses 2 and answer uses 3.
    /// </summary>
    public void CS_FRIEND_FIGHT_INFO_Battle_Request(int uid, bool isDeck, int deckId = 0)
    {
        // For example, isDeck false sends type 1 with deckId 0. isDeck true with deckId 3 sends
        // type 4 with deckId 3. agree is always 0 on a request.
        C2S_FriendFightInfo c2S_FriendFightInfo = new C2S_FriendFightInfo
        {
            uid = uid,
            type = ((!isDeck) ? 1 : 4),
            agree = 0,
            deckId = deckId
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_FRIEND_FIGHT_INFO, c2S_FriendFightInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void CS_FRIEND_FIGHT_INFO_Battle_Cancel(int uid)
    {
        // Cancel sets every field explicitly: type 2, agree 0 and deckId 0.
        C2S_FriendFightInfo c2S_FriendFightInfo = new C2S_FriendFightInfo
        {
            uid = uid,
            type = 2,
            agree = 0,
            deckId = 0
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_FRIEND_FIGHT_INFO, c2S_FriendFightInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void CS_FRIEND_FIGHT_INFO_Battle_Accept(int uid, bool accept)
    {
        // For example, accept true sends type 3 with agree 1, and accept false sends agree 0.
        // deckId is always 0.
        C2S_FriendFightInfo c2S_FriendFightInfo = new C2S_FriendFightInfo
        {
            uid = uid,
            type = 3,
            agree = ((!accept) ? 0 : 1),
            deckId = 0
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_FRIEND_FIGHT_INFO, c2S_FriendFightInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void CS_BUY_ELITE_COUNT(int nStageId)
    {
        // The body is an S2C_CommonIdInfo that carries the stage id.
        S2C_CommonIdInfo s2C_CommonIdInfo = new S2C_CommonIdInfo
        {
            id = nStageId
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_BUY_ELITE_COUNT, s2C_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void CS_GET_CHAPTER_REWARD(int nChapterId, Action<int> callback = null)
    {
        // This also uses an S2C_CommonIdInfo body, and it passes false as Send's first flag.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GET_CHAPTER_REWARD, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        S2C_CommonIdInfo s2C_CommonIdInfo = new S2C_CommonIdInfo
        {
            id = nChapterId
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GET_CHAPTER_REWARD, s2C_CommonIdInfo);
        NetManager.Instance.Send(packet, false, true);
    }

    public void CS_CHANGE_SKIN(int heroId, int skinId)
    {
        // For example, heroId 5 with skinId 5 sends skinId 0, and heroId 5 with skinId 8 sends 8.
        C2S_HeroChangeSkin c2S_HeroChangeSkin = new C2S_HeroChangeSkin
        {
            heroId = heroId,
            skinId = skinId
        };
        // Choosing the skin whose id equals the hero id sends skinId 0 instead.
        if (heroId == skinId)
        {
            c2S_HeroChangeSkin.skinId = 0;
        }
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_HERO_CHANGE_SKIN, c2S_HeroChangeSkin);
        NetManager.Instance.Send(packet, true, true);
    }

    /// <summary>
    /// -1 means "not given". Those fields are left unset in the message instead of being sent as
    /// -1. battleIndex is always sent as 0 here.
    /// </summary>
    public void CS_FAVOR_INFO(int type, int cardId = -1, int heroId = -1, int deckId = -1, Action<int> callback = null)
    {
        // For example, CS_FAVOR_INFO(2, cardId: 10) sends type 2, cardId 10 and battleIndex 0, and
        // assigns neither heroId nor deckId. Both favor methods queue under C2S_FAVOR_INFO, so
        // their callbacks share one queue.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_FAVOR_INFO, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_FavorInfo c2S_FavorInfo = new C2S_FavorInfo
        {
            type = type
        };
        if (cardId != -1)
        {
            c2S_FavorInfo.cardId = cardId;
        }
        if (heroId != -1)
        {
            c2S_FavorInfo.heroId = heroId;
        }
        if (deckId != -1)
        {
            c2S_FavorInfo.deckId = deckId;
        }
        c2S_FavorInfo.battleIndex = 0;
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_FAVOR_INFO, c2S_FavorInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    /// <summary>
    /// Same as CS_FAVOR_INFO, except battleIndex is also optional. When it is -1 it is left unset
    /// instead of forced to 0.
    /// </summary>
    public void CS_FAVOR_INFO_BattleIndex(int type, int cardId = -1, int heroId = -1, int deckId = -1, int battleIndex = -1, Action<int> callback = null)
    {
        // For example, passing battleIndex 4 sends 4. Omitting it leaves battleIndex unassigned,
        // where CS_FAVOR_INFO would send 0.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_FAVOR_INFO, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_FavorInfo c2S_FavorInfo = new C2S_FavorInfo
        {
            type = type
        };
        if (cardId != -1)
        {
            c2S_FavorInfo.cardId = cardId;
        }
        if (heroId != -1)
        {
            c2S_FavorInfo.heroId = heroId;
        }
        if (deckId != -1)
        {
            c2S_FavorInfo.deckId = deckId;
        }
        if (battleIndex != -1)
        {
            c2S_FavorInfo.battleIndex = battleIndex;
        }
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_FAVOR_INFO, c2S_FavorInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_TEAM_SHOP_BUY(int nItemId)
    {
        // The item id is sent as the single id, and no callback is queued.
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo
        {
            id = nItemId
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_TEAM_SHOP_BUY, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_TEAM_SHOP_REFRESH()
    {
        // The refresh request carries no body and queues no callback.
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_TEAM_SHOP_REFRESH, null);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_EXCHANGE_REWARD(string strKey)
    {
        // The key is sent under the C2S_CDKEY_REWARD_INFO packet type, with no callback.
        C2S_CdKeyInfo c2S_CdKeyInfo = new C2S_CdKeyInfo
        {
            cdkey = strKey
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_CDKEY_REWARD_INFO, c2S_CdKeyInfo);
        NetManager.Instance.Send(packet, false, true);
    }

    /// <summary>
    /// uid of -1 and null or empty title and content are left out of the message. type and mailIdx
    /// are always sent, even at their -1 defaults.
    /// </summary>
    public void C2S_MAIL_INFO(int type = -1, int mailIdx = -1, int uid = -1, string title = null, string content = null, Action<int> callback = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_MAIL_INFO, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // For example, C2S_MAIL_INFO(1, 3) sends type 1 and mailIndex 3, and assigns no uid, head
        // or message. title is sent as head and content as message.
        C2S_MailInfo c2S_MailInfo = new C2S_MailInfo
        {
            type = type,
            mailIndex = mailIdx
        };
        if (uid != -1)
        {
            c2S_MailInfo.uid = uid;
        }
        if (!string.IsNullOrEmpty(title))
        {
            c2S_MailInfo.head = title;
        }
        if (!string.IsNullOrEmpty(content))
        {
            c2S_MailInfo.message = content;
        }
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_MAIL_INFO, c2S_MailInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_SET_USERNAME(string userName, Action<int> callback = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_SET_USERNAME, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // The name is sent as given, with Send's first flag false.
        C2S_SetUsername c2S_SetUsername = new C2S_SetUsername
        {
            username = userName
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_SET_USERNAME, c2S_SetUsername);
        NetManager.Instance.Send(packet, false, true);
    }

    public void C2S_WATCH_FRIEND(int uid, Action<int> callback = null)
    {
        // This shares the C2S_WATCH_FRIEND queue with C2S_CommonIdInfo_FriendDetail, so callbacks
        // from both are served in call order.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_WATCH_FRIEND, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo
        {
            id = uid
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_WATCH_FRIEND, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_SLOG_CLIENT(int nType, int nUseTime)
    {
        // The client log event is sent with no callback. nType becomes eventType and nUseTime
        // becomes useTime.
        C2S_SlogClientInfo c2S_SlogClientInfo = new C2S_SlogClientInfo
        {
            eventType = nType,
            useTime = nUseTime
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_SLOG_CLIENT, c2S_SlogClientInfo);
        NetManager.Instance.Send(packet, false, true);
    }

    public void C2S_BUY_HERO_INFO(int heroId, int bRmb, Action<int> callback = null)
    {
        // The purchase is queued under C2S_SHOP_BUY, with heroId as the id and bRmb passed
        // through.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_SHOP_BUY, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_ShopBuyIdInfo c2S_ShopBuyIdInfo = new C2S_ShopBuyIdInfo();
        c2S_ShopBuyIdInfo.id = heroId;
        c2S_ShopBuyIdInfo.bRmb = bRmb;
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_SHOP_BUY, c2S_ShopBuyIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_STAGE_BUY_DEFAULT(int heroId, int bRmb, Action<int> callback = null)
    {
        // This uses the same message as C2S_BUY_HERO_INFO but sends it under C2S_STAGE_BUY, so its
        // callback joins C2S_STAGE_BUY's queue.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_STAGE_BUY, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_ShopBuyIdInfo c2S_ShopBuyIdInfo = new C2S_ShopBuyIdInfo();
        c2S_ShopBuyIdInfo.id = heroId;
        c2S_ShopBuyIdInfo.bRmb = bRmb;
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_STAGE_BUY, c2S_ShopBuyIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    /// <summary>
    /// Only cards with isHave set are sent, so unowned entries in groupCard are dropped. isHave,
    /// cardId and num are read through .Value, which throws when a value is absent. bIsLock is
    /// forwarded as the first Send flag.
    /// </summary>
    public void C2S_GROUPCARD_INFO(int cardIndex, int jobId, List<TCG.DeckCardData> groupCard, string name, List<int> equipList, Action<int> callback = null, bool bIsLock = true)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GROUP_CARD_INFO, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // For example, three cards with isHave true, false and true produce a list of two CardInfo
        // entries, in the same order.
        List<teltaRix.CardInfo> list = new List<teltaRix.CardInfo>();
        foreach (TCG.DeckCardData deckCardData in groupCard)
        {
            if (!deckCardData.isHave.Value)
            {
                continue;
            }
            teltaRix.CardInfo cardInfo = new teltaRix.CardInfo();
            cardInfo.cardId = deckCardData.cardId.Value;
            cardInfo.num = deckCardData.num.Value;
            list.Add(cardInfo);
        }
        // cardIndex, jobId, name and equipList are passed into the group card info as given, next
        // to the filtered card list.
        C2S_GroupCardInfo c2S_GroupCardInfo = new C2S_GroupCardInfo
        {
            groupCardInfo = new teltaRix.GroupCardInfo
            {
                cardIndex = cardIndex,
                cardList = list,
                jobId = jobId,
                name = name,
                equipList = equipList
            }
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GROUP_CARD_INFO, c2S_GroupCardInfo);
        // bIsLock defaults to true, which matches the first flag used by most game-server sends
        // here.
        NetManager.Instance.Send(packet, bIsLock, true);
    }

    public void C2S_GROUP_CARD_DELETE(int cardIndex, Action<int> callback = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GROUP_CARD_DELETE, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // The deck index is sent in the deckId field of a C2S_BattleDeck.
        C2S_BattleDeck c2S_BattleDeck = new C2S_BattleDeck
        {
            deckId = cardIndex
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GROUP_CARD_DELETE, c2S_BattleDeck);
        NetManager.Instance.Send(packet, true, true);
    }

    public void CS_MAKE_CARD_INFO(int nCardID, int nCardNum, Action<int> callback = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_MAKE_CARD_INFO, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // The card id and the card count are passed through as given.
        C2S_MakeCardInfo c2S_MakeCardInfo = new C2S_MakeCardInfo
        {
            cardId = nCardID,
            cardNum = nCardNum
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_MAKE_CARD_INFO, c2S_MakeCardInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_RequestServerTime(Action<int> callback = null)
    {
        // This is the game-server time request, with no body. Its callback waits under
        // C2S_SERVER_TIME.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_SERVER_TIME, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_SERVER_TIME, null);
        NetManager.Instance.Send(packet, false, true);
    }

    public void C2S_STAIR_CHEST_START_OPEN(int chestId, Action<int> callback = null)
    {
        // Starting to open a chest and finishing the open use separate packet types, so their
        // callbacks wait in separate queues.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_STAIR_CHEST_START_OPEN, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo
        {
            id = chestId
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_STAIR_CHEST_START_OPEN, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, false, true);
    }

    public void C2S_STAIR_CHEST_OPEN(int chestId, Action<int> callback = null)
    {
        // Finishing the open sends the same chest id under C2S_STAIR_CHEST_OPEN.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_STAIR_CHEST_OPEN, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo
        {
            id = chestId
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_STAIR_CHEST_OPEN, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, false, true);
    }

    public void C2S_SET_COMMON_PAIR(string strkey, string strValue)
    {
        // An empty or null key sends nothing and gives no signal to the caller.
        if (string.IsNullOrEmpty(strkey))
        {
            return;
        }
        // Only the key is checked. strValue, including null or empty, is passed through as given.
        C2S_SetCommonPair c2S_SetCommonPair = new C2S_SetCommonPair
        {
            key = strkey,
            value = strValue
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_SET_COMMON_PAIR, c2S_SetCommonPair);
        NetManager.Instance.Send(packet, false, true);
    }

    public void C2S_GUILD_CREATE(string guildName, int qq = 0, string notice = null, Action<int> callback = null)
    {
        // For example, qq 0 with a null notice sends only the name. qq 7 with the notice "hi"
        // sends all three fields.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_CREATE, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_GuildCreateInfo c2S_GuildCreateInfo = new C2S_GuildCreateInfo
        {
            name = guildName
        };
        // qq is sent only when positive, and notice only when non-empty. Otherwise those fields
        // stay unset.
        if (qq > 0)
        {
            c2S_GuildCreateInfo.qq = qq;
        }
        if (!string.IsNullOrEmpty(notice))
        {
            c2S_GuildCreateInfo.notice = notice;
        }
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_CREATE, c2S_GuildCreateInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_GUILD_BOSS_INFO(Action<int> callback = null)
    {
        // This sends the same bodiless C2S_GUILD_PVE_INFO request as C2S_GUILD_PVE_INFO, and
        // callbacks from both share one queue.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_PVE_INFO, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_PVE_INFO, null);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_GUILD_EXIT(Action<int> callback = null)
    {
        // Leaving the guild sends no body.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_EXIT, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_EXIT, null);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_GUILD_SEARCH(string guildName, Action<int> callback = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_SEARCH, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // Search sends the guild name in C2S_GuildInfo. Watch, join and delete use that message's
        // id field instead.
        C2S_GuildInfo c2S_GuildInfo = new C2S_GuildInfo
        {
            name = guildName
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_SEARCH, c2S_GuildInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_GUILD_WATCH(int guildId, Action<int> callback = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_WATCH, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // The guild is looked up by id, and the name is left unassigned.
        C2S_GuildInfo c2S_GuildInfo = new C2S_GuildInfo
        {
            id = guildId
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_WATCH, c2S_GuildInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_GUILD_JOIN(int guildId, Action<int> callback = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_JOIN, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // Join sends the guild id.
        C2S_GuildInfo c2S_GuildInfo = new C2S_GuildInfo
        {
            id = guildId
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_JOIN, c2S_GuildInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_GUILD_JOIN_APPLY(int uid, int agree, Action<int> callback = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_JOIN_APPLY, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // agree is passed through as an int. Unlike the bool-taking methods here, nothing maps it
        // to 0 or 1.
        C2S_GuildJoinApplyInfo c2S_GuildJoinApplyInfo = new C2S_GuildJoinApplyInfo
        {
            uid = uid,
            agree = agree
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_JOIN_APPLY, c2S_GuildJoinApplyInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_GUILD_DELETE(int userId, Action<int> callback = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_DELETE, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // The member's user id is sent in C2S_GuildInfo's id field.
        C2S_GuildInfo c2S_GuildInfo = new C2S_GuildInfo
        {
            id = userId
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_DELETE, c2S_GuildInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_GUILD_CHAT(string chat, Action<int> callback = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_CHAT, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // The chat text is sent as given.
        C2S_GuildChatInfo c2S_GuildChatInfo = new C2S_GuildChatInfo
        {
            chat = chat
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_CHAT, c2S_GuildChatInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_GUILD_SHOW_GROUP_CARD(int groupCardId, Action<int> callback = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_SHOW_GROUP_CARD, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // Show and view use different packet types with the same group card id body, so their
        // callbacks queue separately.
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo
        {
            id = groupCardId
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_SHOW_GROUP_CARD, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_GUILD_VIEW_GROUP_CARD(int groupCardId, Action<int> callback = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_VIEW_GROUP_CARD, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // The viewed group card id is sent as the single id.
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo
        {
            id = groupCardId
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_VIEW_GROUP_CARD, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_GUILD_START_CHANGE_SOUL(int fromKind, int toKind, int nCount, Action<int> callback = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_START_CHANGE_SOUL, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // nCount is sent as count, next to the two kinds.
        C2S_GuildChangeSoul c2S_GuildChangeSoul = new C2S_GuildChangeSoul
        {
            fromKind = fromKind,
            toKind = toKind,
            count = nCount
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_START_CHANGE_SOUL, c2S_GuildChangeSoul);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_GUILD_CANCEL_CHANGE_SOUL(Action<int> callback = null)
    {
        // Cancel carries no body.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_CANCEL_CHANGE_SOUL, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_CANCEL_CHANGE_SOUL, null);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_GUILD_CHANGE_SOUL(int purchaserId, Action<int> callback = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_CHANGE_SOUL, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // The purchaser id is the single id.
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo
        {
            id = purchaserId
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_CHANGE_SOUL, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_GUILD_CHANGE_QQ_NOTICE(int qq, string notice, Action<int> callback = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_CHANGE_QQ_NOTICE, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // Unlike C2S_GUILD_CREATE, both qq and notice are always assigned, including 0 and null.
        C2S_GuildChangeQQNotice c2S_GuildChangeQQNotice = new C2S_GuildChangeQQNotice
        {
            qq = qq,
            notice = notice
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_CHANGE_QQ_NOTICE, c2S_GuildChangeQQNotice);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_GUILD_VIEW_APPLY(Action<int> callback = null)
    {
        // Viewing applications sends no body.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_VIEW_APPLY, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_VIEW_APPLY, null);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_GUILD_CHANGE_NEED_STAIR(bool bIsCanAutoJoin, int rankId, Action<int> callback = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_CHANGE_NEED_STAIR, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // The bool is sent as 1 or 0.
        C2S_GuildJoinCondition c2S_GuildJoinCondition = new C2S_GuildJoinCondition
        {
            canAutoJoin = ((!bIsCanAutoJoin) ? 0 : 1),
            stair = rankId
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_CHANGE_NEED_STAIR, c2S_GuildJoinCondition);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_GUILD_GIVE_CHAIRMAN(int uid, Action<int> callback = null)
    {
        // The new chairman's uid is sent as the single id.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_GIVE_CHAIRMAN, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo
        {
            id = uid
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_GIVE_CHAIRMAN, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_GUILD_START_CHALLENGE(int deckId, Action<int> callback = null)
    {
        // Starting a challenge sends only the deck id.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_START_CHALLENGE, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo
        {
            id = deckId
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_START_CHALLENGE, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_GUILD_CANCEL_CHALLENGE(Action<int> callback = null)
    {
        // Cancelling a challenge carries no body.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_CANCEL_CHALLENGE, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_CANCEL_CHALLENGE, null);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_GUILD_CHALLENGE(int deckId, int oppUid, Action<int> callback = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_CHALLENGE, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // The challenge names both the deck used and the opposing uid.
        C2S_GuildChallenge c2S_GuildChallenge = new C2S_GuildChallenge
        {
            deckId = deckId,
            oppUid = oppUid
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_CHALLENGE, c2S_GuildChallenge);
        NetManager.Instance.Send(packet, true, true);
    }

    /// <summary>
    /// callback is not registered, so it is never called.
    /// </summary>
    public void C2S_GUILD_RECOMMEND(Action<int> callback = null)
    {
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_RECOMMEND, null);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_STAIR_SHOP_BUY(int id, Action<int> callback = null)
    {
        // The stair shop item id is the single id.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_STAIR_SHOP_BUY, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo
        {
            id = id
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_STAIR_SHOP_BUY, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_GUILD_SHOP_BUY(int id, Action<int> callback = null)
    {
        // The guild shop item id is the single id.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_SHOP_BUY, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo
        {
            id = id
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_SHOP_BUY, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_GUILD_CHANGE_IMAGE(int id, Action<int> callback = null)
    {
        // The image id is the single id.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_CHANGE_IMAGE, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo
        {
            id = id
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_CHANGE_IMAGE, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_STAIR_SHOP_REFRESH(Action<int> callback = null)
    {
        // Refreshing the stair shop sends no body.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_STAIR_SHOP_REFRESH, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_STAIR_SHOP_REFRESH, null);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_RANK_INFO_GET(int typeId, Action<int> callback)
    {
        // The rank type id is the single id, and callback has no default.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_RANK_INFO, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo
        {
            id = typeId
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_RANK_INFO, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    /// <summary>
    /// This shares the C2S_WATCH_FRIEND confirm queue with C2S_WATCH_FRIEND, but passes false as
    /// Send's first flag where that method passes true.
    /// </summary>
    public void C2S_CommonIdInfo_FriendDetail(int uid, Action<int> callback = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_WATCH_FRIEND, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo
        {
            id = uid
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_WATCH_FRIEND, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, false, true);
    }

    /// <summary>
    /// callback is not registered, so it is never called.
    /// </summary>
    public void C2S_SHOP_BUY_CARD(int typeId, int Rmb, Action<int> callback = null)
    {
        // Rmb is sent as bRmb under C2S_SHOP_BUY_CARD, not C2S_SHOP_BUY.
        C2S_ShopBuyIdInfo c2S_ShopBuyIdInfo = new C2S_ShopBuyIdInfo
        {
            id = typeId,
            bRmb = Rmb
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_SHOP_BUY_CARD, c2S_ShopBuyIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_MONTH_SIGN(Action<int> callback = null)
    {
        // The sign request sends no body and passes false as Send's first flag.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_SIGN, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_SIGN, null);
        NetManager.Instance.Send(packet, false, true);
    }

    public void C2S_MONTH_SIGN_ADDITION(Action<int> callback)
    {
        // The additional sign uses its own C2S_SIGN_ADD queue.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_SIGN_ADD, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_SIGN_ADD, null);
        NetManager.Instance.Send(packet, false, true);
    }

    public void C2S_LV_REWARD(Action<int> callback)
    {
        // Claiming the level reward sends no body.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_LV_REWARD, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_LV_REWARD, null);
        NetManager.Instance.Send(packet, false, true);
    }

    public void C2S_BIND_ACCOUNT(string strAccountId, string strToken, Action<int> callback)
    {
        // The account id and token are sent as given.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_BIND_ACCOUNT, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_BindAccountInfo c2S_BindAccountInfo = new C2S_BindAccountInfo
        {
            accountId = strAccountId,
            token = strToken
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_BIND_ACCOUNT, c2S_BindAccountInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_MONTH(Action<int> callback)
    {
        // C2S_MONTH sends no body, with Send's first flag false.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_MONTH, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_MONTH, null);
        NetManager.Instance.Send(packet, false, true);
    }

    public void C2S_FIRST_DEPOSIT()
    {
        // This sends no body and queues no callback.
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_FIRST_DEPOSIT, null);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_BUY_GOLD(int id, Action<int> callback = null)
    {
        // The gold package id is sent as the single id.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_BUY_GOLD, callback, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo();
        c2S_CommonIdInfo.id = id;
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_BUY_GOLD, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_WX_CREATE_DEPOSIT(int channel, int type, int money, string str1, string str2, Action<int> onpay = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_WX_CREATE_DEPOSIT, onpay, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // The type parameter is sent as rType. channel, money, str1 and str2 are passed through as
        // given.
        C2S_CreateDepositInfo c2S_CreateDepositInfo = new C2S_CreateDepositInfo();
        c2S_CreateDepositInfo.channel = channel;
        c2S_CreateDepositInfo.rType = type;
        c2S_CreateDepositInfo.money = money;
        c2S_CreateDepositInfo.str1 = str1;
        c2S_CreateDepositInfo.str2 = str2;
        // var1 is always sent as 1.
        c2S_CreateDepositInfo.var1 = 1;
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_WX_CREATE_DEPOSIT, c2S_CreateDepositInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_WX_REFRESH_DEPOSIT(int channel, Action<int> onfinish = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_WX_REFRESH_DEPOSIT, onfinish, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // The channel is sent as the single id.
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo();
        c2S_CommonIdInfo.id = channel;
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_WX_REFRESH_DEPOSIT, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_APPSTORE_DEPOSIT(string appStoreReceipt, string purchase_id, Action<int> onfinish = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_APPSTORE_DEPOSIT, onfinish, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // purchase_id is sent as transactionId, next to the receipt.
        C2S_AppstoreDeposit c2S_AppstoreDeposit = new C2S_AppstoreDeposit();
        c2S_AppstoreDeposit.appStoreReceipt = appStoreReceipt;
        c2S_AppstoreDeposit.transactionId = purchase_id;
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_APPSTORE_DEPOSIT, c2S_AppstoreDeposit);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_GET_SEVEN_LOGIN_REWARD()
    {
        // The seven-day login reward request sends no body and queues no callback.
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GET_SEVEN_LOGIN_REWARD, null);
        NetManager.Instance.Send(packet, false, true);
    }

    public void C2S_HEART_INFO()
    {
        // No heartbeat is sent to the game server while m_isRecord is set.
        if (!Globals.Instance.m_isRecord)
        {
            Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_HEART_INFO, null);
            NetManager.Instance.Send(packet, false, true);
        }
    }

    public void C2S_GUILD_UPGRADE(int playerID, Action<int> onfinish = null)
    {
        // Promotion and demotion both carry only the player id and pass false as Send's first
        // flag.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_UPGRADE, onfinish, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo();
        c2S_CommonIdInfo.id = playerID;
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_UPGRADE, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, false, true);
    }

    public void C2S_GUILD_DOWNGRADE(int playerID, Action<int> onfinish = null)
    {
        // Demotion uses its own C2S_GUILD_DOWNGRADE queue.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_DOWNGRADE, onfinish, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo();
        c2S_CommonIdInfo.id = playerID;
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_DOWNGRADE, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, false, true);
    }

    public void C2S_START_SHOW_CARD(int groupCardIndex, Action<int> onfinish = null)
    {
        // The group card index is sent as the single id.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_START_SHOW_CARD, onfinish, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo();
        c2S_CommonIdInfo.id = groupCardIndex;
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_START_SHOW_CARD, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, false, true);
    }

    public void C2S_SHOW_CARD_INFO(int jobId, Action<int> onfinish = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_SHOW_CARD_INFO, onfinish, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // The job id is sent as the single id.
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo();
        c2S_CommonIdInfo.id = jobId;
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_SHOW_CARD_INFO, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, false, true);
    }

    public void C2S_SHOW_CARD_DETAIL_INFO(int showCardIndex, Action<int> onfinish = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_SHOW_CARD_DETAIL_INFO, onfinish, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // The detail, collection and delete requests each carry a show card index, but their
        // callbacks queue separately.
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo();
        c2S_CommonIdInfo.id = showCardIndex;
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_SHOW_CARD_DETAIL_INFO, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_SHOW_CARD_COLLECTION(int showCardIndex, Action<int> onfinish = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_SHOW_CARD_COLLECTION, onfinish, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // The collection request sends the show card index.
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo();
        c2S_CommonIdInfo.id = showCardIndex;
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_SHOW_CARD_COLLECTION, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_SHOW_CARD_DELETE(int showCardIndex, Action<int> onfinish = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_SHOW_CARD_DELETE, onfinish, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // The delete request sends the show card index.
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo();
        c2S_CommonIdInfo.id = showCardIndex;
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_SHOW_CARD_DELETE, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_VIP_REWARD(int itemListVipLevel, Action<int> onfinish = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_VIP_REWARD, onfinish, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // The VIP level whose item list is claimed is sent as the single id.
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo();
        c2S_CommonIdInfo.id = itemListVipLevel;
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_VIP_REWARD, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    /// <summary>
    /// Registers both a confirm callback and a C2S_SEASON_REWARD result callback under
    /// S2C_NEW_SEASON_CHEST_REWARD_INFO. The returned handle lets the caller withdraw both if it
    /// stops waiting. Without disposing it, the respond callback stays queued until such a packet
    /// arrives or Reset runs.
    /// </summary>
    public NetSender.DisposableRespond C2S_SEASON_REWARD(Action<int> onfinish = null, Action<IProto> onrespond = null)
    {
        // Registration precedes the send for the same reason as in the battle requests.
        NetSender.DisposableRespond dis = this.RegisterConfirm(Packet.PacketTypeC2S.C2S_SEASON_REWARD, onfinish, true, Packet.PacketTypeS2C.S2C_NEW_SEASON_CHEST_REWARD_INFO, onrespond);
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo();
        // The message is sent with its id left at the default.
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_SEASON_REWARD, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
        // dis is Empty when the type is locked or onfinish is null. In that case onrespond is not
        // queued either, because RegisterConfirm returns before it reaches RegisterRespond.
        return dis;
    }

    public void C2S_SEASON_WATCH(Action<int> onfinish = null)
    {
        // Watching the season has no respond callback, only a confirm.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_SEASON_WATCH, onfinish, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        // The message is sent with its id left at the default.
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo();
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_SEASON_WATCH, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_ACTIVITY_REWARD(int nActivityID, Action<int> onfinish = null)
    {
        // The activity id is sent as the single id.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_ACTIVITY_REWARD, onfinish, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo();
        c2S_CommonIdInfo.id = nActivityID;
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_ACTIVITY_REWARD, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_LIMIT_SHOP_BUY(int itemID, Action<int> onfinish = null)
    {
        // The limited shop item id is sent as the single id.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_LIMIT_SHOP_BUY, onfinish, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo();
        c2S_CommonIdInfo.id = itemID;
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_LIMIT_SHOP_BUY, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_NEW_CHEST_REWARD(int nChestType, Action<int> onfinish = null)
    {
        // The chest type is sent as the single id.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_NEW_CHEST_REWARD, onfinish, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo();
        c2S_CommonIdInfo.id = nChestType;
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_NEW_CHEST_REWARD, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_STAGE_REWARD(int nBattleID, Action<int> onfinish = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_STAGE_REWARD, onfinish, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo();
        c2S_CommonIdInfo.id = nBattleID;
        // Asked once: the stage's reward counts as taken (IsStageAwardEnabled).
        ModuleGIMainMenu.Instance.m_pveData.stageRewardedList.Add(nBattleID);
        // The list entry is added even if the type was locked and onfinish was not queued. Nothing
        // in this method removes it again.
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_STAGE_REWARD, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_CHAPTER_REWARD_DAY_REWARD(int nChapterID, Action<int> onfinish = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_CHAPTER_REWARD_DAY_REWARD, onfinish, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo();
        c2S_CommonIdInfo.id = nChapterID;
        // As in C2S_STAGE_REWARD, the chapter is recorded locally before the send and whatever the
        // server answers.
        ModuleGIMainMenu.Instance.m_pveData.chapterRewardedDailyList.Add(nChapterID);
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_CHAPTER_REWARD_DAY_REWARD, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    /// <summary>
    /// This shares the C2S_STAGE_BUY confirm queue with C2S_STAGE_BUY_DEFAULT, which sends a
    /// C2S_ShopBuyIdInfo instead of a C2S_CommonIdInfo.
    /// </summary>
    public void C2S_STAGE_BUY(int nCampaignID, Action<int> onfinish = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_STAGE_BUY, onfinish, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo();
        c2S_CommonIdInfo.id = nCampaignID;
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_STAGE_BUY, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_STAGE_LIMIT_REWARD(int nStageID, Action<int> onfinish = null)
    {
        // The stage id is sent as the single id.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_STAGE_LIMIT_REWARD, onfinish, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo();
        c2S_CommonIdInfo.id = nStageID;
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_STAGE_LIMIT_REWARD, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_GUILD_START_PVE(int nDeckID, Action<int> onfinish = null)
    {
        // The deck id is sent as the single id.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_START_PVE, onfinish, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo();
        c2S_CommonIdInfo.id = nDeckID;
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_START_PVE, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    /// <summary>
    /// nCampaignID is not sent. The packet carries no body, as in C2S_GUILD_BOSS_INFO.
    /// </summary>
    public void C2S_GUILD_PVE_INFO(int nCampaignID, Action<int> onfinish = null)
    {
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_GUILD_PVE_INFO, onfinish, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_GUILD_PVE_INFO, null);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_QUEST_FINISH(int nQuestID, Action<int> onfinish = null)
    {
        // The quest id is sent as the single id.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_QUEST_FINISH, onfinish, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        C2S_CommonIdInfo c2S_CommonIdInfo = new C2S_CommonIdInfo
        {
            id = nQuestID
        };
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_QUEST_FINISH, c2S_CommonIdInfo);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_LIMIT_CHEST_START(Action<int> onfinish = null)
    {
        // Starting the limited chest sends no body.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_LIMIT_CHEST_START, onfinish, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_LIMIT_CHEST_START, null);
        NetManager.Instance.Send(packet, true, true);
    }

    public void C2S_SEVEN_DEPOSIT(Action<int> onfinish = null)
    {
        // The seven-deposit request sends no body.
        this.RegisterConfirm(Packet.PacketTypeC2S.C2S_SEVEN_DEPOSIT, onfinish, false, Packet.PacketTypeS2C.S2C_CONNECTED, null);
        Packet packet = Packet.BuildForGameServer(Packet.PacketTypeC2S.C2S_SEVEN_DEPOSIT, null);
        NetManager.Instance.Send(packet, true, true);
    }

    /// <summary>
    /// Handle returned by RegisterConfirm and RegisterRespond so a caller can withdraw its
    /// callbacks before they fire. It is a struct, so copies share no state, and each copy removes
    /// the same delegates when disposed.
    /// </summary>
    public struct DisposableRespond : IDisposable
    {
        /// <summary>
        /// This marks whether c2sHead and c2sHandle describe a queued confirm. When it is false,
        /// Dispose ignores both.
        /// </summary>
        private bool hasC2SHead;

        private Packet.PacketTypeC2S c2sHead;

        private Action<int> c2sHandle;

        /// <summary>
        /// This marks whether s2cHead and s2cHandle describe a queued respond callback.
        /// </summary>
        private bool hasS2CHead;

        private Packet.PacketTypeS2C s2cHead;

        private Action<IProto> s2cHandle;

        /// <summary>
        /// The defaults describe a handle with nothing registered. RegisterRespond uses them for
        /// the confirm half.
        /// </summary>
        public DisposableRespond(bool hasC2SHead = false, Packet.PacketTypeC2S confirmHead = (Packet.PacketTypeC2S)0, Action<int> confirmHandle = null, bool hasS2CHead = false, Packet.PacketTypeS2C respondHead = Packet.PacketTypeS2C.S2C_CONNECTED, Action<IProto> respondHandle = null)
        {
            this.hasC2SHead = hasC2SHead;
            this.c2sHead = confirmHead;
            this.c2sHandle = confirmHandle;
            this.hasS2CHead = hasS2CHead;
            this.s2cHead = respondHead;
            this.s2cHandle = respondHandle;
        }

        /// <summary>
        /// This is the shared "nothing registered" value. Dispose compares against it to return
        /// early.
        /// </summary>
        public static readonly DisposableRespond _empty = new DisposableRespond();

        /// <summary>
        /// Each read returns a copy of the same stored value, so callers cannot change the marker.
        /// </summary>
        public static DisposableRespond Empty
        {
            get
            {
                return _empty;
            }
        }

        /// <summary>
        /// For example, C2S_SEASON_REWARD(A, R) queues A under C2S_SEASON_REWARD and R under
        /// S2C_NEW_SEASON_CHEST_REWARD_INFO. Disposing before any reply removes both. Disposing
        /// after the confirm fired removes only R.
        /// </summary>
        public void Dispose()
        {
            // A default-constructed value is the "nothing registered" marker returned on lock or
            // null callback. ValueType.Equals compares field by field, so any handle with all
            // default fields counts as Empty and disposing it does nothing.
            if (_empty.Equals(this))
            {
                return;
            }
            // This goes through the singleton instance rather than the sender that made the
            // handle, so it only works while both are the same object.
            if (this.hasC2SHead && Singleton<NetSender>.Instance.pendingConfirm.ContainsKey(this.c2sHead))
            {
                // List.Remove drops the first delegate equal to this one. If the callback already
                // fired and was dequeued, nothing is removed, unless an equal delegate was queued
                // again later, in which case that later copy is dropped.
                Singleton<NetSender>.Instance.pendingConfirm[this.c2sHead].Remove(this.c2sHandle);
            }
            // The respond callback is keyed by the server packet type, not the request type, so
            // this looks it up under s2cHead.
            if (this.hasS2CHead && Singleton<NetSender>.Instance.pendingResultMap.ContainsKey(this.s2cHead))
            {
                Singleton<NetSender>.Instance.pendingResultMap[this.s2cHead].Remove(this.s2cHandle);
            }
        }

        /// <summary>
        /// The struct is boxed when added, so the container holds its own copy. Disposing that copy
        /// has the same effect as disposing the original.
        /// </summary>
        public void AddTo(IList<IDisposable> container)
        {
            container.Add(this);
        }
    }
}
