using System;
using System.Collections.Generic;
using teltaRix;
using UnityEngine;
using Xunit;
using static Harness;

/// <summary>
/// The shipped tables at work: the tutorial's new-or-old choice (the main-menu guide and the
/// tutorial battle's lines), the rank shop for a new player and the arena deck's name.
/// </summary>
public class TutorialSkipRankShopTests : IDisposable
{
    readonly Peer m_peer;

    public TutorialSkipRankShopTests() { m_peer = LoggedInScreens(); }

    public void Dispose() { ClearScreens(m_peer); }

    static bool Frames(Func<bool> until, int atLeast = 0)
    {
        return Harness.Frames(until, 300, atLeast, () => { NetManager.Instance.Update(); Singleton<TeachManager>.Instance.Update(); Singleton<UIManager>.Instance.Update(); });
    }

    static GameObject Open(UIDefine.LAYOUT_TYPE layout)
    {
        GameObject go = Singleton<UIManager>.Instance.OpenLayout(layout);
        Frames(() => false, 5);
        return go;
    }

    string Pair(string key)
    {
        while (true)
        {
            C2S_SetCommonPair pair = new C2S_SetCommonPair(m_peer.Expect(Packet.PacketTypeC2S.C2S_SET_COMMON_PAIR));
            if (pair.key == key) return pair.value;
        }
    }

    const string Talk1 = "Drag a card from your hand onto the board to play it.";

    /// <summary>
    /// A level-1 player in the main menu, the tutorial set up from nothing done (MainUI) and
    /// started (or the main scene's MainUI given to start it): its first group opens the
    /// new-or-old choice.
    /// </summary>
    Transform Chooser(Action start = null)
    {
        if (Singleton<SceneManager>.Instance.getCurSceneType() != SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN) Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN);
        Frames(() => Singleton<SceneManager>.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN);
        InGame();
        if (GameObject.Find("/UI Root/Camera0") == null) UICamera(GameObject.Find("/UI Root"));
        if (Camera.main == null) new GameObject("Main Camera").AddComponent<Camera>().tag = "MainCamera";
        m_peer.Push(Packet.PacketTypeS2C.S2C_LOGIN_CHAR_INFO, new S2C_LoginChar { uid = 10001, username = "Ann", lv = 1 });
        Frames(() => Globals.Instance.m_userData.m_nLv == 1);
        Open(UIDefine.LAYOUT_TYPE.LayoutMainMenu);
        // Nothing chosen nor done yet (the other test of this class may have chosen).
        Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.PLAYER_NEW_HAND_STATE, "", false);
        Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.PAIR_TEACH_COMPLETE, "", false);
        TeachManager teach = Singleton<TeachManager>.Instance;
        teach.Clear();
        if (start != null)
        {
            start();
        }
        else
        {
            teach.SetMainTeachData();
            teach.m_bIsStart = true;
        }
        Assert.True(Frames(() => UnderRoot("TemplateNewOldHandChoose") != null));
        return UnderRoot("TemplateNewOldHandChoose");
    }

    /// <summary>Battle 2001's round 1 starts (BattleMain); whether its first tutorial line comes.</summary>
    static bool FirstBattleLine()
    {
        TeachManager teach = Singleton<TeachManager>.Instance;
        Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_BATTLE;
        try
        {
            Assert.True(teach.SetBattleTeachData(2001, 1));
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA, TeachManager.BATTLE_STATE_TYPE.ROUND_START, 1);
            bool started = teach.CheckTriggerBattleTeach();
            Assert.Equal(started, Array.Exists(GameObject.Find("UI Root").GetComponentsInChildren<UILabel>(false), l => l.text == Talk1));
            return started;
        }
        finally
        {
            teach.SetBattleTeachData(-1, -1);
            Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_GAME;
        }
    }

    /// <summary>
    /// "I have played before", then "Skip": the player is told the server as old, no guide group
    /// is left (none is recorded done), the battle tutorial counts as complete and the tutorial
    /// battle's first line does not come.
    /// </summary>
    [Fact]
    public static void Skip_LeavesTheGuideAndTheTutorialBattlesLinesOut() { Isolated.Run(typeof(TutorialSkipRankShopTests), nameof(Skip_LeavesTheGuideAndTheTutorialBattlesLinesOut_InOwnContext)); }

    public void Skip_LeavesTheGuideAndTheTutorialBattlesLinesOut_InOwnContext()
    {
        Transform chooser = Chooser();
        Click(chooser.FindChild("MainWidget/OldHandBtn"));
        Click(chooser.FindChild("CheckWidget/YesBtn"));
        Assert.Equal("0", Pair("PLAYER_NEW_HAND_STATE"));
        Assert.Equal("0", Pair("PAIR_TEACH_COMPLETE"));
        TeachManager teach = Singleton<TeachManager>.Instance;
        Frames(() => false, 30);
        Assert.False(teach.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 1, false));
        Assert.Null(UnderRoot("GuildType"));
        Assert.True(teach.IsAllBattleTeachComplete(true));
        Assert.False(FirstBattleLine());
        teach.m_bIsStart = false;
    }

    /// <summary>
    /// "I am new": the guide's first step shows while the battle tutorial is not complete; once it
    /// hides it records the guide done, and then the tutorial battle's first line comes.
    /// </summary>
    [Fact]
    public static void New_KeepsTheGuideAndThenTheTutorialBattlesLines() { Isolated.Run(typeof(TutorialSkipRankShopTests), nameof(New_KeepsTheGuideAndThenTheTutorialBattlesLines_InOwnContext)); }

    public void New_KeepsTheGuideAndThenTheTutorialBattlesLines_InOwnContext()
    {
        Click(Chooser().FindChild("MainWidget/NewHandBtn"));
        Assert.Equal("1", Pair("PLAYER_NEW_HAND_STATE"));
        TeachManager teach = Singleton<TeachManager>.Instance;
        Assert.True(Frames(() => UnderRoot("GuildType3") != null));
        Assert.False(teach.IsAllBattleTeachComplete(false));
        // A step hides after 4 seconds: the server's clock moves on as time passes.
        for (int i = 0; i < 8 && !teach.IsAllBattleTeachComplete(false); i++)
        {
            m_peer.Push(Packet.PacketTypeS2C.S2C_SERVER_TIME, new S2C_ServerTime { serverTime = TimeMgr.CurrentTime + 5, timezone = 8 });
            Frames(() => false, 20);
        }
        Assert.Equal("0", Pair("PAIR_TEACH_COMPLETE"));
        Assert.Equal("0,1", Pair("PAIR_TEACH_COMPLETE"));
        Assert.True(teach.IsAllBattleTeachComplete(false));
        Assert.True(FirstBattleLine());
        teach.m_bIsStart = false;
    }

    /// <summary>
    /// A named player who left at the new-or-old choice logs in again (MainUI): the campaign opens
    /// on the teaching chapter 1 with its stage, with no error, and the choice comes again; once
    /// skipped, the PvP menu's campaign opens on chapter 2.
    /// </summary>
    [Fact]
    public static void LeftAtTheChoice_TheTeachingChapterAndTheChoiceComeAgain() { Isolated.Run(typeof(TutorialSkipRankShopTests), nameof(LeftAtTheChoice_TheTeachingChapterAndTheChoiceComeAgain_InOwnContext)); }

    public void LeftAtTheChoice_TheTeachingChapterAndTheChoiceComeAgain_InOwnContext()
    {
        List<string> errors = new List<string>();
        KeepLog(errors, LogType.Exception, LogType.Error);
        Transform chooser = Chooser(() =>
        {
            GameObject.Find("/UI Root/Camera0").AddComponent<CameraEffectBlur>();
            new GameObject("MainUI").AddComponent<MainUI>();
        });
        const string Scenario = "MainWidget/Frames/Scenario/TemplateScenario(Clone)/MainWidget/";
        Assert.Equal("Chapter 1: Training", Text(UnderRoot("LayoutBattlePVE"), Scenario + "Banner/ChapterName"));
        Assert.Equal("The Training Ground", Text(UnderRoot("LayoutBattlePVE"), Scenario + "ScrollRect/ScrollView/Container/Grid/0/MainWidget/NameTxt"));
        Click(chooser.FindChild("MainWidget/OldHandBtn"));
        Click(chooser.FindChild("CheckWidget/YesBtn"));
        Assert.Equal("0", Pair("PLAYER_NEW_HAND_STATE"));
        Click(MGUtility.GetObj(Open(UIDefine.LAYOUT_TYPE.LayoutPvPMenu), "MainWidget/BtnWidget/ChildPVE/ActiveBtn"));
        Frames(() => false, 5);
        Assert.Equal("Chapter 2: The Old Road", Text(UnderRoot("LayoutBattlePVE"), Scenario + "Banner/ChapterName"));
        Assert.Equal("The Crossroads", Text(UnderRoot("LayoutBattlePVE"), Scenario + "ScrollRect/ScrollView/Container/Grid/0/MainWidget/NameTxt"));
        // The campaign's chapters and stages were read with no error (this test's player lacks other screens' data).
        lock (errors) Assert.DoesNotContain(errors, e => e.Contains("Scenario") || e.Contains("Fail to change stage"));
    }
}

/// <summary>
/// Against the game server's stand-in, a new player (season best Bronze): the rank shop sells the
/// goods whose rank a new player has.
/// </summary>
public class RankShopNewPlayerTests
{
    static bool Frames(Func<bool> until) { return Harness.Frames(until, 1000, 5); }

    static T Find<T>() where T : Component { return UnityEngine.Object.FindObjectOfType<T>(); }

    /// <summary>
    /// The rank shop from the PvP menu: the first goods need Bronze, which a new player has, so
    /// its Buy is on and buys it; the second still needs Legend and its Buy stays off.
    /// </summary>
    [Fact]
    public static void RankShop_ANewPlayerBuysTheGoodsOfItsRank() { Isolated.Run(typeof(RankShopNewPlayerTests), nameof(RankShop_ANewPlayerBuysTheGoodsOfItsRank_InOwnContext)); }

    public void RankShop_ANewPlayerBuysTheGoodsOfItsRank_InOwnContext()
    {
        PvpChestSeasonArenaTests.Ready();
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutPvPMenu);
        Assert.True(Frames(() => Find<LayoutPvPMenu>() != null && Globals.Instance.m_userData.m_seasonBestStair == 9));
        Click(MGUtility.GetObj(Find<LayoutPvPMenu>().gameObject, "MainWidget/BtnWidget/ChildPVPShop/ActiveBtn"));
        Transform shop = Find<TemplateRankShop>().transform;
        Transform grid = shop.Find("MainWidget/ItemScrollView/ItemGrid");
        // The goods' views have started (each loads the buy window's prefab when it starts).
        Harness.Frames(() => false, 5);

        Click(grid.Find("2/Fram"));
        Assert.False(shop.Find("TemplateCheckBuyUI(Clone)/MainWidget/BtnGrid/BuyByOther").GetComponent<BoxCollider>().enabled);
        UnityEngine.Object.DestroyImmediate(shop.Find("TemplateCheckBuyUI(Clone)").gameObject);

        Click(grid.Find("1/Fram"));
        GameObject buy = shop.Find("TemplateCheckBuyUI(Clone)/MainWidget/BtnGrid/BuyByOther").gameObject;
        Assert.True(buy.GetComponent<BoxCollider>().enabled);
        Click(buy);
        Assert.True(Frames(() => PvpChestSeasonArenaTests.Requested("C2S_STAIR_SHOP_BUY {\"id\":1}")));
        Assert.True(Frames(() => MGUtility.GetObj(grid.Find("1").gameObject, "SoldOut").activeSelf));
        PvpChestSeasonArenaTests.NoErrors();
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutPvPMenu);
    }
}
