/*
 * Loads the game's packaged configuration tables at startup and keeps them in static lists and
 * dictionaries that the rest of the program reads. Initialize empties every collection by
 * reflection and registers the file names. It then runs LoadProtoData on the Globals coroutine
 * host, which reads each table in a fixed order and waits for one to finish before starting the
 * next. Every table passes through Parse<T>: it reads rows from a text asset, skips null rows,
 * calls a handler for each row and advances the loading bar; the wrapper overloads turn rows into
 * info objects, filter them by an integer key and store them. Collections owned by this class are
 * emptied by Clear, while static maps on other types are emptied inline just before the table that
 * fills them. GetDataList hands out the stored lists by table kind.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using tcgData;
using ProtoBuf;

/// <summary>
/// All state is static, so one load serves the whole process, and a second Initialize refills the
/// same collection objects in place instead of creating new ones.
/// </summary>
public static class StaticData
{
    /// <summary>
    /// The byte base type limits the enum to 256 kinds. Its values serve as keys for the file name
    /// map built in InitProtoName and as the switch cases of GetDataList. Some kinds appear in only
    /// one of those two places; DT_HeroIdInfo, for example, has a case in GetDataList but no file
    /// name entry.
    /// </summary>
    public enum DataType : byte
    {
        /// <summary>
        /// Sample is given a file name in InitProtoName but has no collection here and no case in
        /// GetDataList.
        /// </summary>
        Sample,
        DT_CardInfo,               //卡牌
        DT_BuffInfo,                //BUFF
        DT_RaceInfo,                //分族
        DT_HeroInfo,                //英雄
        DT_ElementInfo,             //元素与碎片信息
        DT_HeroIdInfo,
        DT_SE_Config,
        DT_EffectSE_Config,
        DT_DefaultSE_Config,
        DT_ServerInfo_Config,
        DT_BattleInfo_Config,
        DT_EV_Word_Config,
        DT_Equip_Config,
        DT_Deck_Config,
        DT_Level_Config,
        DT_BattleEnter_Config,
        DT_Chapter_Config,
        DT_GiantMon_Config,
        DT_Item_Config,
        DT_Reward_Config,
        DT_Unlock_Config,
        DT_CardShop_Config,
        DT_DrawEffect_Config,
        DT_Matching_Config,
        DT_Message_Config,
        DT_ArenaHero_Config,
        DT_ArenaLevel_Config,
        DT_MainQuest_Config,
        DT_DailyQuest_Config,
        DT_ChallengeQuest_Config,
        DT_Stair_Config,
        DT_Global_Config,
        DT_Notice_Config,
        DT_NoticeKey_Config,
        DT_NoticeColor_Config,
        DT_Error_Config,
        DT_EliteStage_Config,
        DT_Vitality_Config,
        DT_Gold_Config,
        DT_RefreshShop_Config,
        DT_Keyword_Config,
        DT_FavorAction_Config,
        DT_FavorHero_Config,
        DT_FavorStory_Config,
        DT_FavorTalk_Config,
        DT_CutSceneStory_Config,
        DT_CutSceneStoryScript_Config,
        DT_BattleRes_Config,
        DT_MultiShopItem_Config,
        DT_MailReward_Config,
        DT_RandomName_Config,
        DT_ShieldWord_Config,
        DT_ShieldSymbol_Config,
        DT_MuiltiPoint_Config,
        DT_BattleTeach_Config,
        DT_MainTeach_Config,
        DT_ShopHero_Config,
        DT_ShopItem_Config,
        DT_StairShop_Config,
        DT_UserConditionInfo_Config,
        DT_StairRefresh_Config,
        DT_MonthSign_Config,
        DT_MonthSignExtra_Config,
        DT_LevelReward_Config,
        DT_CardBag_Config,
        DT_AD_Config,
        DT_Deposit_Config,
        DT_SevenBag_Config,
        DT_DepositMonth_Config,
        DT_Advertise_FirstTopUP_Config,
        DT_GuildLevel_Config,
        DT_ShopTabName_Config,
        DT_DeckSystemRecommend_Config,
        DT_DrawSoulPopular,
        DT_HeroEquipConfig,
        DT_VIPConfig,
        DT_FavorBattleConfig,
        DT_StoryOptionsConfig,
        DT_StoryRolesConfig,
        DT_GuildBossIdConfig,
        DT_GuildPveConfig,
        DT_ShopStageUnlock,
        DT_ActivityConfig,
    };

    // 数据定义
    public static readonly Dictionary<int, CardInfo> ms_cardConfigDic = new Dictionary<int, CardInfo>();
    /// <summary>
    /// Handed out through GetDataList under DT_CardInfo. After loading it is sorted by
    /// AllCardsComparer, so its order is not the file order, while the dictionary above refers to
    /// the same CardInfo objects by ID.
    /// </summary>
    private static List<CardInfo> ms_cardConfigList = new List<CardInfo>();
    /// <summary>
    /// Buffs are kept only in this dictionary keyed by ID, so GetDataList has no case for them and
    /// returns null for DT_BuffInfo.
    /// </summary>
    public static readonly Dictionary<int, BuffInfo> ms_dicBuffInfo = new Dictionary<int, BuffInfo>();
    private static List<RaceInfo> ms_raceConfigList = new List<RaceInfo>();
    /// <summary>
    /// Filled from HeroSkinConfig rows together with ms_heroDic, while ms_heroIdList and
    /// ms_heroIdDic below come from the separate HeroConfig table.
    /// </summary>
    private static List<HeroSkinInfo> ms_heroList = new List<HeroSkinInfo>();
    private static List<HeroIdInfo> ms_heroIdList = new List<HeroIdInfo>();
    public static readonly Dictionary<int, HeroSkinInfo> ms_heroDic = new Dictionary<int, HeroSkinInfo>();
    public static readonly Dictionary<int, HeroIdInfo> ms_heroIdDic = new Dictionary<int, HeroIdInfo>();
    /// <summary>
    /// Element rows are read with minKey 0, so this list and ms_elementDic can both hold an element
    /// whose key is 0.
    /// </summary>
    private static List<ElementInfo> ms_elementList = new List<ElementInfo>();
    public static readonly Dictionary<int, ElementInfo> ms_elementDic = new Dictionary<int, ElementInfo>();
    private static List<ItemInfo> ms_itemInfoList = new List<ItemInfo>();
    /// <summary>
    /// Besides the table rows, this dictionary also holds GameDefine.SpecialItems, which are
    /// written in after the table and win over a table row with the same nID.
    /// </summary>
    public static readonly Dictionary<int, ItemInfo> ms_itemInfoDic = new Dictionary<int, ItemInfo>();
    private static List<RewardInfo> ms_rewardInfoList = new List<RewardInfo>();
    /// <summary>
    /// Holds the raw FunctionUnlockConfig rows with no wrapper type, filtered only by an ID of 1 or
    /// more.
    /// </summary>
    public static readonly List<tcgData.FunctionUnlockConfig> ms_unlockList = new List<tcgData.FunctionUnlockConfig>();
    private static List<CardShopInfo> ms_cardShopList = new List<CardShopInfo>();
    public static readonly Dictionary<int, CardShopInfo> ms_cardShopDic = new Dictionary<int, CardShopInfo>();
    private static List<DrawEffect> ms_drawEffectList = new List<DrawEffect>();
    /// <summary>
    /// This and the next two sound effect maps are dictionary only, keyed by ID, so none of them is
    /// reachable through GetDataList.
    /// </summary>
    public static readonly Dictionary<int, SEInfo> ms_dicSE = new Dictionary<int, SEInfo>();
    public static readonly Dictionary<int, EffectSEInfo> ms_dicEffectSE = new Dictionary<int, EffectSEInfo>();
    public static readonly Dictionary<int, DefaultSEInfo> ms_dicDefaultSE = new Dictionary<int, DefaultSEInfo>();
    /// <summary>
    /// Server rows are filtered by their lower-case id property and kept only as an ordered list.
    /// </summary>
    private static List<ServerInfo> ms_serverInfoList = new List<ServerInfo>();
    private static List<BattleInfo> ms_battleConfigList = new List<BattleInfo>();
    public static readonly Dictionary<int, BattleInfo> ms_battleConfigListDic = new Dictionary<int, BattleInfo>();
    /// <summary>
    /// EV word rows are kept here in file order and also passed one by one to EV_WordInfo.AddData
    /// during loading.
    /// </summary>
    private static List<EV_WordInfo> ms_ev_wordList = new List<EV_WordInfo>();
    private static List<EquipInfo> ms_equipList = new List<EquipInfo>();
    public static readonly Dictionary<int, EquipInfo> ms_equipDic = new Dictionary<int, EquipInfo>();
    /// <summary>
    /// Decks are kept only in this dictionary keyed by ID.
    /// </summary>
    public static readonly Dictionary<int, DeckInfo> ms_dicDeck = new Dictionary<int, DeckInfo>();
    /// <summary>
    /// Level rows are filtered by their Level property and kept in file order, with no dictionary.
    /// </summary>
    private static List<LevelInfo> ms_levelList = new List<LevelInfo>();
    private static List<BattleEnterInfo> ms_battleEnterList = new List<BattleEnterInfo>();
    public static readonly Dictionary<int, BattleEnterInfo> ms_dicEnterInfo = new Dictionary<int, BattleEnterInfo>();
    private static List<ChapterInfo> ms_chapterList = new List<ChapterInfo>();
    /// <summary>
    /// Holds one GiantMonInfo per distinct ID; rows sharing an ID are merged into the entry made by
    /// the first such row.
    /// </summary>
    private static List<GiantMonInfo> ms_giantMonInfoList = new List<GiantMonInfo>();
    private static List<MatchingInfo> ms_matchingInfoList = new List<MatchingInfo>();
    /// <summary>
    /// Messages are the first wrapper table read, ahead of cards and every later table.
    /// </summary>
    public static readonly Dictionary<int, MessageInfo> ms_dicMessageInfo = new Dictionary<int, MessageInfo>();
    private static List<ArenaHeroInfo> ms_arenaHeroInfoList = new List<ArenaHeroInfo>();
    private static List<ArenaLevelInfo> ms_arenaLevelInfoList = new List<ArenaLevelInfo>();
    /// <summary>
    /// Handed out by GetDataList under DT_MainQuest_Config.
    /// </summary>
    private static List<QuestInfo.MainQuestInfo> ms_mainQuestInfoList = new List<QuestInfo.MainQuestInfo>();
    private static List<QuestInfo.DailyQuestInfo> ms_dailyQuestInfoList = new List<QuestInfo.DailyQuestInfo>();
    private static List<QuestInfo.ChallengeQuestInfo> ms_challengeQuestInfo = new List<QuestInfo.ChallengeQuestInfo>();
    private static List<StairInfo> ms_stairInfoList = new List<StairInfo>();
    /// <summary>
    /// Stair entries are stored under their key, and key 0 is allowed because the table is read
    /// with minKey 0.
    /// </summary>
    public static readonly Dictionary<int, StairInfo> ms_stairlistDic = new Dictionary<int, StairInfo>();
    /// <summary>
    /// Each GlobalInfo kept here is also handed to GlobalInfo.AddGlobalValue while the table loads.
    /// </summary>
    private static List<GlobalInfo> ms_globalDataInfo = new List<GlobalInfo>();
    public static readonly Dictionary<int, ErrorInfo> ms_dicErrorInfo = new Dictionary<int, ErrorInfo>();
    private static List<FavorInfo.FavorAction> ms_favorActionList = new List<FavorInfo.FavorAction>();
    private static List<FavorInfo.FavorHero> ms_favorHeroList = new List<FavorInfo.FavorHero>();
    private static List<FavorInfo.FavorStory> ms_favorStoryList = new List<FavorInfo.FavorStory>();
    /// <summary>
    /// Favor talk rows are filtered by a non-empty TalkGroup instead of a numeric key, so every row
    /// with a group is kept.
    /// </summary>
    private static List<FavorInfo.FavorTalk> ms_favorTalkList = new List<FavorInfo.FavorTalk>();
    private static List<FavorInfo.FavorBattle> ms_favorBattleList = new List<FavorInfo.FavorBattle>();
    private static List<CutSceneMgr.CutSceneStoryInfo> ms_cutSceneStoryList = new List<CutSceneMgr.CutSceneStoryInfo>();
    private static List<CutSceneMgr.CutSceneScriptInfo> ms_cutSceneScriptList = new List<CutSceneMgr.CutSceneScriptInfo>();
    private static List<MultiShopItemInfo> ms_multiShopItemList = new List<MultiShopItemInfo>();
    private static List<MailRewardInfo> ms_mailRewardInfoList = new List<MailRewardInfo>();
    private static List<RandomNameInfo> ms_randomNameList = new List<RandomNameInfo>();
    private static List<ShieldWordInfo> ms_shieldWordList = new List<ShieldWordInfo>();

    /// <summary>
    /// Shop heroes are kept both in file order and by ID; the dictionary keeps the last row for a
    /// repeated ID.
    /// </summary>
    private static List<TCG.ShopHeroInfo> ms_shopHeroList = new List<TCG.ShopHeroInfo>();
    public static readonly Dictionary<int, TCG.ShopHeroInfo> ms_shopherolistDic = new Dictionary<int, TCG.ShopHeroInfo>();

    /// <summary>
    /// Shop items are keyed by their Index property rather than ID, in both this list and
    /// ms_shopitemDic.
    /// </summary>
    private static List<TCG.ShopItemInfo> ms_shopItemList = new List<TCG.ShopItemInfo>();
    public static readonly Dictionary<int, TCG.ShopItemInfo> ms_shopitemDic = new Dictionary<int, TCG.ShopItemInfo>();

    private static List<StairShopInfo> ms_stairshopList = new List<StairShopInfo>();
    public static readonly Dictionary<int, StairShopInfo> ms_stairshopDic = new Dictionary<int, StairShopInfo>();

    /// <summary>
    /// Stair refresh rows; the list is handed out by GetDataList under DT_StairRefresh_Config.
    /// </summary>
    private static List<StairRefreshInfo> ms_stairrefresh = new List<StairRefreshInfo>();
    public static readonly Dictionary<int, StairRefreshInfo> ms_stairrefreshDic = new Dictionary<int, StairRefreshInfo>();

    /// <summary>
    /// Filled from ShopCardConfig rows and handed out under DT_CardBag_Config.
    /// </summary>
    private static List<TCG.ShopCardInfo> ms_shopcardbag = new List<TCG.ShopCardInfo>();
    public static readonly Dictionary<int, TCG.ShopCardInfo> ms_shopcardbagDic = new Dictionary<int, TCG.ShopCardInfo>();

    /// <summary>
    /// Keyed by the status held in each UserStatusInfo, not by a row ID, and filled with no key
    /// filter, so a later row for the same status replaces the earlier one.
    /// </summary>
    public static readonly Dictionary<GameDefine.UserStatus, UserStatusInfo> ms_dicUserStatusInfo = new Dictionary<GameDefine.UserStatus, UserStatusInfo>();

    /// <summary>
    /// Level rewards are keyed by the Lv property of each row, so only rows with Lv of 1 or more
    /// are kept.
    /// </summary>
    public static readonly Dictionary<int, TCG.LevelRewardModule> ms_levelRewardInfos = new Dictionary<int, TCG.LevelRewardModule>();

    /// <summary>
    /// String to string settings from the Misc table. The first value for a key is kept and later
    /// duplicates are only logged.
    /// </summary>
    public static readonly Dictionary<string, string> ms_misc = new Dictionary<string, string>();
    //广告
    public static readonly Dictionary<int, TCG.AdInfo> ms_ADInfo = new Dictionary<int, TCG.AdInfo>();
    //7日签到
    public static readonly Dictionary<int, TCG.SevenBagInfo> ms_SevenInfo = new Dictionary<int, TCG.SevenBagInfo>();
    //充值单次
    public static readonly Dictionary<int, TCG.DepositModule> ms_depositInfos = new Dictionary<int, TCG.DepositModule>();
    //充值月卡
    public static readonly Dictionary<int, TCG.DepositMonthModule> ms_depositMonthInfos = new Dictionary<int, TCG.DepositMonthModule>();
    //首充
    public static readonly Dictionary<int, TCG.AdvertiseFirstTopModule> ms_AdvertiseFirstTopUpInfos = new Dictionary<int, TCG.AdvertiseFirstTopModule>();
    //公会
    public static readonly Dictionary<int, GuildLevelConfig> ms_dicGuildLevelConfig = new Dictionary<int, GuildLevelConfig>();
    //商店
    public static readonly List<TCG.ShopTabNameInfo> ms_shopTabName = new List<TCG.ShopTabNameInfo>();
    //符文
    public static readonly List<ShieldSymbolConfig> ms_listShieldSymbolConfig = new List<ShieldSymbolConfig>();
    /// <summary>
    /// Holds raw DeckSystemRecommendConfig rows in file order, filtered by ID of 1 or more.
    /// </summary>
    public static readonly List<DeckSystemRecommendConfig> ms_listDeckSystemRecommendConfig = new List<DeckSystemRecommendConfig>();
    //卡牌获取表
    public static readonly List<DrawSoulPopular> ms_DrawSoulPopular = new List<DrawSoulPopular>();
    //英雄专属装备
    public static readonly List<HeroEquipConfig> ms_listHeroEquipConfig = new List<HeroEquipConfig>();
    //VIP
    public static readonly List<VIPConfig> ms_listVipConfig = new List<VIPConfig>();
    //月签到表
    public static readonly List<MonthSignInConfig> ms_monthSignInfosList = new List<MonthSignInConfig>();
    // replaceId - beReplaceId
    public static readonly Dictionary<int, int> ms_newCardReplaceDic = new Dictionary<int, int>();
    //剧情解锁条件
    public static readonly List<CutSceneMgr.StoryOptionsInfo> ms_storyOptionsConfig = new List<CutSceneMgr.StoryOptionsInfo>();
    //剧情角色设定信息
    public static readonly List<CutSceneMgr.CutSceneRoleInfo> ms_storyRolesConfig = new List<CutSceneMgr.CutSceneRoleInfo>();
    //商店解锁条件
    public static readonly List<TCG.ShopStageUnlock> ms_shopStageUnlock = new List<TCG.ShopStageUnlock>();
    /// <summary>
    /// Guild bosses are stored under their BossId property, not under an ID.
    /// </summary>
    public static readonly Dictionary<int, TCG.GuildBossInfoData> ms_dicGuildBossIdConfig = new Dictionary<int, TCG.GuildBossInfoData>();
    //公会阵容
    public static readonly Dictionary<int, TCG.GuildBossPVEData> ms_dicGuildPveConfig = new Dictionary<int, TCG.GuildBossPVEData>();
    //公会商店
    public static readonly Dictionary<int, TCG.GuildShopItemData> ms_dicGuildShopConfig = new Dictionary<int, TCG.GuildShopItemData>();

    //公会icon
    public static readonly Dictionary<int, TCG.GuildIconData> ms_dicGuildIconConfig = new Dictionary<int, TCG.GuildIconData>();

    /// <summary>
    /// Activity rows are filtered by ID and kept only in this ordered list.
    /// </summary>
    public static readonly List<ActivityInfo> ms_activityConfig = new List<ActivityInfo>();

    /// <summary>
    /// Activity class rows, filtered by ID of 1 or more and kept in file order.
    /// </summary>
    public static readonly List<ActivityClassInfo> ms_activityClassConfig = new List<ActivityClassInfo>();

    /// <summary>
    /// Limit shop rows, filtered the same way and with no dictionary.
    /// </summary>
    public static readonly List<LimitShopItemInfo> ms_limitShopItemConfig = new List<LimitShopItemInfo>();

    /// <summary>
    /// Seven-day deposit rows, filtered by ID and kept in file order.
    /// </summary>
    public static readonly List<SevenDepositInfo> ms_sevenDepositConfig = new List<SevenDepositInfo>();

    /// <summary>
    /// Table kind to packaged file name. Being a static dictionary of this class, it is also
    /// emptied and counted as a progress step by Clear.
    /// </summary>
    private static readonly Dictionary<DataType, string> ms_dicStaticData = new Dictionary<DataType, string>();


    /// <summary>
    /// Startup entry point. It empties the collections, registers the file names per table kind,
    /// then runs the loader as a coroutine on the Globals instance.
    /// </summary>
    public static IEnumerator Initialize()
    {
        // Clear also resets the progress index, so the loading bar starts from zero for this run.
        Clear();

        // A restart (Globals.RestartGame) runs start-up again: the names are registered anew.
        ms_dicStaticData.Clear();
        // InitProtoName uses Add, so the map must be empty at this point; Clear and the line above
        // both make sure of that.
        InitProtoName();

        // Yielding on the started coroutine makes Initialize end only after every table has
        // loaded, so a caller that yields on Initialize can read the data right away.
        yield return Globals.Instance.StartCoroutine(LoadProtoData());
    }

    /// <summary>
    /// Empties every static list and dictionary on this class by reflection, and counts each
    /// one as a step of loading progress.
    /// </summary>
    static void Clear()
    {
        // The Type object is also passed to GetValue below, where a static field ignores it.
        var type = typeof(StaticData);

        // Public and private fields are matched here, so the private lists and the file name map
        // are emptied and counted by this loop too.
        var fields = type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
        // The two float counters are neither lists nor dictionaries, so they fall through both
        // checks unchanged.
        foreach (var field in fields)
        {
            // Lists and dictionaries each count as one step. Any other field type is skipped and
            // does not add to the progress count.
            if (typeof(IList).IsAssignableFrom(field.FieldType))
            {
                ++m_fFieldCount;

                // The argument is ignored for a static field, so passing the Type object works.
                var list = field.GetValue(type) as IList;
                // The list object itself is kept and only emptied, so code holding a reference to
                // it sees it become empty and then refill, instead of keeping old rows.
                list.Clear();
            }
            else if (typeof(IDictionary).IsAssignableFrom(field.FieldType))
            {
                ++m_fFieldCount;

                var dict = field.GetValue(type) as IDictionary;
                // As with lists, the same dictionary instance is emptied in place, which matters
                // for the readonly public maps other code may hold.
                dict.Clear();

            }
        }

        // Progress restarts from zero. The total set above is the denominator in Parse<T>.
        m_fCurFieldIndex = 0.0f;
    }

    /// <summary>
    /// Maps each table kind to a packaged file name. Dictionary.Add throws on a repeated key, so
    /// each kind may be added only once per dictionary lifetime.
    /// </summary>
    static void InitProtoName()
    {
        // File names mostly follow the kind names, but not always: DT_ArenaLevel_Config maps to
        // LevelTexture.protodata and DT_Notice_Config to ContentConfig.protodata.
        ms_dicStaticData.Add(DataType.Sample, "Sample.protodata");
        ms_dicStaticData.Add(DataType.DT_CardInfo, "CardConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_BuffInfo, "BuffConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_RaceInfo, "RaceConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_HeroInfo, "HeroSkinConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_ElementInfo, "ElementConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_SE_Config, "SE_Config.protodata");
        ms_dicStaticData.Add(DataType.DT_EffectSE_Config, "EffectSE_Config.protodata");
        ms_dicStaticData.Add(DataType.DT_DefaultSE_Config, "DefaultSE_Config.protodata");
        ms_dicStaticData.Add(DataType.DT_ServerInfo_Config, "ServerConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_BattleInfo_Config, "BattleConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_EV_Word_Config, "EV_WordConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Equip_Config, "EquipConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Deck_Config, "DeckConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Level_Config, "LevelConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_BattleEnter_Config, "BattleEntryConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Chapter_Config, "ChapterConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_GiantMon_Config, "GiantMonConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Item_Config, "ItemConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Reward_Config, "StageRewardConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Unlock_Config, "FunctionUnlockConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_CardShop_Config, "DrawPackConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Matching_Config, "MatchingConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Message_Config, "MessageConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_DrawEffect_Config, "DrawPoolConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_ArenaHero_Config, "ArenaHeroConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_ArenaLevel_Config, "LevelTexture.protodata");
        ms_dicStaticData.Add(DataType.DT_MainQuest_Config, "MainQuestConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_DailyQuest_Config, "DailyQuestConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_ChallengeQuest_Config, "ChallengeQuestConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Stair_Config, "StairConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Global_Config, "GlobalConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Notice_Config, "ContentConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_NoticeKey_Config, "ContentKeyConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_NoticeColor_Config, "ContentColorConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Error_Config, "ErrorConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_EliteStage_Config, "BuyEliteStageConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Vitality_Config, "BuyVitalityConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Gold_Config, "BuyGoldConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_RefreshShop_Config, "MultiRefreshConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Keyword_Config, "KeywordConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_FavorAction_Config, "FavorActionConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_FavorHero_Config, "FavorHeroConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_FavorStory_Config, "FavorStoryConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_BattleRes_Config, "BattleResourceConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_CutSceneStory_Config, "StoryConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_CutSceneStoryScript_Config, "StoryScriptConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_FavorTalk_Config, "FavorTalkConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_MultiShopItem_Config, "MultiShopConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_MailReward_Config, "MailRewardConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_RandomName_Config, "RandomNameListConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_ShieldWord_Config, "ShieldWordConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_MuiltiPoint_Config, "MuiltiPointConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_BattleTeach_Config, "BattleTeachConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_MainTeach_Config, "TeachConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_ShopHero_Config, "ShopHeroConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_ShopItem_Config, "ShopItemConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_UserConditionInfo_Config, "UserConditionConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_StairShop_Config, "StairShopConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_StairRefresh_Config, "StairRefreshConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_MonthSign_Config, "MonthSignInConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_MonthSignExtra_Config, "MonthSignInExtraConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_LevelReward_Config, "LvRewardConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_CardBag_Config, "ShopCardConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_AD_Config, "ADConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Deposit_Config, "DepositConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_DepositMonth_Config, "DepositMonthConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_SevenBag_Config, "SevenLoginConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_Advertise_FirstTopUP_Config, "FirstRmb.protodata");
        ms_dicStaticData.Add(DataType.DT_GuildLevel_Config, "GuildLevelConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_ShopTabName_Config, "ShopTabNameConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_ShieldSymbol_Config, "ShieldSymbolConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_DeckSystemRecommend_Config, "DeckSystemRecommendConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_DrawSoulPopular, "DrawSoulPopular.protodata");
        ms_dicStaticData.Add(DataType.DT_HeroEquipConfig, "HeroEquipConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_VIPConfig, "VIPConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_StoryOptionsConfig, "StoryOptionsConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_StoryRolesConfig, "StoryRoleConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_GuildBossIdConfig, "GuildBossIdConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_GuildPveConfig, "GuildPveConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_ShopStageUnlock, "StageBuyConfig.protodata");
        ms_dicStaticData.Add(DataType.DT_ActivityConfig, "ActivityConfig.protodata");
    }

    // 加载配置文件
    static IEnumerator Parse<T>(Action<T> handler) where T : class, IExtensible
    {
        // The file name comes from the proto type's own name, so renaming a proto class changes
        // which asset is loaded. For example, CardConfig loads ClientProto/CardConfig.protodata.
        var t = typeof(T);

        // The path is built only from the proto type name; ProtoData<T> is then built from the
        // asset's raw bytes and exposes Count and an indexer over T rows.
        var ta = Singleton<GameDataManager>.Instance.LoadObject<TextAsset>(string.Format("ClientProto/{0}.protodata", t.Name));

        var proto = new ProtoData<T>(ta.bytes);

        if (proto != null)
        {
            // All handlers for one table run within a single frame; only the yield at the end
            // spreads the work across frames, one table per frame.
            for (int i = 0; i < proto.Count; ++i)
            {
                // Null rows are skipped, so handlers never receive null from this loop.
                if (proto[i] != null)
                    handler(proto[i]);
            }
        }

        // Progress is reported only while the loading screen exists. The ratio is finished tables
        // over counted collections. For example, 10 tables done out of 40 collections shows 0.25.
        if (LayoutLoading.Instance != null)
        {
            // The counter advances only while the loading screen exists, so a load with no screen
            // leaves it where it was.
            ++m_fCurFieldIndex;

            LayoutLoading.Instance.Percent = m_fCurFieldIndex / m_fFieldCount;
        }
        // Yields one frame per table, so the loading screen can redraw between tables.
        yield return null;
    }
    /// <summary>
    /// List-only overload: accepted rows are kept in file order, including repeated keys, with no
    /// index.
    /// </summary>
    static IEnumerator Parse<T, U>(List<U> list, string fieldID = "ID", int minKey = 1) where T : class, IExtensible where U : class
    {
        // Each wrapper starts the full overload as its own coroutine and yields on it, so the
        // wrapper ends only when that table has been read completely.
        yield return Globals.Instance.StartCoroutine(Parse<T, U>(list, null, null, fieldID, minKey));
    }
    /// <summary>
    /// Dictionary-only overload: the last row for each key wins and no ordered copy is kept.
    /// </summary>
    static IEnumerator Parse<T, U>(Dictionary<int, U> dict, string fieldID = "ID", int minKey = 1) where T : class, IExtensible where U : class
    {
        yield return Globals.Instance.StartCoroutine(Parse<T, U>(null, dict, null, fieldID, minKey));
    }
    /// <summary>
    /// Both collections are filled from the same wrapper objects, so a change through one shows
    /// through the other.
    /// </summary>
    static IEnumerator Parse<T, U>(List<U> list, Dictionary<int, U> dict, string fieldID = "ID", int minKey = 1) where T : class, IExtensible where U : class
    {
        yield return Globals.Instance.StartCoroutine(Parse<T, U>(list, dict, null, fieldID, minKey));
    }
    /// <summary>
    /// Core row converter. It reads the key from the fieldID property, drops rows whose key is
    /// below minKey, builds a U and fills it through its public Parse method, then stores it.
    /// </summary>
    static IEnumerator Parse<T, U>(List<U> list, Dictionary<int, U> dict, Action<T, U> handler, string fieldID = "ID", int minKey = 1) where T : class, IExtensible where U : class
    {
        yield return Globals.Instance.StartCoroutine(Parse<T>((e) =>
        {
            // The property name is matched with case, so "id" and "ID" name different properties.
            int id = GetConfigId<T>(e, fieldID);
            // With the default minKey of 1, rows keyed 0 or negative are dropped. Callers pass
            // minKey 0 for tables whose keys start at 0.
            if (id < minKey)
                return;

            // U needs a public parameterless constructor, because Activator.CreateInstance<U>
            // throws MissingMethodException without one and the class constraint does not require
            // it.
            var kv = Activator.CreateInstance<U>();
            // The Parse method is looked up by name at runtime. If U has no public method called
            // Parse, a default-constructed U is still added.
            var mi = kv.GetType().GetMethod("Parse");
            // The row is passed as the only argument, so U's Parse must take one parameter that
            // accepts T. GetMethod by name alone throws AmbiguousMatchException if U has more than
            // one public method named Parse.
            if (mi != null)
                mi.Invoke(kv, new object[] { e });

            
            // The list keeps every accepted row, including repeated keys. The dictionary keeps
            // only the last row for each key.
            if (list != null)
                list.Add(kv);
            // Example: rows keyed 3, 3 and 7 give a list of three objects and a dictionary of two
            // keys, where key 3 holds the object made from the second row.
            if (dict != null)
                dict[id] = kv;
            // The handler runs after the wrapper is filled and stored, so it can rely on the
            // wrapper's parsed values and on the collections already holding it.
            if (handler != null)
                handler(e, kv);
            
        }));
    }
    /// <summary>
    /// Same as above, but the proto rows are stored as they are, with no wrapper type.
    /// </summary>
    static IEnumerator Parse<T>(List<T> list, Dictionary<int, T> dict = null, string fieldID = "ID", int minKey = 1) where T : class, IExtensible
    {
        yield return Globals.Instance.StartCoroutine(Parse<T>((e) =>
        {
            // Raw rows follow the same key rule as the wrapper path, but the stored objects are
            // the proto rows themselves.
            int id = GetConfigId<T>(e, fieldID);
            if (id < minKey)
                return;

            if (list != null)
                list.Add(e);
            if (dict != null)
                dict[id] = e;
        }));
    }
    /// <summary>
    /// The named property must be a public int property. For any other type, or a missing name,
    /// GetProperty returns null and the next call throws.
    /// </summary>
    static int GetConfigId<T>(T e, string fieldID) where T : class, IExtensible
    {
        if (!String.IsNullOrEmpty(fieldID))
        {
            // Example: fieldID "Level" on a LevelConfig row calls its Level getter and returns
            // that int, which the caller then compares with minKey.
            return (int)e.GetType().GetProperty(fieldID, typeof(int)).GetGetMethod().Invoke(e, null);
        }
        else
        {
            // An empty or null name gives Int32.MinValue, which is below any minKey, so every row
            // of that table would be skipped.
            return Int32.MinValue;
        }
    }

    /// <summary>
    /// Loads every table in sequence. Each step waits for the previous one, so handlers here may
    /// rely on tables loaded earlier.
    /// </summary>
    static IEnumerator LoadProtoData()
    {
        // Language strings load first, then the four sound kinds, ahead of any table with game
        // content.
        yield return Globals.Instance.StartCoroutine(
        Parse<MultiLanguageConfig>((MultiLanguageConfig e) =>
            {
                MultiLanguageMgr.Instance.AddData(e);
            }));
        yield return Globals.Instance.StartCoroutine(
            Parse<BGMSound>((e) =>
        {
            Singleton<SoundManager>.Instance.RegisterBGM(e);
        }));
        yield return Globals.Instance.StartCoroutine(
            Parse<SFXSound>((e) =>
        {
            Singleton<SoundManager>.Instance.RegisterSFX(e);
        }));
        yield return Globals.Instance.StartCoroutine(
            Parse<CVSound>((e) =>
        {
            Singleton<SoundManager>.Instance.RegisterCV(e);
        }));
        yield return Globals.Instance.StartCoroutine(
            Parse<UXSound>((e) =>
        {
            Singleton<SoundManager>.Instance.RegisterUX(e);
        }));
        // Misc rows go through no key filter; their ID is a string and becomes the key of ms_misc.
        yield return Globals.Instance.StartCoroutine(
            Parse<Misc>((e) =>
            {
                // On a repeated misc key, the first value is kept and an error is logged.
                if (!ms_misc.ContainsKey(e.ID))
                    ms_misc.Add(e.ID, e.Value);
                else
                    LogMgr.Log(string.Format("{0} has already existed in misc config, please check it.", e.ID), LogType.Error);
            }));
        // Messages are stored only in the dictionary.
        yield return Globals.Instance.StartCoroutine(
            Parse<MessageConfig, MessageInfo>(ms_dicMessageInfo));
        // The sort below needs the whole card table, which is why it follows this yield and not
        // the handler.
        yield return Globals.Instance.StartCoroutine(
            Parse<CardConfig, CardInfo>(ms_cardConfigList, ms_cardConfigDic));
        // Only the list order changes. Lookups through ms_cardConfigDic are not affected.
        ms_cardConfigList.Sort(new AllCardsComparer());

        yield return Globals.Instance.StartCoroutine(
            Parse<BuffConfig, BuffInfo>(ms_dicBuffInfo));
        yield return Globals.Instance.StartCoroutine(
            Parse<RaceConfig, RaceInfo>(ms_raceConfigList));
        yield return Globals.Instance.StartCoroutine(
            Parse<HeroSkinConfig, HeroSkinInfo>(ms_heroList, ms_heroDic));
        // HeroConfig rows become HeroIdInfo entries, kept apart from the skin table read just
        // before.
        yield return Globals.Instance.StartCoroutine(
            Parse<HeroConfig, HeroIdInfo>(ms_heroIdList, ms_heroIdDic));
        yield return Globals.Instance.StartCoroutine(
            Parse<SE_Config, SEInfo>(ms_dicSE));
        yield return Globals.Instance.StartCoroutine(
            Parse<EffectSE_Config, EffectSEInfo>(ms_dicEffectSE));
        yield return Globals.Instance.StartCoroutine(
            Parse<DefaultSE_Config, DefaultSEInfo>(ms_dicDefaultSE));
        // Element keys start at 0, so minKey is lowered to keep row 0.
        yield return Globals.Instance.StartCoroutine(
            Parse<ElementConfig, ElementInfo>(ms_elementList, ms_elementDic, minKey: 0));
        // The server table names its key property in lower case.
        yield return Globals.Instance.StartCoroutine(
            Parse<ServerConfig, ServerInfo>(ms_serverInfoList, "id"));
        // Battle rows go to both the ordered list and the ID dictionary.
        yield return Globals.Instance.StartCoroutine(
            Parse<BattleConfig, BattleInfo>(ms_battleConfigList, ms_battleConfigListDic));
        // This static index is filled by the handler below. Clearing it first stops a second load
        // from keeping entries from the last one.
        EV_WordInfo.m_dicWordInfo.Clear();
        // The dictionary argument is null, so words are held in order in ms_ev_wordList and
        // indexed only through EV_WordInfo.AddData; rows need a TalkId of 1 or more.
        yield return Globals.Instance.StartCoroutine(
            Parse<EV_WordConfig, EV_WordInfo>(ms_ev_wordList, null, (tcgData.EV_WordConfig e, EV_WordInfo d) =>
            {
                EV_WordInfo.AddData(d);
            }, "TalkId"));
        yield return Globals.Instance.StartCoroutine(
            Parse<EquipConfig, EquipInfo>(ms_equipList, ms_equipDic));
        yield return Globals.Instance.StartCoroutine(
            Parse<DeckConfig, DeckInfo>(ms_dicDeck));
        // The level table uses Level as its key, so only rows with Level of 1 or more are kept.
        yield return Globals.Instance.StartCoroutine(
            Parse<LevelConfig, LevelInfo>(ms_levelList, "Level"));
        // These static maps sit on BattleEnterInfo and are emptied before its table is read again.
        BattleEnterInfo.m_dicChapterEnter.Clear();
        BattleEnterInfo.m_dicDifStageNum.Clear();
        BattleEnterInfo.m_dicStageNum.Clear();
        yield return Globals.Instance.StartCoroutine(
            Parse<BattleEntryConfig, BattleEnterInfo>(ms_battleEnterList, ms_dicEnterInfo));

        // Chapters are kept only as an ordered list.
        yield return Globals.Instance.StartCoroutine(
            Parse<ChapterConfig, ChapterInfo>(ms_chapterList));
        yield return Globals.Instance.StartCoroutine(
            Parse<GiantMonConfig>(e =>
            {
                // Rows with a negative ID are ignored. ID 0 is accepted here, unlike the default
                // minKey of 1.
                if (e == null || e.ID < 0)
                    return;
                // Several rows may share one ID. They are merged into a single GiantMonInfo
                // instead of being added twice.
                var giantMonInfo = ms_giantMonInfoList.Find(giantMonInfo => { return giantMonInfo.nID == e.ID; });
                // Find returns the first entry with the same nID; merging keeps at most one entry
                // per ID, so that match is the only one.
                if (giantMonInfo != null)
                    // Giant monster already exists, mix.
                    giantMonInfo.Mix(e);
                else
                {
                    // New Giant monster, create.
                    giantMonInfo = new GiantMonInfo();
                    // The new entry is parsed from the first row of its ID, and later rows for
                    // that ID are merged into it.
                    giantMonInfo.Parse(e);
                    ms_giantMonInfoList.Add(giantMonInfo);
                }

            }));
        // Items load after the card, hero and battle tables.
        yield return Globals.Instance.StartCoroutine(
            Parse<ItemConfig, ItemInfo>(ms_itemInfoList, ms_itemInfoDic));
        // 内部生成ItemInfo，不在配置表中
        ms_itemInfoList.AddRange(GameDefine.SpecialItems);
        // Special items are added after the table. In the dictionary they replace any table row
        // with the same nID, while the list keeps both.
        Array.ForEach(GameDefine.SpecialItems, delegate(ItemInfo info)
            {
                ms_itemInfoDic[info.nID] = info;
            });

        // Reset before the reward table is read again.
        RewardInfo.m_dicStageReward.Clear();
        // Reward rows are kept only in the list; RewardInfo's static map was emptied just above.
        yield return Globals.Instance.StartCoroutine(
            Parse<StageRewardConfig, RewardInfo>(ms_rewardInfoList));

        yield return Globals.Instance.StartCoroutine(
            Parse<FunctionUnlockConfig>(ms_unlockList));
        // Draw pack rows become CardShopInfo objects stored in both order and ID map.
        yield return Globals.Instance.StartCoroutine(
            Parse<DrawPackConfig, CardShopInfo>(ms_cardShopList, ms_cardShopDic));
        // Three-level index: PoolID, then ItemID, then Num. A later row with the same three values
        // replaces the earlier one.
        DrawEffect.ClearDic();
        // The list and the three-level map hold the same DrawEffect objects; the list keeps every
        // accepted row even when the map replaces one.
        yield return Globals.Instance.StartCoroutine(
            Parse<DrawPoolConfig, DrawEffect>(ms_drawEffectList, null, (tcgData.DrawPoolConfig e, DrawEffect d) =>
            {
                // Inner maps are created on the first row for a pool or item, so the final
                // assignment never meets a missing level.
                if (!DrawEffect.mulKeyDrawEffectList.ContainsKey(d.PoolID))
                {
                    DrawEffect.mulKeyDrawEffectList[d.PoolID] = new Dictionary<int, Dictionary<int, DrawEffect>>();
                }
                if (!DrawEffect.mulKeyDrawEffectList[d.PoolID].ContainsKey(d.ItemID))
                {
                    DrawEffect.mulKeyDrawEffectList[d.PoolID][d.ItemID] = new Dictionary<int, DrawEffect>();
                }
                // Example: two rows both with PoolID 2, ItemID 40 and Num 1 leave one entry at
                // that spot, the later row, while the list holds both.
                DrawEffect.mulKeyDrawEffectList[d.PoolID][d.ItemID][d.Num] = d;
            }));
        yield return Globals.Instance.StartCoroutine(
            Parse<MatchingConfig, MatchingInfo>(ms_matchingInfoList));
        yield return Globals.Instance.StartCoroutine(
            Parse<ArenaHeroConfig, ArenaHeroInfo>(ms_arenaHeroInfoList));
        // Arena level keys start at 0.
        yield return Globals.Instance.StartCoroutine(
            Parse<LevelTexture, ArenaLevelInfo>(ms_arenaLevelInfoList, minKey: 0));
        // Rows are filtered by GroupId, which only needs to be 1 or more. No dictionary is built,
        // so repeated group ids are all kept.
        yield return Globals.Instance.StartCoroutine(
            Parse<MainQuestConfig, QuestInfo.MainQuestInfo>(ms_mainQuestInfoList, "GroupId"));
        // Daily and challenge quests are filtered by the default ID key and kept only as lists.
        yield return Globals.Instance.StartCoroutine(
            Parse<DailyQuestConfig, QuestInfo.DailyQuestInfo>(ms_dailyQuestInfoList));
        yield return Globals.Instance.StartCoroutine(
            Parse<ChallengeQuestConfig, QuestInfo.ChallengeQuestInfo>(ms_challengeQuestInfo));
        // Stair keys start at 0 and are also indexed by key.
        yield return Globals.Instance.StartCoroutine(
            Parse<StairConfig, StairInfo>(ms_stairInfoList, ms_stairlistDic, minKey: 0));
        // GlobalInfo's own store is reset before rows reach AddGlobalValue, so a reload does not
        // keep values from the last run.
        GlobalInfo.ClearDic();
        yield return Globals.Instance.StartCoroutine(
            Parse<GlobalConfig, GlobalInfo>(ms_globalDataInfo, null, (tcgData.GlobalConfig e, GlobalInfo d) =>
            {
                GlobalInfo.AddGlobalValue(d);
            }));
        // One reset of NoticeInfo covers the three tables that follow, texts, keys and colours,
        // since all three write into it.
        NoticeInfo.ClearData();
        yield return Globals.Instance.StartCoroutine(
            Parse<ContentConfig>(e =>
            {
                // A negative id is skipped, but id 0 is kept.
                if (e == null || e.id < 0)
                    return;
                NoticeInfo.AddNotice(e.id, e.text);
            }));
        yield return Globals.Instance.StartCoroutine(
            Parse<ContentKeyConfig>(e =>
            {
                // Rows with no key text are skipped.
                if (e == null || e.key == null || e.key == String.Empty)
                    return;
                NoticeInfo.AddKey(e.key, e.type);
            }));
        yield return Globals.Instance.StartCoroutine(
            Parse<ContentColorConfig>(e =>
            {
                // Same rule as for keys: a colour row needs a non-empty colorType.
                if (e == null || e.colorType == null || e.colorType == String.Empty)
                    return;
                NoticeInfo.AddColor(e.colorType, e.color);
            }));
        yield return Globals.Instance.StartCoroutine(
            Parse<ErrorConfig, ErrorInfo>(ms_dicErrorInfo));
        // One reset of BuyMaxInfo covers the four purchase tables below, which all write into it.
        BuyMaxInfo.CleanData();
        yield return Globals.Instance.StartCoroutine(
            Parse<BuyEliteStageConfig>(e =>
            {
                // The four purchase tables below skip rows whose ID is 0 or negative.
                if (e == null || e.ID <= 0)
                    return;
                BuyMaxInfo.AddResetDifStage(e.ID, e.Cost);
            }));
        yield return Globals.Instance.StartCoroutine(
            Parse<BuyVitalityConfig>(e =>
            {
                if (e == null || e.ID <= 0)
                    return;
                BuyMaxInfo.AddBuyVitality(e.ID, e.Cost);
            }));
        // The purchase manager's gold list is emptied first so reloading does not add the same
        // entries twice.
        Singleton<PurchaseMgr>.Instance.purchaseModule.goldPurchaseModules.Value.Clear();
        // Each gold row feeds two places: BuyMaxInfo, and a new GoldPurchaseModule built from the
        // same row and added to the purchase manager.
        yield return Globals.Instance.StartCoroutine(
            Parse<BuyGoldConfig>(e =>
            {
                if (e == null || e.ID <= 0)
                    return;
                BuyMaxInfo.AddBuyGold(e);

                //领取金币
                var purchaseModule = new TCG.GoldPurchaseModule();
                purchaseModule.Parse(e);
                Singleton<PurchaseMgr>.Instance.purchaseModule.goldPurchaseModules.Add(purchaseModule);
            }));
        yield return Globals.Instance.StartCoroutine(
            Parse<MultiRefreshConfig>(e =>
            {
                if (e == null || e.ID <= 0)
                    return;
                BuyMaxInfo.AddRefreshTeamShop(e.ID, e.Cost);
            }));
        // KeywordInfo is reset before its rows are added again.
        KeywordInfo.CleanData();
        yield return Globals.Instance.StartCoroutine(
            Parse<KeywordConfig>(e =>
            {
                // The ID check is done here because this handler-based call applies no key filter
                // of its own.
                if (e == null || e.ID <= 0)
                    return;
                KeywordInfo info = new KeywordInfo();
                info.Parse(e);
                KeywordInfo.AddData(info);
            }));
        // The favor action, battle, hero and story tables are filtered by ID and kept only as
        // lists.
        yield return Globals.Instance.StartCoroutine(
            Parse<FavorActionConfig, FavorInfo.FavorAction>(ms_favorActionList));
        yield return Globals.Instance.StartCoroutine(
            Parse<FavorBattleConfig, FavorInfo.FavorBattle>(ms_favorBattleList));
        yield return Globals.Instance.StartCoroutine(
            Parse<FavorHeroConfig, FavorInfo.FavorHero>(ms_favorHeroList));
        yield return Globals.Instance.StartCoroutine(
            Parse<FavorStoryConfig, FavorInfo.FavorStory>(ms_favorStoryList));
        yield return Globals.Instance.StartCoroutine(
            Parse<FavorTalkConfig>(e =>
            {
                // Talk rows without a TalkGroup are skipped. This table has no numeric key filter.
                if (string.IsNullOrEmpty(e.TalkGroup))
                    return;
                // This repeats the wrapper path by hand: build the object, call its Parse by name,
                // add it to the list. No key property is read.
                var kv = new FavorInfo.FavorTalk();
                var mi = kv.GetType().GetMethod("Parse");
                if (mi != null)
                    mi.Invoke(kv, new object[] { e });
                if (ms_favorTalkList != null)
                    ms_favorTalkList.Add(kv);
            }));

        // CutScene
        yield return Globals.Instance.StartCoroutine(
            Parse<StoryConfig, CutSceneMgr.CutSceneStoryInfo>(ms_cutSceneStoryList));
        yield return Globals.Instance.StartCoroutine(
            Parse<StoryScriptConfig, CutSceneMgr.CutSceneScriptInfo>(ms_cutSceneScriptList));
        // BattleResourceInfo is reset before rows with ID of 1 or more are added to it.
        BattleResourceInfo.CleanData();
        yield return Globals.Instance.StartCoroutine(
            Parse<BattleResourceConfig>(e=>
            {
                if (e == null || e.ID <= 0)
                    return;
                BattleResourceInfo info = new BattleResourceInfo();
                info.Parse(e);
                BattleResourceInfo.AddData(info);
            }));
        yield return Globals.Instance.StartCoroutine(
            Parse<MultiShopConfig, MultiShopItemInfo>(ms_multiShopItemList));
        yield return Globals.Instance.StartCoroutine(
            Parse<MailRewardConfig, MailRewardInfo>(ms_mailRewardInfoList));
        // All four name-part maps are emptied before the name table is read again.
        RandomNameInfo.m_dicFirstList.Clear();
        RandomNameInfo.m_dicFourthList.Clear();
        RandomNameInfo.m_dicSecondList.Clear();
        RandomNameInfo.m_dicThirdList.Clear();
        // Name rows go to ms_randomNameList; the four name-part maps were emptied just above.
        yield return Globals.Instance.StartCoroutine(
            Parse<RandomNameListConfig, RandomNameInfo>(ms_randomNameList));
        yield return Globals.Instance.StartCoroutine(
            Parse<ShieldWordConfig, ShieldWordInfo>(ms_shieldWordList));
        // Shield symbol rows are stored raw, filtered by ID.
        yield return Globals.Instance.StartCoroutine(
            Parse<ShieldSymbolConfig>(ms_listShieldSymbolConfig));
        yield return Globals.Instance.StartCoroutine(
            Parse<ShopHeroConfig, TCG.ShopHeroInfo>(ms_shopHeroList, ms_shopherolistDic));
        // Shop items pass fieldID "Index", so both the filter and the dictionary key use that
        // property.
        yield return Globals.Instance.StartCoroutine(
            Parse<ShopItemConfig, TCG.ShopItemInfo>(ms_shopItemList, ms_shopitemDic, fieldID: "Index"));

        yield return Globals.Instance.StartCoroutine(
            Parse<StairShopConfig, StairShopInfo>(ms_stairshopList, ms_stairshopDic));

        yield return Globals.Instance.StartCoroutine(
            Parse<StairRefreshConfig, StairRefreshInfo>(ms_stairrefresh, ms_stairrefreshDic));
        // Both point maps are emptied before the table is read again. Each MultiPointInfo is
        // created only for its Parse call and is not stored here.
        MultiPointInfo.m_losePoint.Clear();
        MultiPointInfo.m_winPoint.Clear();
        yield return Globals.Instance.StartCoroutine(
            Parse<MuiltiPointConfig>(e =>
            {
                MultiPointInfo info = new MultiPointInfo();
                info.Parse(e);
            }));
        // The main teaching groups are reset, then each row becomes a MainTeachInfo handed to
        // TeachGroupInfo.SetMainTeachInfo.
        TeachGroupInfo.DicMainTeachGroup.Clear();
        yield return Globals.Instance.StartCoroutine(
            Parse<TeachConfig>(e =>
            {
                MainTeachInfo teach = new MainTeachInfo(e);
                TeachGroupInfo.SetMainTeachInfo(teach);

            }));
        // The battle teaching map is reset, then each row is wrapped and added through
        // BattleTeachInfo.AddData.
        BattleTeachInfo.DicBattleTeach.Clear();
        yield return Globals.Instance.StartCoroutine(
            Parse<BattleTeachConfig>(e =>
            {
                BattleTeachInfo teach = new BattleTeachInfo(e);
                BattleTeachInfo.AddData(teach);
            }));
        // ms_dicUserStatusInfo is not cleared here; Clear already emptied it as a field of this
        // class.
        yield return Globals.Instance.StartCoroutine(
            Parse<UserConditionConfig>(e =>
            {
                UserStatusInfo info = new UserStatusInfo(e);
                // Keyed by status. A later row for the same status replaces the earlier one.
                ms_dicUserStatusInfo[info.status] = info;
            }));
        yield return Globals.Instance.StartCoroutine(
            Parse<MonthSignInConfig>(e =>
            {
                // Every row is kept, with no key filter.
                ms_monthSignInfosList.Add(e);
            }));

        // Only the dictionary is filled, keyed by Lv.
        yield return Globals.Instance.StartCoroutine(
            Parse<LvRewardConfig, TCG.LevelRewardModule>(ms_levelRewardInfos, "Lv"));

        yield return Globals.Instance.StartCoroutine(
            Parse<ShopCardConfig, TCG.ShopCardInfo>(ms_shopcardbag, ms_shopcardbagDic));

        yield return Globals.Instance.StartCoroutine(
            Parse<ADConfig, TCG.AdInfo>(ms_ADInfo));

        //钻石
        Singleton<PurchaseMgr>.Instance.purchaseModule.diamonPurchaseModules.Value.Clear();
        // Deposit rows go only to the dictionary and, through the handler, to the diamond purchase
        // list, which was emptied just above.
        yield return Globals.Instance.StartCoroutine(
            Parse<DepositConfig, TCG.DepositModule>(null, ms_depositInfos, (e, d)=>
            {
                Singleton<PurchaseMgr>.Instance.purchaseModule.diamonPurchaseModules.Add(d);
            }));

        yield return Globals.Instance.StartCoroutine(
            Parse<DepositMonthConfig, TCG.DepositMonthModule>(ms_depositMonthInfos));

        yield return Globals.Instance.StartCoroutine(
            Parse<SevenLoginConfig, TCG.SevenBagInfo>(ms_SevenInfo));

        yield return Globals.Instance.StartCoroutine(
            Parse<FirstRmb, TCG.AdvertiseFirstTopModule>(ms_AdvertiseFirstTopUpInfos));

        // GuildLevelConfig rows are stored raw, keyed by Level, with no ordered list.
        yield return Globals.Instance.StartCoroutine(
            Parse<GuildLevelConfig>(null, ms_dicGuildLevelConfig, "Level"));

        // Shop tab names are filtered by Group and kept in file order, so several rows of one
        // group are all kept.
        yield return Globals.Instance.StartCoroutine(
            Parse<ShopTabNameConfig, TCG.ShopTabNameInfo>(ms_shopTabName, fieldID:"Group"));
        yield return Globals.Instance.StartCoroutine(
            Parse<DeckSystemRecommendConfig>(ms_listDeckSystemRecommendConfig));
        // The tcgData prefix picks the proto type, while the second type argument is the wrapper
        // type of the same name; the file name still comes from the proto type's name.
        yield return Globals.Instance.StartCoroutine(
            Parse<tcgData.DrawSoulPopular, DrawSoulPopular>(ms_DrawSoulPopular));
        // Hero equipment rows are stored raw, filtered by ID.
        yield return Globals.Instance.StartCoroutine(
            Parse<HeroEquipConfig>(ms_listHeroEquipConfig));
        // VIP keys start at 0.
        yield return Globals.Instance.StartCoroutine(
            Parse<VIPConfig>(ms_listVipConfig, null, fieldID:"ID", minKey:0));
        yield return Globals.Instance.StartCoroutine(
            Parse<CardReplace>(e =>
            {
                // Maps replaceId to beRreplaceId. A repeated replaceId keeps the last row.
                ms_newCardReplaceDic[e.replaceId] = e.beRreplaceId;
            }));
        // Story options are filtered by GroupID, so rows with the same group are all kept.
        yield return Globals.Instance.StartCoroutine(
            Parse<StoryOptionsConfig, CutSceneMgr.StoryOptionsInfo>(ms_storyOptionsConfig, fieldID:"GroupID"));
        yield return Globals.Instance.StartCoroutine(
            Parse<StoryRoleConfig, CutSceneMgr.CutSceneRoleInfo>(ms_storyRolesConfig, fieldID:"ID"));
        // Guild bosses are keyed by BossId.
        yield return Globals.Instance.StartCoroutine(
            Parse<GuildBossIdConfig, TCG.GuildBossInfoData>(ms_dicGuildBossIdConfig,"BossId"));
        // The guild PVE, shop and icon tables are dictionary only, keyed by ID.
        yield return Globals.Instance.StartCoroutine(
            Parse<GuildPveConfig, TCG.GuildBossPVEData>(ms_dicGuildPveConfig, "ID"));
        yield return Globals.Instance.StartCoroutine(
            Parse<GuildShopItemConfig, TCG.GuildShopItemData>(ms_dicGuildShopConfig, "ID"));
        yield return Globals.Instance.StartCoroutine(
            Parse<GuildIconConfig, TCG.GuildIconData>(ms_dicGuildIconConfig, "ID"));
        yield return Globals.Instance.StartCoroutine(
            Parse<StageBuyConfig, TCG.ShopStageUnlock>(ms_shopStageUnlock));
        // Activity rows and the tables after them are the last loaded; nothing in this method
        // reads them afterwards.
        yield return Globals.Instance.StartCoroutine(
            Parse<ActivityConfig, ActivityInfo>(ms_activityConfig));
        yield return Globals.Instance.StartCoroutine(
            Parse<ActivityClassConfig, ActivityClassInfo>(ms_activityClassConfig, fieldID:"ID"));
        yield return Globals.Instance.StartCoroutine(
            Parse<LimitShopItemConfig, LimitShopItemInfo>(ms_limitShopItemConfig, fieldID:"ID"));
        yield return Globals.Instance.StartCoroutine(
            Parse<SevenDepositConfig, SevenDepositInfo>(ms_sevenDepositConfig, fieldID:"ID"));
    }

    /// <summary>
    /// Returns the list behind a table kind, or null when the kind is not listed here. It also
    /// returns null when T does not match the stored element type, because of the "as" cast.
    /// </summary>
    public static List<T> GetDataList<T>(DataType type)
    {
        // ret stays null for any kind without a case below, including tables kept only as
        // dictionaries, such as DT_BuffInfo.
        List<T> ret = null;
        switch (type)
        {
            // Example: GetDataList<CardInfo>(DataType.DT_CardInfo) returns the sorted card list,
            // while GetDataList<HeroSkinInfo>(DataType.DT_CardInfo) returns null because the cast
            // fails.
            case DataType.DT_CardInfo: ret = ms_cardConfigList as List<T>; break;
            case DataType.DT_RaceInfo: ret = ms_raceConfigList as List<T>; break;
            case DataType.DT_HeroInfo: ret = ms_heroList as List<T>; break;
            case DataType.DT_HeroIdInfo: ret = ms_heroIdList as List<T>; break;
            case DataType.DT_ElementInfo: ret = ms_elementList as List<T>; break;
            case DataType.DT_ServerInfo_Config: ret = ms_serverInfoList as List<T>; break;
            case DataType.DT_BattleInfo_Config: ret = ms_battleConfigList as List<T>; break;
            case DataType.DT_EV_Word_Config: ret = ms_ev_wordList as List<T>; break;
            case DataType.DT_Equip_Config: ret = ms_equipList as List<T>; break;
            case DataType.DT_Level_Config: ret = ms_levelList as List<T>; break;
            case DataType.DT_BattleEnter_Config: ret = ms_battleEnterList as List<T>; break;
            case DataType.DT_Chapter_Config: ret = ms_chapterList as List<T>; break;
            case DataType.DT_GiantMon_Config: ret = ms_giantMonInfoList as List<T>; break;
            // The item list also holds the special items appended after the table.
            case DataType.DT_Item_Config: ret = ms_itemInfoList as List<T>; break;
            case DataType.DT_Reward_Config: ret = ms_rewardInfoList as List<T>; break;
            case DataType.DT_Unlock_Config: ret = ms_unlockList as List<T>; break;
            case DataType.DT_CardShop_Config: ret = ms_cardShopList as List<T>; break;
            case DataType.DT_Matching_Config: ret = ms_matchingInfoList as List<T>; break;
            case DataType.DT_DrawEffect_Config: ret = ms_drawEffectList as List<T>; break;
            case DataType.DT_ArenaHero_Config: ret = ms_arenaHeroInfoList as List<T>; break;
            case DataType.DT_ArenaLevel_Config: ret = ms_arenaLevelInfoList as List<T>; break;
            case DataType.DT_MainQuest_Config: ret = ms_mainQuestInfoList as List<T>; break;
            case DataType.DT_DailyQuest_Config: ret = ms_dailyQuestInfoList as List<T>; break;
            case DataType.DT_ChallengeQuest_Config: ret = ms_challengeQuestInfo as List<T>; break;
            case DataType.DT_Stair_Config: ret = ms_stairInfoList as List<T>; break;
            case DataType.DT_Global_Config: ret = ms_globalDataInfo as List<T>; break;
            case DataType.DT_FavorAction_Config: ret = ms_favorActionList as List<T>; break;
            case DataType.DT_FavorHero_Config: ret = ms_favorHeroList as List<T>; break;
            case DataType.DT_FavorStory_Config: ret = ms_favorStoryList as List<T>; break;
            case DataType.DT_FavorTalk_Config: ret = ms_favorTalkList as List<T>; break;
            case DataType.DT_CutSceneStory_Config: ret = ms_cutSceneStoryList as List<T>; break;
            case DataType.DT_CutSceneStoryScript_Config: ret = ms_cutSceneScriptList as List<T>; break;
            case DataType.DT_MultiShopItem_Config: ret = ms_multiShopItemList as List<T>; break;
            case DataType.DT_MailReward_Config: ret = ms_mailRewardInfoList as List<T>; break;
            case DataType.DT_RandomName_Config: ret = ms_randomNameList as List<T>; break;
            case DataType.DT_ShieldWord_Config: ret = ms_shieldWordList as List<T>; break;
            case DataType.DT_ShopHero_Config: ret = ms_shopHeroList as List<T>; break;
            case DataType.DT_ShopItem_Config: ret = ms_shopItemList as List<T>; break;
            case DataType.DT_StairShop_Config: ret = ms_stairshopList as List<T>; break;
            case DataType.DT_StairRefresh_Config: ret = ms_stairrefresh as List<T>; break;
            case DataType.DT_CardBag_Config: ret = ms_shopcardbag as List<T>; break;
            case DataType.DT_FavorBattleConfig: ret = ms_favorBattleList as List<T>; break;
        }

        // The returned list is the stored instance, so edits by a caller change the shared data,
        // and a reload empties and refills it in place.
        return ret;
    }

    /// <summary>
    /// The total is the number of static collections counted in Clear. The current value is the
    /// number of tables finished so far.
    /// </summary>
    static float m_fFieldCount = 0.0f;
    /// <summary>
    /// Both are floats so the division in Parse&lt;T&gt; keeps its fraction; with integers, 10 / 40
    /// would give 0 instead of 0.25.
    /// </summary>
    static float m_fCurFieldIndex = 0.0f;
}
