using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Harness;

/// <summary>
/// The PvP menu against the game server's stand-in (a child process on free loopback ports): a PvP chest's
/// cards in the pack-opening window, the ended season's popup, and the arena from its entry to the
/// hero and deck choices, its look at the deck, its start and its reward.
/// </summary>
public class PvpChestSeasonArenaTests
{
    static readonly List<string> Errors = new List<string>();
    static readonly List<string> Sent = new List<string>();
    static bool s_ready;
    static int s_port;

    internal static void Ready()
    {
        lock (Errors) Errors.Clear();
        if (s_ready) return;
        s_ready = true;
        KeepLog(Errors, LogType.Exception, LogType.Error);
        InGame();
        Singleton<NetManager>.Instance.Initialize();
        LoadTables();
        // Entering the login scene resets the player's data, as SceneManager does.
        Globals.Instance.Reset();
        // The pop-ups show in the main scene, over a screen other than the main menu.
        Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN);
        Frames(() => Singleton<SceneManager>.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN);
        InGame();
        // The main menu's opening has played (MainUI): the pop-ups may show.
        Globals.Instance.m_bIsPlayMainUIAniEnd = true;
        // As the main scene holds them: the baker of the hero cards and the panel of their texts.
        CardBaker();
        GameObject baker = new GameObject("Prerender");
        baker.AddComponent<Camera>();
        baker.AddComponent<Prerender>();
        new GameObject("Texts").AddComponent<UIPanel>();
        s_port = TestServer.FreePorts();
        TestServer.Start(s_port, line => { lock (Sent) Sent.Add(line); });
        NewPlayer();
    }

    /// <summary>A device login of a new player, whose state is the stand-in's new player's.</summary>
    static void NewPlayer()
    {
        Globals.Instance.m_userData.m_bIsLoginEnd = false;
        Assert.True(TestServer.LogIn(s_port, "pvp-" + Guid.NewGuid().ToString("N"), () => Globals.Instance.m_userData.m_bIsLoginEnd, 500));
        lock (Errors) Errors.Clear();
    }

    static bool Frames(Func<bool> until) { return Harness.Frames(until, 1000, 5); }

    internal static bool Requested(string text)
    {
        lock (Sent) return Sent.Exists(l => l.StartsWith("game " + text));
    }

    static T Find<T>() where T : Component { return UnityEngine.Object.FindObjectOfType<T>(); }

    internal static void NoErrors()
    {
        lock (Errors)
        {
            string all = string.Join("\n", Errors);
            Errors.Clear();
            Assert.True(all.Length == 0, all);
        }
    }

    [Fact]
    public static void ChestTakenInThePvpMenuShowsItsCardsInThePackWindow() { Isolated.Run(typeof(PvpChestSeasonArenaTests), nameof(ChestTakenInThePvpMenuShowsItsCardsInThePackWindow_InOwnContext)); }

    public void ChestTakenInThePvpMenuShowsItsCardsInThePackWindow_InOwnContext()
    {
        Ready();
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutPvPMenu);
        Assert.True(Frames(() => Find<LayoutPvPMenu>() != null));
        GameObject icon = MGUtility.GetObj(Find<LayoutPvPMenu>().gameObject, "MainWidget/TreasureWidget/Treasure1/Icon/RewardIcon");
        Click(icon);
        Assert.True(Frames(() => Find<TemplateCardBagOpen>() != null));
        // The three cards the player's state holds for the chest, one to open per click.
        Assert.Equal(new[] { 10005, 10006, 10007 }, Globals.Instance.m_cardbagreward.Select(r => r[0]).ToArray());
        Assert.Equal("3", Text(Find<TemplateCardBagOpen>().transform, "OpenWidget/ClickBox/Num"));
        NoErrors();
        UnityEngine.Object.DestroyImmediate(Find<TemplateCardBagOpen>().gameObject);
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutPvPMenu);
    }

    [Fact]
    public static void EndedSeasonsChestShowsItsRewardsThenThePopup() { Isolated.Run(typeof(PvpChestSeasonArenaTests), nameof(EndedSeasonsChestShowsItsRewardsThenThePopup_InOwnContext)); }

    public void EndedSeasonsChestShowsItsRewardsThenThePopup_InOwnContext()
    {
        Ready();
        // The player chose to skip the tutorial; the main menu queues the season popup (MainUI).
        Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.PLAYER_NEW_HAND_STATE, "0", true);
        Singleton<UIManager>.Instance.AddPopupWindowData2(UIDefine.POPUPWINDOW_TYPE.PVP_SEASON, false, true);
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutRankUI);
        // The season that ended at Bronze (stair 9), the best of the season, left its stair chest.
        Assert.True(Frames(() => Find<TemplatePVPTreasure>() != null));
        Assert.Equal(9, Globals.Instance.m_userData.oldStair);
        Assert.Equal(9, Globals.Instance.m_userData.m_seasonBestStair);
        Click(Find<TemplatePVPTreasure>().transform.Find("treasureBtn"));
        // The chest's reward, the card the player's state holds for it, in the rewards window.
        Assert.True(Frames(() => Requested("C2S_SEASON_REWARD") && Find<TemplatePVPTreasureRewards>() != null
            && Find<TemplatePVPTreasureRewards>().transform.Find("item/TemplatePVPRewardCard(Clone)") != null));
        Assert.True(Frames(() => Find<TemplatePVPTreasureRewards>().GetRewardBtn.activeSelf));
        Click(Find<TemplatePVPTreasureRewards>().GetRewardBtn);
        Assert.True(Frames(() => Find<TemplatePVPSeason>() != null));
        Assert.False(Globals.Instance.m_userData.hasPickableReward);
        NoErrors();
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutRankUI);
    }

    /// <summary>The arena opened and its entry paid, a hero and a group of cards chosen: the matching view.</summary>
    internal static LayoutArenaUI Draft()
    {
        NewPlayer();
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutArenaUI);
        Assert.True(Frames(() => Find<TemplateOtherWindow>() != null));
        Click(MGUtility.GetObj(Find<TemplateOtherWindow>().gameObject, "MainWidget/ArenaPayWidget/PayWidget/PayCoinBtn"));
        // Paid: the pay window gives way to the hero choice.
        Assert.True(Frames(() => Find<TemplateChoseArenaHero>() != null && Find<TemplateOtherWindow>() == null));
        LayoutArenaUI arena = Find<LayoutArenaUI>();
        Click(arena.transform.Find("TemplateChoseArenaHero/ChoseBtn"));
        // The two groups of cards offered, five each.
        Assert.True(Frames(() => arena.m_arenaType == ARENA_TYPE.CHOSE_CARD && arena.transform.Find("MainWidget/CardChoseGroupGrid").childCount == 2));
        Assert.Equal(new[] { 10003, 10004, 10005, 10006, 10007 }, Globals.Instance.m_arenaData.m_cardGroupID[1]);
        Click(arena.transform.Find("MainWidget/CardChoseGroupGrid/TemplateChoseCardGroup1/ChoseBtn"));
        Assert.True(Frames(() => arena.m_arenaType == ARENA_TYPE.MATCHING_BATTLE && arena.transform.Find("TemplateMatcingArena") != null));
        // The matching view has started (it finds the arena's animator when it starts).
        Harness.Frames(() => false, 5);
        return arena;
    }

    [Fact]
    public static void ArenaRewardTakenAtTheRunsEndShowsItAndEndsTheRun() { Isolated.Run(typeof(PvpChestSeasonArenaTests), nameof(ArenaRewardTakenAtTheRunsEndShowsItAndEndsTheRun_InOwnContext)); }

    public void ArenaRewardTakenAtTheRunsEndShowsItAndEndsTheRun_InOwnContext()
    {
        Ready();
        LayoutArenaUI arena = Draft();
        // The run over, the matching view's button takes its reward (kind 3): the reward shows, and the run ends.
        arena.ArenaStatus(3);
        Click(arena.transform.Find("TemplateMatcingArena/OKBtn"));
        Assert.True(Frames(() => arena.transform.Find("TemplateMatcingArena/TemplateArenaDrawUI") != null && Globals.Instance.m_arenaData.m_nStatus == -1));
        Assert.Equal(new[] { 10005, 2 }, Globals.Instance.m_arenaData.m_listReward.Select(r => r.m_nRewardId).ToArray());
        NoErrors();
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutArenaUI);
    }

    [Fact]
    public static void ArenaLookAtCardsShowsTheRunsDeck() { Isolated.Run(typeof(PvpChestSeasonArenaTests), nameof(ArenaLookAtCardsShowsTheRunsDeck_InOwnContext)); }

    public void ArenaLookAtCardsShowsTheRunsDeck_InOwnContext()
    {
        Ready();
        LayoutArenaUI arena = Draft();
        Assert.Equal(5, Globals.Instance.m_arenaData.m_listBaseCard.Count);
        Click(arena.transform.Find("MainWidget/LookCardBtn"));
        Assert.True(Frames(() => Find<TemplateCardGroupShow>() != null));
        Assert.Equal(5, TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.DeckDetailData>().cardList.Value.Count);
        // The deck is named after the hero offered in front, hero 101's ArenaHeroConfig row.
        Assert.Equal("Hero B", Text(Find<TemplateCardGroupShow>().transform, "LeftWidget/GroupName"));
        NoErrors();
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutArenaUI);
    }
}

/// <summary>The arena's start, in a context of its own: its battle room takes the client to the battle.</summary>
public class PvpArenaStartTests
{
    [Fact]
    public static void ArenaStartIsAnsweredWithTheArenasBattleRoom() { Isolated.Run(typeof(PvpArenaStartTests), nameof(ArenaStartIsAnsweredWithTheArenasBattleRoom_InOwnContext)); }

    public void ArenaStartIsAnsweredWithTheArenasBattleRoom_InOwnContext()
    {
        PvpChestSeasonArenaTests.Ready();
        LayoutArenaUI arena = PvpChestSeasonArenaTests.Draft();
        Click(arena.transform.Find("TemplateMatcingArena/OKBtn"));
        Assert.True(Harness.Frames(() => Globals.Instance.m_userData.m_strRoomType == "BATTLE_ARENA", 1000));
        Assert.True(PvpChestSeasonArenaTests.Requested("C2S_ARENA_INFO {\"type\":5"));
    }
}
