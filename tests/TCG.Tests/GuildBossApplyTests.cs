using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using teltaRix;
using UnityEngine;
using Xunit;
using static Harness;

/// <summary>
/// The guild's boss, applications, members' decks and challenges (J20): the guild screen opens as
/// the main menu opens it, the server's messages come in on the game socket and reach their
/// handlers through NetManager, and the requests the screens send are read back from the socket.
/// </summary>
public class GuildBossApplyTests : IDisposable
{
    static readonly object Gate = new object();
    static bool s_loaded;

    readonly Peer m_peer;
    readonly List<string> m_errors = new List<string>();

    public GuildBossApplyTests()
    {
        Monitor.Enter(Gate);
        try
        {
            if (!s_loaded)
            {
                InGame();
                if (GameObject.Find("/UI Root").GetComponent<UIPanel>() == null)
                {
                    GameObject.Find("/UI Root").AddComponent<UIPanel>();
                }
                Globals.Instance.enabled = false;
                Assert.True(LoadTables());
                s_loaded = true;
            }
            KeepLog(m_errors, LogType.Exception, LogType.Error, LogType.Assert);
            m_peer = new Peer();
            Frames(() => false, 3);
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
        m_peer.Dispose();
        NetSender.Instance.Reset();
        Monitor.Exit(Gate);
    }

    static void Frames(Func<bool> until, int atLeast = 0) { Harness.Frames(until, 300, atLeast, NetManager.Instance.Update); }

    void Push(Packet.PacketTypeS2C head, IProto message, Packet.PacketTypeC2S request = 0) { m_peer.Push(head, message, (int)request); }

    void NoErrors() { lock (m_errors) Assert.True(m_errors.Count == 0, string.Join("\n", m_errors)); }

    static TCG.PlayerGuildModule PlayerGuild() { return TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerGuildModule>(); }

    /// <summary>Ann (uid 10001, the leader) and Bob in guild 7, and the guild screen opened on it as the main menu opens it.</summary>
    GameObject OpenOwnGuild()
    {
        // Out of the guild first (as when leaving it), so no chat of an earlier test stays.
        Push(Packet.PacketTypeS2C.S2C_GUILD_INFO, new S2C_GuildInfo { guildId = 0 });
        Frames(() => PlayerGuild().guildId.Value == 0 && PlayerGuild().chatList.Value == null);
        Push(Packet.PacketTypeS2C.S2C_LOGIN_CHAR_INFO, new S2C_LoginChar { uid = 10001, username = "Ann", lv = 3 });
        Push(Packet.PacketTypeS2C.S2C_GUILD_INFO, new S2C_GuildInfo { guildId = 7, guildName = "Knights", lv = 1, members = new List<GuildMember>
        {
            new GuildMember { uid = 10001, username = "Ann", power = 3, lv = 3 }, new GuildMember { uid = 10002, username = "Bob", power = 1, lv = 2 },
        } });
        Frames(() => PlayerGuild().guildId.Value == 7 && Globals.Instance.m_userData.m_nUserID == 10001, 3);
        GameObject screen = Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutGuild, true);
        Singleton<TCG.DataInjector>.Instance.Inject(screen);
        Frames(() => false, 5);
        return screen;
    }

    static Transform Chat(GameObject screen) { return screen.transform.FindChild("Container/ChatGuildPage/ContentList"); }

    /// <summary>
    /// The guild's page asks for the boss (C2S_GUILD_PVE_INFO) and keeps the boss panel hidden
    /// until the answer names one; then the panel shows the boss of the shipped table with the
    /// health the server sent.
    /// </summary>
    [Fact]
    public static void Boss_PanelShowsOnceTheBossInfoArrives() { Isolated.Run(typeof(GuildBossApplyTests), nameof(Boss_PanelShowsOnceTheBossInfoArrives_InOwnContext)); }

    public void Boss_PanelShowsOnceTheBossInfoArrives_InOwnContext()
    {
        GameObject screen = OpenOwnGuild();
        m_peer.Expect(Packet.PacketTypeC2S.C2S_GUILD_PVE_INFO);
        Transform boss = screen.transform.FindChild("Container/ChatGuildPage/BossFight");
        Assert.False(boss.gameObject.activeSelf);

        Push(Packet.PacketTypeS2C.S2C_GUILD_PVE_INFO, new S2C_GuildPveBossInfo { bossId = 1, bossHp = 250, bossCount = 0 }, Packet.PacketTypeC2S.C2S_GUILD_PVE_INFO);
        Frames(() => boss.gameObject.activeSelf);
        Assert.Equal("250/1000", Text(boss, "Chrome/Label_HP"));
        Assert.Equal(0.25f, boss.FindChild("Chrome/HP").GetComponent<UISlider>().value);
        NoErrors();
    }

    /// <summary>
    /// The leader's recruit window asks for the applications (C2S_GUILD_VIEW_APPLY) and lists the
    /// ones the server sends; accepting one sends C2S_GUILD_JOIN_APPLY with its uid and agree 1.
    /// </summary>
    [Fact]
    public static void Applications_AreListedAndOneAccepted() { Isolated.Run(typeof(GuildBossApplyTests), nameof(Applications_AreListedAndOneAccepted_InOwnContext)); }

    public void Applications_AreListedAndOneAccepted_InOwnContext()
    {
        GameObject screen = OpenOwnGuild();
        Click(screen.transform.FindChild("Container/ChatGuildPage/TopBar/DetailButton"));
        Transform detail = null;
        Frames(() => (detail = screen.GetComponentsInChildren<TemplateGuildDetail>().Select(d => d.transform).FirstOrDefault()) != null, 2);
        Click(detail.FindChild("Container/ConntentWidget/Top/ManageRecruitButton"));
        m_peer.Expect(Packet.PacketTypeC2S.C2S_GUILD_VIEW_APPLY);
        Push(Packet.PacketTypeS2C.S2C_GUILD_VIEW_APPLY, new S2C_GuildViewApply { applyList = new List<GuildApplyInfo> { new GuildApplyInfo { uid = 10003, username = "Cid", lv = 4 } } }, Packet.PacketTypeC2S.C2S_GUILD_VIEW_APPLY);
        m_peer.Confirm(Packet.PacketTypeC2S.C2S_GUILD_VIEW_APPLY);
        Transform rows = null;
        Frames(() => (rows = screen.GetComponentsInChildren<TemplateGuildManageRecruit>().Select(r => r.transform.FindChild("Container/ConntentWidget/Content/ScrollList")).FirstOrDefault()) != null && rows.childCount == 1, 2);
        Assert.Equal("Cid", Text(rows.GetChild(0), "TextWidget/NameText"));
        Assert.Equal("LV.4", Text(rows.GetChild(0), "TextWidget/LevelText"));

        Click(rows.GetChild(0).FindChild("YesButton"));
        C2S_GuildJoinApplyInfo accept = new C2S_GuildJoinApplyInfo(m_peer.Expect(Packet.PacketTypeC2S.C2S_GUILD_JOIN_APPLY));
        Assert.Equal(new[] { 10003, 1 }, new[] { accept.uid, accept.agree });
        NoErrors();
    }

    /// <summary>
    /// A member's deck shown in the guild's chat: View asks for it (C2S_GUILD_VIEW_GROUP_CARD with
    /// the entry's index), the server's deck (S2C_VIEW_GROUP_CARD) fills the deck display, which
    /// shows its name and cards, and Close takes it away.
    /// </summary>
    [Fact]
    public static void MemberDeck_IsViewedAndClosed() { Isolated.Run(typeof(GuildBossApplyTests), nameof(MemberDeck_IsViewedAndClosed_InOwnContext)); }

    public void MemberDeck_IsViewedAndClosed_InOwnContext()
    {
        GameObject screen = OpenOwnGuild();
        Push(Packet.PacketTypeS2C.S2C_GUILD_INTERACTIVE_INFO, new S2C_GuildInteractiveInfo { interactiveList = new List<GuildInteractiveInfo>
        {
            new GuildInteractiveInfo { rtype = 2, uid = 10002, username = "Bob", heroId = 100, groupCardName = "Bob's deck", guildInfoIndex = 4 },
        } });
        Frames(() => Chat(screen).childCount == 1, 2);
        Click(Chat(screen).GetChild(0).FindChild("YesButton"));
        Assert.Equal(4, new C2S_CommonIdInfo(m_peer.Expect(Packet.PacketTypeC2S.C2S_GUILD_VIEW_GROUP_CARD)).id);
        Push(Packet.PacketTypeS2C.S2C_VIEW_GROUP_CARD, new S2C_GuildViewGroupCardInfo { groupCardInfo = new teltaRix.GroupCardInfo
        {
            cardIndex = 2, jobId = 100, name = "Bob's deck", cardList = new List<teltaRix.CardInfo> { new teltaRix.CardInfo { cardId = 10001, num = 2 }, new teltaRix.CardInfo { cardId = 10002, num = 1 } },
        } }, Packet.PacketTypeC2S.C2S_GUILD_VIEW_GROUP_CARD);
        m_peer.Confirm(Packet.PacketTypeC2S.C2S_GUILD_VIEW_GROUP_CARD);
        Transform deck = null;
        Frames(() => (deck = screen.GetComponentsInChildren<TemplateCardGroupShow>().Select(d => d.transform).FirstOrDefault()) != null);
        Frames(() => false, 3);
        NoErrors();
        Assert.Equal("Bob's deck", Text(deck, "LeftWidget/GroupName"));
        Assert.Equal(2, deck.FindChild("RightWidget/ScrollViewCard/GridCard").childCount);

        Click(deck.FindChild("RightWidget/CloseButton"));
        Frames(() => screen.GetComponentsInChildren<TemplateCardGroupShow>().Length == 0);
        Assert.Empty(screen.GetComponentsInChildren<TemplateCardGroupShow>());
        NoErrors();
    }

    /// <summary>
    /// The player's own challenge posted in the guild's chat greys and disables the Battle button,
    /// and leaving the screen then withdraws it (C2S_GUILD_CANCEL_CHALLENGE); a challenge that
    /// comes back with its opponent (taken) leaves the chat and frees the button.
    /// </summary>
    [Fact]
    public static void Challenge_OwnOpenOneGreysBattleUntilTaken() { Isolated.Run(typeof(GuildBossApplyTests), nameof(Challenge_OwnOpenOneGreysBattleUntilTaken_InOwnContext)); }

    public void Challenge_OwnOpenOneGreysBattleUntilTaken_InOwnContext()
    {
        GameObject screen = OpenOwnGuild();
        Transform battle = screen.transform.FindChild("Container/ChatGuildPage/TopBar/BattleButton");
        Push(Packet.PacketTypeS2C.S2C_GUILD_INTERACTIVE_INFO, new S2C_GuildInteractiveInfo { interactiveList = new List<GuildInteractiveInfo>
        {
            new GuildInteractiveInfo { rtype = 3, uid = 10001, username = "Ann", guildInfoIndex = 5 },
        } });
        Frames(() => Chat(screen).childCount == 1);
        Assert.NotNull(Chat(screen).GetChild(0).GetComponent<TemplateGuildChatVSItem>());
        Assert.True(battle.GetComponent<UISprite>().Gray);
        Assert.False(battle.GetComponent<UIButton>().enabled);

        Push(Packet.PacketTypeS2C.S2C_GUILD_INTERACTIVE_INFO, new S2C_GuildInteractiveInfo { interactiveList = new List<GuildInteractiveInfo>
        {
            new GuildInteractiveInfo { rtype = 3, uid = 10001, username = "Ann", guildInfoIndex = 5, oppUid = 10002, oppUsername = "Bob" },
        } });
        Frames(() => Chat(screen).childCount == 0);
        Assert.False(battle.GetComponent<UISprite>().Gray);
        Assert.True(battle.GetComponent<UIButton>().enabled);
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutGuild);
        Assert.False(m_peer.Has(Packet.PacketTypeC2S.C2S_GUILD_CANCEL_CHALLENGE));

        screen = OpenOwnGuild();
        Push(Packet.PacketTypeS2C.S2C_GUILD_INTERACTIVE_INFO, new S2C_GuildInteractiveInfo { interactiveList = new List<GuildInteractiveInfo>
        {
            new GuildInteractiveInfo { rtype = 3, uid = 10001, username = "Ann", guildInfoIndex = 6 },
        } });
        Frames(() => PlayerGuild().selfChallengeStatus.Value == 1);
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutGuild);
        Assert.NotNull(m_peer.Next(Packet.PacketTypeC2S.C2S_GUILD_CANCEL_CHALLENGE));
        NoErrors();
    }
}
