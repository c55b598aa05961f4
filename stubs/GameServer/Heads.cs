// Stand-in for the game server (part of the stubs/GameServer console program): the client's
// packet heads, as its Packet and NetSender name them, and the message type of each.
using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// Request heads (C2S) and response heads (S2C) with their wire codes, the message each
    /// response head is parsed into by the client, and the message each request carries.
    /// </summary>
    public static class Heads
    {
        public static readonly Dictionary<string, int> C2S = Table(
            "C2S_LOGIN=1 C2S_START_PVE=2 C2S_START_PVP=3 C2S_GROUP_CARD_INFO=5 " +
            "C2S_BALANCE=7 C2S_GROUP_CARD_DELETE=6 C2S_SERVER_TIME=8 C2S_BUY_VITALITY=9 " +
            "C2S_SWEEP=16 C2S_RECIPE=17 C2S_DRAW_REWARD_INFO=18 C2S_ARENA_INFO=19 " +
            "C2S_MAKE_CARD_INFO=20 C2S_MAIN_QUEST_REWARD=21 C2S_DAILY_QUEST_REWARD=22 C2S_CHALLENGE_QUEST_CHANGE=23 " +
            "C2S_FRIEND_INFO=24 C2S_FRIEND_FIGHT_INFO=25 C2S_BUY_ELITE_COUNT=32 C2S_GET_CHAPTER_REWARD=33 " +
            "C2S_FAVOR_INFO=34 C2S_TEAM_SHOP_BUY=36 C2S_TEAM_SHOP_REFRESH=37 C2S_MAIL_INFO=38 " +
            "C2S_CDKEY_REWARD_INFO=39 C2S_SET_COMMON_PAIR=40 C2S_SET_USERNAME=41 C2S_WATCH_FRIEND=48 " +
            "C2S_SLOG_CLIENT=49 C2S_SHOP_BUY=50 C2S_STAIR_CHEST_START_OPEN=51 C2S_STAIR_CHEST_OPEN=52 " +
            "C2S_GUILD_CREATE=53 C2S_GUILD_WATCH=54 C2S_GUILD_SEARCH=55 C2S_GUILD_JOIN=56 " +
            "C2S_GUILD_JOIN_APPLY=57 C2S_GUILD_DELETE=64 C2S_GUILD_CHAT=65 C2S_GUILD_SHOW_GROUP_CARD=66 " +
            "C2S_GUILD_VIEW_GROUP_CARD=67 C2S_GUILD_START_CHANGE_SOUL=68 C2S_GUILD_CANCEL_CHANGE_SOUL=69 C2S_GUILD_CHANGE_SOUL=70 " +
            "C2S_GUILD_CHANGE_QQ_NOTICE=71 C2S_GUILD_VIEW_APPLY=72 C2S_GUILD_CHANGE_NEED_STAIR=73 C2S_GUILD_GIVE_CHAIRMAN=80 " +
            "C2S_GUILD_EXIT=84 C2S_GUILD_START_CHALLENGE=85 C2S_GUILD_CANCEL_CHALLENGE=86 C2S_GUILD_CHALLENGE=87 " +
            "C2S_BUY_GOLD=96 C2S_GUILD_RECOMMEND=58 C2S_SHOP_BUY_CARD=74 C2S_SIGN=88 " +
            "C2S_SIGN_ADD=89 C2S_LV_REWARD=90 C2S_STAIR_SHOP_BUY=81 C2S_STAIR_SHOP_REFRESH=82 " +
            "C2S_RANK_INFO=83 C2S_BIND_ACCOUNT=91 C2S_WX_CREATE_DEPOSIT=92 C2S_WX_REFRESH_DEPOSIT=93 " +
            "C2S_MONTH=94 C2S_FIRST_DEPOSIT=95 C2S_GET_SEVEN_LOGIN_REWARD=97 C2S_GUILD_UPGRADE=98 " +
            "C2S_GUILD_DOWNGRADE=99 C2S_START_SHOW_CARD=100 C2S_SHOW_CARD_INFO=101 C2S_SHOW_CARD_DETAIL_INFO=102 " +
            "C2S_SHOW_CARD_COLLECTION=103 C2S_SHOW_CARD_DELETE=104 C2S_APPSTORE_DEPOSIT=105 C2S_VIP_REWARD=106 " +
            "C2S_SEASON_REWARD=107 C2S_SEASON_WATCH=108 C2S_ACTIVITY_REWARD=109 C2S_NEW_CHEST_REWARD=110 " +
            "C2S_STAGE_REWARD=111 C2S_CHAPTER_REWARD_DAY_REWARD=112 C2S_STAGE_BUY=113 C2S_STAGE_LIMIT_REWARD=114 " +
            "C2S_GUILD_START_PVE=115 C2S_GUILD_PVE_INFO=116 C2S_GUILD_SHOP_BUY=117 C2S_GUILD_CHANGE_IMAGE=122 " +
            "C2S_QUEST_FINISH=118 C2S_LIMIT_SHOP_BUY=119 C2S_LIMIT_CHEST_START=120 C2S_SEVEN_DEPOSIT=121 " +
            "C2S_HERO_CHANGE_SKIN=123 C2S_START_GAME=160 C2S_BATTLE_CHANGE_CARD=161 C2S_LAYOUT_CARD=162 " +
            "C2S_BATTLE_PLAY_END=163 C2S_BATTLE_LAYOUT_END=164 C2S_STOP_PVP=165 C2S_BATTLE_SAY=166 " +
            "C2S_BATTLE_FAIL=168 C2S_BATTLE_ROLL_BACK=169 C2S_BATTLE_RECONNECT=170 C2S_HEART_INFO=254 " +
            "C2S_ACK=255 " +
            "");

        public static readonly Dictionary<string, int> S2C = Table(
            "S2C_CONFIRM=1 S2C_LOGIN_END=2 S2C_LOGIN_CHAR_INFO=3 S2C_GROUP_CARD_INFO=4 " +
            "S2C_OWN_CARD_INFO=5 S2C_OWN_EQUIP_INFO=6 S2C_SERVER_TIME=7 S2C_VITALITY_INFO=8 " +
            "S2C_STAGE_STAR_INFO=9 S2C_STAGE_COUNT_INFO=16 S2C_STAGE_SCHEDULE_INFO=17 S2C_STAGE_SWEEP_REWARD=18 " +
            "S2C_UNLOCK_INFO=19 S2C_STAGE_BATTLE_END_REWARD=20 S2C_BAG_INFO=21 S2C_DRAW_REWARD_INFO=22 " +
            "S2C_DRAW_TIME_INFO=23 S2C_ARENA_INFO=24 S2C_ARENA_REWARD_INFO=25 S2C_MAIN_QUEST_INFO=32 " +
            "S2C_DAILY_QUEST_INFO=33 S2C_CHALLENGE_INFO=34 S2C_STAIR_INFO=35 S2C_CHAT_INFO=36 " +
            "S2C_FRIEND_INFO=37 S2C_FIGHT_INFO=38 S2C_ANNOUNCE_INFO=39 S2C_FAVOR_INFO=40 " +
            "S2C_TEAM_PVP_INFO=41 S2C_LV_UP_INFO=48 S2C_TEAM_SHOP_INFO=49 S2C_MAIL_INFO=50 " +
            "S2C_CDKEY_REWARD_INFO=51 S2C_COMMON_PAIR=52 S2C_WATCH_FRIEND=53 S2C_STAIR_CHEST_INFO=54 " +
            "S2C_GUILD_INFO=55 S2C_SEARCH_GUILD_INFO=56 S2C_WATCH_GUILD_INFO=57 S2C_GUILD_INTERACTIVE_INFO=64 " +
            "S2C_VIEW_GROUP_CARD=65 S2C_GUILD_VIEW_APPLY=66 S2C_CHANG_SOUL_INFO=67 S2C_STAIR_SHOP_INFO=68 " +
            "S2C_SHOP_CARD_REWARD=69 S2C_SHOP_CARD_INFO=70 S2C_RANK_INFO=71 S2C_SIGN_INFO=72 " +
            "S2C_LV_REWARD_INFO=73 S2C_STAIR_REWARD_INFO=74 S2C_DEPOSIT_INFO=75 S2C_AUTO_MAKE_CARD=76 " +
            "S2C_MONTH_INFO=77 S2C_APPLY_INFO=78 S2C_SHOW_CARD_INFO=79 S2C_SHOW_CARD_DETAIL_INFO=80 " +
            "S2C_SHOW_CARD_COLLECTION_INFO=81 S2C_APPSTORE_PURCHASE=82 S2C_VIP_INFO=83 S2C_DAY_COUNT_INFO=84 " +
            "S2C_ACTIVITY_INFO=85 S2C_NEW_CHEST_INFO=86 S2C_NEW_CHEST_REWARD_INFO=87 S2C_CHAPTER_DAY_REWARD_INFO=88 " +
            "S2C_FIRST_DEPOSIT=89 S2C_NEW_SEASON_CHEST_REWARD_INFO=90 S2C_STAGE_TICKET_INFO=91 S2C_GUILD_PVE_INFO=92 " +
            "S2C_LIMIT_SHOP_INFO=93 S2C_LIMIT_CHEST_INFO=94 S2C_SEVEN_DEPOSIT_INFO=95 S2C_SKIN_INFO=96 " +
            "S2C_1111=97 S2C_2222=98 S2C_BATTLE_INFO=161 S2C_BATTLE_START=162 " +
            "S2C_BATTLE_CHANGE_CARD=163 S2C_START_LAYOUT=164 S2C_BATTLE_LAYOUT_EVENT=165 S2C_BATTLE_EVENT=166 " +
            "S2C_BATTLE_END=167 S2C_LAYOUT_RETURN=168 S2C_BATTLE_SAY=169 S2C_BATTLE_RECONNECT=171 " +
            "S2C_BATTLE_SERVER_TIME=176 " +
            "");

        /// <summary>Response head -> message type name (teltaRix), as the client's Packet registers it.</summary>
        public static readonly Dictionary<string, string> S2CType = Names(
            "S2C_CONFIRM=S2C_ConfirmInfo S2C_LOGIN_CHAR_INFO=S2C_LoginChar S2C_LOGIN_END=LoginReturn " +
            "S2C_GROUP_CARD_INFO=S2C_GroupCardInfo S2C_OWN_CARD_INFO=S2C_OwnCardInfo S2C_VITALITY_INFO=S2C_VitalityInfo " +
            "S2C_SERVER_TIME=S2C_ServerTime S2C_STAGE_COUNT_INFO=S2C_StageCountInfo S2C_STAGE_SCHEDULE_INFO=S2C_StageScheduleInfo " +
            "S2C_STAGE_STAR_INFO=S2C_StageStarInfo S2C_STAGE_SWEEP_REWARD=S2C_StageSweepReward S2C_STAGE_BATTLE_END_REWARD=S2C_StageBattleEndReward " +
            "S2C_UNLOCK_INFO=S2C_UnlockInfo S2C_BAG_INFO=S2C_BagInfo S2C_BATTLE_INFO=S2C_BattleRoomInfo " +
            "S2C_BATTLE_EVENT=S2C_BattleEvents S2C_BATTLE_END=S2C_BattleEnd S2C_BATTLE_CHANGE_CARD=S2C_BattleChangeInfo " +
            "S2C_BATTLE_LAYOUT_EVENT=S2C_BattleLayoutEvent S2C_BATTLE_START=S2C_BattleStartInfo S2C_START_LAYOUT=S2C_StartLayout " +
            "S2C_LAYOUT_RETURN=S2C_LayoutReturn S2C_DRAW_REWARD_INFO=S2C_DrawCardInfo S2C_DRAW_TIME_INFO=S2C_DrawTimeInfo " +
            "S2C_ARENA_INFO=S2C_ArenaInfo S2C_ARENA_REWARD_INFO=S2C_ArenaRewardInfo S2C_MAIN_QUEST_INFO=S2C_MainQuestInfo " +
            "S2C_DAILY_QUEST_INFO=S2C_DailyQuestInfo S2C_CHALLENGE_INFO=S2C_ChallengeQuestInfo S2C_STAIR_INFO=S2C_StairInfo " +
            "S2C_FRIEND_INFO=S2C_FriendInfo S2C_FIGHT_INFO=S2C_FightInfo S2C_ANNOUNCE_INFO=S2C_AnnounceInfo " +
            "S2C_CHAT_INFO=S2C_ChatInfo S2C_FAVOR_INFO=S2C_HeroFavorInfo S2C_BATTLE_SAY=S2C_CommonIdInfo " +
            "S2C_BATTLE_RECONNECT=S2C_BattleReconnectInfo S2C_BATTLE_SERVER_TIME=S2C_ServerTime S2C_LV_UP_INFO=S2C_LvUpInfo " +
            "S2C_TEAM_SHOP_INFO=S2C_TeamShopInfo S2C_CDKEY_REWARD_INFO=S2C_CdKeyRewardInfo S2C_MAIL_INFO=S2C_MailInfo " +
            "S2C_WATCH_FRIEND=S2C_WatchInfo S2C_STAIR_CHEST_INFO=S2C_StairChestInfo S2C_TEAM_PVP_INFO=S2C_TeamPvpInfo " +
            "S2C_COMMON_PAIR=S2C_SetCommonPair S2C_GUILD_INFO=S2C_GuildInfo S2C_SEARCH_GUILD_INFO=S2C_SearchGuildInfo " +
            "S2C_WATCH_GUILD_INFO=S2C_WatchGuildInfo S2C_GUILD_INTERACTIVE_INFO=S2C_GuildInteractiveInfo S2C_VIEW_GROUP_CARD=S2C_GuildViewGroupCardInfo " +
            "S2C_GUILD_VIEW_APPLY=S2C_GuildViewApply S2C_CHANG_SOUL_INFO=S2C_ChangeSoulInfo S2C_AUTO_MAKE_CARD=S2C_AutoMakeCard " +
            "S2C_STAIR_SHOP_INFO=S2C_StairShopInfo S2C_SHOP_CARD_REWARD=S2C_RewardInfo S2C_SHOP_CARD_INFO=S2C_ShopCardInfo " +
            "S2C_RANK_INFO=S2C_RankInfo S2C_SIGN_INFO=S2C_SignInfo S2C_LV_REWARD_INFO=S2C_LvRewardInfo " +
            "S2C_STAIR_REWARD_INFO=S2C_RewardInfo S2C_MONTH_INFO=S2C_MonthInfo S2C_DEPOSIT_INFO=S2C_DepositInfo " +
            "S2C_APPLY_INFO=S2C_BlankInfo S2C_SHOW_CARD_INFO=S2C_ShowCardInfo S2C_SHOW_CARD_DETAIL_INFO=S2C_ShowCardDetailInfo " +
            "S2C_SHOW_CARD_COLLECTION_INFO=S2C_ShowCardCollectionInfo S2C_APPSTORE_PURCHASE=S2C_AppstoreDeposit S2C_VIP_INFO=S2C_VipInfo " +
            "S2C_DAY_COUNT_INFO=S2C_DayCountInfo S2C_ACTIVITY_INFO=S2C_ActivityInfo S2C_NEW_CHEST_INFO=S2C_NewChestInfo " +
            "S2C_NEW_CHEST_REWARD_INFO=S2C_DrawCardInfo S2C_CHAPTER_DAY_REWARD_INFO=S2C_DrawCardInfo S2C_FIRST_DEPOSIT=S2C_FirstDepositInfo " +
            "S2C_NEW_SEASON_CHEST_REWARD_INFO=S2C_DrawCardInfo S2C_STAGE_TICKET_INFO=S2C_StageTicketInfo S2C_GUILD_PVE_INFO=S2C_GuildPveBossInfo " +
            "S2C_LIMIT_SHOP_INFO=S2C_LimitShopInfo S2C_LIMIT_CHEST_INFO=S2C_LimitChestInfo S2C_SEVEN_DEPOSIT_INFO=S2C_SevenDepositInfo " +
            "S2C_SKIN_INFO=S2C_SkinInfo " +
            "");

        /// <summary>Request head -> message type name, as NetSender builds it.</summary>
        public static readonly Dictionary<string, string> C2SType = Names(
            "C2S_ACTIVITY_REWARD=C2S_CommonIdInfo C2S_APPSTORE_DEPOSIT=C2S_AppstoreDeposit C2S_ARENA_INFO=C2S_ArenaInfo " +
            "C2S_BATTLE_CHANGE_CARD=C2S_BattleChangeInfo C2S_BATTLE_LAYOUT_END=C2S_BattlePlayEnd C2S_BATTLE_PLAY_END=C2S_BattlePlayEnd " +
            "C2S_BATTLE_RECONNECT=C2S_CommonIdInfo C2S_BATTLE_ROLL_BACK=C2S_BattlePlayEnd C2S_BATTLE_SAY=S2C_CommonIdInfo " +
            "C2S_BIND_ACCOUNT=C2S_BindAccountInfo C2S_BUY_ELITE_COUNT=S2C_CommonIdInfo C2S_BUY_GOLD=C2S_CommonIdInfo " +
            "C2S_CDKEY_REWARD_INFO=C2S_CdKeyInfo C2S_CHALLENGE_QUEST_CHANGE=C2S_DailyQuestRewardInfo C2S_CHAPTER_REWARD_DAY_REWARD=C2S_CommonIdInfo " +
            "C2S_DAILY_QUEST_REWARD=C2S_DailyQuestRewardInfo C2S_DRAW_REWARD_INFO=C2S_DrawCardInfo C2S_FAVOR_INFO=C2S_FavorInfo " +
            "C2S_FRIEND_FIGHT_INFO=C2S_FriendFightInfo C2S_FRIEND_INFO=C2S_FriendInfo C2S_GET_CHAPTER_REWARD=S2C_CommonIdInfo " +
            "C2S_GROUP_CARD_DELETE=C2S_BattleDeck C2S_GROUP_CARD_INFO=C2S_GroupCardInfo C2S_GUILD_CHALLENGE=C2S_GuildChallenge " +
            "C2S_GUILD_CHANGE_IMAGE=C2S_CommonIdInfo C2S_GUILD_CHANGE_NEED_STAIR=C2S_GuildJoinCondition C2S_GUILD_CHANGE_QQ_NOTICE=C2S_GuildChangeQQNotice " +
            "C2S_GUILD_CHANGE_SOUL=C2S_CommonIdInfo C2S_GUILD_CHAT=C2S_GuildChatInfo C2S_GUILD_CREATE=C2S_GuildCreateInfo " +
            "C2S_GUILD_DELETE=C2S_GuildInfo C2S_GUILD_DOWNGRADE=C2S_CommonIdInfo C2S_GUILD_GIVE_CHAIRMAN=C2S_CommonIdInfo " +
            "C2S_GUILD_JOIN=C2S_GuildInfo C2S_GUILD_JOIN_APPLY=C2S_GuildJoinApplyInfo C2S_GUILD_SEARCH=C2S_GuildInfo " +
            "C2S_GUILD_SHOP_BUY=C2S_CommonIdInfo C2S_GUILD_SHOW_GROUP_CARD=C2S_CommonIdInfo C2S_GUILD_START_CHALLENGE=C2S_CommonIdInfo " +
            "C2S_GUILD_START_CHANGE_SOUL=C2S_GuildChangeSoul C2S_GUILD_START_PVE=C2S_CommonIdInfo C2S_GUILD_UPGRADE=C2S_CommonIdInfo " +
            "C2S_GUILD_VIEW_GROUP_CARD=C2S_CommonIdInfo C2S_GUILD_WATCH=C2S_GuildInfo C2S_HERO_CHANGE_SKIN=C2S_HeroChangeSkin " +
            "C2S_LAYOUT_CARD=C2S_LayoutCard C2S_LIMIT_SHOP_BUY=C2S_CommonIdInfo C2S_LOGIN=PlatformUser " +
            "C2S_MAIL_INFO=C2S_MailInfo C2S_MAIN_QUEST_REWARD=C2S_MainQuestRewardInfo C2S_MAKE_CARD_INFO=C2S_MakeCardInfo " +
            "C2S_NEW_CHEST_REWARD=C2S_CommonIdInfo C2S_QUEST_FINISH=C2S_CommonIdInfo C2S_RANK_INFO=C2S_CommonIdInfo " +
            "C2S_RECIPE=C2S_CommonIdInfo C2S_SEASON_REWARD=C2S_CommonIdInfo C2S_SEASON_WATCH=C2S_CommonIdInfo " +
            "C2S_SERVER_TIME=C2S_CommonIdInfo C2S_SET_COMMON_PAIR=C2S_SetCommonPair C2S_SET_USERNAME=C2S_SetUsername " +
            "C2S_SHOP_BUY=C2S_ShopBuyIdInfo C2S_SHOP_BUY_CARD=C2S_ShopBuyIdInfo C2S_SHOW_CARD_COLLECTION=C2S_CommonIdInfo " +
            "C2S_SHOW_CARD_DELETE=C2S_CommonIdInfo C2S_SHOW_CARD_DETAIL_INFO=C2S_CommonIdInfo C2S_SHOW_CARD_INFO=C2S_CommonIdInfo " +
            "C2S_SLOG_CLIENT=C2S_SlogClientInfo C2S_STAGE_BUY=C2S_ShopBuyIdInfo C2S_STAGE_LIMIT_REWARD=C2S_CommonIdInfo " +
            "C2S_STAGE_REWARD=C2S_CommonIdInfo C2S_STAIR_CHEST_OPEN=C2S_CommonIdInfo C2S_STAIR_CHEST_START_OPEN=C2S_CommonIdInfo " +
            "C2S_STAIR_SHOP_BUY=C2S_CommonIdInfo C2S_START_GAME=C2S_StartGame C2S_START_PVE=C2S_BattleDeck " +
            "C2S_START_PVP=C2S_BattleDeck C2S_START_SHOW_CARD=C2S_CommonIdInfo C2S_SWEEP=C2S_SweepType " +
            "C2S_TEAM_SHOP_BUY=C2S_CommonIdInfo C2S_VIP_REWARD=C2S_CommonIdInfo C2S_WATCH_FRIEND=C2S_CommonIdInfo " +
            "C2S_WX_CREATE_DEPOSIT=C2S_CreateDepositInfo C2S_WX_REFRESH_DEPOSIT=C2S_CommonIdInfo " +
            "");

        static Dictionary<string, int> Table(string text)
        {
            var d = new Dictionary<string, int>();
            foreach (var p in text.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                var kv = p.Split('=');
                d[kv[0]] = int.Parse(kv[1]);
            }
            return d;
        }

        static Dictionary<string, string> Names(string text)
        {
            var d = new Dictionary<string, string>();
            foreach (var p in text.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                var kv = p.Split('=');
                d[kv[0]] = kv[1];
            }
            return d;
        }

        public static string C2SName(int code)
        {
            foreach (var kv in C2S) if (kv.Value == code) return kv.Key;
            return null;
        }
    }
}
