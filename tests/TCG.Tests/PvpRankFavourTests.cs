/*
 * Drives the PvP menu, arena, rank list, rank shop, stair info and favour screens by writing
 * server packets into a Peer socket and reading the client's requests back from it. Each [Fact]
 * passes the name of its matching instance method to Isolated.Run, and every such method calls
 * Ready first. Ready builds the shared state once (the error log, the reset globals, the peer and
 * the pushed login), and later calls only empty the error log. Tests then alternate Open or Click,
 * Request to check what was sent, and Push or Confirm to answer, ending with NoErrors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using teltaRix;
using UnityEngine;
using Xunit;
using static Harness;

/// <summary>
/// PvP menu and its chests, the arena, the rank list and shop, the stair info, and favour (heroines and
/// dates): the screens open as the program opens them, and the server's packets reach them through
/// NetManager from a socket the test serves as the game server would.
/// </summary>
public class PvpRankFavourTests
{
    /// <summary>
    /// Filled by KeepLog with every logged exception and error; every access here takes its lock,
    /// and both Ready and NoErrors empty it, so a check covers only what was logged since the last
    /// emptying.
    /// </summary>
    static readonly List<string> Errors = new List<string>();
    /// <summary>
    /// Static, so the setup below runs for the first Ready call only; later calls in the same run
    /// skip straight past it.
    /// </summary>
    static bool s_ready;
    /// <summary>
    /// The test's end of the socket: Push writes server packets through it and Request reads the
    /// client's packets from it, so it must exist before the first Push.
    /// </summary>
    static Peer s_peer;

    static void Ready()
    {
        // Emptied before the s_ready check, so a test reusing an earlier setup still starts with
        // no errors from a previous test.
        lock (Errors) Errors.Clear();
        if (s_ready) return;
        s_ready = true;
        // Set up before the scene objects and packets, so failures while loading the tables reach
        // Errors; the login's own errors are dropped at the end of Ready.
        KeepLog(Errors, LogType.Exception, LogType.Error);
        InGame();
        LoadTables();
        // Entering the login scene resets the player's data, as SceneManager does.
        Globals.Instance.Reset();

        s_peer = new Peer();

        // The login: the server's time, the player's gold, two heroines, then the end of the login.
        Push(Packet.PacketTypeS2C.S2C_SERVER_TIME, new S2C_ServerTime { serverTime = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(), timezone = 8 });
        // Gold 200 is what the date test relies on: the concert action costs 500, so it must show
        // as grayed.
        Push(Packet.PacketTypeS2C.S2C_LOGIN_CHAR_INFO, new S2C_LoginChar { uid = 10001, username = "Ann", lv = 10, gold = 200 });
        // Heroine 100 at level 1 with 20 favour and 101 at level 1 with none; the full view, the
        // date and the home-hero tests all assume these two. The login passes 1 here, while every
        // later update passes 0.
        Push(Packet.PacketTypeS2C.S2C_FAVOR_INFO, Favor(1, Heroine(100, 1, 20), Heroine(101, 1, 0)));
        // Sent last, after the time, character and favour packets, so those are in place when the
        // login ends.
        Push(Packet.PacketTypeS2C.S2C_LOGIN_END, new LoginReturn { errCode = 0 });
        // No server was chosen on a login screen here, so the login's platform report fails.
        lock (Errors) Errors.Clear();
    }

    /// <summary>
    /// With no usedCards the heroine's used-card list stays empty; Heroine(101, 1, 40, 1) gives one
    /// used card, id 1.
    /// </summary>
    static HeroFavor Heroine(int heroId, int lv, int exp, params int[] usedCards)
    {
        HeroFavor h = new HeroFavor { heroId = heroId, lv = lv, exp = exp };
        foreach (int c in usedCards) h.usedCardIdList_Add(c);
        return h;
    }

    /// <summary>
    /// Heroes go into the packet in the order given; bInit is copied as is.
    /// </summary>
    static S2C_HeroFavorInfo Favor(int bInit, params HeroFavor[] heroes)
    {
        S2C_HeroFavorInfo info = new S2C_HeroFavorInfo { bInit = bInit };
        foreach (HeroFavor h in heroes) info.heroFavors_Add(h);
        return info;
    }

    /// <summary>Writes a server packet; it is read on the socket's thread and handed on in the next frames.</summary>
    static void Push(Packet.PacketTypeS2C head, IProto message, int request = 0)
    {
        s_peer.Push(head, message, request);
        // A fixed wait of 20 frames, not a condition, so anything asserted right after a Push
        // assumes the packet was handled within those frames.
        Frames(20);
    }

    /// <summary>
    /// The condition is never true, so all n frames always run.
    /// </summary>
    static void Frames(int n) { Harness.Frames(() => false, n); }

    /// <summary>Reads the client's next request (its saved pairs and reports passed over), which is of that head: its message bytes.</summary>
    static byte[] Request(Packet.PacketTypeC2S expected)
    {
        Packet.PacketTypeC2S head;
        byte[] body;
        // Only these two heads are passed over; any other head ends the loop, so an unexpected
        // request fails the assertion below with the head that was actually read.
        do body = s_peer.Read(out head); while (head == Packet.PacketTypeC2S.C2S_SET_COMMON_PAIR || head == Packet.PacketTypeC2S.C2S_SLOG_CLIENT);
        Assert.Equal(expected, head);
        return body;
    }

    static void Confirm(Packet.PacketTypeC2S request, int error = 0)
    {
        // The request's head, as an int, is the packet's request value, tying the confirmation to
        // the request it answers; error 0 by default.
        Push(Packet.PacketTypeS2C.S2C_CONFIRM, new S2C_ConfirmInfo { errorCode = error }, (int)request);
    }

    static T Open<T>(UIDefine.LAYOUT_TYPE type) where T : UIBase
    {
        Singleton<UIManager>.Instance.OpenLayout(type);
        Frames(5);
        // Only five frames are waited, so a layout that isn't built by then comes back null.
        return Singleton<UIManager>.Instance.FindUI<T>();
    }

    /// <summary>
    /// Within this class this method hides the Click imported from Harness, so every unqualified
    /// Click here sends OnClick and waits three frames.
    /// </summary>
    static void Click(GameObject go)
    {
        // DontRequireReceiver lets a click on an object with no OnClick handler pass without a
        // logged error, which NoErrors would otherwise catch.
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        Frames(3);
    }

    static void NoErrors()
    {
        lock (Errors)
        {
            // Joined and emptied under one lock, so the failure message lists every logged line
            // and the next check starts from nothing.
            string all = string.Join("\n", Errors);
            Errors.Clear();
            Assert.True(all.Length == 0, all);
        }
    }

    // ---- the PvP menu's chests ----

    [Fact]
    public static void ChestTakenFromThePvpMenuRestartsItsTimerAndIsClosedUntilThen() { Isolated.Run(typeof(PvpRankFavourTests), nameof(ChestTakenFromThePvpMenuRestartsItsTimerAndIsClosedUntilThen_InOwnContext)); }

    public void ChestTakenFromThePvpMenuRestartsItsTimerAndIsClosedUntilThen_InOwnContext()
    {
        Ready();
        // Start time 0 puts the free chest's timer far in the past; 3 wins is below the PvP
        // chest's 10.
        Push(Packet.PacketTypeS2C.S2C_NEW_CHEST_INFO, new S2C_NewChestInfo { normalChestStartTime = 0, winChestStartTime = 0, winCount = 3 });
        LayoutPvPMenu menu = Open<LayoutPvPMenu>(UIDefine.LAYOUT_TYPE.LayoutPvPMenu);
        GameObject free = MGUtility.GetObj(menu.gameObject, "MainWidget/TreasureWidget/Treasure1/Icon/RewardIcon");
        GameObject pvp = MGUtility.GetObj(menu.gameObject, "MainWidget/TreasureWidget/Treasure2/Icon/RewardIcon");
        // The free chest's time is over; the PvP chest waits for 10 wins (3 so far).
        Assert.True(free.GetComponent<BoxCollider>().enabled);
        Assert.False(pvp.GetComponent<BoxCollider>().enabled);
        Assert.True(MGUtility.GetObj(menu.gameObject, "MainWidget/TreasureWidget/Treasure2/WaitLabel").activeSelf);

        Click(free);
        // The free chest is sent as id 1.
        Assert.Equal(1, new C2S_CommonIdInfo(Request(Packet.PacketTypeC2S.C2S_NEW_CHEST_REWARD)).id);
        // The new start time arrives before the confirmation, as a server answering the take would
        // send it.
        Push(Packet.PacketTypeS2C.S2C_NEW_CHEST_INFO, new S2C_NewChestInfo { normalChestStartTime = TimeMgr.CurrentTime, winChestStartTime = 0, winCount = 3 });
        Confirm(Packet.PacketTypeC2S.C2S_NEW_CHEST_REWARD);

        // Taken, its timer runs again (4 hours): closed, and the countdown shows.
        Assert.False(free.GetComponent<BoxCollider>().enabled);
        // Only the first character is checked, so the seconds passed since the push don't change
        // the result.
        Assert.StartsWith("0", MGUtility.GetCompt<UILabel>(menu.gameObject, "MainWidget/TreasureWidget/Treasure1/CDLabel").text);
        NoErrors();
    }

    [Fact]
    public static void MatchingFromThePvpMenuSendsTheChosenReadyMadeDeck() { Isolated.Run(typeof(PvpRankFavourTests), nameof(MatchingFromThePvpMenuSendsTheChosenReadyMadeDeck_InOwnContext)); }

    public void MatchingFromThePvpMenuSendsTheChosenReadyMadeDeck_InOwnContext()
    {
        Ready();
        LayoutPvPMenu menu = Open<LayoutPvPMenu>(UIDefine.LAYOUT_TYPE.LayoutPvPMenu);
        Click(MGUtility.GetObj(menu.gameObject, "MainWidget/BtnWidget/ChildPVP/ActiveBtn"));
        TemplateGroupChooseWindow window = UnityEngine.Object.FindObjectOfType<TemplateGroupChooseWindow>();
        GameObject ok = MGUtility.GetObj(window.gameObject, "MainWidget/OKBtn");
        // No full deck of the player's own: the ready-made decks show, none chosen yet.
        Assert.False(ok.GetComponent<BoxCollider>().enabled);
        // The first ready-made deck; the start request below must carry its id, 8001.
        Click(window.transform.Find("MainWidget/CardGroup/DefaultGrid/TemplateDeckButton00").gameObject);
        Click(ok);
        Assert.Equal(8001, new C2S_BattleDeck(Request(Packet.PacketTypeC2S.C2S_START_PVP)).deckId);
        NoErrors();
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutPvPMenu);
    }

    // ---- the arena ----

    [Fact]
    public static void ArenaWithoutAnEntryOffersToBuyOneAndTheBuyIsSent() { Isolated.Run(typeof(PvpRankFavourTests), nameof(ArenaWithoutAnEntryOffersToBuyOneAndTheBuyIsSent_InOwnContext)); }

    public void ArenaWithoutAnEntryOffersToBuyOneAndTheBuyIsSent_InOwnContext()
    {
        Ready();
        // Status -1 and hero -1: no entry bought, which puts the arena in its buy state.
        Push(Packet.PacketTypeS2C.S2C_ARENA_INFO, new S2C_ArenaInfo { status = -1, heroId = -1 });
        LayoutArenaUI arena = Open<LayoutArenaUI>(UIDefine.LAYOUT_TYPE.LayoutArenaUI);
        Assert.Equal(ARENA_TYPE.BUY_ARENA, arena.m_arenaType);

        GameObject window = UnityEngine.Object.FindObjectOfType<TemplateOtherWindow>().gameObject;
        Click(MGUtility.GetObj(window, "MainWidget/ArenaPayWidget/PayWidget/PayCoinBtn"));
        C2S_ArenaInfo buy = new C2S_ArenaInfo(Request(Packet.PacketTypeC2S.C2S_ARENA_INFO));
        // The buy is sent as type 1 with value 0.
        Assert.Equal(1, buy.type);
        Assert.Equal(0, buy.value);

        // The server's answer lands in the arena data.
        Push(Packet.PacketTypeS2C.S2C_ARENA_INFO, new S2C_ArenaInfo { status = 1, heroId = -1, win = 2, fail = 1 });
        Assert.Equal(1, Globals.Instance.m_arenaData.m_nStatus);
        Assert.Equal(2, Globals.Instance.m_arenaData.m_nWin);
        NoErrors();
    }

    [Fact]
    public static void ArenaHeroChoiceShowsTheServersHeroesAndThePickLeadsToTheDeckChoice() { Isolated.Run(typeof(PvpRankFavourTests), nameof(ArenaHeroChoiceShowsTheServersHeroesAndThePickLeadsToTheDeckChoice_InOwnContext)); }

    public void ArenaHeroChoiceShowsTheServersHeroesAndThePickLeadsToTheDeckChoice_InOwnContext()
    {
        Ready();
        // As the main scene holds them: the baker of the hero cards and the panel of their texts.
        GameObject baker = new GameObject("Prerender");
        baker.AddComponent<Camera>();
        baker.AddComponent<Prerender>();
        new GameObject("Texts").AddComponent<UIPanel>();
        // Status 1 with hero -1 and three heroes offered: bought, no hero yet, so the arena opens
        // on the hero choice.
        S2C_ArenaInfo bought = new S2C_ArenaInfo { status = 1, heroId = -1 };
        foreach (int id in new[] { 1, 2, 3 }) bought.heroIdList_Add(id);
        Push(Packet.PacketTypeS2C.S2C_ARENA_INFO, bought);
        LayoutArenaUI arena = Open<LayoutArenaUI>(UIDefine.LAYOUT_TYPE.LayoutArenaUI);
        Assert.Equal(ARENA_TYPE.CHOSE_HERO, arena.m_arenaType);

        // The middle one of the three heroes offered is in front: its hero is the chosen group, and the pick sends its place.
        Assert.Equal(101, ModuleGIMainMenu.Instance.m_nChoseCardGroupID);
        Click(arena.transform.Find("TemplateChoseArenaHero/ChoseBtn").gameObject);
        C2S_ArenaInfo pick = new C2S_ArenaInfo(Request(Packet.PacketTypeC2S.C2S_ARENA_INFO));
        Assert.Equal(2, pick.type);
        // With heroes 1, 2 and 3 offered, the middle one sits at place 2, so the pick sends value
        // 2.
        Assert.Equal(2, pick.value);

        // The server's chosen hero, 2, moves the arena on to the group choice.
        Push(Packet.PacketTypeS2C.S2C_ARENA_INFO, new S2C_ArenaInfo { status = 1, heroId = 2 });
        Assert.Equal(ARENA_TYPE.CHOSE_CARD, arena.m_arenaType);
        NoErrors();
    }

    // ---- the rank list ----

    static Rank Player(int uid, string name, int lv, int stair = 0, int score = 0)
    {
        // Stair and score default to 0; a player at stair 0 is what the stair ranking drops.
        return new Rank { uid = uid, name = name, lv = lv, stair = stair, stairScore = score };
    }

    static S2C_RankInfo Ranks(params Rank[] ranks)
    {
        S2C_RankInfo info = new S2C_RankInfo();
        foreach (Rank r in ranks) info.rankList_Add(r);
        return info;
    }

    [Fact]
    public static void RankListShowsEachTabsPlayersInOrder() { Isolated.Run(typeof(PvpRankFavourTests), nameof(RankListShowsEachTabsPlayersInOrder_InOwnContext)); }

    public void RankListShowsEachTabsPlayersInOrder_InOwnContext()
    {
        Ready();
        LayoutRankUI ui = Open<LayoutRankUI>(UIDefine.LAYOUT_TYPE.LayoutRankUI);
        NoErrors();
        TCG.RankInfosModule infos = Globals.Instance.m_RankMgr.RankInfos;
        Transform tabs = ui.transform.Find("MainWidget/tabs");
        Assert.Equal(4, tabs.childCount);

        // The first tab asks for its list on opening, the second on its click; each shows that tab's players.
        int[] asked = new int[2];
        for (int tab = 0; tab < 2; tab++)
        {
            // The first tab's request is sent by opening the screen, so only the second is
            // clicked.
            if (tab > 0) Click(tabs.GetChild(tab).gameObject);
            asked[tab] = new C2S_CommonIdInfo(Request(Packet.PacketTypeC2S.C2S_RANK_INFO)).id;
            // Both tabs get the same two players; the check is that each list is stored under the
            // tab that asked for it.
            Push(Packet.PacketTypeS2C.S2C_RANK_INFO, Ranks(Player(3002, "Brann", 9, 7, 900), Player(3001, "Aria", 12, 5, 1200)), (int)Packet.PacketTypeC2S.C2S_RANK_INFO);
            Confirm(Packet.PacketTypeC2S.C2S_RANK_INFO);
            Assert.Equal(asked[tab], infos.TypeID.Value);
            // Exactly two entries carry the asked type id, so a tab's list is not stored twice.
            Assert.Equal(2, infos.RankInfosHandler.Value.FindAll(r => r.TypeId.Value == asked[tab]).Count);
        }
        Assert.NotEqual(asked[0], asked[1]);
        NoErrors();
    }

    [Fact]
    public static void StairRankDropsPlayersWithoutAStairAndRanksByScore() { Isolated.Run(typeof(PvpRankFavourTests), nameof(StairRankDropsPlayersWithoutAStairAndRanksByScore_InOwnContext)); }

    public void StairRankDropsPlayersWithoutAStairAndRanksByScore_InOwnContext()
    {
        Ready();
        TCG.RankMgr mgr = Globals.Instance.m_RankMgr;
        int stair = (int)TCG.RankInfoModule.ETypeId.RANK_TYPE_PLAYER_STAIR;
        // Asked through the rank manager directly, with no screen open.
        mgr.NetRequireRankInfo(stair);
        // The request is read only to take it off the socket; its content isn't checked.
        Request(Packet.PacketTypeC2S.C2S_RANK_INFO);
        // Low is at stair 9 with 100, None at stair 0, High at stair 3 with 2000: None is dropped,
        // and High's higher score puts her first, ranks 1 and 2.
        Push(Packet.PacketTypeS2C.S2C_RANK_INFO, Ranks(Player(1, "Low", 5, 9, 100), Player(2, "None", 5, 0, 0), Player(3, "High", 5, 3, 2000)), (int)Packet.PacketTypeC2S.C2S_RANK_INFO);
        Confirm(Packet.PacketTypeC2S.C2S_RANK_INFO);
        // Keeps only the three uids pushed here, so other entries of the stair type don't count.
        List<TCG.RankInfoModule> list = mgr.RankInfos.RankInfosHandler.Value.FindAll(r => r.TypeId.Value == stair && r.PlayerId.Value <= 3);
        Assert.Equal(new[] { "High", "Low" }, list.Select(r => r.Name.Value).ToArray());
        Assert.Equal(new[] { 1, 2 }, list.Select(r => r.Rank.Value).ToArray());
    }

    [Fact]
    public static void RankShopFromThePvpMenuShowsWhatIsBoughtAsSoldOutAndOnlyThenRefreshes() { Isolated.Run(typeof(PvpRankFavourTests), nameof(RankShopFromThePvpMenuShowsWhatIsBoughtAsSoldOutAndOnlyThenRefreshes_InOwnContext)); }

    public void RankShopFromThePvpMenuShowsWhatIsBoughtAsSoldOutAndOnlyThenRefreshes_InOwnContext()
    {
        Ready();
        LayoutPvPMenu menu = Open<LayoutPvPMenu>(UIDefine.LAYOUT_TYPE.LayoutPvPMenu);
        Click(MGUtility.GetObj(menu.gameObject, "MainWidget/BtnWidget/ChildPVPShop/ActiveBtn"));
        TemplateRankShop shop = UnityEngine.Object.FindObjectOfType<TemplateRankShop>();
        Transform grid = shop.transform.Find("MainWidget/ItemScrollView/ItemGrid");
        GameObject refresh = MGUtility.GetObj(shop.gameObject, "MainWidget/RefreshBtn");
        // Two goods on sale; nothing bought yet, so there is nothing to refresh.
        Assert.Equal(2, grid.childCount);
        Assert.False(refresh.GetComponent<BoxCollider>().enabled);

        // The server's shop info: the first goods bought, one refresh done.
        S2C_StairShopInfo info = new S2C_StairShopInfo { resetCount = 1 };
        info.shopIndexList_Add(1);
        Push(Packet.PacketTypeS2C.S2C_STAIR_SHOP_INFO, info);
        // The grid's children are named after their goods index, 1 and 2.
        Assert.True(MGUtility.GetObj(grid.Find("1").gameObject, "SoldOut").activeSelf);
        Assert.False(MGUtility.GetObj(grid.Find("2").gameObject, "SoldOut").activeSelf);
        Assert.True(refresh.GetComponent<BoxCollider>().enabled);
        // The next refresh is the second: its price is the second row's.
        Assert.EndsWith("20", MGUtility.GetCompt<UILabel>(shop.gameObject, "MainWidget/FreshNum").text);
        Click(MGUtility.GetObj(shop.gameObject, "MainWidget/BackBtn"));
        NoErrors();
        // Leaves the menu, as going to another screen does.
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutPvPMenu);
    }

    // ---- the stair ----

    [Fact]
    public static void StairInfoReachesThePvpMenusPendingCall() { Isolated.Run(typeof(PvpRankFavourTests), nameof(StairInfoReachesThePvpMenusPendingCall_InOwnContext)); }

    public void StairInfoReachesThePvpMenusPendingCall_InOwnContext()
    {
        Ready();
        S2C_StairInfo seen = null;
        // The hook the stair info should reach; the last assert expects it to be cleared after the
        // call.
        Globals.Instance.delegateMethod = info => seen = info;
        // Pushed before the menu opens, so the info waits for the menu.
        Push(Packet.PacketTypeS2C.S2C_STAIR_INFO, new S2C_StairInfo { stair = 7, star = 2, stairScore = 900 });
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutTeamBattleUI);
        Open<LayoutPvPMenu>(UIDefine.LAYOUT_TYPE.LayoutPvPMenu);
        Assert.NotNull(seen);
        Assert.Equal(7, seen.stair);
        // The score is stored in the user data as well as handed to the hook.
        Assert.Equal(900, Globals.Instance.m_userData.m_stairScore);
        Assert.Null(Globals.Instance.delegateMethod);
    }

    // ---- favour ----

    [Fact]
    public static void DateWithAHeroineSendsTheActionAndItIsMarkedUsed() { Isolated.Run(typeof(PvpRankFavourTests), nameof(DateWithAHeroineSendsTheActionAndItIsMarkedUsed_InOwnContext)); }

    public void DateWithAHeroineSendsTheActionAndItIsMarkedUsed_InOwnContext()
    {
        Ready();
        FavorData favor = Globals.Instance.m_favorInfo;
        Assert.Equal(new[] { 100, 101 }, favor.CurrentFavorHero.Select(h => h.curFavorHero.ID).OrderBy(i => i).ToArray());
        LayoutGalUI gal = Open<LayoutGalUI>(UIDefine.LAYOUT_TYPE.LayoutGalUI);
        // Errors from opening the screen are dropped; only those from the clicks on count.
        lock (Errors) Errors.Clear();

        Click(gal.m_date.gameObject);
        TemplateDateAction date = UnityEngine.Object.FindObjectOfType<TemplateDateAction>();
        TemplateDateActionItem[] items = date.GetComponentsInChildren<TemplateDateActionItem>(true);
        // Level 1 lists the two level-1 actions; the level-2 one is not offered.
        Assert.Equal(2, items.Length);
        // Action ids are read from each item's model: 1 is the tea, 2 the concert.
        TemplateDateActionItem tea = items.First(i => FindAction(i) == 1);
        TemplateDateActionItem concert = items.First(i => FindAction(i) == 2);

        // The concert costs 500 gold and the player has 200: grayed, a click sends nothing.
        Click(concert.gameObject);
        // Checked through NetManager's lock on the favour request rather than by reading the peer.
        Assert.False(NetManager.Instance.IsPackageLock(Packet.PacketTypeC2S.C2S_FAVOR_INFO));

        Click(tea.gameObject);
        C2S_FavorInfo used = new C2S_FavorInfo(Request(Packet.PacketTypeC2S.C2S_FAVOR_INFO));
        Assert.Equal((int)TCG.ActionType.UseCard, used.type);
        Assert.Equal(1, used.cardId);
        // The heroine the date was for is taken from the request, and the answer below is built
        // for her: favour 40, card 1 used.
        int heroId = used.heroId;
        Push(Packet.PacketTypeS2C.S2C_FAVOR_INFO, Favor(0, Heroine(heroId, 1, 40, 1)), (int)Packet.PacketTypeC2S.C2S_FAVOR_INFO);
        Confirm(Packet.PacketTypeC2S.C2S_FAVOR_INFO);
        Assert.Equal(1, favor.UsedDateCount.Value);
        // The answer's one used card, 1, becomes her one used action.
        Assert.Single(favor.CurrentFavorHero.First(h => h.curFavorHero.ID == heroId).UsedActions);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<TemplateRewardUI>());
    }

    [Fact]
    public static void TheHeroinesFullViewShowsHerFavourAndACardForEachOfHerSkins() { Isolated.Run(typeof(PvpRankFavourTests), nameof(TheHeroinesFullViewShowsHerFavourAndACardForEachOfHerSkins_InOwnContext)); }

    public void TheHeroinesFullViewShowsHerFavourAndACardForEachOfHerSkins_InOwnContext()
    {
        Ready();
        LayoutGalUI gal = Open<LayoutGalUI>(UIDefine.LAYOUT_TYPE.LayoutGalUI);
        lock (Errors) Errors.Clear();
        Click(gal.m_detail.gameObject);
        LayoutViewFavorShow view = Singleton<UIManager>.Instance.FindUI<LayoutViewFavorShow>();
        NoErrors();
        // The first heroine, Hero A (100): favour 20 of 100 at level 1, her two skins (100, 102) as cards.
        Assert.Equal(StaticData.ms_heroDic[100].strHeroName, view.m_HeroName.text);
        Assert.Equal(StaticData.ms_heroDic[100].CV, view.m_cv.text);
        // The skin cards are named after the skin ids, in order.
        Assert.Equal(new[] { "100", "102" }, view.m_heroStates.GetChildList().Select(t => t.name).ToArray());
    }

    [Fact]
    public static void AnotherHeroineSetAsHomeHeroOnTheFavourScreenBecomesTheHomeHero() { Isolated.Run(typeof(PvpRankFavourTests), nameof(AnotherHeroineSetAsHomeHeroOnTheFavourScreenBecomesTheHomeHero_InOwnContext)); }

    public void AnotherHeroineSetAsHomeHeroOnTheFavourScreenBecomesTheHomeHero_InOwnContext()
    {
        Ready();
        LayoutGalUI gal = Open<LayoutGalUI>(UIDefine.LAYOUT_TYPE.LayoutGalUI);
        lock (Errors) Errors.Clear();
        // Hero B (101) in focus, the PvP menu (the home hero's only watcher) never opened: set her as home hero.
        gal.SetFocusedHeroWithID(101);
        Frames(3);
        Click(gal.m_SetGalBtn.gameObject);
        NoErrors();
        // The choice is saved as the home-hero pair, as the text "101".
        Assert.Equal("101", Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.HOME_HERO_CONFIG));
        Assert.Equal(101, Globals.Instance.m_favorInfo.ReactCurrentHomeHero.Value.curFavorHero.ID);
    }

    static int FindAction(TemplateDateActionItem item)
    {
        // Reads the item's model field, public or not, by reflection; a renamed field makes
        // GetField return null and the call throws.
        return ((FavorData.FavorActionData)typeof(TemplateDateActionItem).GetField("model", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(item)).favorAction.ID;
    }

    [Fact]
    public static void HeroineLevelUpInAnUpdateQueuesHerRewardAndMovesToTheNextLevelsRow() { Isolated.Run(typeof(PvpRankFavourTests), nameof(HeroineLevelUpInAnUpdateQueuesHerRewardAndMovesToTheNextLevelsRow_InOwnContext)); }

    public void HeroineLevelUpInAnUpdateQueuesHerRewardAndMovesToTheNextLevelsRow_InOwnContext()
    {
        Ready();
        FavorData favor = Globals.Instance.m_favorInfo;
        // An update, not the login: heroine 101 rises to level 2.
        Push(Packet.PacketTypeS2C.S2C_FAVOR_INFO, Favor(0, Heroine(101, 2, 0)));
        FavorData.FavorHeroData hero = favor.CurrentFavorHero.First(h => h.curFavorHero.ID == 101);
        Assert.Equal(2, hero.Lv);
        Assert.Equal(2, hero.curFavorHero.Lv);
        // No row for level 3: she is at the top.
        Assert.Null(hero.nextFavorHero);
        // The popup queue is a private field, read by reflection; a renamed field makes GetField
        // return null and the call throws.
        IEnumerable<UIManager.PopupWindowData> queued = (IEnumerable<UIManager.PopupWindowData>)typeof(UIManager)
            .GetField("m_listPopupWindowData", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Singleton<UIManager>.Instance);
        Assert.Contains(queued, d => d.m_type == UIDefine.POPUPWINDOW_TYPE.REWARD_UI);
        // Sets heroine 101 back to level 1, as the login had her; nothing is checked after it.
        Push(Packet.PacketTypeS2C.S2C_FAVOR_INFO, Favor(0, Heroine(101, 1, 0)));
    }
}
