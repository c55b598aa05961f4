using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using teltaRix;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// A battle, battle replays, the tutorial: the battle server's messages reach BattleData
/// through NetManager as the network code hands them on, and the battle scene (BattleMain and its
/// screen) runs on the engine's frame loop.
/// </summary>
public class BattleTests : IDisposable
{
    readonly ITestOutputHelper output;
    public BattleTests(ITestOutputHelper o) { output = o; }

    /// <summary>Each test leaves no connection, replay or battle behind for the next.</summary>
    public void Dispose()
    {
        NetManager.Instance.Disconnect();
        s_login = 0;
        if (Globals.Instance != null)
        {
            Globals.Instance.m_isRecord = false;
            Globals.Instance.record_Queue = null;
            Globals.Instance.m_userData.m_bIsLoginEnd = false;
        }
        BattleData.Instance.ReInit();
        EngineLoop.RunFrames(2);
    }

    static readonly List<string> Log = new List<string>();
    static bool s_ready;

    static void Ready()
    {
        lock (Log) Log.Clear();
        if (s_ready) return;
        s_ready = true;
        Application.logMessageReceived += (text, stack, type) =>
        {
            lock (Log) Log.Add(type + ": " + text + (type == LogType.Exception ? "\n" + stack : ""));
        };
        Harness.InGame();
        Singleton<NetManager>.Instance.Initialize();
        // The tables load once a run (another test class may have loaded them).
        if (StaticData.ms_cardConfigDic.Count == 0) Harness.LoadTables();
        // Every scene's UI root and cameras, and the battle scene's object, as the engine's scenes
        // hold them (the player builds them from its settings).
        EngineLoop.SceneLoaded += scene =>
        {
            if (GameObject.Find("UI Root") == null)
            {
                GameObject root = new GameObject("UI Root");
                root.AddComponent<UIRoot>();
                Harness.UICamera(root);
                new GameObject("Main Camera").AddComponent<Camera>().tag = "MainCamera";
            }
            if (scene != "SceneBattle") return;
            new GameObject("BattleMain").AddComponent<BattleMain>();
            new GameObject("Texts").AddComponent<UIPanel>();
            new GameObject("TeachCamera").AddComponent<Camera>();
            new GameObject("TeachCamera2D").AddComponent<Camera>();
            GameObject bake = new GameObject("Prerender");
            bake.IsPlaceholder = true;
            bake.AddComponent<Prerender>();
        };
    }

    static Process s_server;
    static int s_port;

    /// <summary>The game server's stand-in as a child process on free loopback ports (http, two game sockets, battle).</summary>
    static void StartServer()
    {
        if (s_server != null) return;
        s_port = TestServer.FreePorts();
        s_server = TestServer.Start(s_port, line => { lock (Log) Log.Add("server: " + line); });
    }

    static bool Frames(Func<bool> until, int max = 600) { return Harness.Frames(until, max); }

    void Dump()
    {
        lock (Log) foreach (string e in Log) output.WriteLine(e);
    }

    static List<string> Errors()
    {
        List<string> r = new List<string>();
        lock (Log) foreach (string e in Log) if (e.StartsWith("Exception") || e.StartsWith("Error")) r.Add(e);
        r.RemoveAll(e => e.Contains("Interrupt the process of start up"));
        return r;
    }

    static int s_login;

    /// <summary>A player logged in on the server's game socket (once a test).</summary>
    static void LoggedIn()
    {
        Ready();
        StartServer();
        if (s_login++ > 0) return;
        Globals.Instance.m_userData.m_nUserID = 0;
        // The player's uid comes with its messages.
        Assert.True(TestServer.LogIn(s_port, "battle-test", () => Globals.Instance.m_userData.m_nUserID != 0, 600));
        lock (Log) Log.Clear();
        // The per-user prefs, as the login screen sets them up after the login.
        Singleton<PlayerPrefsManager>.Instance.ReInit();
    }

    /// <summary>
    /// A PvE battle asked for on the game socket: the room's battle socket opens, the battle
    /// starts (Globals), and the server's start reaches BattleData.
    /// </summary>
    static void StartBattle()
    {
        bool started = false;
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_START, a => started = true, true);
        NetSender.Instance.CS_ReqPVE(-1, 2001);
        Assert.True(Frames(() => started));
    }

    static int Confirmed(Action<Action<int>> send)
    {
        int result = 99;
        send(err => result = err);
        Assert.True(Frames(() => result != 99));
        return result;
    }

    /// <summary>
    /// The battle's rounds against the server: the start and its opening hand, the swap of a
    /// card, two cards played (a card the hand does not hold refused), the round's events, and the
    /// battle's end when the player gives up.
    /// </summary>
    [Fact]
    public static void BattleRunsAgainstTheServerFromItsStartToItsEnd() { Isolated.Run(typeof(BattleTests), nameof(BattleRunsAgainstTheServerFromItsStartToItsEnd_InOwnContext)); }

    public void BattleRunsAgainstTheServerFromItsStartToItsEnd_InOwnContext()
    {
        LoggedIn();
        StartBattle();
        BattleData bd = BattleData.Instance;
        Assert.Equal(BATTLE_TYPE.BATTLE_PVE, bd.m_battleType);
        Assert.Equal(GameDefine.BATTLE_STATUS.BAT_STA_DEAL, bd.m_battleStatus);
        Assert.Equal(Globals.Instance.m_userData.m_nUserID, bd.m_heroData.m_nNetId);
        Assert.Equal(2001, bd.m_enemyData.m_nNetId);
        Assert.Equal(30, bd.m_heroData.m_nCurHp);
        Assert.True(bd.m_bIsCanChangeHandCard);
        Assert.Equal(new[] { 10001, 10002, 10003 }, bd.m_heroData.m_listHandCards.ConvertAll(c => c.m_nCardId).ToArray());
        Assert.Equal(new[] { 1, 2, 3 }, bd.m_heroData.m_listHandCards.ConvertAll(c => c.m_nCurCost).ToArray());

        // The swap of the first card: the deck's next card comes in, then the first round's layout.
        CardDataVo kicked = bd.m_heroData.m_listHandCards[0];
        bd.m_heroData.m_listHandCards.Remove(kicked);
        bd.m_listKickCards.Add(kicked);
        Assert.Equal(0, Confirmed(cb => NetSender.Instance.CS_ReqChangeCard(bd.m_listKickCards, cb)));
        Assert.True(Frames(() => bd.m_nBigRound == 1));
        Assert.Equal(10002, Assert.Single(bd.m_listChangeNewCards).m_nCardId);
        Assert.True(bd.m_bIsChangeHandCardOver);
        Assert.True(bd.m_bIsRecEmbattlePac);
        Assert.Equal(GameDefine.BATTLE_STATUS.BAT_STA_DEAL_END, bd.m_battleStatus);
        Assert.Equal(3, bd.m_heroData.m_nCurMana);
        Assert.Equal(10001, Assert.Single(bd.m_heroData.m_queueNewHandCards).m_nCardId);

        // Two cards played onto grids 1 and 2; the server's units wait for the confirmations.
        CardDataVo first = bd.m_heroData.m_listHandCards[0];
        CardDataVo second = bd.m_heroData.m_listHandCards[1];
        Assert.Equal(0, Confirmed(cb => NetSender.Instance.CS_ReqEmbattle(bd.m_nBigRound, first.m_nCardIndex, 1, 0, 0, 0, cb)));
        Assert.Equal(0, Confirmed(cb => NetSender.Instance.CS_ReqEmbattle(bd.m_nBigRound, second.m_nCardIndex, 2, 0, 0, 0, cb)));
        Assert.Equal(GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE_LOCK, bd.m_battleStatus);
        BattleCard[] units = bd.m_queEmbattleReturnCardAttChange.ToArray();
        Assert.Equal(new[] { first.m_nCardId, second.m_nCardId }, Array.ConvertAll(units, u => u.cardId));
        Assert.Equal(new[] { 1, 2 }, Array.ConvertAll(units, u => u.position));
        // The same card again: the hand no longer holds it.
        Assert.Equal(-1, Confirmed(cb => NetSender.Instance.CS_ReqEmbattle(bd.m_nBigRound, first.m_nCardIndex, 3, 0, 0, 0, cb)));

        // The layout's end: the other side laid a card, each card laid opens, then the units hit.
        bool shown = false;
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_PLAY_RECORD_EMBATTLE, a => shown = true, true);
        NetSender.Instance.CS_ReqEmbattleEnd(bd.m_nBigRound);
        Assert.True(Frames(() => shown));
        Assert.Equal(GameDefine.BATTLE_STATUS.BAT_STA_PLAY_RECORD, bd.m_battleStatus);
        CliBattleEventData[] events = bd.m_queBattleEventShow.ToArray();
        Assert.Equal(4, events.Length);
        Assert.All(events[..3], e => Assert.Equal(GameDefine.BATTLE_EVENT_TYPE.BATTLE_EVENT_OPEN, e.m_battleEventType));
        Assert.Equal(bd.m_heroData.m_nNetId + "_2", events[1].m_listBatSmallEventInfo[0].m_strAttacker);
        Assert.Equal(GameDefine.BATTLE_EVENT_TYPE.BATTLE_EVENT_ATTACK, events[3].m_battleEventType);
        Assert.Single(bd.m_queBattleEnemyEmbattleRecord);

        // Giving up ends the battle: the other side won.
        bd.m_queBattleEventShow.Clear();
        object[] end = null;
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_BAT_END, a => end = a, true);
        NetSender.Instance.C2S_BATTLE_FAIL();
        Assert.True(Frames(() => end != null));
        Assert.Equal(0, (int)end[0]);
        Assert.Equal(0, bd.m_nBatResult);
        Assert.Empty(Errors());
    }

    /// <summary>
    /// The battle on screen: the battle scene that the matching screen loads deals the opening hand as
    /// cards, its swap button ends the swap, two cards dropped on the grid use up the mana so that
    /// the third can no longer be moved, and giving up brings the battle-end screen.
    /// </summary>
    [Fact]
    public static void BattleSceneDealsPlaysAndEnds() { Isolated.Run(typeof(BattleTests), nameof(BattleSceneDealsPlaysAndEnds_InOwnContext)); }

    public void BattleSceneDealsPlaysAndEnds_InOwnContext()
    {
        LoggedIn();
        StartBattle();
        Application.LoadLevel("SceneBattle");
        Func<string, GameObject> ui = path => GameObject.Find("UI Root/LayoutBattleMainUI/" + path);
        // The hand is dealt once the opening show is over.
        Assert.True(Frames(() => BattleData.Instance.m_bInitLoad, 900));
        Assert.Equal(3, GameObject.FindObjectsOfType<BaseCard>().Length);
        Func<string> round = () => ui("Center/Center/RoundNumBg/NumBg/Num").GetComponent<UILabel>().text;
        ui("Top-Center/Finish").SendMessage("OnClick");
        Assert.True(Frames(() => round() == "1", 900));
        Func<string> mana = () => ui("Bottom-Center/Bottom-Center/Mldt-Right/UseManaLabel").GetComponent<UILabel>().text;
        Assert.Equal("3/3", mana());
        // Two cards dragged by a finger from the hand onto the middles of grids 1 and 2 (costs 1 and
        // 2); the card of cost 3 can no longer be moved with the mana left, and stays in the hand.
        List<BaseCard> hand = new List<BaseCard>(GameObject.FindObjectsOfType<BaseCard>());
        hand.Sort((x, y) => x.m_cardDataVo.m_nCurCost - y.m_cardDataVo.m_nCurCost);
        Assert.True(Frames(() => hand[2].m_bIsCanMove, 300));
        // The board's cells, as the start-up reads them; the tutorial's talk (started as the main
        // menu starts it) holds the cards until it hides.
        TCGInput.InputManager.Instance.Init();
        Singleton<TeachManager>.Instance.m_bIsStart = true;
        Assert.True(Frames(() => Singleton<TeachManager>.Instance.m_bCanMoveCard, 300));
        Action<BaseCard, Vector3> drag = (card, to) =>
        {
            // The hand settles, and the last card laid is confirmed.
            Harness.Frames(() => BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE, 300, 30);
            Input.mousePosition = Camera.main.WorldToScreenPoint(card.transform.position);
            Input.SetMouseButton(true);
            Frames(() => false, 2);
            Input.mousePosition = Camera.main.WorldToScreenPoint(to);
            Frames(() => false, 2);
            Input.SetMouseButton(false);
            Frames(() => false, 2);
        };
        drag(hand[0], new Vector3(-8, 12, 21));
        Assert.True(Frames(() => mana() == "2/3", 300));
        drag(hand[1], new Vector3(0, 12, 21));
        Assert.False(hand[2].m_bIsCanMove);
        drag(hand[2], new Vector3(8, 12, 21));
        Assert.Equal("0/3", mana());
        Assert.Contains(BattleData.Instance.m_heroData.m_listHandCards, c => c == hand[2].m_cardDataVo);
        // The round's end shows an attack: the attacker's layer queues rise to the fighting range, below the arrows (4600).
        ui("Center-Right/Center-Right/StartBatleBtn/StartBattle").SendMessage("OnClick");
        CardMonster attacker = null;
        Assert.True(Frames(() => (attacker = Array.Find(GameObject.FindObjectsOfType<CardMonster>(), m => m.m_RQEffectFront > 4000)) != null, 900));
        Assert.InRange(attacker.m_RQEffectBack, 4500, 4599);
        Assert.InRange(attacker.m_RQEffectFront, 4500, 4599);
        NetSender.Instance.C2S_BATTLE_FAIL();
        Assert.True(Frames(() => ui("TemplateBattleEndAni") != null, 900));
        foreach (string e in Errors()) output.WriteLine(e);
        Assert.Empty(Errors());
    }

    /// <summary>
    /// The battle's reconnect: the battle socket drops in the middle of a round; the reconnect (Globals)
    /// brings back the round, its hand and the cards laid in it, and the units already on the board.
    /// </summary>
    [Fact]
    public static void ReconnectBringsBackTheRunningRound() { Isolated.Run(typeof(BattleTests), nameof(ReconnectBringsBackTheRunningRound_InOwnContext)); }

    public void ReconnectBringsBackTheRunningRound_InOwnContext()
    {
        LoggedIn();
        StartBattle();
        BattleData bd = BattleData.Instance;
        Assert.Equal(0, Confirmed(cb => NetSender.Instance.CS_ReqChangeCard(bd.m_listKickCards, cb)));
        Assert.True(Frames(() => bd.m_nBigRound == 1));
        CardDataVo laid = bd.m_heroData.m_listHandCards[0];
        Assert.Equal(0, Confirmed(cb => NetSender.Instance.CS_ReqEmbattle(bd.m_nBigRound, laid.m_nCardIndex, 4, 0, 1, 0, cb)));

        UserData user = Globals.Instance.m_userData;
        user.m_bIsBatReConnect = true;
        bool back = false;
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_START, a => back = true, true);
        NetManager.Instance.BeginConnectBattleServerForReconnect(user.m_strBatSerIp, int.Parse(user.m_strBatSerPort));
        Assert.True(Frames(() => back));
        Assert.True(bd.m_bIsReConnect);
        Assert.Equal(1, bd.m_nBigRound);
        Assert.Equal(GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE, bd.m_battleStatus);
        Assert.Equal(2001, bd.m_enemyData.m_nNetId);
        ReconnectCardEmbbattleRecord record = Assert.Single(bd.m_listReCoCardEmbattleRecord);
        Assert.Equal(laid.m_nCardId, record.cardDataVo.m_nCardId);
        Assert.Equal(4, record.layoutCard.position);
        Assert.Equal(1, record.layoutCard.side);
        // The hand: the three dealt and the one drawn, less the one laid.
        Assert.Equal(3, bd.m_heroData.m_listHandCards.Count);
        Assert.DoesNotContain(bd.m_heroData.m_listHandCards, c => c.m_nCardIndex == laid.m_nCardIndex);
        Assert.Empty(bd.m_heroData.m_queueNewHandCards);
        NetSender.Instance.C2S_BATTLE_FAIL();
        Assert.True(Frames(() => bd.m_nBatResult == 0 && NetManager.Instance != null));
        Assert.Empty(Errors());
    }

    /// <summary>
    /// Two battles played to their end are listed as replays (the replay list's own parser);
    /// a replay's button downloads its file, whose packets are queued for the replay scene, and
    /// handed on as the replay plays them they bring the battle back.
    /// </summary>
    [Fact]
    public static void PlayedBattlesAreListedAndReplayed() { Isolated.Run(typeof(BattleTests), nameof(PlayedBattlesAreListedAndReplayed_InOwnContext)); }

    public void PlayedBattlesAreListedAndReplayed_InOwnContext()
    {
        LoggedIn();
        for (int n = 0; n < 2; n++)
        {
            StartBattle();
            BattleData bd = BattleData.Instance;
            Assert.Equal(0, Confirmed(cb => NetSender.Instance.CS_ReqChangeCard(bd.m_listKickCards, cb)));
            Assert.True(Frames(() => bd.m_nBigRound == 1));
            // A round of two cards, the second battle's in the other order.
            CardDataVo[] laid = { bd.m_heroData.m_listHandCards[n], bd.m_heroData.m_listHandCards[1 - n] };
            Assert.Equal(0, Confirmed(cb => NetSender.Instance.CS_ReqEmbattle(bd.m_nBigRound, laid[0].m_nCardIndex, 1, 0, 0, 0, cb)));
            Assert.Equal(0, Confirmed(cb => NetSender.Instance.CS_ReqEmbattle(bd.m_nBigRound, laid[1].m_nCardIndex, 2, 0, 0, 0, cb)));
            NetSender.Instance.CS_ReqEmbattleEnd(bd.m_nBigRound);
            Assert.True(Frames(() => bd.m_queBattleEventShow.Count == 4));
            bd.m_queBattleEventShow.Clear();
            bool ended = false;
            EventManager.RegisterEvent(GameEvent.EventType.BATTLE_BAT_END, a => ended = true, true);
            NetSender.Instance.C2S_BATTLE_FAIL();
            Assert.True(Frames(() => ended));
        }

        urls.RecordListURL = "http://127.0.0.1:" + s_port + "/records";
        urls.RecordInfoURL = "http://127.0.0.1:" + s_port + "/record";
        WWW list = new WWW(urls.getRecordListURL());
        Assert.True(Frames(() => list.isDone));
        LitJson.JsonData json = LitJson.JsonMapper.ToObject<LitJson.JsonData>(list.text);
        Globals.Instance.m_BattleReplayMgr.ParseReplayList(new LitJson.JsonData());
        Globals.Instance.m_BattleReplayMgr.AddReplayList(json["data"], true);
        IEnumerable<KeyValuePair<int, BattleReplayMgr.BattleReplayInfo>> listed;
        Assert.True(Globals.Instance.m_BattleReplayMgr.GetBattleReplayList(out listed));
        List<BattleReplayMgr.BattleReplayInfo> replays = new List<KeyValuePair<int, BattleReplayMgr.BattleReplayInfo>>(listed).ConvertAll(kv => kv.Value);
        Assert.True(replays.Count >= 2);
        // The newest first.
        BattleReplayMgr.BattleReplayInfo last = replays[0];
        // The cards played, by cost (played 10002 first).
        Assert.Equal(new[] { "10001", "10002" }, last.cardList1.ConvertAll(c => c.ID).ToArray());

        BattleReplayItem item = BattleReplayItem.Create(last, 0, null);
        EngineLoop.RunFrames(2);
        Globals.Instance.m_isRecord = false;
        item.transform.Find("ReplayBtn").gameObject.SendMessage("OnClick");
        Frames(() => Globals.Instance.m_isRecord);
        foreach (string e in Errors()) output.WriteLine(e);
        Assert.True(Globals.Instance.m_isRecord);
        Packet[] packets = Globals.Instance.record_Queue.ToArray();
        Assert.Equal(new[]
        {
            Packet.PacketTypeS2C.S2C_BATTLE_START, Packet.PacketTypeS2C.S2C_BATTLE_CHANGE_CARD, Packet.PacketTypeS2C.S2C_START_LAYOUT,
            Packet.PacketTypeS2C.S2C_LAYOUT_RETURN, Packet.PacketTypeS2C.S2C_LAYOUT_RETURN, Packet.PacketTypeS2C.S2C_BATTLE_LAYOUT_EVENT,
            Packet.PacketTypeS2C.S2C_BATTLE_LAYOUT_EVENT, Packet.PacketTypeS2C.S2C_BATTLE_EVENT, Packet.PacketTypeS2C.S2C_BATTLE_END,
        }, Array.ConvertAll(packets, p => (Packet.PacketTypeS2C)p.m_type));

        // Handed on one at a time, as the replay hands them (BattleRecord).
        BattleData.Instance.m_heroData.m_nNetId = 0;
        foreach (Packet p in packets) NetManager.Instance.Dispatch(p);
        Assert.Equal(Globals.Instance.m_userData.m_nUserID, BattleData.Instance.m_heroData.m_nNetId);
        Assert.Equal(1, BattleData.Instance.m_nBigRound);
        Assert.Equal(new[] { 10002, 10001 }, Array.ConvertAll(BattleData.Instance.m_queEmbattleReturnCardAttChange.ToArray(), c => c.cardId));
        Assert.Equal(4, BattleData.Instance.m_queBattleEventShow.Count);
        Globals.Instance.m_isRecord = false;
        EngineLoop.RunFrames(3);
        foreach (string e in Errors()) output.WriteLine(e);
        Assert.Empty(Errors());
    }

    const string Talk1 = "Drag a card from your hand onto the board to play it.", Talk2 = "Your cards on the board attack on your next turn. Press End turn when you are done.";

    static List<string> Talks()
    {
        List<string> r = new List<string>();
        foreach (UILabel l in GameObject.Find("UI Root").GetComponentsInChildren<UILabel>(false))
        {
            if (l.text == Talk1 || l.text == Talk2) r.Add(l.text);
        }
        return r;
    }

    /// <summary>
    /// A PvE battle with a tutorial (battle 2001): its first talk comes at round 1's start and
    /// holds the battle; when it hides, the talk that follows it comes; each step's end is told to
    /// the server; a battle without one has none, and a later round does not bring the first talk
    /// back.
    /// </summary>
    [Fact]
    public static void BattleTutorialTalksComeInTheirOrder() { Isolated.Run(typeof(BattleTests), nameof(BattleTutorialTalksComeInTheirOrder_InOwnContext)); }

    public void BattleTutorialTalksComeInTheirOrder_InOwnContext()
    {
        LoggedIn();
        GameObject root = GameObject.Find("UI Root");
        if (root.transform.Find("Camera0") == null) Harness.UICamera(root);
        if (Camera.main == null) new GameObject("Main Camera").AddComponent<Camera>().tag = "MainCamera";
        TeachManager teach = Singleton<TeachManager>.Instance;
        // A new player who has seen the main menu's guide (TeachConfig group 1), as the server keeps it.
        Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.PAIR_TEACH_COMPLETE, "0,1", false);
        teach.SetMainTeachData();
        // The tutorial runs once the campaign screen has started it (TemplateScenario).
        teach.m_bIsStart = true;
        Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_BATTLE;
        try
        {
            // As the battle scene sets it up for its PvE battle (BattleMain.Start).
            Assert.False(teach.SetBattleTeachData(2002, 2));
            Assert.True(teach.SetBattleTeachData(2001, 1));

            // Round 1 starts (BattleMain.OnAllowEmbattle): the first talk holds the battle.
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA, TeachManager.BATTLE_STATE_TYPE.ROUND_START, 1);
            IEnumerator wait = teach.ICheckTriggerBattleTeach();
            Assert.True(wait.MoveNext());
            Assert.Equal(new[] { Talk1 }, Talks().ToArray());
            Assert.True(wait.MoveNext());

            // It hides on its own; the one that follows it comes, then hides too.
            Assert.True(Frames(() => Talks().Contains(Talk2), 300));
            Assert.DoesNotContain(Talk1, Talks());
            Assert.True(Frames(() => Talks().Count == 0, 300));
            while (wait.MoveNext()) { }
            // Each step that ends is told to the game server.
            Assert.True(Frames(() => { lock (Log) return Log.FindAll(l => l.StartsWith("server: game C2S_SLOG_CLIENT")).Count == 2; }));

            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA, TeachManager.BATTLE_STATE_TYPE.ROUND_START, 2);
            Assert.False(teach.CheckTriggerBattleTeach());
            Assert.Empty(Talks());
            Assert.Empty(Errors());
        }
        finally
        {
            teach.SetBattleTeachData(-1, -1);
            teach.m_bIsStart = false;
            Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_GAME;
        }
    }

    /// <summary>A battle server's message handed on as the socket's reader hands it.</summary>
    static void Receive(Packet.PacketTypeS2C head, IProto message)
    {
        NetManager.Instance.Dispatch(Packet.Parse(head, message.Serialize(), 0, 0));
    }

    static HandCard Hand(int cardId, int index) { return new HandCard { cardId = cardId, cardIndex = index, cost = 1, Atk = 1, Def = 2 }; }

    static S2C_BattleStartInfo Start(int uid)
    {
        S2C_BattleStartInfo start = new S2C_BattleStartInfo
        {
            fighter = new FighterInfo { name = "Ann", uid = uid, hp = 30, maxHp = 30 },
            oppFighter = new FighterInfo { name = "Boss", uid = 2001, hp = 20, maxHp = 20 },
            noChange = 1,
        };
        start.handCards_Add(Hand(10001, 1));
        start.handCards_Add(Hand(10002, 2));
        return start;
    }

    /// <summary>
    /// A new battle's start drops what the last battle left (its round, queues and swap), keeps the
    /// kind of battle that the room gave, and a start that forbids the swap says so.
    /// </summary>
    [Fact]
    public static void BattleStartClearsTheLastBattleButKeepsItsKind() { Isolated.Run(typeof(BattleTests), nameof(BattleStartClearsTheLastBattleButKeepsItsKind_InOwnContext)); }

    public void BattleStartClearsTheLastBattleButKeepsItsKind_InOwnContext()
    {
        Ready();
        BattleData bd = BattleData.Instance;
        bd.m_battleType = BATTLE_TYPE.BATTLE_PVP;
        bd.m_nBigRound = 5;
        bd.m_bIsChangeHandCardOver = true;
        bd.m_queBattleEventShow.Enqueue(new CliBattleEventData());
        Receive(Packet.PacketTypeS2C.S2C_BATTLE_START, Start(7));
        Assert.Equal(BATTLE_TYPE.BATTLE_PVP, bd.m_battleType);
        Assert.Equal(0, bd.m_nBigRound);
        Assert.False(bd.m_bIsChangeHandCardOver);
        Assert.Empty(bd.m_queBattleEventShow);
        Assert.False(bd.m_bIsCanChangeHandCard);
        Assert.Equal("Boss", bd.m_enemyData.m_strName);
        Assert.Equal(2, bd.m_heroData.m_listHandCards.Count);
    }

    /// <summary>
    /// The swap is over only when one was asked for: an empty swap's answer leaves both flags down,
    /// else the embattle start (BattleMain) would wait for ever.
    /// </summary>
    [Fact]
    public static void SwapIsOverOnlyWhenOneWasAskedFor() { Isolated.Run(typeof(BattleTests), nameof(SwapIsOverOnlyWhenOneWasAskedFor_InOwnContext)); }

    public void SwapIsOverOnlyWhenOneWasAskedFor_InOwnContext()
    {
        Ready();
        BattleData bd = BattleData.Instance;
        Receive(Packet.PacketTypeS2C.S2C_BATTLE_START, Start(7));
        Receive(Packet.PacketTypeS2C.S2C_BATTLE_CHANGE_CARD, new S2C_BattleChangeInfo());
        Assert.False(bd.m_bIsChangeHandCardOver);

        bd.m_bIsReqChangeHandCard = true;
        S2C_BattleChangeInfo change = new S2C_BattleChangeInfo();
        change.handCards_Add(Hand(10003, 3));
        Receive(Packet.PacketTypeS2C.S2C_BATTLE_CHANGE_CARD, change);
        Assert.True(bd.m_bIsChangeHandCardOver);
        Assert.Equal(10003, Assert.Single(bd.m_listChangeNewCards).m_nCardId);
        Assert.Equal(3, bd.m_heroData.m_listHandCards.Count);
    }

    /// <summary>
    /// A round's layout: new cards and held cards go to their queues, an empty deck's entry costs
    /// the hero its damage (the other side only for a negative id), the round is counted; while the
    /// last round's events still play, the layout waits for them.
    /// </summary>
    [Fact]
    public static void LayoutSplitsTheHandAndWaitsForTheEventsStillShown() { Isolated.Run(typeof(BattleTests), nameof(LayoutSplitsTheHandAndWaitsForTheEventsStillShown_InOwnContext)); }

    public void LayoutSplitsTheHandAndWaitsForTheEventsStillShown_InOwnContext()
    {
        Ready();
        BattleData bd = BattleData.Instance;
        Receive(Packet.PacketTypeS2C.S2C_BATTLE_START, Start(7));
        S2C_StartLayout layout = new S2C_StartLayout { magic = 2, maxMagic = 4, oppMagic = 1, maxOppMagic = 1, cardNum = 3 };
        layout.handCards_Add(Hand(10001, 5));
        layout.handCards_Add(Hand(10002, 0));
        layout.handCards_Add(new HandCard { cardId = 0, damage = 3 });
        layout.oppHandCards_Add(new HandCard { cardId = 0, damage = 4 });
        layout.oppHandCards_Add(new HandCard { cardId = -1, damage = 5 });

        bd.m_queBattleEventShow.Enqueue(new CliBattleEventData());
        Receive(Packet.PacketTypeS2C.S2C_START_LAYOUT, layout);
        Assert.Equal(0, bd.m_nBigRound);
        Assert.NotNull(bd.startLayoutInfo);

        bd.m_queBattleEventShow.Clear();
        Receive(Packet.PacketTypeS2C.S2C_START_LAYOUT, layout);
        Assert.Equal(1, bd.m_nBigRound);
        Assert.Equal(2, bd.m_heroData.m_nCurMana);
        Assert.Equal(4, bd.m_heroData.m_nMaxMana);
        Assert.Equal(10001, Assert.Single(bd.m_heroData.m_queueNewHandCards).m_nCardId);
        Assert.Equal(10002, Assert.Single(bd.m_heroData.m_queueSurplusHandCards).m_nCardId);
        Assert.Equal(27, bd.m_heroData.m_nCurHp);
        Assert.Equal(15, bd.m_enemyData.m_nCurHp);
        Assert.Equal(2, bd.m_enemyData.m_nCardNum);
        Assert.Equal(GameDefine.BATTLE_STATUS.BAT_STA_DEAL_END, bd.m_battleStatus);
    }

    /// <summary>
    /// A round's events start the round's show even when there are none (its end tells the server
    /// that the round was shown); the battle's end starts it only for the events it brings, then
    /// tells the battle who won.
    /// </summary>
    [Fact]
    public static void EventsStartTheShowAndTheEndComesAfterThem() { Isolated.Run(typeof(BattleTests), nameof(EventsStartTheShowAndTheEndComesAfterThem_InOwnContext)); }

    public void EventsStartTheShowAndTheEndComesAfterThem_InOwnContext()
    {
        Ready();
        BattleData bd = BattleData.Instance;
        Receive(Packet.PacketTypeS2C.S2C_BATTLE_START, Start(7));
        int shows = 0;
        EventManager.IEventHandle h = EventManager.RegisterEvent(GameEvent.EventType.BATTLE_PLAY_RECORD_EMBATTLE, a => shows++);
        try
        {
            Receive(Packet.PacketTypeS2C.S2C_BATTLE_EVENT, new S2C_BattleEvents());
            Assert.Equal(1, shows);
            Assert.Equal(GameDefine.BATTLE_STATUS.BAT_STA_PLAY_RECORD, bd.m_battleStatus);

            // The end during the show: its events join the show that runs.
            S2C_BattleEnd end = new S2C_BattleEnd { winner = 7 };
            EventInfo ev = new EventInfo { eventType = (int)GameDefine.BATTLE_EVENT_TYPE.BATTLE_EVENT_ATTACK, knock = 1 };
            ev.events_Add(new SmallEventInfo { attacker = "7_1", canAtk = 1 });
            end.events_Add(ev);
            object[] result = null;
            EventManager.RegisterEvent(GameEvent.EventType.BATTLE_BAT_END, a => result = a, true);
            Receive(Packet.PacketTypeS2C.S2C_BATTLE_END, end);
            Assert.Equal(1, shows);
            Assert.Equal(1, (int)result[0]);
            // The won stage's rewards, for the battle-end screen.
            bool rewarded = false;
            EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATTLE_END_REWARD, a => rewarded = true, true);
            S2C_StageBattleEndReward reward = new S2C_StageBattleEndReward();
            reward.rewards_Add(new DrawReward { rewardId = 3, rewardNum = 50 });
            Receive(Packet.PacketTypeS2C.S2C_STAGE_BATTLE_END_REWARD, reward);
            RewardObjectData got = Assert.Single(ModuleGIMainMenu.Instance.m_pveData.m_listBattleReward);
            Assert.True(rewarded && got.m_nRewardId == 3 && got.m_nRewardNum == 50);
            CliBattleEventData shown = Assert.Single(bd.m_queBattleEventShow);
            Assert.Equal(1, shown.m_nknock);
            Assert.True(Assert.Single(shown.m_listBatSmallEventInfo).m_bIsCanAtk);

            // After a layout, the end's events start a show of their own.
            bd.m_queBattleEventShow.Clear();
            Receive(Packet.PacketTypeS2C.S2C_START_LAYOUT, new S2C_StartLayout());
            Receive(Packet.PacketTypeS2C.S2C_BATTLE_END, end);
            Assert.Equal(2, shows);
            Receive(Packet.PacketTypeS2C.S2C_START_LAYOUT, new S2C_StartLayout());
            Receive(Packet.PacketTypeS2C.S2C_BATTLE_END, new S2C_BattleEnd { winner = 2001 });
            Assert.Equal(2, shows);
            Assert.Equal(0, bd.m_nBatResult);
        }
        finally
        {
            h.Dispose();
        }
    }

    /// <summary>
    /// The other side's plays of the round are queued for their replay before the round's events,
    /// and its units on the board are kept for the hits after it.
    /// </summary>
    [Fact]
    public static void EnemyPlaysAreQueuedForTheirReplay() { Isolated.Run(typeof(BattleTests), nameof(EnemyPlaysAreQueuedForTheirReplay_InOwnContext)); }

    public void EnemyPlaysAreQueuedForTheirReplay_InOwnContext()
    {
        Ready();
        BattleData bd = BattleData.Instance;
        Receive(Packet.PacketTypeS2C.S2C_BATTLE_START, Start(7));
        S2C_BattleLayoutEvent layout = new S2C_BattleLayoutEvent();
        layout.events_Add(new LayoutEventInfo { cardId = 10001, position = 7, cardIndex = 1 });
        layout.events_Add(new LayoutEventInfo { cardId = 10002, position = 8, cardIndex = 2 });
        layout.battleCards_Add(new BattleCard { cardId = 10001, position = 7, uid = 2001, hp = -3, maxHp = 2 });
        Receive(Packet.PacketTypeS2C.S2C_BATTLE_LAYOUT_EVENT, layout);
        Assert.Equal(new[] { 7, 8 }, Array.ConvertAll(bd.m_queBattleEnemyEmbattleRecord.ToArray(), e => e.position));
        CliBatMonCardData unit = Assert.Single(bd.m_listBattleEnemyMon);
        Assert.Equal(2001, unit.m_nUserID);
        Assert.Equal(0, unit.m_nHp);
    }
}
