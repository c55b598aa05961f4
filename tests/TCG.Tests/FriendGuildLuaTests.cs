using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using teltaRix;
using UnityEngine;
using Xunit;
using static Harness;

/// <summary>
/// Friends and the guild: the screens open as the menus open them, the server's
/// messages come in on the game socket and reach their handlers through NetManager, and the
/// requests the screens send are read back from the socket. Lua scripts run through
/// GameDataManager and LuaBehavior.
/// </summary>
public class FriendGuildLuaTests : IDisposable
{
    static readonly object Gate = new object();
    static bool s_loaded;

    readonly Peer m_peer;
    readonly List<string> m_errors = new List<string>();

    public FriendGuildLuaTests()
    {
        Monitor.Enter(Gate);
        try
        {
            if (!s_loaded)
            {
                // The start scene's objects, then the config tables as start-up loads them.
                if (GameObject.Find("/UI Root") == null)
                {
                    new GameObject("UI Root").AddComponent<UIRoot>();
                }
                // The scene's UI Root carries the root panel that popups are placed against.
                if (GameObject.Find("/UI Root").GetComponent<UIPanel>() == null)
                {
                    GameObject.Find("/UI Root").AddComponent<UIPanel>();
                }
                Globals globals = Globals.Instance != null ? Globals.Instance : new GameObject("GlobalObject").AddComponent<Globals>();
                globals.enabled = false;
                Assert.True(LoadTables());
                // As Startup does: the sounds that clicks play.
                Singleton<SoundManager>.Instance.Initialize(globals.gameObject);
                s_loaded = true;
            }
            Application.logMessageReceived += OnLog;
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
        Application.logMessageReceived -= OnLog;
        m_logKeepers.ForEach(k => Application.logMessageReceived -= k);
        foreach (UIDefine.LAYOUT_TYPE layout in new[] { UIDefine.LAYOUT_TYPE.LayoutFriend, UIDefine.LAYOUT_TYPE.LayoutGuild, UIDefine.LAYOUT_TYPE.LayoutPvPMenu })
        {
            Singleton<UIManager>.Instance.DestroyUI(layout);
        }
        List<GameObject> popups = new List<GameObject>();
        foreach (Transform t in GameObject.Find("/UI Root").transform)
        {
            if (t.name.StartsWith("Template")) popups.Add(t.gameObject);
        }
        popups.ForEach(UnityEngine.Object.DestroyImmediate);
        EngineLoop.RunFrame();
        m_peer.Dispose();
        NetSender.Instance.Reset();
        Monitor.Exit(Gate);
    }

    void OnLog(string text, string stack, LogType type)
    {
        if (type == LogType.Exception || type == LogType.Error || type == LogType.Assert)
        {
            lock (m_errors) m_errors.Add(type + ": " + text + "\n" + stack);
        }
    }

    /// <summary>
    /// Runs frames (each handing on what the socket read) until the condition holds.
    /// </summary>
    static void Frames(Func<bool> until, int atLeast = 0) { Harness.Frames(until, 300, atLeast, NetManager.Instance.Update); }

    void Push(Packet.PacketTypeS2C head, IProto message, int request = 0) { m_peer.Push(head, message, request); }

    void Confirm(Packet.PacketTypeC2S request, int errorCode = 0) { m_peer.Confirm(request, errorCode); }

    byte[] Read(out Packet.PacketTypeC2S head) { return m_peer.Read(out head); }

    /// <summary>The next request of this head, skipping others the screens send on the way.</summary>
    byte[] ReadHead(Packet.PacketTypeC2S wanted) { return m_peer.Expect(wanted); }

    void NoErrors()
    {
        Assert.True(m_errors.Count == 0, string.Join("\n", m_errors));
    }

    /// <summary>True if the client sent no request of this head (others it sends on the way are passed over).</summary>
    bool NothingSent(Packet.PacketTypeC2S unwanted) { return !m_peer.Sent().Contains(unwanted); }

    static List<Transform> Rows(GameObject screen, string grid)
    {
        return screen.transform.FindChild(grid).GetComponent<UIGrid>().GetChildList();
    }

    // ---- friends ----

    static S2C_FriendInfo TwoFriendsOneRequest()
    {
        return new S2C_FriendInfo
        {
            bInit = 1,
            friends = new List<Friend> { new Friend { uid = 10002, username = "Bob", lv = 2, status = -1 }, new Friend { uid = 10003, username = "Cid", lv = 4, status = 1 } },
            applyList = new List<Apply> { new Apply { uid = 10004, username = "Dee" } },
        };
    }

    /// <summary>
    /// The friend screen shows the two friends and the request; finding a friend by name asks the
    /// server with C2S_FRIEND_INFO (type 1); accepting the request makes Dee a friend once the
    /// server says so.
    /// </summary>
    [Fact]
    public static void FriendScreen_ListsFriendsFindsOneAndAcceptsARequest() { Isolated.Run(typeof(FriendGuildLuaTests), nameof(FriendScreen_ListsFriendsFindsOneAndAcceptsARequest_InOwnContext)); }

    public void FriendScreen_ListsFriendsFindsOneAndAcceptsARequest_InOwnContext()
    {
        Push(Packet.PacketTypeS2C.S2C_FRIEND_INFO, TwoFriendsOneRequest());
        Frames(() => Globals.Instance.m_socialMgr.m_CurrentFriend.Count == 2);

        GameObject screen = Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutFriend);
        Frames(() => false, 5);
        NoErrors();
        List<Transform> friends = Rows(screen, "MainWidget/FriendScrollView/FriendTable/FriendInfoGrid");
        Assert.Equal(new[] { "Cid", "Bob" }, friends.ConvertAll(r => Text(r, "PlayerName")));
        Assert.Equal("2", Text(screen.transform, "MainWidget/PlayerInfoWidget/FriendNow"));
        List<Transform> pending = Rows(screen, "MainWidget/FriendScrollView/FriendTable/WaitForBeGrid");
        Assert.Equal(new[] { "Dee" }, pending.ConvertAll(r => Text(r, "PlayerName")));

        Click(screen.transform.FindChild("MainWidget/PlusFriendBtn"));
        Frames(() => false, 3);
        Transform find = screen.transform.FindChild("TemplateFindFriendUI(Clone)");
        find.FindChild("MainWidget/NameInput").GetComponent<UIInput>().value = "Eve";
        Click(find.FindChild("MainWidget/FineBtn"));
        NoErrors();
        C2S_FriendInfo add = new C2S_FriendInfo(ReadHead(Packet.PacketTypeC2S.C2S_FRIEND_INFO));
        Assert.Equal(1, add.type);
        Assert.Equal("Eve", add.username);
        Confirm(Packet.PacketTypeC2S.C2S_FRIEND_INFO);
        Frames(() => UnderRoot("TemplateFriendOtherUI") != null);
        Assert.NotNull(UnderRoot("TemplateFriendOtherUI"));

        Click(pending[0].FindChild("YesBtn"));
        C2S_FriendInfo answer = new C2S_FriendInfo(ReadHead(Packet.PacketTypeC2S.C2S_FRIEND_INFO));
        Assert.Equal(2, answer.type);
        Assert.Equal(10004, answer.uid);
        Assert.Equal(1, answer.agree);
        Push(Packet.PacketTypeS2C.S2C_FRIEND_INFO, new S2C_FriendInfo { friends = new List<Friend> { new Friend { uid = 10004, username = "Dee", lv = 1, status = 1 } } }, (int)Packet.PacketTypeC2S.C2S_FRIEND_INFO);
        Frames(() => Rows(screen, "MainWidget/FriendScrollView/FriendTable/FriendInfoGrid").Count == 3);
        Assert.Empty(Rows(screen, "MainWidget/FriendScrollView/FriendTable/WaitForBeGrid"));
        Assert.Equal("3", Text(screen.transform, "MainWidget/PlayerInfoWidget/FriendNow"));
        NoErrors();
    }

    // ---- the guild ----

    static GameObject OpenGuild()
    {
        // As the main menu's guild button opens it: the layout, then its data modules injected.
        GameObject screen = Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutGuild, true);
        Singleton<TCG.DataInjector>.Instance.Inject(screen);
        Frames(() => false, 5);
        return screen;
    }

    static GuildMember Member(int uid, string name, int power)
    {
        return new GuildMember { uid = uid, username = name, power = power, lv = 3 };
    }

    /// <summary>
    /// Without a guild the create page shows; creating with no name sends nothing, creating
    /// "Knights" sends C2S_GUILD_CREATE, and the server's guild (two members) turns the screen to
    /// the guild's page, which asks for the guild's details; a chat line goes out with
    /// C2S_GUILD_CHAT and the guild's two chat lines come back into the chat list.
    /// </summary>
    [Fact]
    public static void Guild_CreatesAGuildAndChats() { Isolated.Run(typeof(FriendGuildLuaTests), nameof(Guild_CreatesAGuildAndChats_InOwnContext)); }

    public void Guild_CreatesAGuildAndChats_InOwnContext()
    {
        Push(Packet.PacketTypeS2C.S2C_LOGIN_CHAR_INFO, new S2C_LoginChar { uid = 10001, username = "Ann", lv = 3, rmb = 500 });
        Push(Packet.PacketTypeS2C.S2C_GUILD_INFO, new S2C_GuildInfo { guildId = 0 });
        Frames(() => Globals.Instance.m_userData.m_nRmb == 500, 3);

        GameObject screen = OpenGuild();
        NoErrors();
        Assert.True(screen.transform.FindChild("Container/CreateGuildTab").gameObject.activeSelf);
        Assert.False(screen.transform.FindChild("Container/ChatGuildTab").gameObject.activeSelf);

        Click(screen.transform.FindChild("Container/CreateGuildPage/CreateButton"));
        Assert.True(NothingSent(Packet.PacketTypeC2S.C2S_GUILD_CREATE));
        // The confirm shows on the manager's next update, as the game's frame runs it.
        Singleton<UIManager>.Instance.Update();
        Frames(() => false, 2);
        Transform confirm = UnderRoot("TemplateConfirmUI");
        Assert.Equal("Give the guild a name.", Text(confirm, "MainWidget/Grid/Content"));
        Click(confirm.FindChild("MainWidget/OKBtn"));

        UIInput name = screen.transform.FindChild("Container/CreateGuildPage/CreateWidget/NameInput").GetComponent<UIInput>();
        name.value = "Knights";
        Click(screen.transform.FindChild("Container/CreateGuildPage/CreateButton"));
        Packet.PacketTypeC2S head;
        C2S_GuildCreateInfo create = new C2S_GuildCreateInfo(Read(out head));
        Assert.Equal(Packet.PacketTypeC2S.C2S_GUILD_CREATE, head);
        Assert.Equal("Knights", create.name);

        Push(Packet.PacketTypeS2C.S2C_GUILD_INFO, new S2C_GuildInfo { guildId = 7, guildName = "Knights", lv = 1, guildImage = 2, members = new List<GuildMember> { Member(10001, "Ann", 3), Member(10002, "Bob", 1) } }, (int)head);
        Confirm(head);
        Frames(() => screen.transform.FindChild("Container/ChatGuildTab").gameObject.activeSelf);
        Assert.False(screen.transform.FindChild("Container/CreateGuildTab").gameObject.activeSelf);
        Assert.Equal("Knights", Text(screen.transform, "Container/ChatGuildPage/TopBar/GuildIcon/NameText"));
        Assert.Equal("2/20", Text(screen.transform, "Container/ChatGuildPage/TopBar/TotalText"));
        Assert.Equal(2, TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerGuildModule>().guildIconId.Value);
        Assert.Equal(7, new C2S_GuildInfo(ReadHead(Packet.PacketTypeC2S.C2S_GUILD_WATCH)).id);

        UIInput chat = screen.transform.FindChild("Container/ChatGuildPage/HiddenInput").GetComponent<UIInput>();
        chat.value = "Hello, guild";
        chat.Submit();
        Assert.Equal("Hello, guild", new C2S_GuildChatInfo(ReadHead(Packet.PacketTypeC2S.C2S_GUILD_CHAT)).chat);
        Push(Packet.PacketTypeS2C.S2C_GUILD_INTERACTIVE_INFO, new S2C_GuildInteractiveInfo { interactiveList = new List<GuildInteractiveInfo>
        {
            new GuildInteractiveInfo { rtype = 1, uid = 10002, username = "Bob", chat = "Welcome", guildInfoIndex = 1 },
            new GuildInteractiveInfo { rtype = 1, uid = 10001, username = "Ann", chat = "Hello, guild", guildInfoIndex = 2 },
        } });
        Transform list = screen.transform.FindChild("Container/ChatGuildPage/ContentList");
        Frames(() => list.childCount == 2);
        Assert.Equal(new[] { "TemplateGuildChatOthersWordItem", "TemplateGuildChatMyWordItem" }, new[] { list.GetChild(0), list.GetChild(1) }.Select(t => t.GetComponent<TemplateBase>().GetType().Name));
        NoErrors();
    }

    /// <summary>
    /// Searching by name sends C2S_GUILD_SEARCH; the server's two guilds fill the result list;
    /// viewing one asks for it (C2S_GUILD_WATCH) and opens its details once the server has
    /// answered, and joining sends C2S_GUILD_JOIN with its id.
    /// </summary>
    [Fact]
    public static void Guild_SearchesViewsAndJoinsAGuild() { Isolated.Run(typeof(FriendGuildLuaTests), nameof(Guild_SearchesViewsAndJoinsAGuild_InOwnContext)); }

    public void Guild_SearchesViewsAndJoinsAGuild_InOwnContext()
    {
        Push(Packet.PacketTypeS2C.S2C_GUILD_INFO, new S2C_GuildInfo { guildId = 0 });
        Frames(() => TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerGuildModule>().guildId.Value == 0, 3);
        GameObject screen = OpenGuild();
        NoErrors();

        screen.transform.FindChild("Container/QueryGuildPage/TopBar/GuildName/InputField").GetComponent<UIInput>().value = "Kn";
        Click(screen.transform.FindChild("Container/QueryGuildPage/TopBar/QueryButton"));
        Packet.PacketTypeC2S head;
        C2S_GuildInfo search = new C2S_GuildInfo(Read(out head));
        Assert.Equal(Packet.PacketTypeC2S.C2S_GUILD_SEARCH, head);
        Assert.Equal("Kn", search.name);
        Push(Packet.PacketTypeS2C.S2C_SEARCH_GUILD_INFO, new S2C_SearchGuildInfo { guildList = new List<Guild>
        {
            new Guild { guildId = 7, guildName = "Knights", lv = 1, memberCount = 2, totalLv = 1 },
            new Guild { guildId = 8, guildName = "Knaves", lv = 2, memberCount = 5, totalLv = 2 },
        } }, (int)head);
        Confirm(head);
        // One row a guild, named by its place in the list.
        Transform list = screen.transform.FindChild("Container/QueryGuildPage/ContentList");
        Frames(() => TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.GuildSearchModule>().guilds.Value != null, 3);
        List<Transform> rows = new List<Transform> { list.FindChild("0"), list.FindChild("1") };
        Assert.Equal(new[] { "Knights", "Knaves" }, rows.ConvertAll(r => Text(r, "NameText")));
        Assert.Equal(new[] { "2/20", "5/30" }, rows.ConvertAll(r => Text(r, "NumText")));

        Click(rows[1].FindChild("ViewButton"));
        Assert.Equal(8, new C2S_GuildInfo(ReadHead(Packet.PacketTypeC2S.C2S_GUILD_WATCH)).id);
        Push(Packet.PacketTypeS2C.S2C_WATCH_GUILD_INFO, new S2C_WatchGuildInfo { guildId = 8, guildName = "Knaves", lv = 2, notice = "All welcome", members = new List<GuildMember> { Member(10005, "Fay", 3) } }, (int)Packet.PacketTypeC2S.C2S_GUILD_WATCH);
        Frames(() => TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.GuildDetailModule>().guildId.Value == 8);
        Assert.Equal("Knaves", TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.GuildDetailModule>().guildName.Value);
        Confirm(Packet.PacketTypeC2S.C2S_GUILD_WATCH);
        Transform detail = null;
        Frames(() => (detail = screen.GetComponentsInChildren<TemplateGuildDetail>().Select(d => d.transform).FirstOrDefault()) != null);
        Frames(() => false, 2);
        NoErrors();
        Assert.Equal("Knaves", TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.GuildDetailModule>().guildName.Value);

        Click(detail.FindChild("Container/ConntentWidget/Top/JoinButton"));
        NoErrors();
        Assert.Equal(8, new C2S_GuildInfo(ReadHead(Packet.PacketTypeC2S.C2S_GUILD_JOIN)).id);
        NoErrors();
    }

    /// <summary>
    /// A join request in the guild chat does not swallow the members' later words.
    /// </summary>
    [Fact]
    public static void Guild_ChatAfterAJoinRequestIsShown() { Isolated.Run(typeof(FriendGuildLuaTests), nameof(Guild_ChatAfterAJoinRequestIsShown_InOwnContext)); }

    public void Guild_ChatAfterAJoinRequestIsShown_InOwnContext()
    {
        TCG.PlayerGuildModule guild = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerGuildModule>();
        guild.QuitGuild();
        Push(Packet.PacketTypeS2C.S2C_GUILD_INFO, new S2C_GuildInfo { guildId = 7, guildName = "Knights", lv = 1, members = new List<GuildMember> { Member(10001, "Ann", 3), Member(10002, "Bob", 1) } });
        Frames(() => guild.guildId.Value == 7, 3);
        OpenGuild();
        Push(Packet.PacketTypeS2C.S2C_GUILD_INTERACTIVE_INFO, new S2C_GuildInteractiveInfo { interactiveList = new List<GuildInteractiveInfo>
        {
            new GuildInteractiveInfo { rtype = 1, uid = 10002, username = "Bob", chat = "Welcome", guildInfoIndex = 1 },
            new GuildInteractiveInfo { rtype = 5, uid = 10003, username = "Cid", guildInfoIndex = 2 },
        } });
        Push(Packet.PacketTypeS2C.S2C_GUILD_INTERACTIVE_INFO, new S2C_GuildInteractiveInfo { interactiveList = new List<GuildInteractiveInfo>
        {
            new GuildInteractiveInfo { rtype = 1, uid = 10002, username = "Bob", chat = "Anyone here?", guildInfoIndex = 3 },
        } });
        Frames(() => guild.chatList.Value?.Count == 3);
        Assert.Equal(new[] { 1, 5, 1 }, guild.chatList.Value.Select(c => ((TCG.GuildInteractiveData)c).rtype.Value));
        guild.QuitGuild();
    }

    /// <summary>
    /// The guild's details list the members; a member's row asks the server to watch that player
    /// (C2S_WATCH_FRIEND) and, once answered, opens the player's card with what the server sent.
    /// </summary>
    [Fact]
    public static void Guild_MemberRowShowsTheWatchedPlayer() { Isolated.Run(typeof(FriendGuildLuaTests), nameof(Guild_MemberRowShowsTheWatchedPlayer_InOwnContext)); }

    public void Guild_MemberRowShowsTheWatchedPlayer_InOwnContext()
    {
        Push(Packet.PacketTypeS2C.S2C_GUILD_INFO, new S2C_GuildInfo { guildId = 7, guildName = "Knights", lv = 1, members = new List<GuildMember> { Member(10001, "Ann", 3), Member(10002, "Bob", 1) } });
        Frames(() => TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerGuildModule>().guildId.Value == 7, 3);
        GameObject screen = OpenGuild();
        Click(screen.transform.FindChild("Container/ChatGuildPage/TopBar/DetailButton"));
        Transform rows = null;
        Frames(() => (rows = screen.GetComponentsInChildren<TemplateGuildDetail>().Select(d => d.transform.FindChild("Container/ConntentWidget/Content/ScrollList")).FirstOrDefault()) != null && rows.childCount == 2);
        Click(rows.FindChild("1"));
        Assert.Equal(10002, new C2S_CommonIdInfo(ReadHead(Packet.PacketTypeC2S.C2S_WATCH_FRIEND)).id);
        Push(Packet.PacketTypeS2C.S2C_WATCH_FRIEND, new S2C_WatchInfo { lv = 1, guildName = "Knights" }, (int)Packet.PacketTypeC2S.C2S_WATCH_FRIEND);
        Confirm(Packet.PacketTypeC2S.C2S_WATCH_FRIEND);
        Frames(() => UnderRoot("TemplateFriendViewUI") != null);
        Frames(() => false, 2);
        NoErrors();
        Assert.Equal("Bob", Text(UnderRoot("TemplateFriendViewUI"), "MainWidget/PlayerName"));
        Assert.EndsWith("Knights", Text(UnderRoot("TemplateFriendViewUI"), "MainWidget/GroupName"));
    }

    /// <summary>
    /// The rune trade: confirming with no runes picked shows error 1077 and sends nothing; picking
    /// a rune to give and one to get sends C2S_GUILD_START_CHANGE_SOUL with the multiple the
    /// player's runes allow; a member's offer (S2C_CHANG_SOUL_INFO) joins the guild chat, and
    /// taking it sends C2S_GUILD_CHANGE_SOUL with the member's uid.
    /// </summary>
    [Fact]
    public static void Guild_TradesRunes() { Isolated.Run(typeof(FriendGuildLuaTests), nameof(Guild_TradesRunes_InOwnContext)); }

    public void Guild_TradesRunes_InOwnContext()
    {
        Push(Packet.PacketTypeS2C.S2C_LOGIN_CHAR_INFO, new S2C_LoginChar { uid = 10001, username = "Ann", lv = 3 });
        Push(Packet.PacketTypeS2C.S2C_BAG_INFO, new S2C_BagInfo { bInit = 1, itemList = new List<Item> { new Item { itemId = 710011, itemNum = 20 }, new Item { itemId = 710012, itemNum = 20 } } });
        Push(Packet.PacketTypeS2C.S2C_GUILD_INFO, new S2C_GuildInfo { guildId = 7, guildName = "Knights", lv = 1, members = new List<GuildMember> { Member(10001, "Ann", 3), Member(10002, "Bob", 1) } });
        Frames(() => TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerGuildModule>().guildId.Value == 7, 3);
        GameObject screen = OpenGuild();
        Click(screen.transform.FindChild("Container/ChatGuildPage/TradeButton"));
        Transform trade = null;
        Frames(() => (trade = screen.GetComponentsInChildren<TemplateGuildTrade>().Select(t => t.transform).FirstOrDefault()) != null, 2);
        Assert.Equal("20", Text(trade, "Container/SellWidget/List/710011/Num"));

        Click(trade.FindChild("Container/ConfirmButton"));
        Singleton<UIManager>.Instance.Update();
        Frames(() => UnderRoot("TemplateConfirmUI") != null);
        Assert.Equal("Pick a rune to give and a rune to get.", Text(UnderRoot("TemplateConfirmUI"), "MainWidget/Grid/Content"));
        Assert.True(NothingSent(Packet.PacketTypeC2S.C2S_GUILD_START_CHANGE_SOUL));
        Click(UnderRoot("TemplateConfirmUI").FindChild("MainWidget/OKBtn"));

        Click(trade.FindChild("Container/SellWidget/List/710011"));
        Click(trade.FindChild("Container/ObtainWidget/List/710012"));
        Click(trade.FindChild("Container/ConfirmButton"));
        C2S_GuildChangeSoul start = new C2S_GuildChangeSoul(ReadHead(Packet.PacketTypeC2S.C2S_GUILD_START_CHANGE_SOUL));
        Assert.Equal(new[] { 710011, 710012, 2 }, new[] { start.fromKind, start.toKind, start.count });

        Push(Packet.PacketTypeS2C.S2C_CHANG_SOUL_INFO, new S2C_ChangeSoulInfo { changeSoulInfos = new List<ChangeSoulInfo>
        {
            new ChangeSoulInfo { uid = 10002, username = "Bob", fromKind = 710012, toKind = 710011, totalCount = 2, remainCount = 2 },
        } });
        Transform list = screen.transform.FindChild("Container/ChatGuildPage/ContentList");
        Frames(() => list.GetComponentInChildren<TemplateGuildChatOrderItem>() != null, 2);
        Transform offer = list.GetComponentInChildren<TemplateGuildChatOrderItem>().transform;
        Assert.Equal("0/20", Text(offer, "OwnProgressBar/Text"));
        Click(offer.FindChild("YesButton"));
        Assert.Equal(10002, new C2S_CommonIdInfo(ReadHead(Packet.PacketTypeC2S.C2S_GUILD_CHANGE_SOUL)).id);
        NoErrors();
    }

    // ---- Lua scripts ----

    /// <summary>
    /// Writes a script where the game loads its Lua files (LuaScript/ of the resources), runs the
    /// body, and takes the script away again.
    /// </summary>
    static void WithScript(string lua, Action<string> body)
    {
        string name = "test_" + Guid.NewGuid().ToString("N");
        string file = System.IO.Path.Combine(Resources.RootPath, "LuaScript", name + ".lua");
        System.IO.File.WriteAllText(file, lua);
        try
        {
            body(name);
        }
        finally
        {
            System.IO.File.Delete(file);
        }
    }

    List<string> Logs()
    {
        List<string> logs = new List<string>();
        Application.LogCallback keep = (text, stack, type) => { lock (logs) logs.Add(text); };
        Application.logMessageReceived += keep;
        m_logKeepers.Add(keep);
        return logs;
    }

    readonly List<Application.LogCallback> m_logKeepers = new List<Application.LogCallback>();

    /// <summary>
    /// A LuaBehavior whose script is named after AddComponent loads it at Start through
    /// GameDataManager (the Lua system starts with initialize.lua on first use): setGameObject
    /// hands it the object, start and update run each frame and call back into the object's
    /// members (its name, SetActive), and SetActive(false) brings the script's onDisable.
    /// </summary>
    [Fact]
    public static void LuaBehavior_RunsItsScriptAgainstItsGameObject() { Isolated.Run(typeof(FriendGuildLuaTests), nameof(LuaBehavior_RunsItsScriptAgainstItsGameObject_InOwnContext)); }

    public void LuaBehavior_RunsItsScriptAgainstItsGameObject_InOwnContext()
    {
        string lua =
            "return function()\n" +
            "  local self = { frames = 0 }\n" +
            "  function self.setGameObject(go) self.go = go end\n" +
            "  function self.start() self.go.name = 'started by lua' end\n" +
            "  function self.update()\n" +
            "    self.frames = self.frames + 1\n" +
            "    if self.frames == 3 then self.go:SetActive(false) end\n" +
            "  end\n" +
            "  function self.onDisable() self.go.name = 'disabled after ' .. self.frames end\n" +
            "  return self\n" +
            "end\n";
        WithScript(lua, script =>
        {
            GameObject host = new GameObject("LuaHost");
            LuaBehavior behavior = host.AddComponent<LuaBehavior>();
            behavior.SetLuaScriptPathName(script);
            EngineLoop.RunFrame();
            Assert.Equal("started by lua", host.name);
            Assert.NotNull(LuaScriptMgr.Instance);
            for (int i = 0; i < 5 && host.activeSelf; i++)
            {
                EngineLoop.RunFrame();
            }
            Assert.False(host.activeSelf);
            Assert.Equal("disabled after 3", host.name);
            UnityEngine.Object.DestroyImmediate(host);
        });
        NoErrors();
    }

    /// <summary>
    /// A script with a syntax error: GameDataManager reports that it failed to require it and
    /// hands back nothing, and the behaviour reports the script as invalid; a second, good script
    /// still runs on the same Lua state.
    /// </summary>
    [Fact]
    public static void Lua_ScriptWithASyntaxErrorIsReportedAndTheNextOneStillRuns() { Isolated.Run(typeof(FriendGuildLuaTests), nameof(Lua_ScriptWithASyntaxErrorIsReportedAndTheNextOneStillRuns_InOwnContext)); }

    public void Lua_ScriptWithASyntaxErrorIsReportedAndTheNextOneStillRuns_InOwnContext()
    {
        List<string> logs = Logs();
        WithScript("return function( end", script =>
        {
            Assert.Null(Singleton<GameDataManager>.Instance.RequireLua(script));
            Assert.Contains(logs, l => l.StartsWith("Fail to require lua : " + script));

            GameObject host = new GameObject("LuaHost");
            host.AddComponent<LuaBehavior>().SetLuaScriptPathName(script);
            EngineLoop.RunFrame();
            Assert.Contains(logs, l => l == "Invalid lua behavior #1 : " + script);
            UnityEngine.Object.DestroyImmediate(host);
        });
        m_errors.Clear();
        WithScript("return 6 * 7", script => Assert.Equal(42L, Convert.ToInt64(Singleton<GameDataManager>.Instance.RequireLua(script))));
        NoErrors();
    }
}
