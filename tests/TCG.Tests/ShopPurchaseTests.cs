using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using teltaRix;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
using static Harness;

/// <summary>
/// Shop and purchase, deposit and VIP: the screens opened as the code opens them, driven
/// by clicks, against the game server's stand-in run as a child process on free loopback ports.
/// </summary>
public class ShopPurchaseTests
{
    readonly ITestOutputHelper output;
    public ShopPurchaseTests(ITestOutputHelper o) { output = o; }

    static readonly List<string> Log = new List<string>();
    static readonly List<string> Sent = new List<string>();
    static bool s_ready;
    static Process s_server;
    static int s_port;

    static void Ready()
    {
        if (s_ready) return;
        s_ready = true;
        KeepLog(Log, LogType.Exception, LogType.Error);
        InGame();
        Singleton<NetManager>.Instance.Initialize();
        LoadTables();
        StartServer();
        Login();
    }

    /// <summary>The stand-in server as a child on four free loopback ports; stopped when the tests end.</summary>
    static void StartServer()
    {
        s_port = TestServer.FreePorts();
        // The server prints a line when it listens, then each request it reads: the tests look
        // there for what the client sent.
        s_server = TestServer.Start(s_port, line => { lock (Sent) Sent.Add(line); });
    }

    /// <summary>A device login on the game socket, as the login screen sends it: the server answers with the player's state.</summary>
    static void Login()
    {
        // Another class's tests may have logged in to their own server before.
        Globals.Instance.m_userData.m_bIsLoginEnd = false;
        Assert.True(TestServer.LogIn(s_port, "shop-" + Guid.NewGuid().ToString("N"), () => Globals.Instance.m_userData.m_bIsLoginEnd, 500));
    }

    static bool Requested(string head)
    {
        lock (Sent) return Sent.Exists(l => l.StartsWith("game " + head + " "));
    }

    static GameObject Find(string path) { return EngineLoop.FindByPath(path); }

    static void Click(string path)
    {
        GameObject go = Find(path);
        Assert.True(go != null && go.activeInHierarchy, path);
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    const string Shop = "/UI Root/LayoutShopUI";
    const string Packs = Shop + "/MainWidget/ShopScrollview/ItemTable/";

    /// <summary>The first active object of that name in the tree under root.</summary>
    static GameObject Named(GameObject root, string name)
    {
        foreach (Transform t in root.transform.GetAllInTree()) if (t.name == name && t.gameObject.activeInHierarchy) return t.gameObject;
        return null;
    }

    static void ClickNamed(GameObject root, string name)
    {
        GameObject go = Named(root, name);
        Assert.True(go != null, name);
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    static GameObject Open(UIDefine.LAYOUT_TYPE layout, int param, string path)
    {
        Singleton<UIManager>.Instance.QuickEntrance(layout, param);
        EngineLoop.RunFrames(5);
        GameObject go = Find(path);
        Assert.True(go != null && go.activeInHierarchy, path);
        return go;
    }

    static GameObject TopChild(string name)
    {
        GameObject found = null;
        foreach (Transform t in GameObject.Find("/UI Root").transform) if (t.name == name && t.gameObject.activeInHierarchy) found = t.gameObject;
        return found;
    }

    static GameObject Anywhere(string name)
    {
        foreach (GameObject root in EngineLoop.GetRootObjects())
        {
            GameObject go = Named(root, name);
            if (go != null) return go;
        }
        return null;
    }

    /// <summary>The confirm dialogs open now (other tests may leave some open).</summary>
    static int Confirms()
    {
        int n = 0;
        foreach (Transform t in GameObject.Find("/UI Root").transform) if (t.name == "TemplateConfirmUI(Clone)" && t.gameObject.activeInHierarchy) n++;
        return n;
    }

    static string Confirmed(string head)
    {
        lock (Sent) return Sent.FindLast(l => l.StartsWith("game " + head + " "));
    }

    void NoExceptions()
    {
        List<string> bad;
        lock (Log) bad = Log.FindAll(l => l.Contains("Exception"));
        NoErrors(output, bad);
    }

    /// <summary>
    /// The shop lists the draw packs, the card packs and the items of its tabs; an item is
    /// bought with gold and another with diamonds through the check dialog, and the server's
    /// confirm takes each tile out of the shop; a card pack is asked for the same way.
    /// </summary>
    [Fact]
    public static void ShopJob_BuysItemsWithGoldAndDiamondsAndTheirTilesLeave() { Isolated.Run(typeof(ShopPurchaseTests), nameof(ShopJob_BuysItemsWithGoldAndDiamondsAndTheirTilesLeave_InOwnContext)); }

    public void ShopJob_BuysItemsWithGoldAndDiamondsAndTheirTilesLeave_InOwnContext()
    {
        Ready();
        GameObject shop = Open(UIDefine.LAYOUT_TYPE.LayoutShopUI, 0, Shop);
        foreach (string tile in new[] { "TemplateCardBagUI_1", "TemplateCardBagUI_2", "CardShopBuy_201", "CardShopBuy_202", "ShopBuy_1", "ShopBuy_2", "ShopBuy_9013" })
            Assert.True(Named(shop, tile) != null, tile);
        Assert.False(MGUtility.GetObj(Named(shop, "ShopBuy_9013"), "SoldOut").activeSelf);

        // Diamonds (item 1) are sold for gold, gold (item 2) for diamonds; the request names the row.
        ClickNamed(Named(shop, "ShopBuy_1"), "Fram");
        ClickNamed(Named(shop, "TemplateCheckBuyUI(Clone)"), "BuyByGold");
        Frames(() => Named(shop, "ShopBuy_1") == null);
        Assert.Equal("game C2S_SHOP_BUY {\"id\":2,\"bRmb\":0}", Confirmed("C2S_SHOP_BUY"));
        Assert.Null(Named(shop, "ShopBuy_1"));

        ClickNamed(Named(shop, "ShopBuy_2"), "Fram");
        ClickNamed(Named(shop, "TemplateCheckBuyUI(Clone)"), "BuyByRMB");
        Frames(() => Named(shop, "ShopBuy_2") == null);
        Assert.Equal("game C2S_SHOP_BUY {\"id\":1,\"bRmb\":1}", Confirmed("C2S_SHOP_BUY"));
        Assert.Null(Named(shop, "ShopBuy_2"));
        Assert.NotNull(Named(shop, "ShopBuy_9013"));

        // A card pack goes through the same check dialog; the first pack is free.
        ClickNamed(Named(shop, "CardShopBuy_201"), "Fram");
        GameObject check = Named(shop, "TemplateCheckBuyUI(Clone)");
        Assert.Equal(MessageManager.Instance.GetMessageInfo(884), Named(check, "BuyByGold").transform.FindChild("Num").GetComponent<UILabel>().text);
        ClickNamed(check, "BuyByGold");
        Frames(() => Requested("C2S_SHOP_BUY_CARD"));
        Assert.Equal("game C2S_SHOP_BUY_CARD {\"id\":201,\"bRmb\":0}", Confirmed("C2S_SHOP_BUY_CARD"));
        NoExceptions();
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutShopUI);
    }

    /// <summary>
    /// Opening a pack: a draw waits for the packs to fade out, then asks the server for the
    /// cards and shows the draw's view; the back button closes it once it has left.
    /// </summary>
    [Fact]
    public static void ShopJob_DrawsAPackAndTheBackButtonClosesTheDrawView() { Isolated.Run(typeof(ShopPurchaseTests), nameof(ShopJob_DrawsAPackAndTheBackButtonClosesTheDrawView_InOwnContext)); }

    public void ShopJob_DrawsAPackAndTheBackButtonClosesTheDrawView_InOwnContext()
    {
        Ready();
        GameObject shop = Open(UIDefine.LAYOUT_TYPE.LayoutShopUI, 0, Shop);
        // The shop holds a draw view of its own; the draw adds the one it shows.
        Func<int> views = () => { int n = 0; foreach (Transform t in shop.transform) if (t.name == "TemplateDrawBagUI(Clone)") n++; return n; };
        int before = views();
        Named(shop, "TemplateCardBagUI_1").transform.FindChild("MainWidget/DrawOneBtnPanel/DrawOneBtn").SendMessage("OnClick");
        Frames(() => Requested("C2S_DRAW_REWARD_INFO"), 200);
        Assert.Equal("game C2S_DRAW_REWARD_INFO {\"id\":1,\"num\":1,\"free\":0}", Confirmed("C2S_DRAW_REWARD_INFO"));
        Assert.Equal(before + 1, views());
        EngineLoop.RunFrames(30);
        Click(Shop + "/BackBtnPanel/BackBtn");
        Frames(() => views() == before, 200);
        Assert.Equal(before, views());
        Assert.True(Find(Shop + "/BackBtnPanel/BackBtn").GetComponent<Collider>().enabled);
        NoExceptions();
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutShopUI);
    }

    /// <summary>
    /// The shop's harmless mistake: an item dearer than the player's gold is not asked for; the gold
    /// tab of the purchase screen opens instead.
    /// </summary>
    [Fact]
    public static void ShopJob_TooLittleGoldOpensTheGoldPurchaseInsteadOfBuying() { Isolated.Run(typeof(ShopPurchaseTests), nameof(ShopJob_TooLittleGoldOpensTheGoldPurchaseInsteadOfBuying_InOwnContext)); }

    public void ShopJob_TooLittleGoldOpensTheGoldPurchaseInsteadOfBuying_InOwnContext()
    {
        Ready();
        Assert.True(Globals.Instance.m_userData.m_nGold < 5000);
        GameObject shop = Open(UIDefine.LAYOUT_TYPE.LayoutShopUI, 0, Shop);
        ClickNamed(Named(shop, "ShopBuy_9013"), "Fram");
        ClickNamed(Named(shop, "TemplateCheckBuyUI(Clone)"), "BuyByGold");
        EngineLoop.RunFrames(5);
        Assert.DoesNotContain("\"id\":3,", Confirmed("C2S_SHOP_BUY") ?? string.Empty);
        Assert.NotNull(Find("/UI Root/LayoutPurchase"));
        Assert.Equal((int)LayoutPurchase.OpenMethod.OpenCoin, Singleton<PurchaseMgr>.Instance.purchaseModule.tabIdx.Value);
        Assert.True(Find("/UI Root/LayoutPurchase/MainWidget/ContentGold/Scroll View/Grid").activeInHierarchy);
        NoExceptions();
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutPurchase);
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutShopUI);
    }

    /// <summary>
    /// The shop's daily free draw: a draw made before yesterday's 03:00 reset, looked at at 01:00
    /// today, is counted as reset, not held back until today's 03:00.
    /// </summary>
    [Fact]
    public static void ShopJob_ADrawBeforeTheLastResetIsFreeAgainBeforeTodays() { Isolated.Run(typeof(ShopPurchaseTests), nameof(ShopJob_ADrawBeforeTheLastResetIsFreeAgainBeforeTodays_InOwnContext)); }

    public void ShopJob_ADrawBeforeTheLastResetIsFreeAgainBeforeTodays_InOwnContext()
    {
        int now = TimeMgr.CurrentTime;
        DateTime epoch = new DateTime(1970, 1, 1).AddHours(TimeMgr.ServerTimeZone);
        try
        {
            TimeMgr.ServerSyncTime = (int)(new DateTime(2026, 12, 14, 1, 0, 0) - epoch).TotalSeconds;
            UserCardShopCD.DrawCardCD cd = new UserCardShopCD.DrawCardCD { drawTime = (int)(new DateTime(2026, 12, 13, 2, 0, 0) - epoch).TotalSeconds, drawCount = 1 };
            Assert.Equal(0, cd.drawCount);
            Assert.False(cd.isInCD);
        }
        finally { TimeMgr.ServerSyncTime = now; }
    }

    /// <summary>
    /// Gold is bought with diamonds (the server's confirm shows message 1519); a diamond
    /// product makes an order, the billing SDK answers unpaid, the client asks the server again
    /// and the diamonds stay as they were.
    /// </summary>
    [Fact]
    public static void PurchaseJob_BuysGoldAndADepositStaysUnpaid() { Isolated.Run(typeof(ShopPurchaseTests), nameof(PurchaseJob_BuysGoldAndADepositStaysUnpaid_InOwnContext)); }

    public void PurchaseJob_BuysGoldAndADepositStaysUnpaid_InOwnContext()
    {
        Ready();
        int rmb = Globals.Instance.m_userData.m_nRmb;
        GameObject purchase = Open(UIDefine.LAYOUT_TYPE.LayoutPurchase, 1, "/UI Root/LayoutPurchase");
        Named(Find("/UI Root/LayoutPurchase/MainWidget/ContentGold"), "TemplateProduct(Clone)").SendMessage("OnClick");
        EngineLoop.RunFrames(2);
        GameObject detail = TopChild("TemplateProductDetail(Clone)");
        int shown = Confirms(), templates = Singleton<UIManager>.Instance.m_nTemplateCount;
        ClickNamed(detail, "BuyByRMB");
        Frames(() => Confirms() > shown);
        Assert.Equal("game C2S_BUY_GOLD {\"id\":1}", Confirmed("C2S_BUY_GOLD"));
        Assert.Equal(shown + 1, Confirms());
        Assert.Equal(MessageManager.Instance.GetMessageInfo(1519), Named(TopChild("TemplateConfirmUI(Clone)"), "Content").GetComponent<UILabel>().text);
        Singleton<UIManager>.Instance.Popdown(TopChild("TemplateConfirmUI(Clone)"));
        // The confirm (a window of its own depth type) no longer counts among the open windows.
        EngineLoop.RunFrames(1);
        Assert.Equal(templates, Singleton<UIManager>.Instance.m_nTemplateCount);
        UnityEngine.Object.DestroyImmediate(detail);

        Click("/UI Root/LayoutPurchase/MainWidget/tabs/Tab1");
        EngineLoop.RunFrames(2);
        Assert.Equal((int)LayoutPurchase.OpenMethod.OpenDiamond, Singleton<PurchaseMgr>.Instance.purchaseModule.tabIdx.Value);
        Named(Find("/UI Root/LayoutPurchase/MainWidget/ContentDiamond"), "TemplateProduct(Clone)").SendMessage("OnClick");
        EngineLoop.RunFrames(2);
        detail = TopChild("TemplateProductDetail(Clone)");
        Click(EngineLoop.PathOf(detail) + "/MainWidget/BtnGridNormal/BuyByKR");
        // The order, the SDK's unpaid answer (which closes the window) and, 3 s later, the refresh.
        Frames(() => Requested("C2S_WX_REFRESH_DEPOSIT"), 300);
        EngineLoop.RunFrames(5);
        Assert.Contains("\"rType\":1", Confirmed("C2S_WX_CREATE_DEPOSIT"));
        Assert.NotNull(Confirmed("C2S_WX_REFRESH_DEPOSIT"));
        Assert.Null(TopChild("TemplateProductDetail(Clone)"));
        Assert.Equal(rmb, Globals.Instance.m_userData.m_nRmb);
        NoExceptions();
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutPurchase);
    }

    /// <summary>Hands a server message to the client as the game socket does.</summary>
    static void Deliver(Packet.PacketTypeS2C head, IProto message)
    {
        NetManager.PacketBuffer buffer = new NetManager.PacketBuffer();
        byte[] wire = NetManager.Frame((int)head, 0, 1, message.Serialize());
        buffer.Append(wire, 0, wire.Length);
        Packet p;
        Assert.True(buffer.TryRead(out p));
        NetManager.Instance.Dispatch(p);
    }

    /// <summary>
    /// VIP: the VIP screen shows the player's level and the points to the next one, a card
    /// per level with its rewards, and its top-up button opens the diamond tab of the purchase
    /// screen.
    /// </summary>
    [Fact]
    public static void VipJob_ShowsTheLevelsAndTopsUpThroughTheDiamondTab() { Isolated.Run(typeof(ShopPurchaseTests), nameof(VipJob_ShowsTheLevelsAndTopsUpThroughTheDiamondTab_InOwnContext)); }

    public void VipJob_ShowsTheLevelsAndTopsUpThroughTheDiamondTab_InOwnContext()
    {
        Ready();
        GameObject vip = Open(UIDefine.LAYOUT_TYPE.LayoutVIP, 0, "/UI Root/LayoutVIP");
        Assert.Equal("L0", Find("/UI Root/LayoutVIP/Center/Lv").GetComponent<UILabel>().text);
        Assert.Equal("0/60", Find("/UI Root/LayoutVIP/Center/Progress/state").GetComponent<UILabel>().text);
        Assert.Equal("L1", Find("/UI Root/LayoutVIP/Center/LvNext").GetComponent<UILabel>().text);
        Assert.Equal(3, Find("/UI Root/LayoutVIP/Center/Scroll View/Grid").transform.childCount);
        Click("/UI Root/LayoutVIP/Center/TopUp");
        EngineLoop.RunFrames(3);
        Assert.NotNull(Find("/UI Root/LayoutPurchase"));
        Assert.Equal((int)LayoutPurchase.OpenMethod.OpenDiamond, Singleton<PurchaseMgr>.Instance.purchaseModule.tabIdx.Value);
        NoExceptions();
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutPurchase);
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutVIP);
    }

    /// <summary>
    /// VIP points that reach a level's threshold raise the level and make its reward claimable;
    /// a level the server lists as claimed is not claimable again.
    /// </summary>
    [Fact]
    public static void VipPointsRaiseTheLevelAndAClaimedRewardStaysClaimed() { Isolated.Run(typeof(ShopPurchaseTests), nameof(VipPointsRaiseTheLevelAndAClaimedRewardStaysClaimed_InOwnContext)); }

    public void VipPointsRaiseTheLevelAndAClaimedRewardStaysClaimed_InOwnContext()
    {
        Ready();
        VipMgr vip = Globals.Instance.m_vipMgr;
        try
        {
            Deliver(Packet.PacketTypeS2C.S2C_VIP_INFO, new S2C_VipInfo { vipPoint = 59 });
            Assert.Equal(0, vip.Level);
            Assert.False(vip.VIPLv2InfoMap[1].RewardPickable.Value);
            Deliver(Packet.PacketTypeS2C.S2C_VIP_INFO, new S2C_VipInfo { vipPoint = 60 });
            Assert.Equal(1, vip.Level);
            Assert.True(vip.VIPLv2InfoMap[1].RewardPickable.Value);
            Assert.False(vip.VIPLv2InfoMap[2].RewardPickable.Value);
            S2C_VipInfo claimed = new S2C_VipInfo { vipPoint = 60 };
            claimed.rewardList_Add(1);
            Deliver(Packet.PacketTypeS2C.S2C_VIP_INFO, claimed);
            Assert.Equal(1, vip.Level);
            Assert.False(vip.VIPLv2InfoMap[1].RewardPickable.Value);
        }
        finally
        {
            Deliver(Packet.PacketTypeS2C.S2C_VIP_INFO, new S2C_VipInfo { vipPoint = 0 });
        }
    }

    /// <summary>
    /// The shop leaves out an item that the bag holds, and lists it again once the bag has none.
    /// </summary>
    [Fact]
    public static void ShopLeavesOutItemsTheBagHolds() { Isolated.Run(typeof(ShopPurchaseTests), nameof(ShopLeavesOutItemsTheBagHolds_InOwnContext)); }

    public void ShopLeavesOutItemsTheBagHolds_InOwnContext()
    {
        Ready();
        TCG.ShopTabNameInfo tab = Globals.Instance.m_ShopMgr.ShopTabNameDatas.Find(t => t.Group == 2);
        Func<bool> listed = () => Globals.Instance.m_ShopMgr.GetTabIndex(tab).Exists(i => i is TCG.ShopItemInfo && ((TCG.ShopItemInfo)i).ID == 9013);
        Assert.True(listed());
        S2C_BagInfo bag = new S2C_BagInfo();
        bag.itemList_Add(new Item { itemId = 9013, itemNum = 1 });
        Deliver(Packet.PacketTypeS2C.S2C_BAG_INFO, bag);
        try
        {
            Assert.False(listed());
        }
        finally
        {
            bag = new S2C_BagInfo();
            bag.itemList_Add(new Item { itemId = 9013, itemNum = 0 });
            Deliver(Packet.PacketTypeS2C.S2C_BAG_INFO, bag);
        }
        Assert.True(listed());
    }

    /// <summary>
    /// The billing SDK's answer alone pays nothing: a failed answer asks nothing of the server, a
    /// paid one (set by this test's own call) makes the client ask the server, whose unpaid answer
    /// shows no success and leaves the diamonds as they were.
    /// </summary>
    [Fact]
    public static void BillingAnswerIsOnlyBelievedWhenTheServerConfirmsThePayment() { Isolated.Run(typeof(ShopPurchaseTests), nameof(BillingAnswerIsOnlyBelievedWhenTheServerConfirmsThePayment_InOwnContext)); }

    public void BillingAnswerIsOnlyBelievedWhenTheServerConfirmsThePayment_InOwnContext()
    {
        Ready();
        int rmb = Globals.Instance.m_userData.m_nRmb;
        int shown = Confirms();
        Func<bool> asking = () => NetManager.Instance.IsPackageLock(Packet.PacketTypeC2S.C2S_WX_REFRESH_DEPOSIT);
        Frames(() => !asking());
        Singleton<PurchaseMgr>.Instance.ConfirmPurchase(2, "-1");
        Assert.False(asking());

        Singleton<PurchaseMgr>.Instance.ConfirmPurchase(2, "0");
        Assert.True(asking());
        Frames(() => !asking());
        Assert.False(asking());
        EngineLoop.RunFrames(5);
        Assert.Equal(shown, Confirms());
        Assert.Equal(rmb, Globals.Instance.m_userData.m_nRmb);
        NoExceptions();
    }

    /// <summary>
    /// First top-up: the advert opens as the menus open it, shows the table's rewards, and
    /// for a player who never paid its button opens the purchase screen.
    /// </summary>
    [Fact]
    public static void FirstTopUpJob_ShowsTheRewardsAndOpensThePurchaseScreen() { Isolated.Run(typeof(ShopPurchaseTests), nameof(FirstTopUpJob_ShowsTheRewardsAndOpensThePurchaseScreen_InOwnContext)); }

    public void FirstTopUpJob_ShowsTheRewardsAndOpensThePurchaseScreen_InOwnContext()
    {
        Ready();
        Assert.False(Globals.Instance.m_AdvanceRewardMgr.FirstTopUpModule.hasDeposit.Value);
        Globals.Instance.m_AdvertiseMgr.CreateAdvertiseFirstTopUpUI();
        EngineLoop.RunFrames(3);
        GameObject advert = Anywhere("TemplateFirstTopUp(Clone)");
        Assert.NotNull(advert);
        Assert.NotNull(Named(advert, "1"));
        Assert.NotNull(Named(advert, "2"));
        Assert.Equal(MessageManager.Instance.GetMessageInfo(2121), Named(advert, "TopUp").transform.FindChild("Label").GetComponent<UILabel>().text);
        Click(EngineLoop.PathOf(advert) + "/Center/TopUp");
        EngineLoop.RunFrames(3);
        Assert.Null(Anywhere("TemplateFirstTopUp(Clone)"));
        Assert.NotNull(Find("/UI Root/LayoutPurchase"));
        NoExceptions();
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutPurchase);
    }
}
