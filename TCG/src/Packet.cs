/*
 * Wraps one network message: an integer message type, the payload object and the socket it belongs
 * to. Outbound packets come from BuildForGameServer or BuildForBattleServer, which store a
 * PacketTypeC2S value and the caller's payload; Serialize then turns that payload into bytes
 * through IProto. Inbound bytes go through the static Parse, which looks up the PacketTypeS2C
 * value in a parser table and builds the payload object from the raw bytes. The parser table is
 * filled once by the static constructor and only read afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
using teltaRix;
using System;
public class Packet
{
    #region 
    /// <summary>
    /// Picks the connection a packet is meant for. GAME_SOCKET is value 0, so it is also what
    /// m_socketType holds whenever it is not set explicitly, which includes every parsed packet and
    /// every packet made with the public constructor.
    /// </summary>
    public enum SOCKET_TYPE
    { 
        GAME_SOCKET,
        BATTLE_SOCKET
    }
    
    /// <summary>
    /// Every value is explicit and the entries are not in numeric order (58 and 74 sit below 96),
    /// so the number, not the position, identifies a message. C# accepts two members with the same
    /// value, so a new entry needs a number that is not already taken.
    /// </summary>
    public enum PacketTypeC2S
    {
        C2S_LOGIN = 1,
        C2S_START_PVE = 2,        
        C2S_START_PVP = 3,
        C2S_GROUP_CARD_INFO = 5,
        C2S_BALANCE = 7,
        C2S_GROUP_CARD_DELETE = 6,
        C2S_SERVER_TIME = 8,
        C2S_BUY_VITALITY = 9,
        C2S_SWEEP = 16,
        C2S_RECIPE = 17,
        C2S_DRAW_REWARD_INFO = 18,
        C2S_ARENA_INFO = 19,   
        
        C2S_MAKE_CARD_INFO = 20,
        
        C2S_MAIN_QUEST_REWARD = 21,
        C2S_DAILY_QUEST_REWARD = 22,
        C2S_CHALLENGE_QUEST_CHANGE = 23,

        C2S_FRIEND_INFO = 24,
        C2S_FRIEND_FIGHT_INFO = 25,

        C2S_BUY_ELITE_COUNT = 32,
        C2S_GET_CHAPTER_REWARD = 33,
        C2S_FAVOR_INFO = 34,
		
        C2S_TEAM_SHOP_BUY = 36,
        C2S_TEAM_SHOP_REFRESH = 37,
		
		C2S_MAIL_INFO = 38,
		C2S_CDKEY_REWARD_INFO = 39,
				
		C2S_SET_COMMON_PAIR = 40,//组队矿脉切换    
				
		C2S_SET_USERNAME = 41,//修改主公昵称
		
        C2S_WATCH_FRIEND = 48,
		
        C2S_SLOG_CLIENT = 49,        
        C2S_SHOP_BUY = 50,
		
		C2S_STAIR_CHEST_START_OPEN = 51,
		C2S_STAIR_CHEST_OPEN = 52,
		
		C2S_GUILD_CREATE = 53, //创建公会
		C2S_GUILD_WATCH = 54, //查询公会
		C2S_GUILD_SEARCH = 55,  //搜索公会
		C2S_GUILD_JOIN = 56,  //直接加入公会
		C2S_GUILD_JOIN_APPLY = 57, //申请加入公会

        C2S_GUILD_DELETE = 64,//解散公会
		C2S_GUILD_CHAT = 65,//公会聊天
		C2S_GUILD_SHOW_GROUP_CARD = 66,//设置公会卡组信息
		C2S_GUILD_VIEW_GROUP_CARD = 67,//查看会员卡组
		C2S_GUILD_START_CHANGE_SOUL = 68,//英雄进行传功
		C2S_GUILD_CANCEL_CHANGE_SOUL = 69,//英雄撤销传功
		C2S_GUILD_CHANGE_SOUL = 70,//确认传功
		C2S_GUILD_CHANGE_QQ_NOTICE = 71,//会长编辑qq
		C2S_GUILD_VIEW_APPLY = 72,//查看申请的队名单
		C2S_GUILD_CHANGE_NEED_STAIR = 73,//会长变更加入公会需要的台阶数
		
		C2S_GUILD_GIVE_CHAIRMAN = 80,//转让会长
		C2S_GUILD_EXIT = 84,//退出公会
		C2S_GUILD_START_CHALLENGE = 85,//开始挑战
		C2S_GUILD_CANCEL_CHALLENGE = 86,//取消挑战
		C2S_GUILD_CHALLENGE = 87,//加入挑战

        C2S_BUY_GOLD = 96,


		
		C2S_GUILD_RECOMMEND = 58,//公会推荐
		
        C2S_SHOP_BUY_CARD = 74, //神秘商店
        
        C2S_SIGN = 88,//签到
        C2S_SIGN_ADD = 89,//签到一次额外补发一天奖励
        C2S_LV_REWARD = 90,//领取等级奖励
        
        C2S_STAIR_SHOP_BUY = 81,//踏神商店购买
        C2S_STAIR_SHOP_REFRESH = 82,//踏神商店刷新
        C2S_RANK_INFO = 83,//排名

        C2S_BIND_ACCOUNT = 91,
		
        C2S_WX_CREATE_DEPOSIT = 92,
		
		C2S_WX_REFRESH_DEPOSIT = 93,

        C2S_MONTH = 94, //单月卡
        C2S_FIRST_DEPOSIT = 95, //首冲奖励

        C2S_GET_SEVEN_LOGIN_REWARD = 97,//七日登录领奖
        
		C2S_GUILD_UPGRADE = 98,//请求升级公会
		C2S_GUILD_DOWNGRADE = 99,//请求降级公会

        C2S_START_SHOW_CARD = 100, //开始卡片特技
        C2S_SHOW_CARD_INFO = 101, //卡片特技信息
        C2S_SHOW_CARD_DETAIL_INFO = 102, //卡片特技详情
        C2S_SHOW_CARD_COLLECTION = 103, //卡片特技收藏
        C2S_SHOW_CARD_DELETE = 104, //卡片特技删除

        C2S_APPSTORE_DEPOSIT = 105,
        C2S_VIP_REWARD = 106, //vip每日福利奖励
        C2S_SEASON_REWARD = 107,//赛季切换
        C2S_SEASON_WATCH = 108,//赛季查看

        C2S_ACTIVITY_REWARD = 109,//活动奖励
        C2S_NEW_CHEST_REWARD = 110,//领取宝箱奖励
        C2S_STAGE_REWARD = 111,// 获取台阶进度奖励
        C2S_CHAPTER_REWARD_DAY_REWARD = 112,// 章节每日进度奖励

        C2S_STAGE_BUY = 113,// 闯关+个人boss购买
        C2S_STAGE_LIMIT_REWARD = 114,// 领取限时拼图

        C2S_GUILD_START_PVE = 115,// 开启公会pve
        C2S_GUILD_PVE_INFO = 116,// 公会每日任务信息

        C2S_GUILD_SHOP_BUY = 117,// 购买公会商店

		C2S_GUILD_CHANGE_IMAGE = 122,//修改公会形象

        C2S_QUEST_FINISH = 118,// 请求日常完成
        C2S_LIMIT_SHOP_BUY = 119,// 神秘商店购买
        C2S_LIMIT_CHEST_START = 120,// 限时宝箱开始

        C2S_SEVEN_DEPOSIT = 121,// 七日充值
		
        C2S_HERO_CHANGE_SKIN = 123,// 切换英雄皮肤
				
        C2S_START_GAME = 160,//开始游戏
        C2S_BATTLE_CHANGE_CARD = 161,
        C2S_LAYOUT_CARD = 162,//开始布局
        C2S_BATTLE_PLAY_END = 163,//阶段结束
        C2S_BATTLE_LAYOUT_END = 164,//布局结束
	    C2S_STOP_PVP = 165,//返回
	    C2S_BATTLE_SAY = 166,//战斗聊天
	    C2S_BATTLE_FAIL = 168,
	    C2S_BATTLE_ROLL_BACK = 169,//战斗回退
	    C2S_BATTLE_RECONNECT = 170,//战斗重连

        /// <summary>
        /// The heartbeat and ack messages take the top two values, 254 and 255.
        /// </summary>
        C2S_HEART_INFO = 254,//心跳协议
        C2S_ACK = 255// ack包
    }
    /// <summary>
    /// Inbound message ids share their numeric range with PacketTypeC2S, so a bare number is
    /// ambiguous: 3 is C2S_START_PVP when sent but S2C_LOGIN_CHAR_INFO when received.
    /// </summary>
    public enum PacketTypeS2C
    {
        /// <summary>
        /// S2C_BEGIN and S2C_CONNECTED are both 0, so they compare equal and would be a single key
        /// in m_parsers. Neither one is registered, so Parse logs and returns null for 0.
        /// </summary>
        S2C_BEGIN = 0,
        S2C_CONNECTED = 0,
        S2C_CONFIRM = 1,
        S2C_LOGIN_END = 2,
        S2C_LOGIN_CHAR_INFO = 3,
        S2C_GROUP_CARD_INFO = 4,
        S2C_OWN_CARD_INFO = 5,
        /// <summary>
        /// No parser is registered for this value, so Parse returns null for it.
        /// </summary>
        S2C_OWN_EQUIP_INFO = 6,
        S2C_SERVER_TIME = 7,
        S2C_VITALITY_INFO = 8,
        S2C_STAGE_STAR_INFO = 9,

        S2C_STAGE_COUNT_INFO = 16,
        S2C_STAGE_SCHEDULE_INFO = 17,
        S2C_STAGE_SWEEP_REWARD = 18,
        S2C_UNLOCK_INFO = 19,
        S2C_STAGE_BATTLE_END_REWARD = 20,

        S2C_BAG_INFO = 21,

        S2C_DRAW_REWARD_INFO = 22,
        S2C_DRAW_TIME_INFO = 23,

        S2C_ARENA_INFO = 24,
        S2C_ARENA_REWARD_INFO = 25,

        S2C_MAIN_QUEST_INFO = 32,
        S2C_DAILY_QUEST_INFO = 33,
        S2C_CHALLENGE_INFO = 34,

        S2C_STAIR_INFO = 35,

        S2C_CHAT_INFO = 36, 
        S2C_FRIEND_INFO = 37,
        S2C_FIGHT_INFO = 38,
        S2C_ANNOUNCE_INFO = 39,
        S2C_FAVOR_INFO = 40,
        S2C_TEAM_PVP_INFO = 41,

        S2C_LV_UP_INFO = 48,
        S2C_TEAM_SHOP_INFO = 49,
        S2C_MAIL_INFO = 50,
		S2C_CDKEY_REWARD_INFO = 51,
        S2C_COMMON_PAIR = 52,
		
		S2C_WATCH_FRIEND = 53,
		S2C_STAIR_CHEST_INFO = 54, 
		
		S2C_GUILD_INFO = 55,//公会信息
		S2C_SEARCH_GUILD_INFO = 56,//搜索公会结果
		S2C_WATCH_GUILD_INFO = 57,//别人的自己公会查看
		
		S2C_GUILD_INTERACTIVE_INFO = 64,//公会同步信息
		S2C_VIEW_GROUP_CARD = 65,//查看卡组信息
		S2C_GUILD_VIEW_APPLY = 66,//查看申请进入的人
		S2C_CHANG_SOUL_INFO = 67,//传功信息
		
		S2C_STAIR_SHOP_INFO = 68, //踏神商店信息
		S2C_SHOP_CARD_REWARD = 69, //神秘商店买卡
		S2C_SHOP_CARD_INFO = 70, //神秘商店信息
		S2C_RANK_INFO = 71, //排名信息
		
		S2C_SIGN_INFO = 72, //签到信息
		S2C_LV_REWARD_INFO = 73, //等级信息
		S2C_STAIR_REWARD_INFO = 74, //踏神奖励宝箱信息
		S2C_DEPOSIT_INFO = 75, //充值订单号
		S2C_AUTO_MAKE_CARD = 76,
		S2C_MONTH_INFO = 77, //该玩家是否拥有月卡
		
        S2C_APPLY_INFO = 78, //创建请求信息

        S2C_SHOW_CARD_INFO = 79,
        S2C_SHOW_CARD_DETAIL_INFO = 80,
        S2C_SHOW_CARD_COLLECTION_INFO = 81,
		
		S2C_APPSTORE_PURCHASE =82,
        S2C_VIP_INFO = 83, //vip
		
		S2C_DAY_COUNT_INFO = 84, //DayCount
        S2C_ACTIVITY_INFO = 85, //活动
        S2C_NEW_CHEST_INFO = 86, //宝藏信息
        S2C_NEW_CHEST_REWARD_INFO = 87, //宝藏信息
        S2C_CHAPTER_DAY_REWARD_INFO = 88,
		
        S2C_FIRST_DEPOSIT = 89, 
        S2C_NEW_SEASON_CHEST_REWARD_INFO = 90,
        S2C_STAGE_TICKET_INFO = 91,
        S2C_GUILD_PVE_INFO = 92,

        S2C_LIMIT_SHOP_INFO = 93, // 神秘商店信息同步
        S2C_LIMIT_CHEST_INFO = 94,// 限时宝箱信息

        S2C_SEVEN_DEPOSIT_INFO = 95, // 七日充值信息
        S2C_SKIN_INFO = 96, // 皮肤信息
        /// <summary>
        /// Neither of these two has a registered parser, so parsing either one yields null.
        /// </summary>
        S2C_1111 = 97, 
        S2C_2222 = 98, 
	
        S2C_BATTLE_INFO = 161,//战斗信息
        S2C_BATTLE_START = 162,//战斗开始
        S2C_BATTLE_CHANGE_CARD = 163,
        S2C_START_LAYOUT = 164,//开始布局
        S2C_BATTLE_LAYOUT_EVENT = 165,//布局事件
        S2C_BATTLE_EVENT = 166,//战斗事件
        S2C_BATTLE_END = 167,//战斗完成
        S2C_LAYOUT_RETURN = 168,//布局包返回
		S2C_BATTLE_SAY = 169,//战斗聊天
		S2C_BATTLE_RECONNECT = 171,//战斗重连
		
		S2C_BATTLE_SERVER_TIME = 176,
        
    }
    #endregion

    #region 初始化解析器数组
    /// <summary>
    /// Keyed by inbound message type. The static constructor writes it once before any other use of
    /// Packet, and after that it is only read.
    /// </summary>
    private static Dictionary<PacketTypeS2C, PacketParser> m_parsers = new Dictionary<PacketTypeS2C, PacketParser>();
    //添加解析器
    static Packet()
    {
        // Each call adds one key. Dictionary.Add throws on a key that is already present, so
        // registering a type twice makes the type initializer fail, and every later use of Packet
        // then throws TypeInitializationException. Each registered class must have a public
        // constructor taking a single byte[], because PacketParser builds it through Activator.
        AddParser<S2C_ConfirmInfo>(PacketTypeS2C.S2C_CONFIRM);
        AddParser<S2C_LoginChar>(PacketTypeS2C.S2C_LOGIN_CHAR_INFO);

        AddParser<LoginReturn>(PacketTypeS2C.S2C_LOGIN_END);
        AddParser<S2C_GroupCardInfo>(PacketTypeS2C.S2C_GROUP_CARD_INFO);
        AddParser<S2C_OwnCardInfo>(PacketTypeS2C.S2C_OWN_CARD_INFO);
        AddParser<S2C_VitalityInfo>(PacketTypeS2C.S2C_VITALITY_INFO);

        // One payload class can serve several message types. S2C_ServerTime is also registered for
        // S2C_BATTLE_SERVER_TIME further down, and the packet's m_type records which of the two
        // actually arrived.
        AddParser<S2C_ServerTime>(PacketTypeS2C.S2C_SERVER_TIME);

        AddParser<S2C_StageCountInfo>(PacketTypeS2C.S2C_STAGE_COUNT_INFO);
        AddParser<S2C_StageScheduleInfo>(PacketTypeS2C.S2C_STAGE_SCHEDULE_INFO);
        AddParser<S2C_StageStarInfo>(PacketTypeS2C.S2C_STAGE_STAR_INFO);
        AddParser<S2C_StageSweepReward>(PacketTypeS2C.S2C_STAGE_SWEEP_REWARD);
        AddParser<S2C_StageBattleEndReward>(PacketTypeS2C.S2C_STAGE_BATTLE_END_REWARD);

        AddParser<S2C_UnlockInfo>(PacketTypeS2C.S2C_UNLOCK_INFO);

        AddParser<S2C_BagInfo>(PacketTypeS2C.S2C_BAG_INFO);

        AddParser<S2C_BattleRoomInfo>(PacketTypeS2C.S2C_BATTLE_INFO);
        AddParser<S2C_BattleEvents>(PacketTypeS2C.S2C_BATTLE_EVENT);
        AddParser<S2C_BattleEnd>(PacketTypeS2C.S2C_BATTLE_END);
        AddParser<S2C_BattleChangeInfo>(PacketTypeS2C.S2C_BATTLE_CHANGE_CARD);//换牌信息
        AddParser<S2C_BattleLayoutEvent>(PacketTypeS2C.S2C_BATTLE_LAYOUT_EVENT);
        AddParser<S2C_BattleStartInfo>(PacketTypeS2C.S2C_BATTLE_START);
        AddParser<S2C_StartLayout>(PacketTypeS2C.S2C_START_LAYOUT);
        AddParser<S2C_LayoutReturn>(PacketTypeS2C.S2C_LAYOUT_RETURN);

        AddParser<S2C_DrawCardInfo>(PacketTypeS2C.S2C_DRAW_REWARD_INFO);
        AddParser<S2C_DrawTimeInfo>(PacketTypeS2C.S2C_DRAW_TIME_INFO);

        AddParser<S2C_ArenaInfo>(PacketTypeS2C.S2C_ARENA_INFO);
        AddParser<S2C_ArenaRewardInfo>(PacketTypeS2C.S2C_ARENA_REWARD_INFO);

        AddParser<S2C_MainQuestInfo>(PacketTypeS2C.S2C_MAIN_QUEST_INFO);
        AddParser<S2C_DailyQuestInfo>(PacketTypeS2C.S2C_DAILY_QUEST_INFO);
        AddParser<S2C_ChallengeQuestInfo>(PacketTypeS2C.S2C_CHALLENGE_INFO);

        AddParser<S2C_StairInfo>(PacketTypeS2C.S2C_STAIR_INFO);

        AddParser<S2C_FriendInfo>(PacketTypeS2C.S2C_FRIEND_INFO);
        AddParser<S2C_FightInfo>(PacketTypeS2C.S2C_FIGHT_INFO);
        AddParser<S2C_AnnounceInfo>(PacketTypeS2C.S2C_ANNOUNCE_INFO);

        AddParser<S2C_ChatInfo>(PacketTypeS2C.S2C_CHAT_INFO);

        AddParser<S2C_HeroFavorInfo>(PacketTypeS2C.S2C_FAVOR_INFO);

        AddParser<S2C_CommonIdInfo>(PacketTypeS2C.S2C_BATTLE_SAY);

        AddParser<S2C_BattleReconnectInfo>(PacketTypeS2C.S2C_BATTLE_RECONNECT);
        

        AddParser<S2C_ServerTime>(PacketTypeS2C.S2C_BATTLE_SERVER_TIME);
        AddParser<S2C_LvUpInfo>(PacketTypeS2C.S2C_LV_UP_INFO);

        AddParser<S2C_TeamShopInfo>(PacketTypeS2C.S2C_TEAM_SHOP_INFO);
        AddParser<S2C_CdKeyRewardInfo>(PacketTypeS2C.S2C_CDKEY_REWARD_INFO);
        AddParser<S2C_MailInfo>(PacketTypeS2C.S2C_MAIL_INFO);
        AddParser<S2C_WatchInfo>(PacketTypeS2C.S2C_WATCH_FRIEND);
        AddParser<S2C_StairChestInfo>(PacketTypeS2C.S2C_STAIR_CHEST_INFO);

        AddParser<S2C_TeamPvpInfo>(PacketTypeS2C.S2C_TEAM_PVP_INFO);
        AddParser<S2C_SetCommonPair>(PacketTypeS2C.S2C_COMMON_PAIR);
		

        AddParser<S2C_GuildInfo>(PacketTypeS2C.S2C_GUILD_INFO);
        AddParser<S2C_SearchGuildInfo>(PacketTypeS2C.S2C_SEARCH_GUILD_INFO);
        AddParser<S2C_WatchGuildInfo>(PacketTypeS2C.S2C_WATCH_GUILD_INFO);
        AddParser<S2C_GuildInteractiveInfo>(PacketTypeS2C.S2C_GUILD_INTERACTIVE_INFO);
        AddParser<S2C_GuildViewGroupCardInfo>(PacketTypeS2C.S2C_VIEW_GROUP_CARD);
        AddParser<S2C_GuildViewApply>(PacketTypeS2C.S2C_GUILD_VIEW_APPLY);
        AddParser<S2C_ChangeSoulInfo>(PacketTypeS2C.S2C_CHANG_SOUL_INFO);

        AddParser<S2C_AutoMakeCard>(PacketTypeS2C.S2C_AUTO_MAKE_CARD);
        AddParser<S2C_StairShopInfo>(PacketTypeS2C.S2C_STAIR_SHOP_INFO);
        // S2C_RewardInfo is shared with S2C_STAIR_REWARD_INFO, so handlers must tell the two apart
        // by m_type.
        AddParser<S2C_RewardInfo>(PacketTypeS2C.S2C_SHOP_CARD_REWARD);
        AddParser<S2C_ShopCardInfo>(PacketTypeS2C.S2C_SHOP_CARD_INFO);
        AddParser<S2C_RankInfo>(PacketTypeS2C.S2C_RANK_INFO);
        AddParser<S2C_SignInfo>(PacketTypeS2C.S2C_SIGN_INFO);
        AddParser<S2C_LvRewardInfo>(PacketTypeS2C.S2C_LV_REWARD_INFO);
        AddParser<S2C_RewardInfo>(PacketTypeS2C.S2C_STAIR_REWARD_INFO);
        AddParser<S2C_MonthInfo>(PacketTypeS2C.S2C_MONTH_INFO);

		AddParser<S2C_DepositInfo>(PacketTypeS2C.S2C_DEPOSIT_INFO);

        AddParser<S2C_BlankInfo>(PacketTypeS2C.S2C_APPLY_INFO);

        AddParser<S2C_ShowCardInfo>(PacketTypeS2C.S2C_SHOW_CARD_INFO);
        AddParser<S2C_ShowCardDetailInfo>(PacketTypeS2C.S2C_SHOW_CARD_DETAIL_INFO);
        AddParser<S2C_ShowCardCollectionInfo>(PacketTypeS2C.S2C_SHOW_CARD_COLLECTION_INFO);
		
		AddParser<S2C_AppstoreDeposit>(PacketTypeS2C.S2C_APPSTORE_PURCHASE);
        AddParser<S2C_VipInfo>(PacketTypeS2C.S2C_VIP_INFO);

        AddParser<S2C_DayCountInfo>(PacketTypeS2C.S2C_DAY_COUNT_INFO);
        AddParser<S2C_ActivityInfo>(PacketTypeS2C.S2C_ACTIVITY_INFO);
        AddParser<S2C_NewChestInfo>(PacketTypeS2C.S2C_NEW_CHEST_INFO);
        // S2C_DrawCardInfo decodes four message types: 22, 87, 88 and 90.
        AddParser<S2C_DrawCardInfo>(PacketTypeS2C.S2C_NEW_CHEST_REWARD_INFO);
        AddParser<S2C_DrawCardInfo>(PacketTypeS2C.S2C_CHAPTER_DAY_REWARD_INFO);
        AddParser<S2C_FirstDepositInfo>(PacketTypeS2C.S2C_FIRST_DEPOSIT); 
        AddParser<S2C_DrawCardInfo>(PacketTypeS2C.S2C_NEW_SEASON_CHEST_REWARD_INFO);
        AddParser<S2C_StageTicketInfo>(PacketTypeS2C.S2C_STAGE_TICKET_INFO);

        AddParser<S2C_GuildPveBossInfo>(PacketTypeS2C.S2C_GUILD_PVE_INFO);
        
        AddParser<S2C_LimitShopInfo>(PacketTypeS2C.S2C_LIMIT_SHOP_INFO);
        AddParser<S2C_LimitChestInfo>(PacketTypeS2C.S2C_LIMIT_CHEST_INFO);
        
        AddParser<S2C_SevenDepositInfo>(PacketTypeS2C.S2C_SEVEN_DEPOSIT_INFO);
        
        AddParser<S2C_SkinInfo>(PacketTypeS2C.S2C_SKIN_INFO);
   
    }
    /// <summary>
    /// T is kept only as a Type and has no constraint. A class without a byte[] constructor
    /// therefore registers without error and fails only when a packet of that type is parsed, with
    /// a MissingMethodException from Activator.
    /// </summary>
    private static void AddParser<T>(PacketTypeS2C type)
    {
        m_parsers.Add(type, new PacketParser(type, typeof(T)));
    }
    #endregion
    
    #region
    /// <summary>
    /// Holds a PacketTypeC2S value on packets built for sending and a PacketTypeS2C value on parsed
    /// packets. Readers must cast it back to the enum that matches the direction.
    /// </summary>
    public int m_type;
    /// <summary>
    /// Both fields are copied through from the caller of Parse or of the public constructor.
    /// BuildPacket never sets them, so outbound packets carry 0 in each.
    /// </summary>
    public int m_requestType;
    public int m_sno;
    /// <summary>
    /// On outbound packets this is the info passed to the Build methods. On inbound packets it is
    /// the instance the parser created from the bytes. Serialize requires it to implement IProto.
    /// </summary>
    public object m_object;
    /// <summary>
    /// Only BuildPacket assigns this field.
    /// </summary>
    public SOCKET_TYPE m_socketType;

    
    #endregion


    /// <summary>
    /// Used only by BuildPacket, so outside code has to go through the Build factories or the
    /// four-argument constructor.
    /// </summary>
    private Packet()
    {

    }
    /// <summary>
    /// Called by PacketParser.Parse. It leaves m_socketType at GAME_SOCKET even for packets that
    /// came in on the battle socket.
    /// </summary>
    public Packet(int type, object obj, int requestType, int sno)
    {
        m_type = type;
        m_object = obj;

        m_requestType = requestType;
        m_sno = sno;
    }
    #region 

    /// <summary>
    /// Pairs an inbound message id with the class that decodes its payload; each instance is
    /// created once by AddParser.
    /// </summary>
    private class PacketParser
    {
        private int m_type;
        private Type m_objType;

        public PacketParser(PacketTypeS2C type, Type t)
        {
            // Stored as an int so Parse can hand it straight to the Packet constructor.
            m_type = (int)type;
            m_objType = t;
        }

        public Packet Parse(byte[] protobuf, int requestType, int sno)
        {
            // A byte[] does not convert to object[], so the compiler wraps protobuf as the single
            // argument, and Activator chooses m_objType's constructor that takes one byte[]. If
            // that constructor throws, the exception comes out wrapped in a
            // TargetInvocationException.
            object o = Activator.CreateInstance(m_objType, protobuf);
            // The id stored in the packet is the registered one, which is how shared payload
            // classes stay distinguishable.
            return new Packet(m_type, o, requestType, sno);
        }
    }

    #endregion
    
    #region 解析工厂
    /// <summary>
    /// Returns null for any type with no registered parser, so callers must check the result. Enum
    /// formatting with "x" prints the underlying int as eight hex digits: an undefined value 200 is
    /// logged as "unknown packet type: 0x000000c8".
    /// </summary>
    public static Packet Parse(PacketTypeS2C type, byte[] protobuf, int requestType, int sno)
    {
        PacketParser parser = null;

        if (m_parsers.TryGetValue(type, out parser))
        {
            return parser.Parse(protobuf, requestType, sno);
        }
        else
        {
            // The message is passed to LogMgr.Log at LogType.Error level, and no exception is
            // raised.
            LogMgr.Log("unknown packet type: 0x" + type.ToString("x"), LogType.Error);

            return null;
        }
    }
    #endregion
    #region 序列化和反序列化
    /// <summary>
    /// Returns null when there is no payload, for example after
    /// BuildForGameServer(PacketTypeC2S.C2S_SERVER_TIME) with no info. If the payload does not
    /// implement IProto, the as-cast yields null and the Serialize call throws
    /// NullReferenceException.
    /// </summary>
    public byte[] Serialize()
    {
        if(m_object != null)
        {
            return (m_object as IProto).Serialize();
        }
        return null;
    }

    #endregion

    #region 发包
    /// <summary>
    /// Tags the packet for the battle connection, for example
    /// BuildForBattleServer(PacketTypeC2S.C2S_BATTLE_SAY, msg). Nothing checks that the chosen type
    /// belongs to that server.
    /// </summary>
    public static Packet BuildForBattleServer(PacketTypeC2S type,object info = null)
    {
        return BuildPacket(SOCKET_TYPE.BATTLE_SOCKET, type, info);
    }

    /// <summary>
    /// Same as BuildForBattleServer but tags the packet for the game connection; info may be left
    /// out for messages with no payload.
    /// </summary>
    public static Packet BuildForGameServer(PacketTypeC2S type, object info = null)
    {
        return BuildPacket(SOCKET_TYPE.GAME_SOCKET, type, info);
    }
    #endregion

    /// <summary>
    /// Sets the type and socket and, when given, the payload. m_requestType and m_sno stay 0, and
    /// with a null info m_object stays null, which makes Serialize return null.
    /// </summary>
    private static Packet BuildPacket(SOCKET_TYPE serverType, PacketTypeC2S packetType, object info)
    {
        Packet package = new Packet();
        package.m_type = (int)packetType;
        package.m_socketType = serverType;
        
        if(info != null)
        {
            package.m_object = info;
        }

        return package;
    }
}
