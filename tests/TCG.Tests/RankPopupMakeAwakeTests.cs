using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using teltaRix;
using UnityEngine;
using Xunit;
using static Harness;

/// <summary>
/// The ended season's popups against the game server's stand-in (a child process on free loopback
/// ports): the rank popup that follows the season's closes, and the popups queued behind it open.
/// </summary>
public class RankPopupMakeAwakeTests
{
    static T Find<T>() where T : Component { return UnityEngine.Object.FindObjectOfType<T>(); }

    static bool Frames(Func<bool> until, Action each = null) { return Harness.Frames(until, 1000, 5, each); }

    [Fact]
    public static void RankPopupAfterTheSeasonClosesAndThePopupsBehindItOpen() { Isolated.Run(typeof(RankPopupMakeAwakeTests), nameof(RankPopupAfterTheSeasonClosesAndThePopupsBehindItOpen_InOwnContext)); }

    public void RankPopupAfterTheSeasonClosesAndThePopupsBehindItOpen_InOwnContext()
    {
        PvpChestSeasonArenaTests.Ready();
        // The player skipped the tutorial; the main menu queues the season popup, shown over the PvP menu.
        Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.PLAYER_NEW_HAND_STATE, "0", true);
        Singleton<UIManager>.Instance.AddPopupWindowData2(UIDefine.POPUPWINDOW_TYPE.PVP_SEASON, false, true);
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutPvPMenu);
        Assert.True(Frames(() => Find<TemplatePVPTreasure>() != null));
        Click(Find<TemplatePVPTreasure>().transform.Find("treasureBtn"));
        Assert.True(Frames(() => Find<TemplatePVPTreasureRewards>() != null && Find<TemplatePVPTreasureRewards>().GetRewardBtn.activeSelf));
        Click(Find<TemplatePVPTreasureRewards>().GetRewardBtn);
        Assert.True(Frames(() => Find<TemplatePVPSeason>() != null));
        Click(Find<TemplatePVPSeason>().transform.Find("GetRewardBtn"));
        Assert.True(Frames(() => Find<TemplateRankUI>() != null));
        // While it shows, the free chest is taken and the seven days asked for: their windows wait behind it.
        GameObject menu = Find<LayoutPvPMenu>().gameObject;
        Click(MGUtility.GetObj(menu, "MainWidget/TreasureWidget/Treasure1/Icon/RewardIcon"));
        Assert.True(Frames(() => TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.TreasureChestData>().rewardList.Value != null));
        Click(MGUtility.GetObj(menu, "MainWidget/SmallBtnWidget/SevenBtn"));
        // Its animation played (fade in, the icon's flip), a tap outside closes it.
        GameObject outside = Find<TemplateRankUI>().transform.Find("FramWidget/BlackWidget").gameObject;
        Assert.True(Frames(() => Find<TemplateRankUI>() == null, () => Click(outside)));
        Assert.True(Frames(() => Find<TemplateCardBagOpen>() != null));
        Assert.Equal(3, Globals.Instance.m_cardbagreward.Count);
        Click(MGUtility.GetObj(Find<TemplateCardBagOpen>().gameObject, "OpenWidget/BlackGround/GetBtn"));
        Assert.True(Frames(() => Find<TemplateCardBagOpen>() == null && Find<TemplateSevenReward>() != null));
        PvpChestSeasonArenaTests.NoErrors();
    }
}

/// <summary>
/// The deck screen's making view, its game socket a loopback listener that answers as the server
/// would: a card made twice in a row counts both copies.
/// </summary>
public class MakeCardInARowTests
{
    static readonly List<string> Errors = new List<string>();
    const int DUST = 710002;

    static GameObject At(string path) { return EngineLoop.FindByPath("UI Root/LayoutArrayCard/" + path); }

    [Fact]
    public static void CardMadeTwiceInARowCountsBothCopies() { Isolated.Run(typeof(MakeCardInARowTests), nameof(CardMadeTwiceInARowCountsBothCopies_InOwnContext)); }

    public void CardMadeTwiceInARowCountsBothCopies_InOwnContext()
    {
        KeepLog(Errors, LogType.Exception);
        InGame();
        CardBaker();
        Assert.True(LoadTables());
        using (Peer server = new Peer())
        {
            server.Send(Packet.PacketTypeS2C.S2C_OWN_CARD_INFO, Packet.PacketTypeC2S.C2S_LOGIN, new S2C_OwnCardInfo { bInit = 1, cardList = new List<teltaRix.CardInfo> { new teltaRix.CardInfo { cardId = 10004, num = 1 } } });
            server.Send(Packet.PacketTypeS2C.S2C_BAG_INFO, Packet.PacketTypeC2S.C2S_LOGIN, new S2C_BagInfo { bInit = 1, itemList = new List<Item> { new Item { itemId = DUST, itemNum = 60 } } });
            Frames(() => Globals.Instance.m_Items.getItemNum(DUST) == 60 && Globals.Instance.m_userCardGroupData.GetCardNum(10004) == 1, 2000);
            Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutArrayCard);
            EngineLoop.RunFrames(5);
            Click(At("TemplateAllCardViewUI/MainWidget/BuildBtn"), 2);
            Click(GameObject.Find("10004"), 2);
            UILabel count = MGUtility.GetCompt<UILabel>(At("TemplateShowCardView"), "ShowCard/CardNumImage/CardNum");
            Click(At("TemplateShowCardView/TemplateBuildUI/MainWidget/BuildingBtn"));
            Assert.True(Frames(() => count.text == "2", 100));
            // Made again: the card view plays its make anew and counts the second copy.
            Click(At("TemplateShowCardView/TemplateBuildUI/MainWidget/BuildingBtn"));
            Assert.True(Frames(() => count.text == "3", 100));
            Click(At("TemplateShowCardView/BlackGlass"));
            C2S_MakeCardInfo make = new C2S_MakeCardInfo(server.Next(Packet.PacketTypeC2S.C2S_MAKE_CARD_INFO));
            Assert.Equal(10004, make.cardId);
            Assert.Equal(2, make.cardNum);
        }
        lock (Errors) Assert.True(Errors.Count == 0, string.Join("\n", Errors));
    }
}

/// <summary>The player run as the README starts it: an object of its scene settings gets its fields before it wakes.</summary>
public class PlayerSceneFieldsTests
{
    [Fact]
    public void SceneLuaBehaviorRunsItsScriptsAwake()
    {
        string root = TestServer.Root();
        string name = "test_" + Guid.NewGuid().ToString("N");
        string script = Path.Combine(root, "TCG", "Resources", "LuaScript", name + ".lua");
        File.WriteAllText(script, "return function()\n  local self = {}\n  function self.setGameObject(go) self.go = go end\n" +
            "  function self.awake() self.go.name = 'awoken by lua' end\n  return self\nend\n");
        try
        {
            string playerDir = Path.Combine(root, "stubs", "UnityPlayer");
            ProcessStartInfo psi = new ProcessStartInfo("dotnet") { UseShellExecute = false, WorkingDirectory = playerDir, RedirectStandardInput = true, RedirectStandardOutput = true };
            foreach (string a in new[] { Path.Combine(playerDir, "bin", "Debug", "net10.0", "UnityPlayer.dll"), "speed=0",
                "data=" + Directory.CreateTempSubdirectory("tcg-scene-").FullName, "urls=http://127.0.0.1:" + TestServer.FreePorts() + "/urls.txt",
                "scene.SceneStartup=UI Root/LayoutLoading*:LayoutLoading,GlobalObject:Globals,LuaHost:LuaBehavior(LuaScriptPath=" + name + ")" })
                psi.ArgumentList.Add(a);
            using (Process player = Process.Start(psi))
            {
                player.StandardInput.Write("wait 5\ntree\nquit\n");
                player.StandardInput.Close();
                string output = player.StandardOutput.ReadToEnd();
                player.WaitForExit();
                Assert.Contains("awoken by lua [LuaBehavior]", output);
            }
        }
        finally
        {
            File.Delete(script);
        }
    }
}
