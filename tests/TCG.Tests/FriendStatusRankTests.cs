using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using teltaRix;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
using static Harness;

/// <summary>
/// Friends online and another player's details, against the game server's stand-in run as a
/// child process: the client is one player, and a second player (Bob) speaks on the game socket as
/// its client would, since the client's managers are one per process.
/// </summary>
public class FriendStatusRankTests
{
    readonly ITestOutputHelper output;
    public FriendStatusRankTests(ITestOutputHelper o) { output = o; }

    /// <summary>A player on the server's game socket without a client: its requests written, the server's messages read.</summary>
    sealed class OtherPlayer : IDisposable
    {
        readonly TcpClient m_client;
        readonly BlockingCollection<byte[]> m_packets = new BlockingCollection<byte[]>();

        public OtherPlayer(int port, string device)
        {
            m_client = new TcpClient("127.0.0.1", port + 1);
            new Thread(() =>
            {
                try { for (byte[] p; (p = ReadPacket(m_client.GetStream())) != null; ) m_packets.Add(p); } catch (Exception) { }
            }) { IsBackground = true }.Start();
            Send(Packet.PacketTypeC2S.C2S_LOGIN, new PlatformUser { platform = PlatformUser.PlatformType.PLATFORM_EMA, platformSession = string.Empty, platformId = device, channelId = string.Empty, version = GameDefine.VERSION });
        }

        public void Send(Packet.PacketTypeC2S head, IProto message)
        {
            byte[] bytes = NetManager.Frame((int)head, 0, 0, message.Serialize());
            m_client.GetStream().Write(bytes, 0, bytes.Length);
        }

        /// <summary>The message of the next packet of that head (others passed over).</summary>
        public byte[] Next(Packet.PacketTypeS2C head)
        {
            for (byte[] p; m_packets.TryTake(out p, 10000); )
            {
                if (p[0] == (int)head) return p.Skip(NetManager.HEAD_SIZE).ToArray();
            }
            throw new TimeoutException("no " + head);
        }

        public void Dispose() { m_client.Close(); }
    }

    static readonly List<string> Errors = new List<string>();
    static Process s_server;
    static int s_port;
    static OtherPlayer s_bob;
    static string s_bobDevice;
    static int s_bobUid;

    /// <summary>
    /// The client logs in, Bob logs in and takes his name, the client asks Bob by name to be friends
    /// and Bob says yes.
    /// </summary>
    static void Ready()
    {
        lock (Errors) Errors.Clear();
        if (s_server != null) return;
        KeepLog(Errors, LogType.Exception, LogType.Error);
        InGame();
        Singleton<NetManager>.Instance.Initialize();
        LoadTables();
        s_port = TestServer.FreePorts();
        s_server = TestServer.Start(s_port, null);
        Assert.True(TestServer.LogIn(s_port, "friends-" + Guid.NewGuid().ToString("N"), () => Globals.Instance.m_userData.m_bIsLoginEnd, 500));

        s_bobDevice = "bob-" + Guid.NewGuid().ToString("N");
        s_bob = new OtherPlayer(s_port, s_bobDevice);
        s_bobUid = new S2C_LoginChar(s_bob.Next(Packet.PacketTypeS2C.S2C_LOGIN_CHAR_INFO)).uid;
        s_bob.Send(Packet.PacketTypeC2S.C2S_SET_USERNAME, new C2S_SetUsername { username = "Bob" });
        s_bob.Next(Packet.PacketTypeS2C.S2C_CONFIRM);

        Globals.Instance.m_socialMgr.AddFriend("Bob");
        Assert.Equal(Globals.Instance.m_userData.m_nUserID, new S2C_FriendInfo(s_bob.Next(Packet.PacketTypeS2C.S2C_FRIEND_INFO)).applyList[0].uid);
        s_bob.Send(Packet.PacketTypeC2S.C2S_FRIEND_INFO, new C2S_FriendInfo { type = 2, uid = Globals.Instance.m_userData.m_nUserID, agree = 1 });
        Assert.True(Frames(() => Globals.Instance.m_socialMgr.GetFriend(s_bobUid) != null, 1000));
        lock (Errors) Errors.Clear();
    }

    static Transform BobsRow(GameObject screen)
    {
        return screen.transform.FindChild("MainWidget/FriendScrollView/FriendTable/FriendInfoGrid").GetComponent<UIGrid>().GetChildList().Find(r => Text(r, "PlayerName") == "Bob");
    }

    /// <summary>
    /// The friend screen shows Bob online with Challenge on; Bob in a battle (status 10) turns
    /// Challenge off, Bob gone shows him offline since just now, and Bob back shows him online
    /// again; the other way, Bob is told at login that the client's player is online, and when it
    /// enters a battle.
    /// </summary>
    [Fact]
    public static void FriendsAreToldWhoIsOnlineInABattleOrGone() { Isolated.Run(typeof(FriendStatusRankTests), nameof(FriendsAreToldWhoIsOnlineInABattleOrGone_InOwnContext)); }

    public void FriendsAreToldWhoIsOnlineInABattleOrGone_InOwnContext()
    {
        Ready();
        GameObject screen = Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutFriend);
        Frames(() => false, 5);
        Assert.EndsWith("Online", Text(BobsRow(screen), "PlayerState"));
        Assert.False(BobsRow(screen).FindChild("BattleBtn").GetComponent<UISprite>().Gray);

        s_bob.Send(Packet.PacketTypeC2S.C2S_FRIEND_INFO, new C2S_FriendInfo { type = 5, status = (int)GameDefine.UserStatus.IN_BATTLE });
        Assert.True(Frames(() => Globals.Instance.m_socialMgr.GetFriend(s_bobUid).status == (int)GameDefine.UserStatus.IN_BATTLE, 1000));
        Assert.True(BobsRow(screen).FindChild("BattleBtn").GetComponent<UISprite>().Gray);

        s_bob.Dispose();
        Assert.True(Frames(() => !Globals.Instance.m_socialMgr.GetFriend(s_bobUid).isOnLine, 1000));
        Assert.Matches("(Just now|Seconds ago)$", Text(BobsRow(screen), "PlayerState"));

        s_bob = new OtherPlayer(s_port, s_bobDevice);
        Friend me = new S2C_FriendInfo(s_bob.Next(Packet.PacketTypeS2C.S2C_FRIEND_INFO)).friends.Single();
        Assert.Equal((int)GameDefine.UserStatus.ONLINE, me.status);
        Assert.True(Frames(() => Globals.Instance.m_socialMgr.GetFriend(s_bobUid).status == (int)GameDefine.UserStatus.ONLINE, 1000));
        Assert.False(BobsRow(screen).FindChild("BattleBtn").GetComponent<UISprite>().Gray);

        Globals.Instance.m_userData.SetUserStatus(GameDefine.UserStatus.IN_BATTLE);
        Assert.Equal((int)GameDefine.UserStatus.IN_BATTLE, new S2C_FriendInfo(s_bob.Next(Packet.PacketTypeS2C.S2C_FRIEND_INFO)).friends.Single().status);
        Globals.Instance.m_userData.SetUserStatus(GameDefine.UserStatus.ONLINE);
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutFriend);
        NoErrors(output, Errors);
    }

    /// <summary>
    /// Viewing Bob from the friend screen asks the server (C2S_WATCH_FRIEND), and his card shows
    /// what his saved state holds: his heroines (two) and his level.
    /// </summary>
    [Fact]
    public static void FriendsDetailsComeFromHisSavedState() { Isolated.Run(typeof(FriendStatusRankTests), nameof(FriendsDetailsComeFromHisSavedState_InOwnContext)); }

    public void FriendsDetailsComeFromHisSavedState_InOwnContext()
    {
        Ready();
        GameObject screen = Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutFriend);
        Frames(() => false, 5);
        Click(BobsRow(screen).FindChild("ViewBtn"));
        Transform view = null;
        Assert.True(Frames(() => (view = UnderRoot("TemplateFriendViewUI")) != null && Globals.Instance.m_socialMgr.GetFriend(s_bobUid).Detail.isDetailInited, 1000));
        Frames(() => false, 2);
        Assert.Equal("Bob", Text(view, "MainWidget/PlayerName"));
        Assert.Equal(new[] { 1f, 1f, 0f }, new[] { 1, 2, 3 }.Select(i => view.FindChild("MainWidget/UseHeroWidget/Hero" + i).GetComponent<UITexture>().alpha).ToArray());
        UnityEngine.Object.DestroyImmediate(view.gameObject);
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutFriend);
        NoErrors(output, Errors);
    }

    /// <summary>
    /// A line to Bob holds at most 36 bytes: after 35, a two-byte character is refused and a
    /// one-byte one still fits, and nothing more after it.
    /// </summary>
    [Fact]
    public static void ChatWithBobStopsAtItsByteLimit() { Isolated.Run(typeof(FriendStatusRankTests), nameof(ChatWithBobStopsAtItsByteLimit_InOwnContext)); }

    public void ChatWithBobStopsAtItsByteLimit_InOwnContext()
    {
        Ready();
        GameObject screen = Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutFriend);
        Frames(() => false, 5);
        Click(BobsRow(screen).gameObject);
        TemplateFriendTalkUI talk = null;
        Assert.True(Frames(() => (talk = UnityEngine.Object.FindObjectOfType<TemplateFriendTalkUI>()) != null, 1000));
        UIInput input = talk.transform.FindChild("MainWidget/ChatInput").GetComponent<UIInput>();
        input.Insert(new string('a', 35) + "\u00e9bc");
        Assert.Equal(new string('a', 35) + "b", input.value);
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutFriend);
        NoErrors(output, Errors);
    }
}

/// <summary>
/// The rank list's rows: a tapped player's details, asked with C2S_WATCH_FRIEND, open that
/// player's card; the server's side is a socket the test serves.
/// </summary>
public class RankPlayerDetailTests
{
    static readonly List<string> Errors = new List<string>();

    [Fact]
    public static void TappedRankRowOpensThePlayersDetails() { Isolated.Run(typeof(RankPlayerDetailTests), nameof(TappedRankRowOpensThePlayersDetails_InOwnContext)); }

    public void TappedRankRowOpensThePlayersDetails_InOwnContext()
    {
        KeepLog(Errors, LogType.Exception, LogType.Error);
        InGame();
        LoadTables();
        Globals.Instance.Reset();
        Peer peer = new Peer();
        Frames(() => false, 20);
        // No server was chosen on a login screen here, so the start-up's report fails.
        lock (Errors) Errors.Clear();
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutRankUI);
        Frames(() => false, 5);
        peer.Expect(Packet.PacketTypeC2S.C2S_RANK_INFO);
        S2C_RankInfo ranks = new S2C_RankInfo();
        ranks.rankList_Add(new Rank { uid = 3001, name = "Aria", lv = 12, stair = 5, star = 2 });
        peer.Push(Packet.PacketTypeS2C.S2C_RANK_INFO, ranks, (int)Packet.PacketTypeC2S.C2S_RANK_INFO);
        peer.Confirm(Packet.PacketTypeC2S.C2S_RANK_INFO);
        TemplateRankItem row = null;
        Assert.True(Frames(() => (row = UnityEngine.Object.FindObjectOfType<TemplateRankItem>()) != null, 1000));

        // The row takes its click at its Start, the frame after it is made.
        EngineLoop.RunFrames(2);
        Click(row.gameObject);
        Assert.Equal(3001, new C2S_CommonIdInfo(peer.Expect(Packet.PacketTypeC2S.C2S_WATCH_FRIEND)).id);
        peer.Push(Packet.PacketTypeS2C.S2C_WATCH_FRIEND, new S2C_WatchInfo { lv = 12, stair = 5, star = 2, guildName = "Knights" }, (int)Packet.PacketTypeC2S.C2S_WATCH_FRIEND);
        peer.Confirm(Packet.PacketTypeC2S.C2S_WATCH_FRIEND);
        Transform view = null;
        Assert.True(Frames(() => (view = UnderRoot("TemplateFriendViewUI")) != null, 1000));
        Frames(() => false, 2);
        Assert.Equal("Aria", Text(view, "MainWidget/PlayerName"));
        Assert.EndsWith("Knights", Text(view, "MainWidget/GroupName"));
        Assert.Equal("Silver", Text(view, "MainWidget/RankWidget/RankLevelLab"));
        lock (Errors) Assert.True(Errors.Count == 0, string.Join("\n", Errors));
        peer.Dispose();
    }
    /// <summary>
    /// A rank request the server refuses does not hold back the next one.
    /// </summary>
    [Fact]
    public static void RankListIsAskedAgainAfterARefusal() { Isolated.Run(typeof(RankPlayerDetailTests), nameof(RankListIsAskedAgainAfterARefusal_InOwnContext)); }

    public void RankListIsAskedAgainAfterARefusal_InOwnContext()
    {
        InGame();
        LoadTables();
        Globals.Instance.Reset();
        Peer peer = new Peer();
        Frames(() => false, 20);
        int type = (int)TCG.RankInfoModule.ETypeId.RANK_TYPE_PLAYER_LV;
        Globals.Instance.m_RankMgr.NetRequireRankInfo(type);
        peer.Expect(Packet.PacketTypeC2S.C2S_RANK_INFO);
        peer.Confirm(Packet.PacketTypeC2S.C2S_RANK_INFO, 1);
        Frames(() => false, 5);
        Globals.Instance.m_RankMgr.NetRequireRankInfo(type);
        Assert.Equal(type, new C2S_CommonIdInfo(peer.Expect(Packet.PacketTypeC2S.C2S_RANK_INFO)).id);
        peer.Dispose();
    }
}
