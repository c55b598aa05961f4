using System;
using System.Collections.Generic;
using teltaRix;
using UnityEngine;
using Xunit;
using static Harness;

/// <summary>
/// Level rewards, gift codes, make-up signs, the shop's limited chest and the limited shop: the
/// screens open as the menus open them, the server's messages come in on the game socket
/// and reach their handlers through NetManager, and the requests the screens send are read back.
/// </summary>
public class RewardsGiftTests : IDisposable
{
    readonly Peer m_peer;

    public RewardsGiftTests() { m_peer = LoggedInScreens(); }

    public void Dispose() { ClearScreens(m_peer); }

    static void Frames(Func<bool> until, int atLeast = 0)
    {
        Harness.Frames(until, 300, atLeast, () => { NetManager.Instance.Update(); Singleton<UIManager>.Instance.Update(); });
    }

    void Push(Packet.PacketTypeS2C head, IProto message, int request = 0) { m_peer.Push(head, message, request); }

    void Answer(Packet.PacketTypeC2S request, Packet.PacketTypeS2C head, IProto message)
    {
        Push(head, message, (int)request);
        m_peer.Confirm(request);
    }

    static GameObject Open(UIDefine.LAYOUT_TYPE layout)
    {
        GameObject go = Singleton<UIManager>.Instance.OpenLayout(layout);
        Frames(() => false, 5);
        return go;
    }

    /// <summary>
    /// A level reward once taken shows as claimed, and a second click on it asks nothing more.
    /// </summary>
    [Fact]
    public static void LevelReward_IsTakenOnce() { Isolated.Run(typeof(RewardsGiftTests), nameof(LevelReward_IsTakenOnce_InOwnContext)); }

    public void LevelReward_IsTakenOnce_InOwnContext()
    {
        Push(Packet.PacketTypeS2C.S2C_LOGIN_CHAR_INFO, new S2C_LoginChar { uid = 10001, username = "Ann", lv = 3 });
        Push(Packet.PacketTypeS2C.S2C_LV_REWARD_INFO, new S2C_LvRewardInfo { rewardIndex = 0 });
        Push(Packet.PacketTypeS2C.S2C_SIGN_INFO, new S2C_SignInfo { signMonth = "202612", signCount = 1, canSign = 0 });
        Frames(() => Globals.Instance.m_userData.m_nLv == 3, 3);

        GameObject screen = Open(UIDefine.LAYOUT_TYPE.LayoutAdvanceReward);
        Click(screen.transform.FindChild("MainWidget/tabs/Tab2"));
        Frames(() => false, 3);
        Transform lv1 = screen.transform.FindChild("MainWidget/ContentLevelReward/Scroll View/Grid/1");
        Click(lv1.FindChild("getReward"));
        m_peer.Expect(Packet.PacketTypeC2S.C2S_LV_REWARD);
        Answer(Packet.PacketTypeC2S.C2S_LV_REWARD, Packet.PacketTypeS2C.S2C_LV_REWARD_INFO, new S2C_LvRewardInfo { rewardIndex = 1 });
        Frames(() => Text(lv1, "getReward/Label") == "Claimed");

        Click(lv1.FindChild("getReward"));
        Frames(() => false, 5);
        Assert.DoesNotContain(Packet.PacketTypeC2S.C2S_LV_REWARD, m_peer.Sent());
    }

    /// <summary>
    /// A gift code typed in the gift tab is sent as typed (without the spaces the field shows);
    /// the server's rewards open the reward window with them.
    /// </summary>
    [Fact]
    public static void GiftCode_ShowsItsRewards() { Isolated.Run(typeof(RewardsGiftTests), nameof(GiftCode_ShowsItsRewards_InOwnContext)); }

    public void GiftCode_ShowsItsRewards_InOwnContext()
    {
        Push(Packet.PacketTypeS2C.S2C_SIGN_INFO, new S2C_SignInfo { signMonth = "202612", signCount = 1, canSign = 0 });
        Frames(() => Globals.Instance.m_AdvanceRewardMgr.AdvanceRewardMdule.CurrentMonth.Value == 202612);

        GameObject screen = Open(UIDefine.LAYOUT_TYPE.LayoutAdvanceReward);
        Click(screen.transform.FindChild("MainWidget/tabs/Tab3"));
        Transform window = screen.transform.FindChild("MainWidget/TemplateExchangeRewardWindow");
        window.FindChild("ExchangeInput").GetComponent<UIInput>().value = "WELCOME2026";
        Click(window.FindChild("OKBtn"));
        Assert.Equal("WELCOME2026", new C2S_CdKeyInfo(m_peer.Expect(Packet.PacketTypeC2S.C2S_CDKEY_REWARD_INFO)).cdkey);

        S2C_CdKeyRewardInfo rewards = new S2C_CdKeyRewardInfo();
        rewards.rewards_Add(new DrawReward { rewardId = 710002, rewardNum = 5 });
        Answer(Packet.PacketTypeC2S.C2S_CDKEY_REWARD_INFO, Packet.PacketTypeS2C.S2C_CDKEY_REWARD_INFO, rewards);
        Frames(() => UnderRoot("TemplateExChangeReward") != null);
        Assert.Equal("5", Text(UnderRoot("TemplateExChangeReward"), "RewardScrollView/RewardGrid/TemplateItem/MainWidget/NumLab"));
    }

    /// <summary>
    /// A make-up sign signs the first unsigned day and, once the server agrees, shows that day's
    /// reward.
    /// </summary>
    [Fact]
    public static void MakeUpSign_ShowsTheDaysReward() { Isolated.Run(typeof(RewardsGiftTests), nameof(MakeUpSign_ShowsTheDaysReward_InOwnContext)); }

    public void MakeUpSign_ShowsTheDaysReward_InOwnContext()
    {
        // Reward pop-ups show in the main scene, once the new-or-old player choice is made.
        Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN);
        Frames(() => Singleton<SceneManager>.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN);
        InGame();
        Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.PLAYER_NEW_HAND_STATE, "1", false);
        Push(Packet.PacketTypeS2C.S2C_SIGN_INFO, new S2C_SignInfo { signMonth = "202612", signCount = 1, canSign = 0, addSignCount = 1, canAddSign = 1 });
        Frames(() => Globals.Instance.m_AdvanceRewardMgr.AdvanceRewardMdule.CanAddSign.Value);

        GameObject screen = Open(UIDefine.LAYOUT_TYPE.LayoutAdvanceReward);
        Click(screen.transform.FindChild("MainWidget/ContentMonthReward/resign"));
        m_peer.Expect(Packet.PacketTypeC2S.C2S_SIGN_ADD);
        Answer(Packet.PacketTypeC2S.C2S_SIGN_ADD, Packet.PacketTypeS2C.S2C_SIGN_INFO, new S2C_SignInfo { signMonth = "202612", signCount = 2, canSign = 0 });
        Frames(() => UnderRoot("TemplateRewardUI") != null && UnderRoot("TemplateRewardUI").FindChild("RewardScrollView/RewardGrid/TemplateMailRewardUI(Clone)") != null);
        Assert.Equal("20", Text(UnderRoot("TemplateRewardUI"), "RewardScrollView/RewardGrid/TemplateMailRewardUI(Clone)/MainWidget/NumLab"));
    }

    /// <summary>
    /// A limited chest told at login is started when the shop opens (C2S_LIMIT_CHEST_START), and
    /// the shop then offers its pack.
    /// </summary>
    [Fact]
    public static void LimitedChest_IsOfferedInTheShop() { Isolated.Run(typeof(RewardsGiftTests), nameof(LimitedChest_IsOfferedInTheShop_InOwnContext)); }

    public void LimitedChest_IsOfferedInTheShop_InOwnContext()
    {
        // The draw packs' timers come at login before the shop can open.
        Push(Packet.PacketTypeS2C.S2C_DRAW_TIME_INFO, new S2C_DrawTimeInfo { drawTimes = new List<DrawCardTime> { new DrawCardTime { drawId = 1 }, new DrawCardTime { drawId = 2 } } });
        Push(Packet.PacketTypeS2C.S2C_LIMIT_CHEST_INFO, new S2C_LimitChestInfo { limitChest = 203 });
        Frames(() => Globals.Instance.m_hadLimitChest && Globals.Instance.m_userCardShopCD.m_PackShopInfo.Count == 2);

        GameObject shop = Open(UIDefine.LAYOUT_TYPE.LayoutShopUI);
        m_peer.Expect(Packet.PacketTypeC2S.C2S_LIMIT_CHEST_START);
        int end = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600;
        Answer(Packet.PacketTypeC2S.C2S_LIMIT_CHEST_START, Packet.PacketTypeS2C.S2C_LIMIT_CHEST_INFO, new S2C_LimitChestInfo { limitChest = 203, chestEndTime = end });
        Frames(() => Named(shop, "CardShopBuy_203") != null);
        Assert.Equal("Limited Chest", Text(Named(shop, "CardShopBuy_203"), "HeroName"));
    }

    /// <summary>
    /// The limited shop's exchange activity is listed with its offers.
    /// </summary>
    [Fact]
    public static void LimitedShop_ListsItsOffer() { Isolated.Run(typeof(RewardsGiftTests), nameof(LimitedShop_ListsItsOffer_InOwnContext)); }

    public void LimitedShop_ListsItsOffer_InOwnContext()
    {
        Push(Packet.PacketTypeS2C.S2C_ACTIVITY_INFO, new S2C_ActivityInfo { bInit = 1, activityList = new List<Activity> { new Activity { activityId = 201 }, new Activity { activityId = 202 } } });
        Frames(() => Globals.Instance.m_ActivityMgr.mActivityClasses.HasActiveActivity());

        GameObject screen = Open(UIDefine.LAYOUT_TYPE.LayoutActivity);
        Assert.NotNull(Named(screen, "TemplateActivitySubItem201"));
        Assert.NotNull(Named(screen, "TemplateActivitySubItem202"));
    }

    static Transform Named(GameObject root, string name)
    {
        foreach (Transform t in root.transform.GetAllInTree()) if (t.name == name && t.gameObject.activeInHierarchy) return t;
        return null;
    }
}
