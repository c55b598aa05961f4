using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Harness;

/// <summary>
/// The rules that rest on the shipped config tables: the name window's check of shield words and
/// symbols, and the random name built from the name lists.
/// </summary>
public class ShippedTablesTests
{
    static readonly List<string> Errors = new List<string>();
    static Peer s_peer;

    static void Ready()
    {
        if (s_peer != null) return;
        KeepLog(Errors, LogType.Exception, LogType.Error);
        InGame();
        NetManager.Instance.Initialize();
        Assert.True(LoadTables());
        // Requests are read and left unanswered: the name is only seen sent.
        s_peer = new Peer();
    }

    static string Label(Transform t, string path) { return t.FindChild(path).GetComponent<UILabel>().text; }

    /// <summary>
    /// A name holding a shield word or symbol is refused by the window's own check (its
    /// refusal shown, OK greyed, nothing sent); a plain name, typed after, is sent.
    /// </summary>
    [Fact]
    public static void TheNameWindowRefusesShieldWordsAndSymbols() { Isolated.Run(typeof(ShippedTablesTests), nameof(TheNameWindowRefusesShieldWordsAndSymbols_InOwnContext)); }

    public void TheNameWindowRefusesShieldWordsAndSymbols_InOwnContext()
    {
        Ready();
        // As the main scene opens it (UIManager, POPUPWINDOW_TYPE.CREATE_NAME).
        GameObject window = Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/TemplateRandomNameUI");
        Singleton<UIManager>.Instance.Attach(GameObject.Find("/UI Root"), window);
        EngineLoop.RunFrames(2);
        // The start scene's flow stops at once in the game state the tests start in.
        lock (Errors) Errors.Clear();
        Transform w = window.transform;
        foreach (KeyValuePair<string, int> bad in new Dictionary<string, int> { { "admin1", 1090 }, { "Ann#1", 1091 } })
        {
            w.FindChild("MainWidget/Input").GetComponent<UIInput>().value = bad.Key;
            Click(w.FindChild("MainWidget/OKBtn").gameObject, 2);
            Assert.True(Frames(() => UnderRoot("TemplateConfirmUI") != null, 20));
            Transform confirm = UnderRoot("TemplateConfirmUI");
            Assert.Equal(StaticData.ms_dicErrorInfo[bad.Value].strError, Label(confirm, "MainWidget/Grid/Content"));
            Assert.False(w.FindChild("MainWidget/OKBtn").GetComponent<BoxCollider>().enabled);
            Click(confirm.FindChild("MainWidget/OKBtn").gameObject, 2);
        }
        Assert.DoesNotContain(Packet.PacketTypeC2S.C2S_SET_USERNAME, s_peer.Sent());

        w.FindChild("MainWidget/Input").GetComponent<UIInput>().value = "Cara";
        Click(w.FindChild("MainWidget/OKBtn").gameObject, 2);
        Assert.NotNull(s_peer.Next(Packet.PacketTypeC2S.C2S_SET_USERNAME));
        Assert.Empty(Errors);
    }

    /// <summary>The random name, for any player id, is a name from the lists that passes the check.</summary>
    [Fact]
    public static void TheRandomNameIsNeverEmpty() { Isolated.Run(typeof(ShippedTablesTests), nameof(TheRandomNameIsNeverEmpty_InOwnContext)); }

    public void TheRandomNameIsNeverEmpty_InOwnContext()
    {
        Ready();
        for (int uid = 0; uid < 100000; uid += 997)
        {
            Globals.Instance.m_userData.m_nUserID = uid;
            string name = Singleton<RadomNameManager>.Instance.RadomName();
            Assert.False(string.IsNullOrEmpty(name), "uid " + uid);
            Assert.True(Singleton<UIToolsClass>.Instance.CheckWord(name, UIToolsClass.ShieldType.NAME, false), name);
        }
    }

    /// <summary>The tables loaded again, as a restart's start-up loads them, hold each row once.</summary>
    [Fact]
    public static void ASecondLoadHoldsEachRowOnce() { Isolated.Run(typeof(ShippedTablesTests), nameof(ASecondLoadHoldsEachRowOnce_InOwnContext)); }

    public void ASecondLoadHoldsEachRowOnce_InOwnContext()
    {
        Ready();
        int cards = StaticData.GetDataList<CardInfo>(StaticData.DataType.DT_CardInfo).Count;
        Assert.True(cards > 0);
        Assert.True(LoadTables());
        Assert.Equal(cards, StaticData.GetDataList<CardInfo>(StaticData.DataType.DT_CardInfo).Count);
    }
}
