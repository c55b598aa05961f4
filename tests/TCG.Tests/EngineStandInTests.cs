using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using teltaRix;
using UnityEngine;
using Xunit;
using static Harness;

/// <summary>
/// What the client's screens need of the engine's and the UI library's stand-ins: the PvP matching
/// screen holds the battle scene back while its Cancel is in use, and a guild rune offer that the
/// player cannot take takes no touch.
/// </summary>
public class EngineStandInTests
{
    static readonly List<string> Errors = new List<string>();
    static bool s_ready;
    static Peer s_peer;

    static void Ready()
    {
        lock (Errors) Errors.Clear();
        if (s_ready) return;
        s_ready = true;
        KeepLog(Errors, LogType.Exception, LogType.Error);
        InGame();
        LoadTables();
        Globals.Instance.Reset();
        // Each scene's UI Root, and the matching scene's screen, as the player's scenes hold them.
        EngineLoop.SceneLoaded += scene =>
        {
            GameObject root = new GameObject("UI Root");
            root.AddComponent<UIRoot>();
            root.AddComponent<UIPanel>();
            Type screen = scene == "SceneLoad" ? typeof(LayoutPVPReady) : scene == "ScenePVELoad" ? typeof(LayoutPveLoadingUI) : null;
            if (screen == null) return;
            GameObject loading = new GameObject(screen.Name);
            loading.IsPlaceholder = true;
            loading.transform.SetParent(root.transform, false);
            loading.AddComponent(screen);
        };
        s_peer = new Peer();
        Push(Packet.PacketTypeS2C.S2C_LOGIN_CHAR_INFO, new S2C_LoginChar { uid = 10001, username = "Ann", lv = 10, gold = 200 });
        S2C_HeroFavorInfo favour = new S2C_HeroFavorInfo { bInit = 1 };
        favour.heroFavors_Add(new HeroFavor { heroId = 100, lv = 1 });
        Push(Packet.PacketTypeS2C.S2C_FAVOR_INFO, favour);
        Push(Packet.PacketTypeS2C.S2C_LOGIN_END, new LoginReturn { errCode = 0 });
        // No server was chosen on a login screen here, so the login's platform report fails.
        lock (Errors) Errors.Clear();
    }

    static void Push(Packet.PacketTypeS2C head, IProto message, int request = 0)
    {
        s_peer.Push(head, message, request);
        Frames(() => false, 20);
    }

    static void NoErrors()
    {
        lock (Errors) Assert.True(Errors.Count == 0, string.Join("\n", Errors));
    }

    /// <summary>
    /// A PvP match asked for from the PvP menu gets its battle room; the matching screen loads
    /// the battle scene and holds it back until the battle starts, so it stays, and its Cancel asks
    /// the battle server to stop.
    /// </summary>
    [Fact]
    public static void MatchingScreenHoldsTheBattleSceneBackAndCancelStopsTheMatch() { Isolated.Run(typeof(EngineStandInTests), nameof(MatchingScreenHoldsTheBattleSceneBackAndCancelStopsTheMatch_InOwnContext)); }

    public void MatchingScreenHoldsTheBattleSceneBackAndCancelStopsTheMatch_InOwnContext()
    {
        Ready();
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutPvPMenu);
        Frames(() => false, 5);
        LayoutPvPMenu menu = Singleton<UIManager>.Instance.FindUI<LayoutPvPMenu>();
        Click(MGUtility.GetObj(menu.gameObject, "MainWidget/BtnWidget/ChildPVP/ActiveBtn"), 3);
        TemplateGroupChooseWindow window = UnityEngine.Object.FindObjectOfType<TemplateGroupChooseWindow>();
        Click(window.transform.Find("MainWidget/CardGroup/DefaultGrid/TemplateDeckButton00").gameObject, 3);
        Click(MGUtility.GetObj(window.gameObject, "MainWidget/OKBtn"), 3);
        s_peer.Expect(Packet.PacketTypeC2S.C2S_START_PVP);

        // The battle server's side: the requests that reach it, by head.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        ConcurrentQueue<int> battle = new ConcurrentQueue<int>();
        new Thread(() =>
        {
            try
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    for (byte[] rest; (rest = ReadPacket(client.GetStream())) != null; ) battle.Enqueue(rest[0]);
                }
            }
            catch (Exception)
            {
                // The test ended first.
            }
        }) { IsBackground = true }.Start();
        Push(Packet.PacketTypeS2C.S2C_BATTLE_INFO, new S2C_BattleRoomInfo { roomId = "BATTLE_PVP", roomKey = "k", ip = "127.0.0.1", port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString() }, (int)Packet.PacketTypeC2S.C2S_START_PVP);
        Assert.True(Frames(() => battle.Contains((int)Packet.PacketTypeC2S.C2S_START_GAME)));
        listener.Stop();

        // No battle start yet: a second on, the matching screen still shows.
        Frames(() => false, 30);
        Assert.Equal("SceneLoad", Application.loadedLevelName);
        LayoutPVPReady matching = UnityEngine.Object.FindObjectOfType<LayoutPVPReady>();
        Assert.NotNull(matching);
        Click(MGUtility.GetObj(matching.gameObject, "BackBtn"));
        Assert.True(Frames(() => battle.Contains((int)Packet.PacketTypeC2S.C2S_STOP_PVP)));
        NoErrors();
    }

    /// <summary>
    /// The PvE loading screen plays its wait, loads the battle scene held back, fills its bar,
    /// plays itself out and then lets the battle scene show.
    /// </summary>
    [Fact]
    public static void PveLoadingScreenLetsTheBattleSceneShowOnceItHasPlayedOut() { Isolated.Run(typeof(EngineStandInTests), nameof(PveLoadingScreenLetsTheBattleSceneShowOnceItHasPlayedOut_InOwnContext)); }

    public void PveLoadingScreenLetsTheBattleSceneShowOnceItHasPlayedOut_InOwnContext()
    {
        Ready();
        Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_PVE_LOAD);
        Assert.True(Frames(() => Application.loadedLevelName == "ScenePVELoad", 5));
        Assert.True(Frames(() => Application.loadedLevelName == "SceneBattle", 200));
        NoErrors();
    }

    /// <summary>
    /// A guild member's rune offer asks for runes the player has none of: its Yes button is
    /// greyed and switched off, so a touch does not reach it.
    /// </summary>
    [Fact]
    public static void RuneOfferThePlayerCannotPayTakesNoTouch() { Isolated.Run(typeof(EngineStandInTests), nameof(RuneOfferThePlayerCannotPayTakesNoTouch_InOwnContext)); }

    public void RuneOfferThePlayerCannotPayTakesNoTouch_InOwnContext()
    {
        Ready();
        Push(Packet.PacketTypeS2C.S2C_BAG_INFO, new S2C_BagInfo { bInit = 1, itemList = new List<Item> { new Item { itemId = 710012, itemNum = 20 } } });
        Push(Packet.PacketTypeS2C.S2C_GUILD_INFO, new S2C_GuildInfo { guildId = 7, guildName = "Knights", lv = 1, members = new List<GuildMember> { new GuildMember { uid = 10001, username = "Ann", lv = 3 }, new GuildMember { uid = 10002, username = "Bob", lv = 3 } } });
        GameObject screen = Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutGuild, true);
        Singleton<TCG.DataInjector>.Instance.Inject(screen);
        Frames(() => false, 5);
        Push(Packet.PacketTypeS2C.S2C_CHANG_SOUL_INFO, new S2C_ChangeSoulInfo { changeSoulInfos = new List<ChangeSoulInfo>
        {
            new ChangeSoulInfo { uid = 10002, username = "Bob", fromKind = 710012, toKind = 710011, totalCount = 2, remainCount = 2 },
        } });
        Transform list = screen.transform.FindChild("Container/ChatGuildPage/ContentList");
        Assert.True(Frames(() => list.GetComponentInChildren<TemplateGuildChatOrderItem>() != null));
        GameObject yes = list.GetComponentInChildren<TemplateGuildChatOrderItem>().transform.FindChild("YesButton").gameObject;
        Assert.True(yes.GetComponent<UISprite>().Gray);
        Assert.False(yes.GetComponent<Collider>().enabled);
        NoErrors();
    }
}
