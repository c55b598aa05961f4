using System;
using System.Collections.Generic;
using teltaRix;
using UnityEngine;
using Xunit;
using static Harness;

/// <summary>
/// Quests, sign-in, level rewards, activities and mail: the screens open as the main
/// menu opens them, the server's messages come in on the game socket and reach their handlers
/// through NetManager, and the requests the screens send are read back from the socket.
/// </summary>
public class QuestMailTests : IDisposable
{
    readonly Peer m_peer;

    public QuestMailTests() { m_peer = LoggedInScreens(); }

    public void Dispose() { ClearScreens(m_peer); }

    /// <summary>
    /// Runs frames (each handing on what the socket read, and the screens' own update) until the condition holds.
    /// </summary>
    static bool Frames(Func<bool> until, int atLeast = 0)
    {
        return Harness.Frames(until, 300, atLeast, () => { NetManager.Instance.Update(); Singleton<UIManager>.Instance.Update(); });
    }

    void Push(Packet.PacketTypeS2C head, IProto message, int request = 0) { m_peer.Push(head, message, request); }

    void Confirm(Packet.PacketTypeC2S request, int errorCode = 0) { m_peer.Confirm(request, errorCode); }

    /// <summary>
    /// The server's answer to a request: the response head, then the request's confirmation.
    /// </summary>
    void Answer(Packet.PacketTypeC2S request, Packet.PacketTypeS2C head, IProto message)
    {
        Push(head, message, (int)request);
        Confirm(request);
    }

    byte[] Expect(Packet.PacketTypeC2S want) { return m_peer.Expect(want); }

    List<Packet.PacketTypeC2S> Sent() { return m_peer.Sent(); }

    static GameObject Open(UIDefine.LAYOUT_TYPE layout)
    {
        GameObject go = Singleton<UIManager>.Instance.OpenLayout(layout);
        Frames(() => false, 5);
        return go;
    }

    /// <summary>
    /// The grid's rows (children holding a template of the project).
    /// </summary>
    static List<Transform> Rows(GameObject screen, string grid)
    {
        return screen.transform.FindChild(grid).GetComponent<UIGrid>().GetChildList().FindAll(t => Array.Exists(t.GetComponents<Component>(), c => c is TCG.ViewMediator));
    }

    // ---- quests ----

    /// <summary>
    /// Two daily quests come at login, one of them done: the quest screen opens on the daily tab
    /// with both; taking the done one's reward asks the server by its id, and the server's answer
    /// removing it takes its row away and shows the quest's finish popup.
    /// </summary>
    [Fact]
    public static void QuestScreen_ShowsTheQuestsAndTakesADoneQuestsReward() { Isolated.Run(typeof(QuestMailTests), nameof(QuestScreen_ShowsTheQuestsAndTakesADoneQuestsReward_InOwnContext)); }

    public void QuestScreen_ShowsTheQuestsAndTakesADoneQuestsReward_InOwnContext()
    {
        Push(Packet.PacketTypeS2C.S2C_MAIN_QUEST_INFO, new S2C_MainQuestInfo { bInit = 1, mainQuests = new List<MainQuestInfo> { new MainQuestInfo { GroupId = 1, GroupNumber = 1, num = 0 }, new MainQuestInfo { GroupId = 2, GroupNumber = 1, num = 0 } } });
        Push(Packet.PacketTypeS2C.S2C_DAILY_QUEST_INFO, new S2C_DailyQuestInfo { bInit = 1, dailyQuests = new List<DailyQuestInfo> { new DailyQuestInfo { QuestId = 1, num = 2 }, new DailyQuestInfo { QuestId = 2, num = 0 } } });
        Frames(() => Globals.Instance.m_questInfo.CurrentDailyQuestProgress.Count == 2 && Globals.Instance.m_questInfo.CurrentMainQuestProgress.Count == 2);

        GameObject screen = Open(UIDefine.LAYOUT_TYPE.LayoutQuestUI);
        List<Transform> rows = Rows(screen, "MainWidget/DaylyScrollView/DaylyGrid");
        Assert.Equal(new[] { "Daily battles", "Daily pack" }, rows.ConvertAll(r => Text(r, "MainWidget/QuestName")));
        Assert.Equal("2", Text(rows[0], "MainWidget/QuestNow"));
        Assert.Equal(1f, rows[0].FindChild("MainWidget/GetBtn").GetComponent<UIWidget>().alpha);
        Assert.Equal(0f, rows[1].FindChild("MainWidget/GetBtn").GetComponent<UIWidget>().alpha);

        Click(rows[0].FindChild("MainWidget/GetBtn"));
        byte[] body = Expect(Packet.PacketTypeC2S.C2S_DAILY_QUEST_REWARD);
        Assert.Equal(1, new C2S_DailyQuestRewardInfo(body).questId);

        Answer(Packet.PacketTypeC2S.C2S_DAILY_QUEST_REWARD, Packet.PacketTypeS2C.S2C_DAILY_QUEST_INFO, new S2C_DailyQuestInfo { bInit = 0, removeQuestList = new List<int> { 1 } });
        Frames(() => Rows(screen, "MainWidget/DaylyScrollView/DaylyGrid").Count == 1 && UnderRoot("TemplateFinishQuestUI") != null);
        Assert.NotNull(UnderRoot("TemplateFinishQuestUI"));
        Assert.Equal(new[] { "Daily pack" }, Rows(screen, "MainWidget/DaylyScrollView/DaylyGrid").ConvertAll(r => Text(r, "MainWidget/QuestName")));
        Assert.False(NetManager.Instance.IsPackageLock(Packet.PacketTypeC2S.C2S_DAILY_QUEST_REWARD));
    }

    /// <summary>
    /// The month's sign-in days come from the config; the server says one day is signed and today
    /// can be signed: only the next day signs (C2S_SIGN), and once the server says today is signed,
    /// clicking a day again sends nothing.
    /// </summary>
    [Fact]
    public static void SignIn_SignsTheNextDayOnceADay() { Isolated.Run(typeof(QuestMailTests), nameof(SignIn_SignsTheNextDayOnceADay_InOwnContext)); }

    public void SignIn_SignsTheNextDayOnceADay_InOwnContext()
    {
        Push(Packet.PacketTypeS2C.S2C_SIGN_INFO, new S2C_SignInfo { signMonth = "202612", signCount = 1, canSign = 1 });
        Frames(() => Globals.Instance.m_AdvanceRewardMgr.AdvanceRewardMdule.CurrentMonth.Value == 202612);

        GameObject screen = Open(UIDefine.LAYOUT_TYPE.LayoutAdvanceReward);
        List<Transform> days = Rows(screen, "MainWidget/ContentMonthReward/Items/Scroll View/Grid");
        Assert.Equal(5, days.Count);
        Assert.Equal("Signed 1/5", screen.transform.FindChild("MainWidget/ContentMonthReward/signLabel").GetComponent<UILabel>().text);

        Click(days[2].FindChild("Bg"));
        Assert.DoesNotContain(Packet.PacketTypeC2S.C2S_SIGN, Sent());
        Click(days[1].FindChild("Bg"));
        Expect(Packet.PacketTypeC2S.C2S_SIGN);
        Answer(Packet.PacketTypeC2S.C2S_SIGN, Packet.PacketTypeS2C.S2C_SIGN_INFO, new S2C_SignInfo { signMonth = "202612", signCount = 2, canSign = 0 });
        Frames(() => screen.transform.FindChild("MainWidget/ContentMonthReward/signLabel").GetComponent<UILabel>().text == "Signed 2/5");
        Assert.True(Globals.Instance.m_AdvanceRewardMgr.MonthSignInfos[202612][2].IsSigned.Value);

        Click(days[1].FindChild("Bg"));
        Click(days[2].FindChild("Bg"));
        Assert.DoesNotContain(Packet.PacketTypeC2S.C2S_SIGN, Sent());
    }

    /// <summary>
    /// Level rewards: the one the player's level reaches is taken with C2S_LV_REWARD and shows as
    /// taken once the server counts it; one above the level sends nothing. The back button closes
    /// the screen and opens the menu under it.
    /// </summary>
    [Fact]
    public static void LevelRewards_TakeTheRewardsTheLevelReaches() { Isolated.Run(typeof(QuestMailTests), nameof(LevelRewards_TakeTheRewardsTheLevelReaches_InOwnContext)); }

    public void LevelRewards_TakeTheRewardsTheLevelReaches_InOwnContext()
    {
        Push(Packet.PacketTypeS2C.S2C_LOGIN_CHAR_INFO, new S2C_LoginChar { uid = 10001, username = "Ann", lv = 3 });
        Push(Packet.PacketTypeS2C.S2C_LV_REWARD_INFO, new S2C_LvRewardInfo { rewardIndex = 0 });
        Push(Packet.PacketTypeS2C.S2C_SIGN_INFO, new S2C_SignInfo { signMonth = "202612", signCount = 1, canSign = 0 });
        Frames(() => Globals.Instance.m_userData.m_nLv == 3, 3);

        GameObject screen = Open(UIDefine.LAYOUT_TYPE.LayoutAdvanceReward);
        Click(screen.transform.FindChild("MainWidget/tabs/Tab2"));
        Frames(() => false, 3);
        Transform grid = screen.transform.FindChild("MainWidget/ContentLevelReward/Scroll View/Grid");
        Transform lv1 = grid.FindChild("1");
        Transform lv5 = grid.FindChild("5");
        Assert.False(lv1.FindChild("getReward").GetComponent<UISprite>().Gray);
        Assert.True(lv5.FindChild("getReward").GetComponent<UISprite>().Gray);

        Click(lv5.FindChild("getReward"));
        Assert.DoesNotContain(Packet.PacketTypeC2S.C2S_LV_REWARD, Sent());
        Click(lv1.FindChild("getReward"));
        Expect(Packet.PacketTypeC2S.C2S_LV_REWARD);
        Answer(Packet.PacketTypeC2S.C2S_LV_REWARD, Packet.PacketTypeS2C.S2C_LV_REWARD_INFO, new S2C_LvRewardInfo { rewardIndex = 1 });
        Frames(() => StaticData.ms_levelRewardInfos[1].HasRetrive.Value);
        Assert.False(StaticData.ms_levelRewardInfos[5].HasRetrive.Value);

        Click(screen.transform.FindChild("BackBtnPanel/BackBtn"));
        Assert.Null(Singleton<UIManager>.Instance.FindUI<LayoutAdvanceReward>());
        Assert.Equal(UIDefine.LAYOUT_TYPE.LayoutPvPMenu, Singleton<UIManager>.Instance.GetLastOpenLayout());
    }

    /// <summary>
    /// A sign-in's reward popup waits for the tutorial's new-or-old player choice: in the main
    /// scene the teach table's first group opens the chooser; once "new player" is picked, and
    /// sent to the server as a common pair, the popup shows the day's reward.
    /// </summary>
    [Fact]
    public static void SignInReward_WaitsForTheNewOrOldPlayerChoice() { Isolated.Run(typeof(QuestMailTests), nameof(SignInReward_WaitsForTheNewOrOldPlayerChoice_InOwnContext)); }

    public void SignInReward_WaitsForTheNewOrOldPlayerChoice_InOwnContext()
    {
        Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN);
        Frames(() => Singleton<SceneManager>.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN);
        InGame();
        UICamera(GameObject.Find("/UI Root"));
        Push(Packet.PacketTypeS2C.S2C_LOGIN_CHAR_INFO, new S2C_LoginChar { uid = 10001, username = "Ann", lv = 1 });
        Push(Packet.PacketTypeS2C.S2C_SIGN_INFO, new S2C_SignInfo { signMonth = "202612", signCount = 0, canSign = 1 });
        Frames(() => Globals.Instance.m_userData.m_nLv == 1 && Globals.Instance.m_AdvanceRewardMgr.AdvanceRewardMdule.CurrentMonth.Value == 202612);
        // The main scene sets the tutorial up for a named player (MainUI) and starts it.
        Singleton<TeachManager>.Instance.SetMainTeachData();
        Singleton<TeachManager>.Instance.m_bIsStart = true;

        GameObject screen = Open(UIDefine.LAYOUT_TYPE.LayoutAdvanceReward);
        Click(screen.transform.FindChild("MainWidget/ContentMonthReward/sign"));
        Expect(Packet.PacketTypeC2S.C2S_SIGN);
        Answer(Packet.PacketTypeC2S.C2S_SIGN, Packet.PacketTypeS2C.S2C_SIGN_INFO, new S2C_SignInfo { signMonth = "202612", signCount = 1, canSign = 0 });
        Harness.Frames(() => UnderRoot("TemplateNewOldHandChoose") != null, 300, 10, () => { NetManager.Instance.Update(); Singleton<TeachManager>.Instance.Update(); Singleton<UIManager>.Instance.Update(); });
        Assert.Null(UnderRoot("TemplateRewardUI"));

        Click(UnderRoot("TemplateNewOldHandChoose").FindChild("MainWidget/NewHandBtn"));
        C2S_SetCommonPair pair = new C2S_SetCommonPair(Expect(Packet.PacketTypeC2S.C2S_SET_COMMON_PAIR));
        Assert.Equal(new[] { "PLAYER_NEW_HAND_STATE", "1" }, new[] { pair.key, pair.value });
        Frames(() => UnderRoot("TemplateRewardUI") != null);
        Assert.Null(UnderRoot("TemplateNewOldHandChoose"));
        Assert.Equal("10", Text(UnderRoot("TemplateRewardUI"), "RewardScrollView/RewardGrid/TemplateMailRewardUI(Clone)/MainWidget/NumLab"));
    }

    /// <summary>
    /// The server's activities join the class that lists them; the activity screen shows that
    /// class with both, and taking a login gift asks the server by the activity's id.
    /// </summary>
    [Fact]
    public static void Activities_ShowTheServersActivitiesAndTakeALoginGift() { Isolated.Run(typeof(QuestMailTests), nameof(Activities_ShowTheServersActivitiesAndTakeALoginGift_InOwnContext)); }

    public void Activities_ShowTheServersActivitiesAndTakeALoginGift_InOwnContext()
    {
        Push(Packet.PacketTypeS2C.S2C_ACTIVITY_INFO, new S2C_ActivityInfo { bInit = 1, activityList = new List<Activity> { new Activity { activityId = 101, num = 1, maxNum = 1 }, new Activity { activityId = 102, num = 1, maxNum = 3 }, new Activity { activityId = 999, num = 1 } } });
        Frames(() => Globals.Instance.m_ActivityMgr.mActivityClasses.HasActiveActivity());
        Assert.Equal(new[] { 101, 102 }, Globals.Instance.m_ActivityMgr.mActivityClasses.CurrActivityClasses[0].SubActivityDatas.ConvertAll(a => a.Activity.ID));

        GameObject screen = Open(UIDefine.LAYOUT_TYPE.LayoutActivity);
        List<Transform> classes = screen.transform.FindChild("Scroll View/Table").GetComponent<UITable>().GetChildList();
        Assert.Single(classes);
        TemplateActivitySubItem[] gifts = classes[0].GetComponentsInChildren<TemplateActivitySubItem>();
        Assert.Equal(2, gifts.Length);

        Click(gifts[0].transform.FindChild("Get"));
        byte[] body = Expect(Packet.PacketTypeC2S.C2S_ACTIVITY_REWARD);
        Assert.Equal(101, new C2S_CommonIdInfo(body).id);
        Confirm(Packet.PacketTypeC2S.C2S_ACTIVITY_REWARD);
        Assert.True(Frames(() => classes[0] != null && classes[0].GetComponentsInChildren<TemplateActivitySubItem>().Length == 1));
    }

    /// <summary>
    /// An activity that ends on the server's clock gives the activity screen its next refresh at
    /// that end; the limited shop's counts pass over an offer the client does not know and still
    /// reach the next offer's activity.
    /// </summary>
    [Fact]
    public static void Activities_RefreshAtTheirEndAndTakeTheLimitedShopsCounts() { Isolated.Run(typeof(QuestMailTests), nameof(Activities_RefreshAtTheirEndAndTakeTheLimitedShopsCounts_InOwnContext)); }

    public void Activities_RefreshAtTheirEndAndTakeTheLimitedShopsCounts_InOwnContext()
    {
        // An end on a whole minute, a hundred minutes on.
        int end = (TimeMgr.CurrentTime / 60 + 100) * 60;
        Push(Packet.PacketTypeS2C.S2C_ACTIVITY_INFO, new S2C_ActivityInfo { bInit = 1, activityList = new List<Activity> { new Activity { activityId = 201, maxNum = 3, endTime = end } } });
        Assert.True(Frames(() => Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByID(201) != null));
        Assert.Equal(TimeMgr.TimeStamp2ServerDateTime(end), Globals.Instance.m_ActivityMgr.mActivityClasses.NextRefreshTime);

        LimitShopItemInfo offer = StaticData.ms_limitShopItemConfig.Find(o => o.ActivityID == 201);
        Push(Packet.PacketTypeS2C.S2C_LIMIT_SHOP_INFO, new S2C_LimitShopInfo { buyCountInfo = new List<BuyCountInfo> { new BuyCountInfo { shopIndex = 999, buyCount = 1 }, new BuyCountInfo { shopIndex = offer.ID, buyCount = 1 } } });
        Assert.True(Frames(() => Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByID(201).LimitShopBuyCountLeft == offer.BuyCount - 1));
    }

    // ---- mail ----

    static S2C_MailInfo TwoMails()
    {
        return new S2C_MailInfo
        {
            bInit = 1,
            mails = new List<Mail>
            {
                new Mail { mailIndex = 1, type = 1, fromName = "GM", head = "Welcome", message = "A gift.", receiveTime = 1796000000, hasReward = 1, mailRewards = new List<Arg> { new Arg { key = 1, value = 500 } } },
                new Mail { mailIndex = 2, type = 1, fromName = "GM", head = "Maintenance", message = "Monday.", receiveTime = 1796100000 },
            },
        };
    }

    /// <summary>
    /// Two mails, newest first; reading the one with a gift marks it read and shows the gift,
    /// taking it closes the reader once the server says it is taken, and reading it again shows
    /// the gift as taken, with nothing more to send for it.
    /// </summary>
    [Fact]
    public static void Mail_ReadsAMailAndTakesItsGiftOnce() { Isolated.Run(typeof(QuestMailTests), nameof(Mail_ReadsAMailAndTakesItsGiftOnce_InOwnContext)); }

    public void Mail_ReadsAMailAndTakesItsGiftOnce_InOwnContext()
    {
        Push(Packet.PacketTypeS2C.S2C_MAIL_INFO, TwoMails());
        Frames(() => MailMgr.Instance.NormalMail.Count == 2);

        GameObject screen = Open(UIDefine.LAYOUT_TYPE.LayoutMailUI);
        List<Transform> rows = Rows(screen, "MainWidget/MailScrollView/Grid");
        Assert.Equal(new[] { "Maintenance", "Welcome" }, rows.ConvertAll(r => Text(r, "MainWidget/MailTitle")));
        Assert.False(screen.transform.FindChild("MainWidget/GetRewardBtn").GetComponent<UISprite>().Gray);

        Click(rows[1].FindChild("MainWidget"));
        C2S_MailInfo read = new C2S_MailInfo(Expect(Packet.PacketTypeC2S.C2S_MAIL_INFO));
        Assert.Equal((int)MailMgr.MailOperate.READ, read.type);
        Assert.Equal(1, read.mailIndex);
        Transform reader = UnderRoot("TemplateReadMailUI");
        Assert.Equal("Welcome", reader.FindChild("MainWidget/LabelScrollView/MailTitleLab").GetComponent<UILabel>().text);
        Assert.Single(reader.FindChild("MainWidget/LabelScrollView/GridWidget/MailRewardGrid").GetComponent<UIGrid>().GetChildList());
        Mail seen = TwoMails().mails[0];
        seen.read = 1;
        Answer(Packet.PacketTypeC2S.C2S_MAIL_INFO, Packet.PacketTypeS2C.S2C_MAIL_INFO, new S2C_MailInfo { mails = new List<Mail> { seen } });
        Frames(() => !NetManager.Instance.IsPackageLock(Packet.PacketTypeC2S.C2S_MAIL_INFO));

        Click(reader.FindChild("MainWidget/GetRewardBtn"));
        C2S_MailInfo take = new C2S_MailInfo(Expect(Packet.PacketTypeC2S.C2S_MAIL_INFO));
        Assert.Equal((int)MailMgr.MailOperate.GET_ATTACH, take.type);
        Assert.Equal(1, take.mailIndex);
        Mail taken = TwoMails().mails[0];
        taken.read = 1;
        taken.hasReward = 0;
        Answer(Packet.PacketTypeC2S.C2S_MAIL_INFO, Packet.PacketTypeS2C.S2C_MAIL_INFO, new S2C_MailInfo { mails = new List<Mail> { taken } });
        Frames(() => UnderRoot("TemplateReadMailUI") == null);
        Assert.True(rows[1].FindChild("MainWidget/GiftType").GetComponent<UISprite>().Gray);
        Assert.True(screen.transform.FindChild("MainWidget/GetRewardBtn").GetComponent<UISprite>().Gray);

        Click(rows[1].FindChild("MainWidget"));
        Expect(Packet.PacketTypeC2S.C2S_MAIL_INFO);
        reader = UnderRoot("TemplateReadMailUI");
        Assert.True(reader.FindChild("MainWidget/HaveGetPanel").gameObject.activeSelf);
        Confirm(Packet.PacketTypeC2S.C2S_MAIL_INFO);
        Frames(() => !NetManager.Instance.IsPackageLock(Packet.PacketTypeC2S.C2S_MAIL_INFO));
        Click(reader.FindChild("MainWidget/GetRewardBtn"));
        Assert.DoesNotContain(Packet.PacketTypeC2S.C2S_MAIL_INFO, Sent());
    }

    /// <summary>
    /// Writing a mail: the title takes 20 characters at most; sending before a friend is chosen
    /// sends nothing; after choosing a friend of the friend list, the title and text go to that
    /// friend's uid.
    /// </summary>
    [Fact]
    public static void Mail_WritesToAChosenFriend() { Isolated.Run(typeof(QuestMailTests), nameof(Mail_WritesToAChosenFriend_InOwnContext)); }

    public void Mail_WritesToAChosenFriend_InOwnContext()
    {
        Push(Packet.PacketTypeS2C.S2C_FRIEND_INFO, new S2C_FriendInfo { bInit = 1, friends = new List<Friend> { new Friend { uid = 10002, username = "Bob", lv = 2 } } });
        Frames(() => Globals.Instance.m_socialMgr.GetFriend(10002) != null);

        GameObject screen = Open(UIDefine.LAYOUT_TYPE.LayoutMailUI);
        Click(screen.transform.FindChild("MainWidget/WriteMailBtn"));
        Frames(() => false, 3);
        Transform writer = UnderRoot("TemplateWriteMailUI");
        writer.FindChild("MainWidget/TitleInput").GetComponent<UIInput>().Insert("Hello, shall we duel tonight?");
        writer.FindChild("MainWidget/ContentInput").GetComponent<UIInput>().Insert("A duel tonight?");
        Click(writer.FindChild("MainWidget/SendBtn"));
        Assert.DoesNotContain(Packet.PacketTypeC2S.C2S_MAIL_INFO, Sent());

        Click(writer.FindChild("MainWidget/ChoosePlayerBtn"));
        Frames(() => false, 3);
        Transform chooser = UnderRoot("TemplateChooseFriendMailUI");
        List<Transform> friends = chooser.FindChild("MainWidget/FriendChooseScrollView/ChooseGrid").GetComponent<UIGrid>().GetChildList();
        Click(friends[0].FindChild("FramWidget/Fram"));
        Frames(() => false, 3);
        Click(writer.FindChild("MainWidget/SendBtn"));
        C2S_MailInfo sent = new C2S_MailInfo(Expect(Packet.PacketTypeC2S.C2S_MAIL_INFO));
        Assert.Equal((int)MailMgr.MailOperate.SEND, sent.type);
        Assert.Equal(10002, sent.uid);
        Assert.Equal("Hello, shall we duel", sent.head);
        Assert.Equal("A duel tonight?", sent.message);
    }

    // ---- the rules the jobs rest on ----

    /// <summary>
    /// Done quests are listed first; a main quest's group moving on to its next step finishes the
    /// old step (its finish popup shows) and the row shows the next step with the progress the
    /// server sent, in the list's order.
    /// </summary>
    [Fact]
    public static void MainQuest_NextStepOfTheGroupFinishesTheOldStep() { Isolated.Run(typeof(QuestMailTests), nameof(MainQuest_NextStepOfTheGroupFinishesTheOldStep_InOwnContext)); }

    public void MainQuest_NextStepOfTheGroupFinishesTheOldStep_InOwnContext()
    {
        Push(Packet.PacketTypeS2C.S2C_DAILY_QUEST_INFO, new S2C_DailyQuestInfo { bInit = 1 });
        Push(Packet.PacketTypeS2C.S2C_MAIN_QUEST_INFO, new S2C_MainQuestInfo { bInit = 1, mainQuests = new List<MainQuestInfo> { new MainQuestInfo { GroupId = 2, GroupNumber = 1, num = 0 }, new MainQuestInfo { GroupId = 1, GroupNumber = 1, num = 1 } } });
        Frames(() => Globals.Instance.m_questInfo.CurrentMainQuestProgress.Count == 2 && Globals.Instance.m_questInfo.CurrentDailyQuestProgress.Count == 0);

        GameObject screen = Open(UIDefine.LAYOUT_TYPE.LayoutQuestUI);
        List<Transform> rows = Rows(screen, "MainWidget/MainScrollView/DaylyGrid");
        Assert.Equal(new[] { "First victory", "Deck builder" }, rows.ConvertAll(r => Text(r, "MainWidget/QuestName")));

        Push(Packet.PacketTypeS2C.S2C_MAIN_QUEST_INFO, new S2C_MainQuestInfo { mainQuests = new List<MainQuestInfo> { new MainQuestInfo { GroupId = 1, GroupNumber = 2, num = 1 } } });
        Frames(() => UnderRoot("TemplateFinishQuestUI") != null && Text(Rows(screen, "MainWidget/MainScrollView/DaylyGrid")[0], "MainWidget/QuestName") != "First victory");
        Assert.NotNull(UnderRoot("TemplateFinishQuestUI"));
        rows = Rows(screen, "MainWidget/MainScrollView/DaylyGrid");
        Assert.Equal(new[] { "Five victories", "Deck builder" }, rows.ConvertAll(r => Text(r, "MainWidget/QuestName")));
        Assert.Equal("1", Text(rows[0], "MainWidget/QuestNow"));
        Assert.Equal("5", Text(rows[0], "MainWidget/QuestNeed"));
    }

    /// <summary>
    /// Later mail messages add and change mails by index and drop those of the remove list; a
    /// system mail with a template id shows the template's title and text with its arguments
    /// filled in; "get all" is offered while some gift is left and asks for all of them.
    /// </summary>
    [Fact]
    public static void Mail_ChangesByIndexFillsTemplatesAndTakesAllGifts() { Isolated.Run(typeof(QuestMailTests), nameof(Mail_ChangesByIndexFillsTemplatesAndTakesAllGifts_InOwnContext)); }

    public void Mail_ChangesByIndexFillsTemplatesAndTakesAllGifts_InOwnContext()
    {
        Push(Packet.PacketTypeS2C.S2C_MAIL_INFO, TwoMails());
        Frames(() => MailMgr.Instance.NormalMail.Count == 2);
        GameObject screen = Open(UIDefine.LAYOUT_TYPE.LayoutMailUI);

        Mail arena = new Mail { mailIndex = 3, type = 1, showId = 1, receiveTime = 1796200000, hasReward = 1, mailRewards = new List<Arg> { new Arg { key = 2, value = 20 } },
            args = new List<KeyVal> { new KeyVal { key = "rank", value = "3" }, new KeyVal { key = "season", value = "2" } } };
        Push(Packet.PacketTypeS2C.S2C_MAIL_INFO, new S2C_MailInfo { mails = new List<Mail> { arena }, removeList = new List<int> { 2 } });
        Frames(() => Rows(screen, "MainWidget/MailScrollView/Grid").Count == 2 && MailMgr.Instance.NormalMail.Count == 2, 2);
        List<Transform> rows = Rows(screen, "MainWidget/MailScrollView/Grid");
        Assert.Equal(new[] { "Arena reward", "Welcome" }, rows.ConvertAll(r => Text(r, "MainWidget/MailTitle")));
        Assert.Equal("You ranked 3 in season 2.", MailMgr.Instance.NormalMail.Find(m => m.mailIndex == 3).Content);

        Click(screen.transform.FindChild("MainWidget/GetRewardBtn"));
        C2S_MailInfo all = new C2S_MailInfo(Expect(Packet.PacketTypeC2S.C2S_MAIL_INFO));
        Assert.Equal((int)MailMgr.MailOperate.GET_ALL_ATTACH, all.type);
        Mail welcome = TwoMails().mails[0];
        welcome.hasReward = 0;
        arena.hasReward = 0;
        Answer(Packet.PacketTypeC2S.C2S_MAIL_INFO, Packet.PacketTypeS2C.S2C_MAIL_INFO, new S2C_MailInfo { mails = new List<Mail> { welcome, arena } });
        Frames(() => screen.transform.FindChild("MainWidget/GetRewardBtn").GetComponent<UISprite>().Gray);
        Assert.False(MailMgr.Instance.HasRewardtoGet);
        Assert.Equal(2, Rows(screen, "MainWidget/MailScrollView/Grid").Count);
    }
}
