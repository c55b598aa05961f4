using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using teltaRix;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
using static Harness;

/// <summary>
/// The other player in a friend or guild battle and in the rank lists, against
/// the game server's stand-in: the client is Ann, and Bob speaks on the server's sockets as his
/// client would, since the client's managers are one per process.
/// </summary>
public class FriendOpponentRankedTests : IDisposable
{
    readonly ITestOutputHelper output;
    public FriendOpponentRankedTests(ITestOutputHelper o) { output = o; }

    /// <summary>The battle scene's objects go, as the main scene's load clears them.</summary>
    public void Dispose()
    {
        Application.LoadLevel("SceneEmpty");
        BattleData.Instance.ReInit();
        EngineLoop.RunFrames(2);
    }

    /// <summary>One of Bob's sockets: his requests written, the server's messages read on a thread of its own.</summary>
    sealed class Line
    {
        readonly NetworkStream m_stream;
        readonly ConcurrentQueue<KeyValuePair<int, byte[]>> m_got = new ConcurrentQueue<KeyValuePair<int, byte[]>>();

        public Line(int port)
        {
            m_stream = new TcpClient("127.0.0.1", port).GetStream();
            new Thread(() =>
            {
                try
                {
                    for (byte[] p; (p = ReadPacket(m_stream)) != null; ) m_got.Enqueue(new KeyValuePair<int, byte[]>(p[0], p.Skip(NetManager.HEAD_SIZE).ToArray()));
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public void Send(Packet.PacketTypeC2S head, IProto message)
        {
            byte[] bytes = NetManager.Frame((int)head, 0, 1, message == null ? null : message.Serialize());
            m_stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>The next message of this head (those before it dropped), the client's frames running meanwhile.</summary>
        public byte[] Wait(Packet.PacketTypeS2C head)
        {
            byte[] body = null;
            Assert.True(Frames(() => body != null || (body = Got(head)) != null, 600), "no " + head);
            return body;
        }

        /// <summary>The first message of this head read so far (those before it dropped), or null.</summary>
        public byte[] Got(Packet.PacketTypeS2C head)
        {
            KeyValuePair<int, byte[]> p;
            while (m_got.TryDequeue(out p)) if (p.Key == (int)head) return p.Value;
            return null;
        }
    }

    static readonly List<string> Errors = new List<string>();
    static int s_port, s_ann, s_bob;
    static Line s_bobGame;

    /// <summary>
    /// The server, Ann logged in on it as the client, and Bob logged in with his name; every scene
    /// gets the UI root and cameras and the battle scene its objects, as the engine's scenes hold them.
    /// </summary>
    static void Ready()
    {
        lock (Errors) Errors.Clear();
        if (s_port != 0) return;
        KeepLog(Errors, LogType.Exception, LogType.Error);
        InGame();
        GameObject.Find("/UI Root").AddComponent<UIPanel>();
        Singleton<NetManager>.Instance.Initialize();
        LoadTables();
        EngineLoop.SceneLoaded += scene =>
        {
            if (GameObject.Find("UI Root") == null)
            {
                GameObject root = new GameObject("UI Root");
                root.AddComponent<UIRoot>();
                root.AddComponent<UIPanel>();
                UICamera(root);
                new GameObject("Main Camera").AddComponent<Camera>().tag = "MainCamera";
            }
            if (scene != "SceneBattle") return;
            new GameObject("BattleMain").AddComponent<BattleMain>();
            new GameObject("Texts").AddComponent<UIPanel>();
            GameObject bake = new GameObject("Prerender");
            bake.IsPlaceholder = true;
            bake.AddComponent<Prerender>();
        };
        s_port = TestServer.FreePorts();
        TestServer.Start(s_port, null);
        Assert.True(TestServer.LogIn(s_port, "opponent-ann", () => Globals.Instance.m_userData.m_nUserID != 0, 600));
        s_ann = Globals.Instance.m_userData.m_nUserID;
        Confirmed(done => NetSender.Instance.C2S_SET_USERNAME("Ann", done));
        s_bobGame = new Line(s_port + 1);
        s_bobGame.Send(Packet.PacketTypeC2S.C2S_LOGIN, new PlatformUser { platform = PlatformUser.PlatformType.PLATFORM_EMA, platformId = "opponent-bob", platformSession = string.Empty, channelId = string.Empty, version = GameDefine.VERSION });
        s_bob = new S2C_LoginChar(s_bobGame.Wait(Packet.PacketTypeS2C.S2C_LOGIN_CHAR_INFO)).uid;
        s_bobGame.Send(Packet.PacketTypeC2S.C2S_SET_USERNAME, new C2S_SetUsername { username = "Bob" });
        s_bobGame.Wait(Packet.PacketTypeS2C.S2C_LOGIN_CHAR_INFO);
        lock (Errors) Errors.Clear();
    }

    static void Confirmed(Action<Action<int>> send)
    {
        int result = 99;
        send(err => result = err);
        Assert.True(Frames(() => result != 99, 600));
        Assert.Equal(0, result);
    }

    /// <summary>The battle that the server's room starts for Ann, shown as the battle scene shows it; its screen.</summary>
    static Transform AnnsBattle(Action ask)
    {
        bool started = false;
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_START, a => started = true, true);
        ask();
        Assert.True(Frames(() => started, 600));
        Application.LoadLevel("SceneBattle");
        Assert.True(Frames(() => BattleData.Instance.m_bInitLoad, 900));
        return GameObject.Find("UI Root/LayoutBattleMainUI").transform;
    }

    /// <summary>
    /// Ann and Bob choose their decks for a friend battle: each fights the other, named on the
    /// battle screen, and the line Bob says ("Thanks!") shows on Ann's screen.
    /// </summary>
    [Fact]
    public static void FriendBattleIsFoughtAgainstTheFriendWhoseLineShows() { Isolated.Run(typeof(FriendOpponentRankedTests), nameof(FriendBattleIsFoughtAgainstTheFriendWhoseLineShows_InOwnContext)); }

    public void FriendBattleIsFoughtAgainstTheFriendWhoseLineShows_InOwnContext()
    {
        Ready();
        Transform screen = AnnsBattle(() => NetSender.Instance.CS_FRIEND_FIGHT_INFO_Battle_Request(s_bob, true));
        Assert.Equal(s_bob, BattleData.Instance.m_enemyData.m_nNetId);
        Assert.Equal("Bob", Text(screen, "Top-Right/Top-Right/EnemyName/Label"));

        s_bobGame.Send(Packet.PacketTypeC2S.C2S_FRIEND_FIGHT_INFO, new C2S_FriendFightInfo { uid = s_ann, type = 4 });
        S2C_BattleRoomInfo room = new S2C_BattleRoomInfo(s_bobGame.Wait(Packet.PacketTypeS2C.S2C_BATTLE_INFO));
        Line battle = new Line(int.Parse(room.port));
        battle.Send(Packet.PacketTypeC2S.C2S_START_GAME, new C2S_StartGame { roomKey = room.roomKey, roomId = room.roomId, uid = s_bob });
        FighterInfo opp = new S2C_BattleStartInfo(battle.Wait(Packet.PacketTypeS2C.S2C_BATTLE_START)).oppFighter;
        Assert.Equal(new object[] { s_ann, "Ann" }, new object[] { opp.uid, opp.name });

        battle.Send(Packet.PacketTypeC2S.C2S_BATTLE_SAY, new S2C_CommonIdInfo { id = 2 });
        Assert.True(Frames(() => screen.FindChild("TemplateTalkAreaUI").GetComponentsInChildren<UILabel>().Any(l => l.name == "TalkLab" && l.text == "Thanks!"), 600));
        NoErrors(output, Errors);
    }

    /// <summary>
    /// A guild challenge with no deck (the deck chooser's Back) is refused: Ann's posts nothing,
    /// and her taking Bob's gives no one a battle; taken with a deck, Ann fights Bob.
    /// </summary>
    [Fact]
    public static void GuildChallengeWithNoDeckIsRefusedAndTakenOneIsFoughtAgainstThePoster() { Isolated.Run(typeof(FriendOpponentRankedTests), nameof(GuildChallengeWithNoDeckIsRefusedAndTakenOneIsFoughtAgainstThePoster_InOwnContext)); }

    public void GuildChallengeWithNoDeckIsRefusedAndTakenOneIsFoughtAgainstThePoster_InOwnContext()
    {
        Ready();
        TCG.PlayerGuildModule guild = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerGuildModule>();
        Confirmed(done => NetSender.Instance.C2S_GUILD_CREATE("Knights", 0, null, done));
        s_bobGame.Send(Packet.PacketTypeC2S.C2S_GUILD_JOIN, new C2S_GuildInfo { id = guild.guildId.Value });
        Assert.True(Frames(() => guild.members.Value != null && guild.members.Value.Count == 2, 600));
        GameObject page = Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutGuild, true);
        Singleton<TCG.DataInjector>.Instance.Inject(page);
        Frames(() => false, 300, 5);
        Func<Transform> chooser = () => UnderRoot("TemplateGroupChooseWindow");

        Click(page.transform.FindChild("Container/ChatGuildPage/TopBar/BattleButton").gameObject, 2);
        Click(chooser().FindChild("MainWidget/BackBtn"));
        Assert.True(Frames(() => !NetManager.Instance.IsPackageLock(Packet.PacketTypeC2S.C2S_GUILD_START_CHALLENGE), 600));
        Assert.Equal(0, guild.selfChallengeStatus.Value);

        s_bobGame.Send(Packet.PacketTypeC2S.C2S_GUILD_START_CHALLENGE, new C2S_CommonIdInfo { id = 1 });
        TemplateGuildChatVSItem posted = null;
        Assert.True(Frames(() => (posted = page.GetComponentsInChildren<TemplateGuildChatVSItem>().SingleOrDefault()) != null, 600));
        // The entry takes its click at its Start.
        EngineLoop.RunFrames(2);
        Click(posted.transform.FindChild("BattleButton").gameObject, 2);
        Click(chooser().FindChild("MainWidget/BackBtn"));
        Assert.True(Frames(() => !NetManager.Instance.IsPackageLock(Packet.PacketTypeC2S.C2S_GUILD_CHALLENGE), 600, 20));
        Assert.Null(s_bobGame.Got(Packet.PacketTypeS2C.S2C_BATTLE_INFO));

        Transform screen = AnnsBattle(() =>
        {
            Click(posted.transform.FindChild("BattleButton").gameObject, 2);
            Click(chooser().FindChild("MainWidget/CardGroup/DefaultGrid/TemplateDeckButton00"));
            Click(chooser().FindChild("MainWidget/OKBtn"));
        });
        Assert.Equal("BATTLE_FRIEND", new S2C_BattleRoomInfo(s_bobGame.Wait(Packet.PacketTypeS2C.S2C_BATTLE_INFO)).roomId);
        Assert.Equal(s_bob, BattleData.Instance.m_enemyData.m_nNetId);
        Assert.Equal("Bob", Text(screen, "Top-Right/Top-Right/EnemyName/Label"));
        NoErrors(output, Errors);
    }

    /// <summary>
    /// The rank screen's ladder lists the players the server holds, Ann and Bob, and Bob's row
    /// tapped opens his details.
    /// </summary>
    [Fact]
    public static void RankListsThePlayersHeldAndATappedOneOpens() { Isolated.Run(typeof(FriendOpponentRankedTests), nameof(RankListsThePlayersHeldAndATappedOneOpens_InOwnContext)); }

    public void RankListsThePlayersHeldAndATappedOneOpens_InOwnContext()
    {
        Ready();
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutRankUI);
        TemplateRankItem[] rows = null;
        Assert.True(Frames(() => (rows = UnityEngine.Object.FindObjectsOfType<TemplateRankItem>()).Length == 2, 600));
        // The row shows its player and takes its click at its Start, the frame after it is made.
        EngineLoop.RunFrames(2);
        Assert.Equal(new[] { "Ann", "Bob" }, rows.Select(r => Text(r.transform, "Name")).OrderBy(n => n));
        Click(rows.Single(r => Text(r.transform, "Name") == "Bob").gameObject);
        Transform view = null;
        Assert.True(Frames(() => (view = UnderRoot("TemplateFriendViewUI")) != null, 600));
        Frames(() => false, 300, 2);
        Assert.Equal("Bob", Text(view, "MainWidget/PlayerName"));
        Assert.Equal("Bronze", Text(view, "MainWidget/RankWidget/RankLevelLab"));
        NoErrors(output, Errors);
    }
}
