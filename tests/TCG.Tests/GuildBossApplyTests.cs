using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using teltaRix;
using UnityEngine;
using Xunit;
using static Harness;

/// <summary>
/// The guild against the game server's stand-in: the client (Ann, the guild's founder) opens
/// the guild screen as the main menu opens it, and a second and third player sit on the server's
/// game socket beside it. The guild's boss is shown; a join while recruiting is closed waits for
/// the leader; a member's deck shown in the guild's chat is viewed; a challenge posted there greys
/// its poster's Battle button until withdrawn, and taken gives both players a battle room.
/// </summary>
public class GuildBossApplyTests : IDisposable
{
    static readonly object Gate = new object();
    static int s_port;
    static RawPlayer s_bob;

    readonly List<string> m_errors = new List<string>();

    /// <summary>A player on the server's game socket, as a client of its own sends and reads packets.</summary>
    sealed class RawPlayer
    {
        readonly NetworkStream m_stream;
        readonly ConcurrentQueue<KeyValuePair<int, byte[]>> m_got = new ConcurrentQueue<KeyValuePair<int, byte[]>>();

        public RawPlayer(string device, string name)
        {
            m_stream = new TcpClient("127.0.0.1", s_port + 1).GetStream();
            new Thread(() =>
            {
                try
                {
                    for (byte[] p; (p = ReadPacket(m_stream)) != null; ) m_got.Enqueue(new KeyValuePair<int, byte[]>(p[0], p.Skip(NetManager.HEAD_SIZE).ToArray()));
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            Send(Packet.PacketTypeC2S.C2S_LOGIN, new PlatformUser { platform = PlatformUser.PlatformType.PLATFORM_EMA, platformId = device, platformSession = string.Empty, channelId = string.Empty, version = GameDefine.VERSION });
            Wait(Packet.PacketTypeS2C.S2C_LOGIN_END);
            Send(Packet.PacketTypeC2S.C2S_SET_USERNAME, new C2S_SetUsername { username = name });
            Wait(Packet.PacketTypeS2C.S2C_LOGIN_CHAR_INFO);
        }

        public void Send(Packet.PacketTypeC2S head, IProto message)
        {
            byte[] bytes = NetManager.Frame((int)head, 0, 1, message == null ? null : message.Serialize());
            m_stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>The next message of this head (that matches; those before it dropped), the client's frames running meanwhile.</summary>
        public byte[] Wait(Packet.PacketTypeS2C head, Func<byte[], bool> match = null)
        {
            byte[] body = null;
            KeyValuePair<int, byte[]> p;
            Assert.True(GuildBossApplyTests.Frames(() =>
            {
                while (body == null && m_got.TryDequeue(out p)) if (p.Key == (int)head && (match == null || match(p.Value))) body = p.Value;
                return body != null;
            }), "no " + head);
            return body;
        }
    }

    public GuildBossApplyTests()
    {
        Monitor.Enter(Gate);
        try
        {
            // The scene as the main menu holds it (again after a test's battle room changed the scene).
            InGame();
            if (GameObject.Find("/UI Root").GetComponent<UIPanel>() == null) GameObject.Find("/UI Root").AddComponent<UIPanel>();
            if (s_port == 0)
            {
                Assert.True(LoadTables());
                s_port = TestServer.FreePorts();
                TestServer.Start(s_port, null);
                Assert.True(TestServer.LogIn(s_port, "guild-ann", () => Globals.Instance.m_userData.m_nUserID != 0, 600));
                // Ann founds the guild, Bob joins it while it takes members at once, then Ann closes it.
                Confirmed(done => NetSender.Instance.C2S_GUILD_CREATE("Knights", 0, null, done));
                s_bob = new RawPlayer("guild-bob", "Bob");
                s_bob.Send(Packet.PacketTypeC2S.C2S_GUILD_JOIN, new C2S_GuildInfo { id = PlayerGuild().guildId.Value });
                Assert.True(Frames(() => PlayerGuild().members.Value != null && PlayerGuild().members.Value.Count == 2));
                Confirmed(done => NetSender.Instance.C2S_GUILD_CHANGE_NEED_STAIR(false, 0, done));
            }
            KeepLog(m_errors, LogType.Exception, LogType.Error, LogType.Assert);
        }
        catch
        {
            Monitor.Exit(Gate);
            throw;
        }
    }

    public void Dispose()
    {
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutGuild);
        EngineLoop.RunFrame();
        Monitor.Exit(Gate);
    }

    static bool Frames(Func<bool> until, int atLeast = 0) { return Harness.Frames(until, 600, atLeast); }

    static void Confirmed(Action<Action<int>> send)
    {
        int result = 99;
        send(err => result = err);
        Assert.True(Frames(() => result != 99));
        Assert.Equal(0, result);
    }

    static TCG.PlayerGuildModule PlayerGuild() { return TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerGuildModule>(); }

    void NoErrors() { lock (m_errors) Assert.True(m_errors.Count == 0, string.Join("\n", m_errors)); }

    static GameObject OpenGuild()
    {
        GameObject screen = Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutGuild, true);
        Singleton<TCG.DataInjector>.Instance.Inject(screen);
        Frames(() => false, 5);
        return screen;
    }

    /// <summary>The chat entry of this kind, once it is there and started.</summary>
    static Transform ChatItem<T>(GameObject screen) where T : Component
    {
        Transform item = null;
        Assert.True(Frames(() => (item = screen.transform.FindChild("Container/ChatGuildPage/ContentList").GetComponentsInChildren<T>().Select(c => c.transform).FirstOrDefault()) != null, 2));
        Frames(() => false, 2);
        return item;
    }

    /// <summary>The guild's page shows the boss the server gives the guild, at full health.</summary>
    [Fact]
    public static void StandIn_GuildBossShown() { Isolated.Run(typeof(GuildBossApplyTests), nameof(StandIn_GuildBossShown_InOwnContext)); }

    public void StandIn_GuildBossShown_InOwnContext()
    {
        Transform boss = OpenGuild().transform.FindChild("Container/ChatGuildPage/BossFight");
        Assert.True(Frames(() => boss.gameObject.activeSelf));
        Assert.Equal("1000/1000", Text(boss, "Chrome/Label_HP"));
        NoErrors();
    }

    /// <summary>After the last of the boss fights (one a GuildPveConfig row) the page is redrawn: no next fight costs anything.</summary>
    [Fact]
    public static void StandIn_BossPageAfterTheLastFight() { Isolated.Run(typeof(GuildBossApplyTests), nameof(StandIn_BossPageAfterTheLastFight_InOwnContext)); }

    public void StandIn_BossPageAfterTheLastFight_InOwnContext()
    {
        Transform boss = OpenGuild().transform.FindChild("Container/ChatGuildPage/BossFight");
        Assert.True(Frames(() => boss.gameObject.activeSelf && Text(boss, "Chrome/Label_HP") == "1000/1000"));
        TCG.GuildBossInfoModule info = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.GuildBossInfoModule>();
        info.bossCount.Value = StaticData.ms_dicGuildPveConfig.Count;
        Frames(() => false, 2);
        Assert.Equal("0", Text(boss, "Button_Fight/Label_Cost"));
        NoErrors();
        info.bossCount.Value = 0;
    }

    /// <summary>
    /// Cid asks to join the closed guild and is not a member yet; Ann's recruit window lists him,
    /// and accepting makes him a member (he gets the guild, Ann's guild counts three).
    /// </summary>
    [Fact]
    public static void StandIn_JoinWhileClosedWaitsForTheLeader() { Isolated.Run(typeof(GuildBossApplyTests), nameof(StandIn_JoinWhileClosedWaitsForTheLeader_InOwnContext)); }

    public void StandIn_JoinWhileClosedWaitsForTheLeader_InOwnContext()
    {
        RawPlayer cid = new RawPlayer("guild-cid", "Cid");
        cid.Send(Packet.PacketTypeC2S.C2S_GUILD_JOIN, new C2S_GuildInfo { id = PlayerGuild().guildId.Value });
        Assert.Equal(0, new S2C_ConfirmInfo(cid.Wait(Packet.PacketTypeS2C.S2C_CONFIRM)).errorCode);
        Assert.Equal(2, PlayerGuild().members.Value.Count);

        GameObject screen = OpenGuild();
        Click(screen.transform.FindChild("Container/ChatGuildPage/TopBar/DetailButton"));
        Transform detail = null;
        Frames(() => (detail = screen.GetComponentsInChildren<TemplateGuildDetail>().Select(d => d.transform).FirstOrDefault()) != null, 2);
        Click(detail.FindChild("Container/ConntentWidget/Top/ManageRecruitButton"));
        Transform rows = null;
        Assert.True(Frames(() => (rows = screen.GetComponentsInChildren<TemplateGuildManageRecruit>().Select(r => r.transform.FindChild("Container/ConntentWidget/Content/ScrollList")).FirstOrDefault()) != null && rows.childCount == 1, 2));
        Assert.Equal("Cid", Text(rows.GetChild(0), "TextWidget/NameText"));
        Click(rows.GetChild(0).FindChild("YesButton"));
        Assert.True(Frames(() => PlayerGuild().members.Value.Count == 3 && rows.childCount == 0));
        Assert.Equal(PlayerGuild().guildId.Value, new S2C_GuildInfo(cid.Wait(Packet.PacketTypeS2C.S2C_GUILD_INFO)).guildId);
        NoErrors();
    }

    /// <summary>
    /// Bob shows his deck in the guild's chat; Ann views it (the deck display, which threw before
    /// the deck came) with its name and hero, and closes it.
    /// </summary>
    [Fact]
    public static void StandIn_MemberDeckShownAndViewed() { Isolated.Run(typeof(GuildBossApplyTests), nameof(StandIn_MemberDeckShownAndViewed_InOwnContext)); }

    public void StandIn_MemberDeckShownAndViewed_InOwnContext()
    {
        GameObject screen = OpenGuild();
        s_bob.Send(Packet.PacketTypeC2S.C2S_GUILD_SHOW_GROUP_CARD, new C2S_CommonIdInfo { id = 1 });
        Transform share = ChatItem<TemplateGuildChatShareItem>(screen);
        Assert.Equal("Light deck", Text(share, "CardWigdet/NameText"));
        Click(share.FindChild("YesButton"));
        Transform deck = null;
        Assert.True(Frames(() => (deck = screen.GetComponentsInChildren<TemplateCardGroupShow>().Select(d => d.transform).FirstOrDefault()) != null && Text(deck, "LeftWidget/GroupName") == "Light deck"));
        Assert.Equal(100, TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.DeckDetailData>().heroId.Value);
        Click(deck.FindChild("RightWidget/CloseButton"));
        Assert.True(Frames(() => screen.GetComponentsInChildren<TemplateCardGroupShow>().Length == 0));
        NoErrors();
    }

    /// <summary>
    /// Ann's challenge (the Battle button, a deck) greys and disables her Battle button; leaving
    /// the screen withdraws it (Bob is told it closed) and frees the button. Bob's challenge shows
    /// in Ann's chat; she takes it with a deck, and both are given a battle room.
    /// </summary>
    [Fact]
    public static void StandIn_ChallengeWithdrawnThenTaken() { Isolated.Run(typeof(GuildBossApplyTests), nameof(StandIn_ChallengeWithdrawnThenTaken_InOwnContext)); }

    public void StandIn_ChallengeWithdrawnThenTaken_InOwnContext()
    {
        GameObject screen = OpenGuild();
        Transform battle = screen.transform.FindChild("Container/ChatGuildPage/TopBar/BattleButton");
        Click(battle.gameObject, 2);
        ChooseDeck();
        ChatItem<TemplateGuildChatVSItem>(screen);
        Assert.True(battle.GetComponent<UISprite>().Gray);
        Assert.False(battle.GetComponent<UIButton>().enabled);
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutGuild);
        // Bob is told that Ann's challenge closed: it comes back with her as its opponent.
        s_bob.Wait(Packet.PacketTypeS2C.S2C_GUILD_INTERACTIVE_INFO, m => new S2C_GuildInteractiveInfo(m).interactiveList.Exists(c => c.rtype == 3 && c.oppUid == Globals.Instance.m_userData.m_nUserID));
        Assert.True(Frames(() => PlayerGuild().selfChallengeStatus.Value == 0));

        screen = OpenGuild();
        s_bob.Send(Packet.PacketTypeC2S.C2S_GUILD_START_CHALLENGE, new C2S_CommonIdInfo { id = 1 });
        Click(ChatItem<TemplateGuildChatVSItem>(screen).FindChild("BattleButton").gameObject, 2);
        ChooseDeck();
        NoErrors();
        Assert.Equal("BATTLE_FRIEND", new S2C_BattleRoomInfo(s_bob.Wait(Packet.PacketTypeS2C.S2C_BATTLE_INFO)).roomId);
        Assert.True(Frames(() => Globals.Instance.m_userData.m_strRoomType == "BATTLE_FRIEND"));
    }

    /// <summary>The deck window's first ready-made deck, chosen.</summary>
    static void ChooseDeck()
    {
        Transform choose = UnderRoot("TemplateGroupChooseWindow");
        Click(choose.FindChild("MainWidget/CardGroup/DefaultGrid/TemplateDeckButton00"));
        Click(choose.FindChild("MainWidget/OKBtn"));
    }
}
