using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using teltaRix;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// A battle fought to its end against the battle server's stand-in, its replay in the
/// replay scene, and a line said in a friend battle reaching the other player.
/// </summary>
public class BattleEndReplayTests : IDisposable
{
    readonly ITestOutputHelper output;
    public BattleEndReplayTests(ITestOutputHelper o) { output = o; }

    public void Dispose()
    {
        NetManager.Instance.Disconnect();
        Globals.Instance.m_isRecord = false;
        Globals.Instance.record_Queue = null;
        Globals.Instance.m_userData.m_bIsLoginEnd = false;
        // The replay scene's objects go.
        Application.LoadLevel("SceneEmpty");
        BattleData.Instance.ReInit();
        EngineLoop.RunFrames(2);
    }

    static readonly List<string> Log = new List<string>();
    static Process s_server;
    static int s_port;

    /// <summary>The tables, the server's stand-in, and a player logged in on its game socket.</summary>
    static void LoggedIn()
    {
        lock (Log) Log.Clear();
        if (s_server == null) Ready();
        // A login of its own for each test (each test's end drops the connection).
        Globals.Instance.m_userData.m_nUserID = 0;
        Assert.True(TestServer.LogIn(s_port, "battle-end-test", () => Globals.Instance.m_userData.m_nUserID != 0, 600));
        Singleton<PlayerPrefsManager>.Instance.ReInit();
        lock (Log) Log.Clear();
    }

    static void Ready()
    {
        Application.logMessageReceived += (text, stack, type) => { lock (Log) Log.Add(type + ": " + text + (type == LogType.Exception ? "\n" + stack : "")); };
        Harness.InGame();
        Singleton<NetManager>.Instance.Initialize();
        if (StaticData.ms_cardConfigDic.Count == 0) Harness.LoadTables();
        // The replay scene's objects, as the engine's scene holds them (the player builds them from its settings).
        EngineLoop.SceneLoaded += scene =>
        {
            if (scene != "SceneBattleRecord") return;
            GameObject root = GameObject.Find("UI Root");
            if (root == null)
            {
                root = new GameObject("UI Root");
                root.AddComponent<UIRoot>();
                Harness.UICamera(root);
                new GameObject("Main Camera").AddComponent<Camera>().tag = "MainCamera";
            }
            new GameObject("BattleMain").AddComponent<BattleMain>();
            new GameObject("Texts").AddComponent<UIPanel>();
            new GameObject("TeachCamera").AddComponent<Camera>();
            new GameObject("TeachCamera2D").AddComponent<Camera>();
            GameObject numbers = new GameObject("FightNumUILayer");
            new GameObject("Camera").AddComponent<Camera>().transform.parent = numbers.transform;
            new GameObject("HurtNumPanel").AddComponent<UIPanel>().transform.parent = numbers.transform;
            GameObject bake = new GameObject("Prerender");
            bake.IsPlaceholder = true;
            bake.AddComponent<Prerender>();
            GameObject ui = new GameObject("LayoutRecordBattleUI");
            ui.IsPlaceholder = true;
            ui.transform.parent = root.transform;
            ui.AddComponent<LayoutRecordBattleUI>();
        };
        s_port = TestServer.FreePorts();
        s_server = TestServer.Start(s_port, line => { lock (Log) Log.Add("server: " + line); });
    }

    static bool Frames(Func<bool> until, int max = 600) { return Harness.Frames(until, max); }

    static List<string> Errors()
    {
        List<string> r;
        lock (Log) r = Log.FindAll(e => e.StartsWith("Exception") || e.StartsWith("Error"));
        return r;
    }

    /// <summary>A PvE battle started, and its first round's layout reached (no swap).</summary>
    static BattleData FirstRound()
    {
        bool started = false;
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_START, a => started = true, true);
        NetSender.Instance.CS_ReqPVE(-1, 2001);
        Assert.True(Frames(() => started));
        BattleData bd = BattleData.Instance;
        NetSender.Instance.CS_ReqChangeCard(bd.m_listKickCards, e => { });
        Assert.True(Frames(() => bd.m_nBigRound == 1));
        return bd;
    }

    /// <summary>Lays the hand's (or the round's new) cards of these ids, then ends the layout.</summary>
    static void Round(BattleData bd, HashSet<int> laid, params int[] cardIds)
    {
        List<CardDataVo> hand = new List<CardDataVo>(bd.m_heroData.m_listHandCards);
        hand.AddRange(bd.m_heroData.m_queueNewHandCards);
        int position = laid.Count + 1;
        foreach (int id in cardIds)
        {
            CardDataVo card = hand.Find(c => c.m_nCardId == id && !laid.Contains(c.m_nCardIndex));
            laid.Add(card.m_nCardIndex);
            int result = 99;
            NetSender.Instance.CS_ReqEmbattle(bd.m_nBigRound, card.m_nCardIndex, position++, 0, 0, 0, e => result = e);
            Assert.True(Frames(() => result != 99));
            Assert.Equal(0, result);
        }
        bd.m_queBattleEventShow.Clear();
        NetSender.Instance.CS_ReqEmbattleEnd(bd.m_nBigRound);
        Assert.True(Frames(() => bd.m_queBattleEventShow.Count > 0));
    }

    /// <summary>
    /// The player's units hit the enemy hero each round by their cards' attack (the enemy's units
    /// hit back); when the enemy hero's life reaches 0, the battle ends as the player's win.
    /// </summary>
    [Fact]
    public static void BattleIsWonWhenTheEnemyHerosLifeReachesZero() { Isolated.Run(typeof(BattleEndReplayTests), nameof(BattleIsWonWhenTheEnemyHerosLifeReachesZero_InOwnContext)); }

    public void BattleIsWonWhenTheEnemyHerosLifeReachesZero_InOwnContext()
    {
        LoggedIn();
        BattleData bd = FirstRound();
        object[] end = null;
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_BAT_END, a => end = a, true);
        HashSet<int> laid = new HashSet<int>();
        int[][] rounds = { new[] { 10001, 10002 }, new[] { 10003 }, new[] { 10002, 10001 }, new[] { 10003 } };
        List<int> enemyHp = new List<int>();
        foreach (int[] round in rounds)
        {
            int next = bd.m_nBigRound + 1;
            Round(bd, laid, round);
            CliBattleEventData hits = new List<CliBattleEventData>(bd.m_queBattleEventShow).Find(e => e.m_battleEventType == GameDefine.BATTLE_EVENT_TYPE.BATTLE_EVENT_ATTACK);
            foreach (CliBatSmallEventData hit in hits.m_listBatSmallEventInfo)
            {
                if (hit.m_listBatMonCards[0].m_nUserID == bd.m_enemyData.m_nNetId) enemyHp.Add(hit.m_listBatMonCards[0].m_nHp);
            }
            if (round == rounds[rounds.Length - 1]) break;
            bd.m_queBattleEventShow.Clear();
            // The round shown (as BattleMain's CS_ReqPlayEnd tells it, without the board it restores).
            NetManager.Instance.Send(Packet.BuildForBattleServer(Packet.PacketTypeC2S.C2S_BATTLE_PLAY_END, new C2S_BattlePlayEnd { bigRound = bd.m_nBigRound }), false, true);
            Assert.True(Frames(() => bd.m_nBigRound == next));
        }
        // Each unit on the board hits in its turn: units of attack 1 and 2, then 3, then 2 and 1, then 3.
        Assert.Equal(new[] { 29, 27, 26, 24, 21, 20, 18, 15, 13, 12, 11, 9, 6, 4, 3, 0 }, enemyHp.ToArray());
        Assert.True(Frames(() => end != null));
        Assert.Equal(1, (int)end[0]);
        Assert.Equal(1, bd.m_nBatResult);
        Assert.Empty(Errors());
    }

    /// <summary>
    /// A battle of two plays (after a card swapped away) is replayed in the replay scene: both cards
    /// are laid on the player's side, the replay's hand holds neither them nor the card swapped
    /// away, and the replay runs to its end screen in its own screen and scene.
    /// </summary>
    [Fact]
    public static void ReplayLaysThePlaysAndRunsToItsEnd() { Isolated.Run(typeof(BattleEndReplayTests), nameof(ReplayLaysThePlaysAndRunsToItsEnd_InOwnContext)); }

    public void ReplayLaysThePlaysAndRunsToItsEnd_InOwnContext()
    {
        LoggedIn();
        bool started = false;
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_START, a => started = true, true);
        NetSender.Instance.CS_ReqPVE(-1, 2001);
        Assert.True(Frames(() => started));
        BattleData bd = BattleData.Instance;
        CardDataVo kicked = bd.m_heroData.m_listHandCards[0];
        bd.m_heroData.m_listHandCards.Remove(kicked);
        bd.m_listKickCards.Add(kicked);
        NetSender.Instance.CS_ReqChangeCard(bd.m_listKickCards, e => { });
        Assert.True(Frames(() => bd.m_nBigRound == 1));
        HashSet<int> laid = new HashSet<int>();
        Round(bd, laid, 10001, 10002);
        bd.m_queBattleEventShow.Clear();
        bool ended = false;
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_BAT_END, a => ended = true, true);
        NetSender.Instance.C2S_BATTLE_FAIL();
        Assert.True(Frames(() => ended));

        urls.RecordListURL = "http://127.0.0.1:" + s_port + "/records";
        urls.RecordInfoURL = "http://127.0.0.1:" + s_port + "/record";
        WWW list = new WWW(urls.getRecordListURL());
        Assert.True(Frames(() => list.isDone));
        Globals.Instance.m_BattleReplayMgr.ParseReplayList(new LitJson.JsonData());
        Globals.Instance.m_BattleReplayMgr.AddReplayList(LitJson.JsonMapper.ToObject<LitJson.JsonData>(list.text)["data"], true);
        IEnumerable<KeyValuePair<int, BattleReplayMgr.BattleReplayInfo>> listed;
        Assert.True(Globals.Instance.m_BattleReplayMgr.GetBattleReplayList(out listed));
        BattleReplayItem item = BattleReplayItem.Create(new List<KeyValuePair<int, BattleReplayMgr.BattleReplayInfo>>(listed)[0].Value, 0, null);
        EngineLoop.RunFrames(2);
        item.transform.Find("ReplayBtn").gameObject.SendMessage("OnClick");
        Assert.True(Frames(() => BattleMain.Instance != null && BattleMain.Instance.m_MonsterManager != null));

        Func<List<MonsterObjData>> mine = () => BattleMain.Instance.m_MonsterManager.m_listObjMon.FindAll(m => m.m_bIsBelongToHero);
        Assert.True(Frames(() => mine().Count == 2, 5000));
        Assert.Equal(new[] { 10001, 10002 }, mine().ConvertAll(m => m.m_cardMonDataVo.m_nCardId).OrderBy(id => id).ToArray());
        Assert.DoesNotContain(bd.m_heroData.m_listHandCards, c => c.m_nCardIndex == kicked.m_nCardIndex || laid.Contains(c.m_nCardIndex));
        Assert.True(Frames(() => GameObject.Find("UI Root/LayoutRecordBattleUI/TemplateBattleEndAni") != null, 5000));
        Assert.Equal("SceneBattleRecord", Application.loadedLevelName);
        foreach (string e in Errors()) output.WriteLine(e);
        Assert.Empty(Errors());
    }

    /// <summary>
    /// A line said in a friend battle goes to the other player of the room: another player's
    /// battle socket says line 2, and the client's battle screen is told to show it.
    /// </summary>
    [Fact]
    public static void LineSaidInAFriendBattleReachesTheOtherPlayer() { Isolated.Run(typeof(BattleEndReplayTests), nameof(LineSaidInAFriendBattleReachesTheOtherPlayer_InOwnContext)); }

    public void LineSaidInAFriendBattleReachesTheOtherPlayer_InOwnContext()
    {
        LoggedIn();
        int me = Globals.Instance.m_userData.m_nUserID;
        // The other player, on sockets of its own: logged in, its deck chosen against this player.
        using (TcpClient game = new TcpClient("127.0.0.1", s_port + 1))
        {
            Stream g = game.GetStream();
            Send(g, Packet.PacketTypeC2S.C2S_LOGIN, new PlatformUser { platformId = "friend-of-battle-end-test" });
            int friend = new S2C_LoginChar(Next(g, Packet.PacketTypeS2C.S2C_LOGIN_CHAR_INFO)).uid;
            bool started = false;
            EventManager.RegisterEvent(GameEvent.EventType.BATTLE_START, a => started = true, true);
            NetSender.Instance.CS_FRIEND_FIGHT_INFO_Battle_Request(friend, true);
            Assert.True(Frames(() => started));

            Send(g, Packet.PacketTypeC2S.C2S_FRIEND_FIGHT_INFO, new C2S_FriendFightInfo { uid = me, type = 4 });
            S2C_BattleRoomInfo room = new S2C_BattleRoomInfo(Next(g, Packet.PacketTypeS2C.S2C_BATTLE_INFO));
            using (TcpClient battle = new TcpClient("127.0.0.1", int.Parse(room.port)))
            {
                Stream b = battle.GetStream();
                Send(b, Packet.PacketTypeC2S.C2S_START_GAME, new C2S_StartGame { roomKey = room.roomKey, roomId = room.roomId, uid = friend });
                Next(b, Packet.PacketTypeS2C.S2C_BATTLE_START);
                object[] said = null;
                EventManager.RegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_BATTLE_SAY, a => said = a, true);
                Send(b, Packet.PacketTypeC2S.C2S_BATTLE_SAY, new S2C_CommonIdInfo { id = 2 });
                Assert.True(Frames(() => said != null));
                Assert.Equal(2, (int)said[0]);
            }
        }
        Assert.Empty(Errors());
    }

    static void Send(Stream s, Packet.PacketTypeC2S head, IProto message)
    {
        byte[] body = message.Serialize();
        byte[] frame = new byte[9 + body.Length];
        frame[0] = (byte)((7 + body.Length) & 0xff);
        frame[1] = (byte)((7 + body.Length) >> 8);
        frame[2] = (byte)head;
        Buffer.BlockCopy(body, 0, frame, 9, body.Length);
        s.Write(frame, 0, frame.Length);
    }

    /// <summary>The message of the next packet of this head (others passed over).</summary>
    static byte[] Next(Stream s, Packet.PacketTypeS2C head)
    {
        for (byte[] p = Harness.ReadPacket(s); p != null; p = Harness.ReadPacket(s))
        {
            if (p[0] == (byte)head) return p[7..];
        }
        throw new EndOfStreamException(head.ToString());
    }
}
