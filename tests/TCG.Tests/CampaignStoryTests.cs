using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using teltaRix;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
using static Harness;

/// <summary>
/// The PvE campaign and story talk: the screens opened as the program opens them, the
/// server's messages handed in on the game socket, the requests read off it.
/// </summary>
public class CampaignStoryTests
{
    readonly ITestOutputHelper output;
    public CampaignStoryTests(ITestOutputHelper o) { output = o; }

    static readonly List<string> Errors = new List<string>();
    static bool s_ready;

    /// <summary>
    /// The game server's side of the socket: every request is kept and confirmed, after the
    /// answers a test sets for its head.
    /// </summary>
    static Peer s_server;

    static void Ready()
    {
        if (!s_ready)
        {
            s_ready = true;
            KeepLog(Errors, LogType.Exception, LogType.Error);
            InGame();
        }
        // The tables, unless loaded once (another test may have loaded them, or emptied them or
        // loaded them twice by a second start-up, whose file names are then known already).
        bool done = StaticData.ms_dicEnterInfo.Count > 0
            && StaticData.GetDataList<BattleEnterInfo>(StaticData.DataType.DT_BattleEnter_Config).Count == StaticData.ms_dicEnterInfo.Count;
        if (!done) Run(Tables());

        // A game server of this test's own, and the login's messages: a level-2 player who
        // passed stage 3001 (stage number 3), after the reset that a scene load makes.
        Globals.Instance.Reset();
        NetManager.Instance.Initialize();
        s_server = new Peer(true);
        s_server.Push(Packet.PacketTypeS2C.S2C_LOGIN_CHAR_INFO, new S2C_LoginChar { uid = 7, username = "Ann", lv = 2 });
        ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage = 0;
        s_server.Push(Packet.PacketTypeS2C.S2C_STAGE_SCHEDULE_INFO, new S2C_StageScheduleInfo { stageId = 3001 });
        Frames(() => ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage == 3);
        // The start scene's flow stops at once in the game state the tests start in.
        lock (Errors) Errors.Clear();
    }

    /// <summary>The loading of the tables.</summary>
    static IEnumerator Tables()
    {
        System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic;
        IDictionary names = (IDictionary)typeof(StaticData).GetField("ms_dicStaticData", flags).GetValue(null);
        if (names.Count > 0)
        {
            // Start-up ran before: its tables are emptied, its file names kept, and loaded again.
            foreach (System.Reflection.FieldInfo f in typeof(StaticData).GetFields(flags | System.Reflection.BindingFlags.Public))
            {
                if (f.GetValue(null) is IList list) list.Clear();
                else if (f.GetValue(null) is IDictionary dict && dict != names) dict.Clear();
            }
            ((IDictionary)typeof(MultiLanguageMgr).GetField("m_dicMultiLanguageConfig", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(MultiLanguageMgr.Instance)).Clear();
        }
        return names.Count == 0 ? StaticData.Initialize() : (IEnumerator)typeof(StaticData).GetMethod("LoadProtoData", flags).Invoke(null, null);
    }

    /// <summary>
    /// Runs frames until the condition holds; what the sockets read is handed on each frame (as
    /// Globals does, whose object an earlier test may have left without its frames).
    /// </summary>
    static void Frames(Func<bool> until, int max = 300)
    {
        Assert.True(Harness.Frames(until, max, 0, NetManager.Instance.Update), "not reached in " + max + " frames" + string.Join("\n", Errors));
    }

    /// <summary>The object at the path under a UI root, if the screens made it (looked up without making it).</summary>
    static GameObject Obj(string path)
    {
        foreach (GameObject root in EngineLoop.GetRootObjects())
        {
            Transform t = root.name == "UI Root" && root.activeSelf ? root.transform : null;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                for (int i = 0; t != null && i < t.childCount; i++)
                {
                    if (t.GetChild(i).name == part && t.GetChild(i).gameObject.activeSelf) next = t.GetChild(i);
                }
                t = next;
            }
            if (t != null) return t.gameObject;
        }
        return null;
    }

    static void Click(GameObject go) { Harness.Click(go, 2); }

    /// <summary>The next request of that head (earlier ones of other heads are dropped).</summary>
    static byte[] NextRequest(Packet.PacketTypeC2S head)
    {
        byte[] body = null;
        Frames(() => body != null || (body = s_server.Take(head)) != null);
        return body;
    }

    static void DropRequests() { s_server.Requests.Clear(); }

    const string Scenario = "LayoutBattlePVE/MainWidget/Frames/Scenario/TemplateScenario(Clone)";
    const string Grid = Scenario + "/MainWidget/ScrollRect/ScrollView/Container/Grid";
    const string Banner = Scenario + "/MainWidget/Banner";

    /// <summary>The PVE screen as the PvP menu's PVE button opens it.</summary>
    static void OpenCampaign()
    {
        Singleton<UIManager>.Instance.DestroyUIExcept(new[] { UIDefine.LAYOUT_TYPE.LayoutMainMenu });
        EngineLoop.RunFrame();
        lock (Errors) Errors.Clear();
        TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.ScenarioDataModule>().Init(0, -1);
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutBattlePVE);
        Frames(() => Obj(Grid) != null && Obj(Grid).transform.childCount > 0);
        // The banner and the scroll settle after the list's layout.
        EngineLoop.RunFrames(4);
    }

    static string StageName(int index)
    {
        return Obj(Grid + "/" + index + "/MainWidget/NameTxt").GetComponent<UILabel>().text;
    }

    [Fact]
    public static void CampaignOpensAtTheNextStagesChapterAndEntersAStagesBattle() { Isolated.Run(typeof(CampaignStoryTests), nameof(CampaignOpensAtTheNextStagesChapterAndEntersAStagesBattle_InOwnContext)); }

    public void CampaignOpensAtTheNextStagesChapterAndEntersAStagesBattle_InOwnContext()
    {
        Ready();
        OpenCampaign();

        // Stage 3001 passed and 3002 (level 3) not yet open to a level-2 player: chapter 3 shows.
        Assert.Equal("Chapter 3: The Tower", Obj(Banner + "/ChapterName").GetComponent<UILabel>().text);
        Assert.Equal(2, Obj(Grid).transform.childCount);
        Assert.Equal("The Tower Gate", StageName(0));
        Assert.Equal("The Tower Top", StageName(1));

        // Back to chapter 2, whose two stages are passed.
        Click(Obj(Banner + "/PrevButton"));
        Frames(() => StageName(0) == "The Crossroads");
        Assert.Equal("Chapter 2: The Old Road", Obj(Banner + "/ChapterName").GetComponent<UILabel>().text);
        Assert.Equal("The Bridge", StageName(1));
        Assert.True(Obj(Grid + "/1/MainWidget/ButtonArea").GetComponent<Collider>().enabled);

        // The bridge (no story before it) asks the game server for its battle.
        DropRequests();
        Click(Obj(Grid + "/1/MainWidget/ButtonArea"));
        C2S_BattleDeck start = new C2S_BattleDeck(NextRequest(Packet.PacketTypeC2S.C2S_START_PVE));
        Assert.Equal(2002, start.bossId);
        Assert.Equal(-1, start.deckId);
        Assert.True(Errors.Count == 0, string.Join("\n", Errors));
    }

    [Fact]
    public static void StoryBeforeAStageOffersTwoWaysThenTheBattleIsAskedFor() { Isolated.Run(typeof(CampaignStoryTests), nameof(StoryBeforeAStageOffersTwoWaysThenTheBattleIsAskedFor_InOwnContext)); }

    public void StoryBeforeAStageOffersTwoWaysThenTheBattleIsAskedFor_InOwnContext()
    {
        Ready();
        OpenCampaign();
        Click(Obj(Banner + "/PrevButton"));
        Frames(() => StageName(0) == "The Crossroads");
        DropRequests();

        // The crossroads plays story 1 first.
        Click(Obj(Grid + "/0/MainWidget/ButtonArea"));
        GameObject talk = Obj("LayoutStoryTalkUI");
        Assert.NotNull(talk);
        Transform options = Obj("LayoutStoryTalkUI/Options/Grid").transform;
        Frames(() => options.gameObject.activeInHierarchy && options.childCount == 2);
        Assert.Equal("The left way", options.GetChild(0).GetChild(0).GetComponent<UILabel>().text);
        Assert.Equal("The right way", options.GetChild(1).GetChild(0).GetComponent<UILabel>().text);
        Assert.DoesNotContain(s_server.Requests, r => r.Key == (int)Packet.PacketTypeC2S.C2S_START_PVE);

        // The right way jumps to story 2, whose one line ends the story.
        Click(options.GetChild(1).gameObject);
        Assert.False(options.gameObject.activeSelf);
        Assert.Equal("I take the right way, over the hill.", SaidRight(talk));
        GameObject next = Obj("LayoutStoryTalkUI/MainWidget/FramWidget/BlackBG");
        Click(next);
        Click(next);

        C2S_BattleDeck start = new C2S_BattleDeck(NextRequest(Packet.PacketTypeC2S.C2S_START_PVE));
        Assert.Equal(2001, start.bossId);
        Assert.Null(Obj("LayoutStoryTalkUI"));
        Assert.True(Errors.Count == 0, string.Join("\n", Errors));
    }

    /// <summary>Some active label under the UI root shows the text.</summary>
    static bool Shows(string text)
    {
        foreach (GameObject root in EngineLoop.GetRootObjects())
        {
            foreach (UILabel l in root.GetComponentsInChildren<UILabel>())
            {
                if (root.name == "UI Root" && l.text == text) return true;
            }
        }
        return false;
    }

    [Fact]
    public static void StageAboveThePlayersLevelIsRefusedWithoutAsking() { Isolated.Run(typeof(CampaignStoryTests), nameof(StageAboveThePlayersLevelIsRefusedWithoutAsking_InOwnContext)); }

    public void StageAboveThePlayersLevelIsRefusedWithoutAsking_InOwnContext()
    {
        Ready();
        OpenCampaign();
        DropRequests();

        // The tower top needs level 3; the level-2 player is told so and nothing is sent.
        Click(Obj(Grid + "/1/MainWidget/ButtonArea"));
        Frames(() => Shows("This stage is not open yet."));
        for (int i = 0; i < 20; i++)
        {
            EngineLoop.RunFrame();
            Thread.Sleep(1);
        }
        Assert.DoesNotContain(s_server.Requests, r => r.Key == (int)Packet.PacketTypeC2S.C2S_START_PVE);
    }

    [Fact]
    public static void ChapterRewardIsTakenOnceItsLastStageIsPassed() { Isolated.Run(typeof(CampaignStoryTests), nameof(ChapterRewardIsTakenOnceItsLastStageIsPassed_InOwnContext)); }

    public void ChapterRewardIsTakenOnceItsLastStageIsPassed_InOwnContext()
    {
        Ready();
        OpenCampaign();

        // Chapter 3's last stage is not passed: its reward cannot be taken.
        Click(Obj(Banner + "/AwardPanel/Award"));
        GameObject window = Obj(Banner + "/TemplateCRUI(Clone)");
        Assert.True(window.transform.Find("CantGetRewardLab").gameObject.activeSelf);
        Assert.True(window.transform.Find("GetRewardBtn").GetComponent<UISprite>().Gray);
        Click(window.transform.Find("BackBtn").gameObject);

        // Chapter 2 is passed: the reward is asked for and the server's schedule marks it taken.
        Click(Obj(Banner + "/PrevButton"));
        Frames(() => StageName(0) == "The Crossroads");
        Click(Obj(Banner + "/AwardPanel/Award"));
        window = Obj(Banner + "/TemplateCRUI(Clone)");
        Assert.False(window.transform.Find("GetRewardBtn").GetComponent<UISprite>().Gray);
        S2C_StageScheduleInfo schedule = new S2C_StageScheduleInfo { stageId = 3001 };
        schedule.chapterRewardList_Add(2);
        s_server.Answers[(int)Packet.PacketTypeC2S.C2S_GET_CHAPTER_REWARD] = NetManager.Frame(
            (int)Packet.PacketTypeS2C.S2C_STAGE_SCHEDULE_INFO, (int)Packet.PacketTypeC2S.C2S_GET_CHAPTER_REWARD, 0, schedule.Serialize());
        DropRequests();
        Click(window.transform.Find("GetRewardBtn").gameObject);
        Assert.Equal(2, new S2C_CommonIdInfo(NextRequest(Packet.PacketTypeC2S.C2S_GET_CHAPTER_REWARD)).id);
        Frames(() => Obj(Banner + "/AwardPanel/Award").GetComponent<UISprite>().Gray);
        Assert.Equal(new List<int> { 2 }, ModuleGIMainMenu.Instance.m_pveData.chapterRewardedList);
        Assert.Equal(3, ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage);
        Assert.True(Errors.Count == 0, string.Join("\n", Errors));
    }

    [Fact]
    public static void StoryWaitsForAChoiceAndSkippingItStillAsksForTheBattle() { Isolated.Run(typeof(CampaignStoryTests), nameof(StoryWaitsForAChoiceAndSkippingItStillAsksForTheBattle_InOwnContext)); }

    public void StoryWaitsForAChoiceAndSkippingItStillAsksForTheBattle_InOwnContext()
    {
        Ready();
        OpenCampaign();
        Click(Obj(Banner + "/PrevButton"));
        Frames(() => StageName(0) == "The Crossroads");
        DropRequests();
        Click(Obj(Grid + "/0/MainWidget/ButtonArea"));
        Transform options = Obj("LayoutStoryTalkUI/Options/Grid").transform;
        Frames(() => options.childCount == 2);

        // Taps on the line do not pass its choice.
        GameObject next = Obj("LayoutStoryTalkUI/MainWidget/FramWidget/BlackBG");
        Click(next);
        Click(next);
        Click(next);
        Assert.True(options.gameObject.activeSelf);
        Assert.Equal(2, options.childCount);
        Assert.DoesNotContain(s_server.Requests, r => r.Key == (int)Packet.PacketTypeC2S.C2S_START_PVE);

        // Skip ends the story as its last line would.
        Click(Obj("LayoutStoryTalkUI/MainWidget/SkipBtn"));
        Assert.Equal(2001, new C2S_BattleDeck(NextRequest(Packet.PacketTypeC2S.C2S_START_PVE)).bossId);
        Assert.Null(Obj("LayoutStoryTalkUI"));
    }

    static string SaidRight(GameObject talk)
    {
        foreach (UILabel l in talk.GetComponentsInChildren<UILabel>(true))
        {
            if (!string.IsNullOrEmpty(l.text) && l.text.StartsWith("I take")) return l.text;
        }
        return null;
    }
}
