using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using teltaRix;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
using static Harness;

/// <summary>
/// Shop packs, draws and stage unlocks, recommended, shared and collected decks, skins and
/// stage rewards: the screens opened as the program opens them, driven by clicks, against the game
/// server's stand-in run as a child process on free loopback ports.
/// </summary>
public class ShopDeckCampaignTests
{
    readonly ITestOutputHelper output;
    public ShopDeckCampaignTests(ITestOutputHelper o) { output = o; }

    static readonly List<string> Log = new List<string>();
    static readonly List<string> Sent = new List<string>();
    static Process s_server;
    static int s_port;
    static string s_device;

    static void Ready()
    {
        if (s_server == null)
        {
            KeepLog(Log, LogType.Exception, LogType.Error);
            InGame();
            NetManager.Instance.Initialize();
            LoadTables();
            s_port = TestServer.FreePorts();
            s_server = TestServer.Start(s_port, line => { lock (Sent) Sent.Add(line); });
            s_device = "shopdeck-" + Guid.NewGuid().ToString("N");
            LogIn();
        }
        if (GameObject.Find("UI Root") == null) new GameObject("UI Root").AddComponent<UIRoot>();
        CardBaker();
        lock (Log) Log.Clear();
    }

    /// <summary>
    /// The device login (again), as the login screen sends it after the reset that a scene load
    /// makes; the player's state comes with it.
    /// </summary>
    static void LogIn()
    {
        NetManager.Instance.Disconnect();
        Globals.Instance.Reset();
        Globals.Instance.m_userData.m_bIsLoginEnd = false;
        Assert.True(TestServer.LogIn(s_port, s_device, () => Globals.Instance.m_userData.m_bIsLoginEnd, 500));
    }

    /// <summary>The requests of that head the server read so far.</summary>
    static List<string> Requests(string head)
    {
        lock (Sent) return Sent.FindAll(l => l.StartsWith("game " + head + " "));
    }

    static GameObject Named(GameObject root, string name)
    {
        foreach (Transform t in root.transform.GetAllInTree()) if (t.name == name && t.gameObject.activeInHierarchy) return t.gameObject;
        return null;
    }

    static List<GameObject> AllNamed(GameObject root, string name)
    {
        return root.transform.GetAllInTree().Where(t => t.name == name && t.gameObject.activeInHierarchy).Select(t => t.gameObject).ToList();
    }

    static GameObject At(string path)
    {
        GameObject go = EngineLoop.FindByPath(path);
        Assert.True(go != null && go.activeInHierarchy, path);
        return go;
    }

    static void Click(string path) { Harness.Click(At(path), 2); }

    static GameObject OpenShop()
    {
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutShopUI);
        Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutShopUI, 0);
        EngineLoop.RunFrames(5);
        return At("/UI Root/LayoutShopUI");
    }

    /// <summary>The pop-up windows queued to show (the pack opener shows from the main scene's menus).</summary>
    static List<UIManager.PopupWindowData> Queued()
    {
        return ((IEnumerable<UIManager.PopupWindowData>)typeof(UIManager).GetField("m_listPopupWindowData", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .GetValue(Singleton<UIManager>.Instance)).ToList();
    }

    void NoExceptions()
    {
        List<string> bad;
        lock (Log) bad = Log.FindAll(l => l.Contains("Exception"));
        NoErrors(output, bad);
    }

    /// <summary>
    /// Buying the Starter Pack asks the server, whose answer names the packs bought and the pack's
    /// cards; the shop drops the pack's tile and queues the pack-opening window with those cards.
    /// </summary>
    [Fact]
    public static void BuyingAPackQueuesThePackWindowWithItsCards() { Isolated.Run(typeof(ShopDeckCampaignTests), nameof(BuyingAPackQueuesThePackWindowWithItsCards_InOwnContext)); }

    public void BuyingAPackQueuesThePackWindowWithItsCards_InOwnContext()
    {
        Ready();
        GameObject shop = OpenShop();
        Frames(() => Named(shop, "CardShopBuy_201") != null, 500);
        Harness.Click(Named(Named(shop, "CardShopBuy_201"), "Fram"));
        Harness.Click(Named(Named(shop, "TemplateCheckBuyUI(Clone)"), "BuyByGold"));
        Frames(() => Globals.Instance.m_cardbagreward.Count > 0, 500);
        Assert.Equal("game C2S_SHOP_BUY_CARD {\"id\":201,\"bRmb\":0}", Requests("C2S_SHOP_BUY_CARD").Single());
        Assert.Equal(new[] { 10001, 10002 }, Globals.Instance.m_cardbagreward.Select(r => r[0]));
        Assert.Equal(201, Globals.Instance.m_havecardbag.Last());
        Assert.Contains(Queued(), d => d.m_type == UIDefine.POPUPWINDOW_TYPE.CARD_BAG_OPEN && (TemplateCardBagOpen.TYPE)d.m_args[0] == TemplateCardBagOpen.TYPE.FROM_SHOP);
        EngineLoop.RunFrames(3);
        Assert.Null(Named(shop, "CardShopBuy_201"));
        NoExceptions();
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutShopUI);
    }

    /// <summary>
    /// A ten-card draw is answered with ten cards of the draw's pool; those the player holds
    /// the most copies of come split (their decompose widget shown), the others join the player's cards.
    /// </summary>
    [Fact]
    public static void ADrawShowsItsCardsAndSplitsThoseHeldInFull() { Isolated.Run(typeof(ShopDeckCampaignTests), nameof(ADrawShowsItsCardsAndSplitsThoseHeldInFull_InOwnContext)); }

    public void ADrawShowsItsCardsAndSplitsThoseHeldInFull_InOwnContext()
    {
        Ready();
        int owned = Globals.Instance.m_userCardGroupData.CardCound;
        GameObject shop = OpenShop();
        Harness.Click(Named(shop, "TemplateCardBagUI_2").transform.FindChild("MainWidget/DrawTenBtn").gameObject);
        Func<List<GameObject>> cards = () => AllNamed(shop, "DrawTenWidget").SelectMany(w => AllNamed(w, "TemplateBaseArrayCard")).ToList();
        Frames(() => cards().Count == 10, 1000);
        Assert.Equal("game C2S_DRAW_REWARD_INFO {\"id\":2,\"num\":10,\"free\":0}", Requests("C2S_DRAW_REWARD_INFO").Last());
        // The pool (10001, 10003, 10005, 10006) has room for four more copies: six or more come split.
        int split = cards().Count(c => Named(c, "TemplateDecomposeUI(Clone)") != null);
        Assert.InRange(split, 6, 10);
        Frames(() => Globals.Instance.m_userCardGroupData.CardCound == owned + 10 - split);
        Assert.Equal(owned + 10 - split, Globals.Instance.m_userCardGroupData.CardCound);
        NoExceptions();
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutShopUI);
    }

    /// <summary>
    /// The shop shows the stage unlock tiles of the table; one bought with diamonds through its
    /// preview is kept by the server as a ticket, and its tile leaves the shop.
    /// </summary>
    [Fact]
    public static void AStageUnlockTileIsBoughtAndLeavesTheShop() { Isolated.Run(typeof(ShopDeckCampaignTests), nameof(AStageUnlockTileIsBoughtAndLeavesTheShop_InOwnContext)); }

    public void AStageUnlockTileIsBoughtAndLeavesTheShop_InOwnContext()
    {
        Ready();
        GameObject shop = OpenShop();
        Func<List<string>> tiles = () => AllNamed(shop, "TemplateStageShopUnlock(Clone)").Select(t => Text(t.transform, "Banner/ChapterName")).ToList();
        Assert.Equal(new[] { "The Lost Mine", "The Sunken Keep" }, tiles());
        Harness.Click(Named(shop, "TemplateStageShopUnlock(Clone)").transform.FindChild("diamon").gameObject, 2);
        Click("/UI Root/TemplateShopStageUnlockPreview(Clone)/Center/diamon");
        Frames(() => tiles().Count == 1, 500);
        Assert.Equal("game C2S_STAGE_BUY {\"id\":501,\"bRmb\":1}", Requests("C2S_STAGE_BUY").Single());
        Assert.Equal(new[] { "The Sunken Keep" }, tiles());
        Frames(() => Globals.Instance.m_ShopMgr.OwnedStagePackage.Contains(501));
        Assert.Contains(501, Globals.Instance.m_ShopMgr.OwnedStagePackage);
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutShopUI);
    }

    /// <summary>
    /// The skin chosen in the heroine's full view is kept: the server's answer updates the skin
    /// she wears, and the next login brings it back.
    /// </summary>
    [Fact]
    public static void AChangedSkinIsWornAndKept() { Isolated.Run(typeof(ShopDeckCampaignTests), nameof(AChangedSkinIsWornAndKept_InOwnContext)); }

    public void AChangedSkinIsWornAndKept_InOwnContext()
    {
        Ready();
        FavorData favor = Globals.Instance.m_favorInfo;
        Assert.Equal(100, favor.GetCurHeroSkinInfo(100).skinID);
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutGalUI);
        EngineLoop.RunFrames(5);
        // The gallery's first toggle sets a home hero before one is chosen (PvpRankFavourTests opens it so too).
        lock (Log) Log.Clear();
        Harness.Click(Singleton<UIManager>.Instance.FindUI<LayoutGalUI>().m_detail.gameObject, 5);
        Click("/UI Root/LayoutViewFavorShow/MainWidget/RChangeStateBtn");
        Click("/UI Root/LayoutViewFavorShow/MainWidget/SetState");
        Frames(() => favor.GetCurHeroSkinInfo(100).skinID == 102, 500);
        Assert.Equal("game C2S_HERO_CHANGE_SKIN {\"heroId\":100,\"skinId\":102}", Requests("C2S_HERO_CHANGE_SKIN").Single());
        Assert.Equal(102, favor.GetCurHeroSkinInfo(100).skinID);
        Singleton<UIManager>.Instance.DestroyUIExcept(new UIDefine.LAYOUT_TYPE[0]);
        LogIn();
        Assert.Equal(102, favor.GetCurHeroSkinInfo(100).skinID);
        NoExceptions();
    }

    /// <summary>
    /// The new player's rank may share decks, so the deck store's share button is on; the share
    /// window lists the player's full deck, which is shared and then listed under the player's name.
    /// </summary>
    [Fact]
    public static void TheShareButtonIsOnAndAFullDeckIsShared() { Isolated.Run(typeof(ShopDeckCampaignTests), nameof(TheShareButtonIsOnAndAFullDeckIsShared_InOwnContext)); }

    public void TheShareButtonIsOnAndAFullDeckIsShared_InOwnContext()
    {
        Ready();
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutDeckStore);
        Singleton<TCG.DataInjector>.Instance.Inject(Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutDeckStore, true));
        EngineLoop.RunFrames(5);
        const string Store = "/UI Root/LayoutDeckStore/MainWidget/DeckContainer/";
        Assert.True(At(Store + "ShareBtn").GetComponent<Collider>().enabled);
        Assert.Equal(string.Empty, At(Store + "ShareTipsLabel").GetComponent<UILabel>().text);
        int shared = Requests("C2S_START_SHOW_CARD").Count;
        Click(Store + "ShareBtn");
        GameObject grid = At("/UI Root/TemplateGroupChooseWindow(Clone)/MainWidget/CardGroup/CustomGrid");
        Assert.Equal(new[] { "Dark deck" }, grid.GetComponentsInChildren<GroupBaseCard>().Where(c => c.gameObject.activeSelf).Select(c => c.m_groupCardData.m_strGroupName));
        Harness.Click(grid.transform.GetChild(0).gameObject, 2);
        Click("/UI Root/TemplateGroupChooseWindow(Clone)/MainWidget/OKBtn");
        // The store lists the decks shared, newest first.
        Func<TemplateDeckShareCell> row = () => At(Store + "DeckScrollView/Grid").GetComponentsInChildren<TemplateDeckShareCell>().FirstOrDefault();
        Frames(() => Requests("C2S_START_SHOW_CARD").Count == shared + 1 && row() != null && Text(row().transform, "TitleText") != string.Empty, 500);
        Assert.Equal("game C2S_START_SHOW_CARD {\"id\":2}", Requests("C2S_START_SHOW_CARD").Last());
        // The player took no name; the new player's rank is Bronze.
        Assert.Equal("'s deck(Bronze)", Text(row().transform, "TitleText"));
        Assert.Equal("Dark deck", Text(row().transform, "CardWigdet/NameText"));
        NoExceptions();
        Singleton<UIManager>.Instance.DestroyUIExcept(new UIDefine.LAYOUT_TYPE[0]);
    }

    /// <summary>The deck builder, and its recommended decks for the hero as the new-deck hero list opens them.</summary>
    static GameObject RecommendedDecks(int heroId)
    {
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutArrayCard);
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutArrayCard);
        EngineLoop.RunFrames(5);
        Singleton<UIManager>.Instance.FindUI<LayoutArrayCard>().OpenRecommendDeck(heroId);
        EngineLoop.RunFrames(3);
        return At("/UI Root/LayoutArrayCard/TemplateRecommendDeck(Clone)/MainWidget");
    }

    static string DeckCards()
    {
        TCG.DeckDetailData deck = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.DeckDetailData>();
        return string.Join(" ", deck.cardList.Value.OrderBy(c => c.cardId.Value).Select(c => c.cardId.Value + "x" + c.num.Value));
    }

    /// <summary>The recommended "Dark starter" opens in the builder with its five cards, not its empty columns.</summary>
    [Fact]
    public static void TheRecommendedDeckOpensWithItsFiveCards() { Isolated.Run(typeof(ShopDeckCampaignTests), nameof(TheRecommendedDeckOpensWithItsFiveCards_InOwnContext)); }

    public void TheRecommendedDeckOpensWithItsFiveCards_InOwnContext()
    {
        Ready();
        GameObject recommended = RecommendedDecks(101);
        Assert.Equal("Dark starter", Text(recommended.transform, "SystemContainer/ScrollView/SystemDeckGrid/0/NameLable"));
        Harness.Click(recommended.transform.FindChild("SystemContainer/ScrollView/SystemDeckGrid/0/Cell").gameObject, 5);
        Assert.Equal("10004x2 10006x2 10007x1", DeckCards());
        NoExceptions();
        Singleton<UIManager>.Instance.DestroyUIExcept(new UIDefine.LAYOUT_TYPE[0]);
    }

    /// <summary>
    /// A shared deck that the player collects is listed again after the next login, and opens in
    /// the builder with its cards and the four equipment slots the builder reads.
    /// </summary>
    [Fact]
    public static void ACollectedDeckIsKeptAfterLoginAndOpensInTheBuilder() { Isolated.Run(typeof(ShopDeckCampaignTests), nameof(ACollectedDeckIsKeptAfterLoginAndOpensInTheBuilder_InOwnContext)); }

    public void ACollectedDeckIsKeptAfterLoginAndOpensInTheBuilder_InOwnContext()
    {
        Ready();
        // The player's own hero-101 deck, shared, then collected as the shared deck's view does.
        TCG.RecommendDeckModule decks = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.RecommendDeckModule>();
        NetSender.Instance.C2S_START_SHOW_CARD(2, null);
        Frames(() => Requests("C2S_START_SHOW_CARD").Count > 0 && decks.serverRecommendList.Value?.Count > 0, 500);
        int collected = -1;
        NetSender.Instance.C2S_SHOW_CARD_COLLECTION(decks.serverRecommendList.Value[0].showCardIndex.Value, err => collected = err);
        Frames(() => collected == 0, 500);

        decks.userCollectionList.Value = new List<TCG.DeckCellData>();
        LogIn();
        Assert.Equal(new[] { "Dark deck" }, decks.userCollectionList.Value.Select(d => d.showCardName.Value));
        GameObject recommended = RecommendedDecks(101);
        Harness.Click(recommended.transform.FindChild("UserCollectionBtn").gameObject, 2);
        Harness.Click(Named(recommended, "UserDeckGrid").transform.GetChild(0).FindChild("Cell").gameObject);
        Frames(() => DeckCards() == "10004x10 10006x10 10007x10", 500);
        Assert.Equal(new[] { -1, -1, -1, -1 }, TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.DeckDetailData>().equips.Value);
        EngineLoop.RunFrames(3);
        Assert.Equal("Dark deck2", Text(At("/UI Root/LayoutArrayCard/TemplateGroupCardUI/TemplateDeckInfo/HeroTitle/GroupList").transform, "NameLabel"));
        NoExceptions();
        Singleton<UIManager>.Instance.DestroyUIExcept(new UIDefine.LAYOUT_TYPE[0]);
    }

    /// <summary>
    /// With stages 1 to 3 passed the campaign asks once for each passed stage's reward; the server
    /// answers each with its confirmation, which fills the reward window's list; opening the campaign
    /// again asks nothing.
    /// </summary>
    [Fact]
    public static void EachStageRewardIsAskedOnceAndAnswered() { Isolated.Run(typeof(ShopDeckCampaignTests), nameof(EachStageRewardIsAskedOnceAndAnswered_InOwnContext)); }

    public void EachStageRewardIsAskedOnceAndAnswered_InOwnContext()
    {
        Ready();
        ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage = 3;
        Action open = () =>
        {
            Singleton<UIManager>.Instance.DestroyUIExcept(new UIDefine.LAYOUT_TYPE[0]);
            TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.ScenarioDataModule>().Init(0, -1);
            Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutBattlePVE);
            EngineLoop.RunFrames(10);
        };
        open();
        Frames(() => Requests("C2S_STAGE_REWARD").Count == 3 && ModuleGIMainMenu.Instance.m_pveData.rewardContent.Count > 0, 500);
        Assert.Equal(new[] { 2001, 2002, 3001 }, Requests("C2S_STAGE_REWARD").Select(l => int.Parse(l.Split(':')[1].TrimEnd('}'))).OrderBy(i => i));
        Assert.Contains(Queued(), d => d.m_type == UIDefine.POPUPWINDOW_TYPE.CARD_BAG_OPEN);
        open();
        EngineLoop.RunFrames(20);
        Assert.Equal(3, Requests("C2S_STAGE_REWARD").Count);
        NoExceptions();
        Singleton<UIManager>.Instance.DestroyUIExcept(new UIDefine.LAYOUT_TYPE[0]);
    }
}
