/*
 * Deck, card, skin, equipment and deck-store flows are driven through the client's own screens,
 * with a Harness.Peer acting as the server: it sends S2C packets tagged with the C2S request they
 * answer, hands back the C2S packets the client sent, and confirms or refuses requests. Each
 * public static [Fact] hands its `_InOwnContext` method to Isolated.Run by name. Each such method
 * first calls Ready, which rebuilds what scenes would hold, loads tables when needed and clears
 * Errors. Most tests then call Login to seed cards, decks and dust, click objects found by path,
 * check packets, answer them, wait with Frames and finish with AssertNoException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using teltaRix;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
using static Harness;
using Server = Harness.Peer;
using WireCard = teltaRix.CardInfo;
using WireDeck = teltaRix.GroupCardInfo;

// Decks, cards and heroes, run through the client's own screens and network code: the
// game socket is a loopback listener that answers as the server would.
[Collection("Engine")]
public class DeckCardHeroTests
{
    /// <summary>
    /// Passed to NoErrors so the collected errors reach the test output.
    /// </summary>
    readonly ITestOutputHelper output;
    public DeckCardHeroTests(ITestOutputHelper o) { output = o; }

    /// <summary>
    /// Shared by every test in the class and filled through KeepLog; it is locked when cleared
    /// because it is also handed to the logging hook.
    /// </summary>
    static readonly List<string> Errors = new List<string>();
    /// <summary>
    /// Stays true for the rest of the process, so KeepLog is attached by the first Ready only.
    /// </summary>
    static bool s_ready;

    /// <summary>
    /// The objects the game's scenes hold (Globals, the UI root, the lobby's card baker) and the
    /// config tables, loaded as start-up loads them; start-up itself stops at once, as the game
    /// is already running.
    /// </summary>
    static void Ready()
    {
        // Only the first call attaches the log hook; a second KeepLog on the same list is never
        // made.
        if (!s_ready)
        {
            s_ready = true;
            KeepLog(Errors, LogType.Exception);
        }
        // A Globals that an earlier run's scene change took away runs no frames: a new one is made.
        if (Globals.Instance == null || !Globals.Instance.gameObject.activeInHierarchy || !Globals.Instance.enabled)
        {
            // The new object's Globals is then read back through Globals.Instance, put in the
            // in-game status and given the SoundManager on its own game object.
            new GameObject("GlobalObject").AddComponent<Globals>();
            Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_GAME;
            Singleton<SoundManager>.Instance.Initialize(Globals.Instance.gameObject);
        }
        if (GameObject.Find("UI Root") == null)
        {
            new GameObject("UI Root").AddComponent<UIRoot>();
        }
        // When CardBaker() returns true, one frame runs before the tables are checked.
        if (CardBaker())
        {
            EngineLoop.RunFrame();
        }
        // Tables are loaded again only when card 10007 or the single-card limit is absent; the
        // copy-limit test relies on both.
        if (!StaticData.ms_cardConfigDic.ContainsKey(10007) || GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.NORMAL_SINGLE_CARDNUM_MAX) == 0)
        {
            Assert.True(LoadTables());
        }
        // Cleared last so that anything logged while setting up is not charged to the test that
        // follows.
        lock (Errors) Errors.Clear();
    }

    /// <summary>The deck screen, opened anew as the main menu opens it.</summary>
    static LayoutArrayCard OpenDeckScreen()
    {
        // Destroying first forces a fresh screen instead of the one an earlier test left; five
        // frames let it build before FindUI looks it up.
        Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutArrayCard);
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutArrayCard);
        EngineLoop.RunFrames(5);
        return Singleton<UIManager>.Instance.FindUI<LayoutArrayCard>();
    }

    /// <summary>
    /// Fails the test right where a path stops resolving, rather than passing null on to Click.
    /// </summary>
    static GameObject At(string path)
    {
        GameObject go = EngineLoop.FindByPath("UI Root/LayoutArrayCard/" + path);
        Assert.NotNull(go);
        return go;
    }

    /// <summary>
    /// Sends three login answers and then waits. The full card list has bInit 1, then the decks,
    /// then a bag whose only item is DUST. Frames returns once the dust, the total copies, the deck
    /// names in order and each deck's copy total all match. For Deck(1, 100, "First", Card(10001,
    /// 2), Card(10002, 1)) that deck's total must read 3.
    /// </summary>
    static void Login(Server server, WireCard[] cards, int dust, params WireDeck[] decks)
    {
        server.Send(Packet.PacketTypeS2C.S2C_OWN_CARD_INFO, Packet.PacketTypeC2S.C2S_LOGIN, new S2C_OwnCardInfo { bInit = 1, cardList = cards.ToList() });
        server.Send(Packet.PacketTypeS2C.S2C_GROUP_CARD_INFO, Packet.PacketTypeC2S.C2S_LOGIN, new S2C_GroupCardInfo { groupCardInfo = decks.ToList() });
        server.Send(Packet.PacketTypeS2C.S2C_BAG_INFO, Packet.PacketTypeC2S.C2S_LOGIN, new S2C_BagInfo { bInit = 1, itemList = new List<Item> { new Item { itemId = DUST, itemNum = dust } } });
        UserCardGroupData data = Globals.Instance.m_userCardGroupData;
        // CardCound is the sum of owned copies, so Card(10001, 3), Card(10002, 3), Card(10005, 1)
        // must give 7.
        Frames(() => Globals.Instance.m_Items.getItemNum(DUST) == dust && data.CardCound == cards.Sum(c => c.num)
            && data.grouplistinfo.Select(d => d.m_strGroupName).SequenceEqual(decks.Select(d => d.name))
            && data.grouplistinfo.Select(d => d.m_listCardInfo.Values.Sum()).SequenceEqual(decks.Select(d => d.cardList.Sum(c => c.num))));
        // The result of Frames is ignored, so this assert is what fails a login that never
        // settled.
        Assert.Equal(dust, Globals.Instance.m_Items.getItemNum(DUST));
    }

    /// <summary>
    /// Item id of the dust currency in the bag; the making test logs in with 60 of it.
    /// </summary>
    const int DUST = 710002;

    static WireCard Card(int id, int num) { return new WireCard { cardId = id, num = num }; }

    static WireDeck Deck(int index, int hero, string name, params WireCard[] cards)
    {
        // Four equipment slots, each -1 for empty; the equipment test expects only the second to
        // change.
        return new WireDeck { cardIndex = index, jobId = hero, name = name, cardList = cards.ToList(), equipList = new List<int> { -1, -1, -1, -1 } };
    }

    /// <summary>
    /// Every wait in this class uses a limit of 2000. Its bool result is dropped, so each call is
    /// followed by an assert on the same state.
    /// </summary>
    static void Frames(Func<bool> until) { Harness.Frames(until, 2000); }

    static void Click(GameObject go) { Harness.Click(go, 2); }

    /// <summary>
    /// Runs three frames and then returns the last active confirm dialog found, or null when none
    /// is active; the share test waits on that null turning into a dialog.
    /// </summary>
    static TemplateConfirm OpenConfirm()
    {
        EngineLoop.RunFrames(3);
        return UnityEngine.Object.FindObjectsOfType<TemplateConfirm>().LastOrDefault(c => c.gameObject.activeInHierarchy);
    }

    /// <summary>
    /// Fails with the exceptions collected in Errors since Ready last cleared it.
    /// </summary>
    void AssertNoException() { NoErrors(output, Errors); }

    /// <summary>
    /// The player's cards and decks come with the login; the deck screen shows the decks;
    /// a deck is opened, a card dragged into it, and it is saved with too few cards: the screen
    /// asks first, and on OK sends the deck, whose answer replaces the player's decks.
    /// </summary>
    [Fact]
    public static void DeckIsEditedAndSavedAfterTheTooFewCardsWarning() { Isolated.Run(typeof(DeckCardHeroTests), nameof(DeckIsEditedAndSavedAfterTheTooFewCardsWarning_InOwnContext)); }

    /// <summary>
    /// Isolated.Run finds this method by the nameof string above, so the two names have to stay
    /// paired.
    /// </summary>
    public void DeckIsEditedAndSavedAfterTheTooFewCardsWarning_InOwnContext()
    {
        Ready();
        using (Server server = new Server())
        {
            // Deck 1 holds 2 + 1 = 3 copies, while the player owns 3 of 10001, 3 of 10002 and 1 of
            // 10005.
            Login(server, new[] { Card(10001, 3), Card(10002, 3), Card(10005, 1) }, 0,
                Deck(1, 100, "First", Card(10001, 2), Card(10002, 1)), Deck(2, 101, "Second", Card(10004, 1)));
            UserCardGroupData data = Globals.Instance.m_userCardGroupData;
            Assert.Equal(3, data.GetCardNum(10001));
            Assert.Equal(new[] { "First", "Second" }, data.grouplistinfo.Select(d => d.m_strGroupName));

            LayoutArrayCard screen = OpenDeckScreen();
            // Deck entries are named groupCardHero_ followed by the deck's cardIndex.
            GameObject first = GameObject.Find("groupCardHero_1");
            Assert.NotNull(first);
            Assert.NotNull(GameObject.Find("groupCardHero_2"));
            // Opening deck 1 fills the DeckDetailData module, which reads 3 cards for 2 of 10001
            // and 1 of 10002.
            Click(first.GetComponentInChildren<GroupBaseCard>().gameObject);

            TCG.DeckDetailData deck = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.DeckDetailData>();
            Assert.Equal(3, deck.GetCardNum(true));
            // One more 10002 is dropped in, so the count goes from 3 to 4.
            screen.DragOver(GameObject.Find("10002"), 10002, 1, true);
            Assert.Equal(4, deck.GetCardNum(true));

            // Four cards is below the 30 the warning names, so saving shows a confirm and sends
            // nothing until OK is pressed.
            screen.ClickFinishGroupCard(null);
            TemplateConfirm confirm = OpenConfirm();
            Assert.NotNull(confirm);
            Assert.Equal("The deck has fewer than 30 cards. Save it anyway?", MGUtility.GetCompt<UILabel>(confirm.gameObject, "MainWidget/Grid/Content").text);
            Assert.False(server.Has(Packet.PacketTypeC2S.C2S_GROUP_CARD_INFO));
            Click(MGUtility.GetObj(confirm.gameObject, "MainWidget/OKBtn"));

            // server.Next takes the next packet of that kind that the client sent. The card list
            // is sorted here because the test does not pin its order: 10001x2, plus 10002 at 1 + 1
            // = 2.
            C2S_GroupCardInfo sent = new C2S_GroupCardInfo(server.Next(Packet.PacketTypeC2S.C2S_GROUP_CARD_INFO));
            Assert.Equal(1, sent.groupCardInfo.cardIndex);
            Assert.Equal(100, sent.groupCardInfo.jobId);
            Assert.Equal(new[] { "10001x2", "10002x2" }, sent.groupCardInfo.cardList.Select(c => c.cardId + "x" + c.num).OrderBy(x => x));

            // The answer carries the deck just sent plus deck 2 unchanged; once confirmed, the
            // first deck's 10002 count is waited on until it reads 2.
            server.Send(Packet.PacketTypeS2C.S2C_GROUP_CARD_INFO, Packet.PacketTypeC2S.C2S_GROUP_CARD_INFO,
                new S2C_GroupCardInfo { groupCardInfo = new List<WireDeck> { sent.groupCardInfo, Deck(2, 101, "Second", Card(10004, 1)) } });
            server.Confirm(Packet.PacketTypeC2S.C2S_GROUP_CARD_INFO);
            Frames(() => data.grouplistinfo[0].m_listCardInfo[10002] == 2);
            Assert.Equal(2, data.grouplistinfo[0].m_listCardInfo[10002]);
        }
        AssertNoException();
    }

    /// <summary>
    /// In the making view a card is shown big and made with the dust it needs; leaving the
    /// view sends the make, and the answer gives the player the new copy. A legend that the dust
    /// does not pay for is not made, and nothing is sent.
    /// </summary>
    [Fact]
    public static void CardIsMadeWithItsDustAndNotWithoutIt() { Isolated.Run(typeof(DeckCardHeroTests), nameof(CardIsMadeWithItsDustAndNotWithoutIt_InOwnContext)); }

    public void CardIsMadeWithItsDustAndNotWithoutIt_InOwnContext()
    {
        Ready();
        using (Server server = new Server())
        {
            // 60 dust, two copies of 10004 and no decks.
            Login(server, new[] { Card(10001, 3), Card(10004, 2) }, 60);
            OpenDeckScreen();
            // BuildBtn switches the all-card view to the making view.
            Click(At("TemplateAllCardViewUI/MainWidget/BuildBtn"));

            // 10005 is the legend that 60 dust does not pay for; the 60 frames let the making
            // attempt play out.
            Click(GameObject.Find("10005"));
            Click(At("TemplateShowCardView/TemplateBuildUI/MainWidget/BuildingBtn"));
            EngineLoop.RunFrames(60);
            // Leaving the view is what would send a make, so the check that nothing was sent comes
            // after it. The view has closed.
            Click(At("TemplateShowCardView/BlackGlass"));
            Assert.False(server.Has(Packet.PacketTypeC2S.C2S_MAKE_CARD_INFO));
            Assert.False(At("TemplateShowCardView").activeSelf);

            // 10004 is shown as made before anything is sent: its count label reads 3 (2 owned +
            // 1).
            Click(GameObject.Find("10004"));
            Click(At("TemplateShowCardView/TemplateBuildUI/MainWidget/BuildingBtn"));
            EngineLoop.RunFrames(60);
            Assert.Equal("3", MGUtility.GetCompt<UILabel>(At("TemplateShowCardView"), "ShowCard/CardNumImage/CardNum").text);
            // Leaving sends one make of 10004 with cardNum 1.
            Click(At("TemplateShowCardView/BlackGlass"));
            C2S_MakeCardInfo make = new C2S_MakeCardInfo(server.Next(Packet.PacketTypeC2S.C2S_MAKE_CARD_INFO));
            Assert.Equal(10004, make.cardId);
            Assert.Equal(1, make.cardNum);

            // The answer is a full list with three of 10004; the view is waited on until it
            // closes.
            server.Send(Packet.PacketTypeS2C.S2C_OWN_CARD_INFO, Packet.PacketTypeC2S.C2S_MAKE_CARD_INFO,
                new S2C_OwnCardInfo { bInit = 1, cardList = new List<WireCard> { Card(10001, 3), Card(10004, 3) } });
            server.Confirm(Packet.PacketTypeC2S.C2S_MAKE_CARD_INFO);
            Frames(() => !At("TemplateShowCardView").activeSelf);
            Assert.Equal(3, Globals.Instance.m_userCardGroupData.GetCardNum(10004));
            Assert.False(At("TemplateShowCardView").activeSelf);
        }
        AssertNoException();
    }

    /// <summary>
    /// The server's lists as the handlers take them: a full card list replaces the cards, a
    /// partial one changes only the cards it names; the skins owned are the ones sent and every
    /// free one.
    /// </summary>
    [Fact]
    public static void CardAndSkinListsReplaceOrChangeWhatThePlayerHolds() { Isolated.Run(typeof(DeckCardHeroTests), nameof(CardAndSkinListsReplaceOrChangeWhatThePlayerHolds_InOwnContext)); }

    public void CardAndSkinListsReplaceOrChangeWhatThePlayerHolds_InOwnContext()
    {
        Ready();
        UserCardGroupData data = Globals.Instance.m_userCardGroupData;
        using (Server server = new Server())
        {
            // The first list has bInit 1 and replaces everything. The second leaves bInit at its
            // default, so it only sets 10002 to 2 and leaves 10001 at 3.
            server.Send(Packet.PacketTypeS2C.S2C_OWN_CARD_INFO, Packet.PacketTypeC2S.C2S_LOGIN,
                new S2C_OwnCardInfo { bInit = 1, cardList = new List<WireCard> { Card(10001, 3), Card(10002, 1) } });
            server.Send(Packet.PacketTypeS2C.S2C_OWN_CARD_INFO, Packet.PacketTypeC2S.C2S_MAKE_CARD_INFO,
                new S2C_OwnCardInfo { cardList = new List<WireCard> { Card(10002, 2) } });
            Frames(() => data.GetCardNum(10002) == 2);
            Assert.Equal(3, data.GetCardNum(10001));
            Assert.Equal(2, data.GetCardNum(10002));

            // A second full list holding only 10004 drops 10001 to 0 and leaves one copy in all.
            server.Send(Packet.PacketTypeS2C.S2C_OWN_CARD_INFO, Packet.PacketTypeC2S.C2S_LOGIN,
                new S2C_OwnCardInfo { bInit = 1, cardList = new List<WireCard> { Card(10004, 1) } });
            Frames(() => data.GetCardNum(10004) == 1);
            Assert.Equal(0, data.GetCardNum(10001));
            Assert.Equal(1, data.CardCound);

            UserSkinData skins = Globals.Instance.m_userSkinData;
            // An empty skin list still yields skins 100 and 101 (the free ones) but not 102. A
            // later list naming 102 adds it and keeps 100.
            server.Send(Packet.PacketTypeS2C.S2C_SKIN_INFO, Packet.PacketTypeC2S.C2S_LOGIN, new S2C_SkinInfo { skinList = new List<int>() });
            Frames(() => skins.IsUserHaveSkin(100));
            Assert.True(skins.IsUserHaveSkin(101));
            Assert.False(skins.IsUserHaveSkin(102));
            server.Send(Packet.PacketTypeS2C.S2C_SKIN_INFO, Packet.PacketTypeC2S.C2S_HERO_CHANGE_SKIN, new S2C_SkinInfo { skinList = new List<int> { 102 } });
            Frames(() => skins.IsUserHaveSkin(102));
            Assert.True(skins.IsUserHaveSkin(102));
            Assert.True(skins.IsUserHaveSkin(100));
        }
        AssertNoException();
    }

    /// <summary>
    /// A deck takes a normal card up to the copy limit, a legend once, and no more copies than the
    /// player owns; a card refused is not added on a drop, and a card of another hero's alignment
    /// is not offered.
    /// </summary>
    [Fact]
    public static void DeckTakesNoMoreCopiesThanTheLimitOrThanOwned() { Isolated.Run(typeof(DeckCardHeroTests), nameof(DeckTakesNoMoreCopiesThanTheLimitOrThanOwned_InOwnContext)); }

    public void DeckTakesNoMoreCopiesThanTheLimitOrThanOwned_InOwnContext()
    {
        Ready();
        using (Server server = new Server())
        {
            // Deck "Full" belongs to hero 101 and holds 3 + 2 + 1 = 6 copies: 10004 with one more
            // owned, 10006 with all owned copies in, and the legend 10007 once.
            Login(server, new[] { Card(10004, 4), Card(10006, 2), Card(10001, 3), Card(10007, 2) }, 0,
                Deck(1, 101, "Full", Card(10004, 3), Card(10006, 2), Card(10007, 1)));
            LayoutArrayCard screen = OpenDeckScreen();
            Click(GameObject.Find("groupCardHero_1").GetComponentInChildren<GroupBaseCard>().gameObject);
            TCG.DeckDetailData deck = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.DeckDetailData>();
            Assert.Equal(6, deck.GetCardNum(true));

            // The test pins the codes CheckCardCanDrag returns for the three cards already in the
            // deck: 1, 2 and 1.
            Assert.Equal(1, screen.CheckCardCanDrag(10004, true));
            Assert.Equal(2, screen.CheckCardCanDrag(10006, true));
            Assert.Equal(1, screen.CheckCardCanDrag(10007, true));
            // 10001 belongs to another hero's alignment, so no card object of that name is offered
            // at all.
            Assert.Null(GameObject.Find("10001"));

            screen.DragOver(GameObject.Find("10004"), 10004, 1, true);
            screen.DragOver(GameObject.Find("10006"), 10006, 1, true);
            screen.DragOver(GameObject.Find("10007"), 10007, 1, true);
            // All three drops are refused, so the deck still holds 6.
            Assert.Equal(6, deck.GetCardNum(true));
        }
        AssertNoException();
    }

    /// <summary>
    /// Deleting a deck asks first; a refusal keeps the deck open, and a deletion the server
    /// accepts goes back to the card view without that deck.
    /// </summary>
    [Fact]
    public static void DeletedDeckIsGoneOnlyWhenTheServerAccepts() { Isolated.Run(typeof(DeckCardHeroTests), nameof(DeletedDeckIsGoneOnlyWhenTheServerAccepts_InOwnContext)); }

    public void DeletedDeckIsGoneOnlyWhenTheServerAccepts_InOwnContext()
    {
        Ready();
        using (Server server = new Server())
        {
            Login(server, new[] { Card(10001, 3), Card(10004, 2) }, 0,
                Deck(1, 100, "Light", Card(10001, 2)), Deck(2, 101, "Dark", Card(10004, 2)));
            LayoutArrayCard screen = OpenDeckScreen();
            // Deck 2 ("Dark") is opened, which shows the group editing view.
            Click(GameObject.Find("groupCardHero_2").GetComponentInChildren<GroupBaseCard>().gameObject);
            Assert.True(At("TemplateGroupCardUI").activeSelf);

            screen.ClickDeleteGroupCard(null);
            TemplateConfirm confirm = OpenConfirm();
            Assert.Equal("Delete this deck?", MGUtility.GetCompt<UILabel>(confirm.gameObject, "MainWidget/Grid/Content").text);
            Click(MGUtility.GetObj(confirm.gameObject, "MainWidget/OKBtn"));
            // The delete packet names deck 2; Confirm with 1 is the server's refusal.
            Assert.Equal(2, new C2S_BattleDeck(server.Next(Packet.PacketTypeC2S.C2S_GROUP_CARD_DELETE)).deckId);
            server.Confirm(Packet.PacketTypeC2S.C2S_GROUP_CARD_DELETE, 1);
            // The request stays locked until its refusal comes; a second one before that would be dropped.
            Frames(() => !NetManager.Instance.IsPackageLock(Packet.PacketTypeC2S.C2S_GROUP_CARD_DELETE));
            // After the refusal the deck stays open in the editing view.
            Assert.True(At("TemplateGroupCardUI").activeSelf);

            screen.ClickDeleteGroupCard(null);
            Click(MGUtility.GetObj(OpenConfirm().gameObject, "MainWidget/OKBtn"));
            // The second attempt sends deck 2 again. This time the answer is a deck list without
            // it, followed by a plain Confirm.
            Assert.Equal(2, new C2S_BattleDeck(server.Next(Packet.PacketTypeC2S.C2S_GROUP_CARD_DELETE)).deckId);
            server.Send(Packet.PacketTypeS2C.S2C_GROUP_CARD_INFO, Packet.PacketTypeC2S.C2S_GROUP_CARD_DELETE,
                new S2C_GroupCardInfo { groupCardInfo = new List<WireDeck> { Deck(1, 100, "Light", Card(10001, 2)) } });
            server.Confirm(Packet.PacketTypeC2S.C2S_GROUP_CARD_DELETE);
            // Acceptance closes the editing view, goes back to the all-card view, and rebuilds the
            // list with groupCardHero_1 only.
            Frames(() => !At("TemplateGroupCardUI").activeSelf);
            Assert.False(At("TemplateGroupCardUI").activeSelf);
            Assert.True(At("TemplateAllCardViewUI").activeSelf);
            Assert.NotNull(GameObject.Find("groupCardHero_1"));
            Assert.Null(GameObject.Find("groupCardHero_2"));
        }
        AssertNoException();
    }

    /// <summary>
    /// A slot of the hero's equipment offers the owned pieces of that slot whose alignment
    /// the hero may use; the one chosen shows on the hero and is saved with the deck.
    /// </summary>
    [Fact]
    public static void EquipmentOfTheHerosAlignmentIsChosenAndSavedWithTheDeck() { Isolated.Run(typeof(DeckCardHeroTests), nameof(EquipmentOfTheHerosAlignmentIsChosenAndSavedWithTheDeck_InOwnContext)); }

    public void EquipmentOfTheHerosAlignmentIsChosenAndSavedWithTheDeck_InOwnContext()
    {
        Ready();
        using (Server server = new Server())
        {
            // Hero 100's deck is used; the bag that follows has bInit 0, so it adds the three
            // swords to the login's dust instead of replacing it.
            Login(server, new[] { Card(10001, 3) }, 0, Deck(1, 100, "Light", Card(10001, 2)));
            // Swords of the light, of no alignment and of the dark, all for the second slot.
            server.Send(Packet.PacketTypeS2C.S2C_BAG_INFO, Packet.PacketTypeC2S.C2S_LOGIN,
                new S2C_BagInfo { bInit = 0, itemList = new[] { 720001, 720002, 720003 }.Select(id => new Item { itemId = id, itemNum = 1 }).ToList() });
            Frames(() => Globals.Instance.m_Items.AllEquip.Count == 3);
            LayoutArrayCard screen = OpenDeckScreen();
            Click(GameObject.Find("groupCardHero_1").GetComponentInChildren<GroupBaseCard>().gameObject);
            // EquipBtn shows the hero's equipment; Skill1 is the slot that equipList holds at
            // index 1.
            Click(At("TemplateGroupCardUI/TemplateDeckInfo/EquipBtnPanel/EquipBtn"));
            Click(At("TemplateGroupCardUI/TemplateDeckInfo/HeroView/HeroEq/Skill1/SkillFrame"));

            TemplateEquip[] offered = UnityEngine.Object.FindObjectsOfType<TemplateEquipList>().Single().GetComponentsInChildren<TemplateEquip>();
            // Each name label carries a prefix up to a closing bracket, which is cut off. Only the
            // light and plain swords are offered for hero 100; the dark one is not.
            Assert.Equal(new[] { "Light sword", "Plain sword" }, offered.Select(e => MGUtility.GetCompt<UILabel>(e.gameObject, "EqName/EqNameLabel").text.Split(']').Last()));
            Click(MGUtility.GetObj(offered[0].gameObject, "EqName"));
            Assert.EndsWith("Light sword", MGUtility.GetCompt<UILabel>(At("TemplateGroupCardUI/TemplateDeckInfo/HeroView/HeroEq"), "Skill1/SkillNameFrame/SkillName").text);

            screen.ClickFinishGroupCard(null);
            Click(MGUtility.GetObj(OpenConfirm().gameObject, "MainWidget/OKBtn"));
            C2S_GroupCardInfo sent = new C2S_GroupCardInfo(server.Next(Packet.PacketTypeC2S.C2S_GROUP_CARD_INFO));
            // The chosen sword 720001 fills index 1 and the other slots stay -1.
            Assert.Equal(new[] { -1, 720001, -1, -1 }, sent.groupCardInfo.equipList);
        }
        AssertNoException();
    }

    /// <summary>
    /// A whole bag sent anew (as at a new login) replaces the equipment listed before it.
    /// </summary>
    [Fact]
    public static void BagSentAnewDropsTheEquipmentNoLongerHeld() { Isolated.Run(typeof(DeckCardHeroTests), nameof(BagSentAnewDropsTheEquipmentNoLongerHeld_InOwnContext)); }

    public void BagSentAnewDropsTheEquipmentNoLongerHeld_InOwnContext()
    {
        Ready();
        using (Server server = new Server())
        {
            Login(server, new[] { Card(10001, 3) }, 0, Deck(1, 100, "Light", Card(10001, 2)));
            // Two swords are added with bInit 0; the empty bag with bInit 1 then replaces the
            // whole bag, equipment included.
            server.Send(Packet.PacketTypeS2C.S2C_BAG_INFO, Packet.PacketTypeC2S.C2S_LOGIN,
                new S2C_BagInfo { bInit = 0, itemList = new[] { 720001, 720002 }.Select(id => new Item { itemId = id, itemNum = 1 }).ToList() });
            Frames(() => Globals.Instance.m_Items.AllEquip.Count == 2);
            server.Send(Packet.PacketTypeS2C.S2C_BAG_INFO, Packet.PacketTypeC2S.C2S_LOGIN, new S2C_BagInfo { bInit = 1, itemList = new List<Item>() });
            Frames(() => Globals.Instance.m_Items.getItemNum(720001) == 0);
            Assert.Empty(Globals.Instance.m_Items.AllEquip);
        }
        AssertNoException();
    }

    /// <summary>
    /// The deck store lets a player share a deck only from the ladder rank the config names
    /// (below it the button is off, with the rank asked for); a full deck is chosen and shared,
    /// the store lists what players shared, and a shared deck is shown on request.
    /// </summary>
    [Fact]
    public static void DeckIsSharedFromTheRankThatMayShareAndShownToOthers() { Isolated.Run(typeof(DeckCardHeroTests), nameof(DeckIsSharedFromTheRankThatMayShareAndShownToOthers_InOwnContext)); }

    public void DeckIsSharedFromTheRankThatMayShareAndShownToOthers_InOwnContext()
    {
        Ready();
        using (Server server = new Server())
        {
            // 8 + 8 + 7 + 7 = 30 cards, so only "Gold" is a full deck, while "Light" holds 2
            // cards.
            WireCard[] full = { Card(10001, 8), Card(10002, 8), Card(10003, 7), Card(10004, 7) };
            Login(server, full, 0, Deck(1, 100, "Light", Card(10001, 2)), Deck(2, 100, "Gold", full));
            HeroFavor hero = new HeroFavor { heroId = 100, lv = 1 };
            S2C_HeroFavorInfo favor = new S2C_HeroFavorInfo { bInit = 1 };
            favor.heroFavors_Add(hero);
            server.Send(Packet.PacketTypeS2C.S2C_FAVOR_INFO, Packet.PacketTypeC2S.C2S_LOGIN, favor);
            // Every call destroys and reopens the store and injects its data, so each check reads
            // a store built from the current state; it returns the named child of DeckContainer.
            Func<string, GameObject> store = path =>
            {
                Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutDeckStore);
                Singleton<TCG.DataInjector>.Instance.Inject(Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutDeckStore, true));
                EngineLoop.RunFrames(5);
                return EngineLoop.FindByPath("UI Root/LayoutDeckStore/MainWidget/DeckContainer/" + path);
            };
            // Before any rank arrives the share button's collider is off and the tip names the
            // rank needed.
            Assert.False(store("ShareBtn").GetComponent<Collider>().enabled);
            Assert.Equal("Decks can be shown from rank Bronze up.", store("ShareTipsLabel").GetComponent<UILabel>().text);

            // Once the client's stair reads 3, the freshly opened store lets the button take the
            // click.
            server.Send(Packet.PacketTypeS2C.S2C_STAIR_INFO, Packet.PacketTypeC2S.C2S_LOGIN, new S2C_StairInfo { stair = 3 });
            Frames(() => Globals.Instance.m_userData.m_stair == 3);
            Click(store("ShareBtn"));
            GameObject grid = EngineLoop.FindByPath("UI Root/TemplateGroupChooseWindow(Clone)/MainWidget/CardGroup/CustomGrid");
            // The chooser lists only the full deck, "Gold".
            Assert.Equal(new[] { "Gold" }, grid.GetComponentsInChildren<GroupBaseCard>().Where(c => c.gameObject.activeSelf).Select(c => c.m_groupCardData.m_strGroupName));
            Click(grid.transform.GetChild(0).gameObject);
            Click(MGUtility.GetObj(grid.transform.parent.parent.gameObject, "OKBtn"));
            // Sharing sends the chosen deck's index, 2.
            Assert.Equal(2, new C2S_CommonIdInfo(server.Next(Packet.PacketTypeC2S.C2S_START_SHOW_CARD)).id);
            S2C_ShowCardInfo shared = new S2C_ShowCardInfo();
            // The server's list holds one shared deck under index 7; its row title is built from
            // the player name and the deck name.
            shared.showCardList_Add(new ShowCard { showCardIndex = 7, jobId = 100, playerName = "Ayla", stair = 3, showCardName = "Gold" });
            server.Send(Packet.PacketTypeS2C.S2C_SHOW_CARD_INFO, Packet.PacketTypeC2S.C2S_START_SHOW_CARD, shared);
            server.Confirm(Packet.PacketTypeC2S.C2S_START_SHOW_CARD);
            Frames(() => OpenConfirm() != null);
            Assert.Equal("Your deck is shared.", MGUtility.GetCompt<UILabel>(OpenConfirm().gameObject, "MainWidget/Grid/Content").text);
            Click(MGUtility.GetObj(OpenConfirm().gameObject, "MainWidget/OKBtn"));
            Transform row = EngineLoop.FindByPath("UI Root/LayoutDeckStore/MainWidget/DeckContainer/DeckScrollView/Grid").transform.GetChild(0);
            Assert.Equal("Ayla's deck(Gold)", Text(row, "TitleText"));

            // Checking that row asks for details by the shared index 7, not by the deck's own
            // index 2.
            Click(row.FindChild("CheckButton").gameObject);
            Assert.Equal(7, new C2S_CommonIdInfo(server.Next(Packet.PacketTypeC2S.C2S_SHOW_CARD_DETAIL_INFO)).id);
            WireDeck deck = Deck(2, 100, "Gold", full);
            // The detail answer is sent with no equipment entries at all.
            deck.equipList = new List<int>();
            server.Send(Packet.PacketTypeS2C.S2C_SHOW_CARD_DETAIL_INFO, Packet.PacketTypeC2S.C2S_SHOW_CARD_DETAIL_INFO, new S2C_ShowCardDetailInfo { groupCardInfo = deck });
            server.Confirm(Packet.PacketTypeC2S.C2S_SHOW_CARD_DETAIL_INFO);
            // Null-conditional because the shown deck's window exists only once the detail answer
            // has been handled.
            Func<Transform> shown = () => UnityEngine.Object.FindObjectOfType<TemplateCardGroupShow>()?.transform;
            Frames(() => shown() != null && Text(shown(), "LeftWidget/GroupName") == "Gold");
            Assert.Equal("Gold", Text(shown(), "LeftWidget/GroupName"));
            Assert.Equal("8", Text(shown(), "LeftWidget/ManaLineGrid/TemplateManaSliderCell1/CostNum"));
            Click(shown().FindChild("RightWidget/CloseButton").gameObject);
            Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutDeckStore);
        }
        AssertNoException();
    }
}
