using System;
using System.Collections.Generic;
using System.Linq;
using teltaRix;
using UnityEngine;
using Xunit;
using static Harness;

/// <summary>
/// Progress kept by the game server's stand-in (set up as PvpChestSeasonArenaTests sets it up, a new
/// player logged in): a won campaign stage opens the next, an arena run ends at its third fail, a
/// rarity-4 copy comes split, and counts refuse a login gift not reached and an offer sold out.
/// </summary>
public class ServerProgressArenaTests
{
    static bool Frames(Func<bool> until) { return Harness.Frames(until, 1000, 5); }

    /// <summary>A battle of the room asked for: started, then given up; whether the player won.</summary>
    static int GiveUpBattle()
    {
        bool started = false;
        object[] end = null;
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_START, a => started = true, true);
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_BAT_END, a => end = a, true);
        Assert.True(Frames(() => started));
        NetSender.Instance.C2S_BATTLE_FAIL();
        Assert.True(Frames(() => end != null));
        return (int)end[0];
    }

    /// <summary>The campaign stage's battle, won: the player's units (1 and 2, then 3, then 2 and 1, then 3) bring the enemy hero to 0 in four rounds.</summary>
    internal static void WinStage(int stage)
    {
        bool started = false;
        object[] end = null;
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_START, a => started = true, true);
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_BAT_END, a => end = a, true);
        NetSender.Instance.CS_ReqPVE(-1, stage);
        Assert.True(Frames(() => started));
        BattleData bd = BattleData.Instance;
        NetSender.Instance.CS_ReqChangeCard(bd.m_listKickCards, e => { });
        Assert.True(Frames(() => bd.m_nBigRound == 1));
        HashSet<int> laid = new HashSet<int>();
        foreach (int[] round in new[] { new[] { 10001, 10002 }, new[] { 10003 }, new[] { 10002, 10001 }, new[] { 10003 } })
        {
            int next = bd.m_nBigRound + 1;
            List<CardDataVo> hand = new List<CardDataVo>(bd.m_heroData.m_listHandCards);
            hand.AddRange(bd.m_heroData.m_queueNewHandCards);
            foreach (int id in round)
            {
                CardDataVo card = hand.Find(c => c.m_nCardId == id && !laid.Contains(c.m_nCardIndex));
                laid.Add(card.m_nCardIndex);
                int result = 99;
                NetSender.Instance.CS_ReqEmbattle(bd.m_nBigRound, card.m_nCardIndex, laid.Count, 0, 0, 0, e => result = e);
                Assert.True(Frames(() => result != 99));
            }
            NetSender.Instance.CS_ReqEmbattleEnd(bd.m_nBigRound);
            if (round.Length == 1 && laid.Count == 6) break;
            Assert.True(Frames(() => bd.m_queBattleEventShow.Count > 0));
            bd.m_queBattleEventShow.Clear();
            NetManager.Instance.Send(Packet.BuildForBattleServer(Packet.PacketTypeC2S.C2S_BATTLE_PLAY_END, new C2S_BattlePlayEnd { bigRound = bd.m_nBigRound }), false, true);
            Assert.True(Frames(() => bd.m_nBigRound == next));
        }
        Assert.True(Frames(() => end != null));
        Assert.Equal(1, (int)end[0]);
    }

    /// <summary>The confirm's error of a request sent with its callback.</summary>
    internal static int Asked(Action<Action<int>> send)
    {
        int error = 99;
        send(e => error = e);
        Assert.True(Frames(() => error != 99));
        return error;
    }

    [Fact]
    public static void WonStageOpensTheNextStage() { Isolated.Run(typeof(ServerProgressArenaTests), nameof(WonStageOpensTheNextStage_InOwnContext)); }

    public void WonStageOpensTheNextStage_InOwnContext()
    {
        PvpChestSeasonArenaTests.Ready();
        PVEData pve = ModuleGIMainMenu.Instance.m_pveData;
        Assert.Equal(0, pve.m_nEliteStage);
        // A lost battle of the crossroads (stage 2001) passes nothing.
        NetSender.Instance.CS_ReqPVE(-1, 2001);
        Assert.Equal(0, GiveUpBattle());
        WinStage(2001);
        // The crossroads (stage number 1) is passed: the bridge (stage number 2) opens.
        Assert.True(Frames(() => pve.m_nEliteStage == 1));
        Assert.True(new BattleEnterData(2002).m_enterInfo.nStageNum - 1 <= pve.m_nEliteStage);
    }

    [Fact]
    public static void ArenaRunEndsAtItsThirdFailWithTheRewardButton() { Isolated.Run(typeof(ServerProgressArenaTests), nameof(ArenaRunEndsAtItsThirdFailWithTheRewardButton_InOwnContext)); }

    public void ArenaRunEndsAtItsThirdFailWithTheRewardButton_InOwnContext()
    {
        PvpChestSeasonArenaTests.Ready();
        LayoutArenaUI arena = PvpChestSeasonArenaTests.Draft();
        for (int fail = 1; fail <= 3; fail++)
        {
            NetSender.Instance.CS_ARENA_INFO(5, 0);
            Assert.Equal(0, GiveUpBattle());
            Assert.True(Frames(() => Globals.Instance.m_arenaData.m_nFail == fail));
            Assert.Equal(fail < 3 ? 2 : 3, Globals.Instance.m_arenaData.m_nStatus);
        }
        // Back on the arena screen (the main scene's, as the main menu opens it after an arena battle): the reward button.
        Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN);
        Frames(() => Singleton<SceneManager>.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN);
        InGame();
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutArenaUI);
        Assert.True(Frames(() => UnityEngine.Object.FindObjectOfType<LayoutArenaUI>()?.transform.Find("TemplateMatcingArena/OKBtn/BeginLab") != null));
        Assert.Equal("Rewards", Text(UnityEngine.Object.FindObjectOfType<LayoutArenaUI>().transform, "TemplateMatcingArena/OKBtn/BeginLab"));
    }

    [Fact]
    public static void SecondRarityFourCopyComesSplit() { Isolated.Run(typeof(ServerProgressArenaTests), nameof(SecondRarityFourCopyComesSplit_InOwnContext)); }

    public void SecondRarityFourCopyComesSplit_InOwnContext()
    {
        PvpChestSeasonArenaTests.Ready();
        // The Limited Chest (pack 203) holds a Paladin (10005, rarity 4) and a Rogue (10006, rarity 3).
        List<List<int>> rewards = Globals.Instance.m_cardbagreward;
        for (int bought = 1; bought <= 2; bought++)
        {
            rewards.Clear();
            NetSender.Instance.C2S_SHOP_BUY_CARD(203, 0, e => { });
            Assert.True(Frames(() => rewards.Count == 2));
            Assert.Equal(new[] { 10005, 1, bought == 1 ? 0 : 1 }, rewards[0]);
        }
        Assert.True(Frames(() => Globals.Instance.m_userCardGroupData.GetCardNum(10005) == 1));
    }

    [Fact]
    public static void CountsRefuseALoginGiftNotReachedAndASoldOutOffer() { Isolated.Run(typeof(ServerProgressArenaTests), nameof(CountsRefuseALoginGiftNotReachedAndASoldOutOffer_InOwnContext)); }

    public void CountsRefuseALoginGiftNotReachedAndASoldOutOffer_InOwnContext()
    {
        PvpChestSeasonArenaTests.Ready();
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutActivity);
        const string Grid = "Scroll View/Table/TemplateActivityItem0{0}/Detail/SubActivityScroll/Grid/TemplateActivitySubItem{1}";
        Func<int, int, Transform> item = (c, id) => UnityEngine.Object.FindObjectOfType<LayoutActivity>()?.transform.Find(string.Format(Grid, c, id));
        Assert.True(Frames(() => item(0, 102) != null && item(1, 202) != null));
        // "Log in on three days" (1 of 3) is refused: the client keeps it, and shows no reward.
        Assert.NotEqual(0, Asked(done => NetSender.Instance.C2S_ACTIVITY_REWARD(102, done)));
        Assert.NotNull(item(0, 102));
        // The key's offer (one buy) is bought: its buys left go to 0, sold out (its button off); another buy is refused.
        Click(item(1, 202).Find("Get"));
        Assert.True(Frames(() => Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByID(202).LimitShopBuyCountLeft == 0));
        Assert.NotEqual(0, Asked(done => NetSender.Instance.C2S_LIMIT_SHOP_BUY(2, done)));
    }
}

/// <summary>
/// Against the game server's stand-in, a new player of its own: a stage's reward is taken once, a
/// chapter's once, only when its last stage is passed.
/// </summary>
public class StageChapterRewardTests
{
    [Fact]
    public static void StageRewardOnceAndChapterRewardOnceItsStagesArePassed() { Isolated.Run(typeof(StageChapterRewardTests), nameof(StageRewardOnceAndChapterRewardOnceItsStagesArePassed_InOwnContext)); }

    public void StageRewardOnceAndChapterRewardOnceItsStagesArePassed_InOwnContext()
    {
        PvpChestSeasonArenaTests.Ready();
        // Chapter 2 (stages 2001 and 2002) with no stage passed: its reward is refused.
        Assert.NotEqual(0, ServerProgressArenaTests.Asked(done => NetSender.Instance.CS_GET_CHAPTER_REWARD(2, done)));
        // Stage 2001 won: its reward is taken once; chapter 2's is still refused.
        ServerProgressArenaTests.WinStage(2001);
        Assert.Equal(0, ServerProgressArenaTests.Asked(done => NetSender.Instance.C2S_STAGE_REWARD(2001, done)));
        Assert.NotEqual(0, ServerProgressArenaTests.Asked(done => NetSender.Instance.C2S_STAGE_REWARD(2001, done)));
        Assert.NotEqual(0, ServerProgressArenaTests.Asked(done => NetSender.Instance.CS_GET_CHAPTER_REWARD(2, done)));
        // Stage 2002 won: chapter 2 is passed, its reward taken once.
        ServerProgressArenaTests.WinStage(2002);
        Assert.Equal(0, ServerProgressArenaTests.Asked(done => NetSender.Instance.CS_GET_CHAPTER_REWARD(2, done)));
        Assert.NotEqual(0, ServerProgressArenaTests.Asked(done => NetSender.Instance.CS_GET_CHAPTER_REWARD(2, done)));
        Assert.Equal(new List<int> { 2 }, ModuleGIMainMenu.Instance.m_pveData.chapterRewardedList);
    }
}
