/*
 * Loads GlobalConfig rows into one static table keyed by GLOBAL_TYPE. Parse copies a row's ID and
 * value, and AddGlobalValue stores it when the ID is in range. GetValueByGlobalType reads it back
 * and returns 0 for anything missing. ClearDic empties the shared table, for example before
 * reloading config.
 */
using System.Collections.Generic;
using tcgData;

public class GlobalInfo
{
    public static void ClearDic()
    {
        m_dicGlobalInfo.Clear();
    }

    /// <summary>
    /// Numbers match the config ID column. Gaps such as 5 to 7 or 16 have no name, but
    /// AddGlobalValue still stores those IDs because it checks only the range.
    /// </summary>
    public enum GLOBAL_TYPE : int
    {
        GLOBAL_TYPE_ERROR = 0,
        GLOBAL_TYPE_CARDNUM_MAX = 1,
        GLOBAL_TYPE_ARENA_ENTER_TICKET_PRICE = 2,
        GLOBAL_TYPE_ARENA_ENTER_RMB_PRICE = 3,
        GLOBAL_TYPE_NOTICE_DELAY_TIME = 4,
        GLOBAL_TYPE_NET_WAIT_TIME = 8,
        GLOBAL_SOUND_FADEIN = 9,
        GLOBAL_SOUND_FADEOUT = 10,
        GLOBAL_FRIEND_MAX_EXP = 11,

        //限时活动
        GLOBAL_TEAM_START_TIME = 12,
        GLOBAL_TEAM_END_TIME = 13,

        GLOBAL_TEAM_CARDNUM_MAX = 14,
        GLOBAL_FAVOR_ACTIONCARD_COOLDOWN = 15,

        //公会
        GUILD_MEMBER_MAX = 17,
        GUILD_TRADE_COOLDOWN = 18,
        GUILD_TRADE_SOUL_AMOUNT_MAX = 19,
        GUILD_TRADE_SOUL_AMOUNT_ONCE = 20,
        GUILD_CREATE_CONSUME = 21,

        NORMAL_SINGLE_CARDNUM_MAX = 22,
        Refresh_RankShop_Need_RMB=23,
        RANK_REFRESH_HOUR_CLOCK = 24, // 排行刷新时间（持续，默认24h)
        GUILD_TRADE_CD = 25, // 公会英雄托管交付cd
        FREE_TEN_DRAW_CD = 26, // 十连抽免费cd

        REVERT_ONE_POINT_AP_TIME = 27,// 回复1点AP所花时间
        GIVE_FRIEND_AP_VALUE_ONCE = 28,// 赠送AP点数
        GIVE_FRIEND_AP_MAX_COUNT = 29,// 最大赠送AP给好友数量
        BUY_AP_VALUE_ONCE = 30,// 花费1颗钻石购买的AP数量

        DRAW_CARD_ONCE_CD = 32, // 普通单抽CD时间，单位为：秒
        DRAW_CARD_SOUL_CARDCOUNT_REQUIRE = 33, // 抽到的英雄进行碎片合成需要拥有的灵魂碎片数量

        DECK_SHARE_NEED_STAIR = 34,// 阵容分享需要通关的天梯等级
        DECK_SHARE_COLLECTION_COEFFICIENT = 35,//阵容分享中士官点赞系数, 10000表示100%
        DEFAULT_BG_VOLUME = 36,//默认背景音大小
        DEFAULT_SFX_VOLUME = 37,//默认音效声音大小
        FREE_TREASURECHEST_CD = 38,// 宝箱免费开启时间间隔(单位:秒)
        PVP_TREASURECHEST_WIN_COUNT = 39,// 宝箱免费开启时PVP挑战次数
        NEW_CARD_REPLACE_ACTIVE_MAX_LEVEL = 42,// 新获得英雄可替换目标英雄最大等级(40=活跃40)
        CARD_GROUP_MAX_NUM = 43,// 热门英雄展示-定制短缩列表上限
        ARENA_START_TIME = 45,// 周1~周5竞技场开始时间
        ARENA_END_TIME = 46,// 周1~周5竞技场结束时间
        CHAPTER_MAX_ID = 47, // 当前最新剧情章节ID
        DEFAULT_FOCUSED_HERO = 48,// 好感度进入时默认显示的英雄
        DEFAULT_DATE_MAX_COUNT = 49,// 每周单个英灵可以约会的最多次数
        PVP_LOSE_TO_PVE_TIPS_OPEN_STAGE = 50,// 开启开启PVP输了出现支线关卡tips的通关关卡ID
        PVP_LOSE_TO_PVE_TIPS_STAGELINE = 51,// 开启PVP输了出现支线关卡tips需要大于或等于当前通关支线关卡ID
        PVP_LOSE_TO_PVE_TIPS_LOSENUM1 = 52,// 开启PVP输了出现支线关卡tips累计输N次
        PVP_LOSE_TO_PVE_TIPS_LOSENUM2 = 53,// 开启PVP输了出现支线关卡tips在累计输N次以上再间隔一定的次数
        STAIR_MINI_LEVEL = 60,// 阶梯战斗英灵等级低于则无法上阵
        SHARE_GAME_STATE = 65,// 游戏分享按钮,0关 / 1开
        SHARE_GAME_CONTENT_STATE = 66,// 游戏分享图片

        ARENA_SAT_START_TIME = 67, // 周6竞技场开始时间
        ARENA_SAT_END_TIME = 68, // 周6竞技场结束时间

        IS_ENABLE_GIFT = 69,// 礼包销售开关
        IS_ENABLE_PAY = 70,// 没有任何充值机会
        REPLAY_STAIR_FILTER_PARAM = 74,// 好友天梯/回放天梯筛选条件
        BATTLE_RECONNECT_TIME = 100,// 战斗重连时间
        GLOBAL_TYPE_MAX = 101
    }

    public int m_nID;
    public int m_nValue;

    /// <summary>
    /// Static, so every instance and caller shares one table.
    /// </summary>
    private static Dictionary<GLOBAL_TYPE, int> m_dicGlobalInfo = new Dictionary<GLOBAL_TYPE, int>();

    public void Parse(tcgData.GlobalConfig sData)
    {
        this.m_nID = sData.ID;
        this.m_nValue = sData.Value;
    }

    /// <summary>
    /// Only IDs strictly between 0 and 101 are stored. ID 36 becomes DEFAULT_BG_VOLUME; 0, 101 and
    /// negative IDs are dropped. A repeated ID overwrites the earlier value.
    /// </summary>
    public static void AddGlobalValue(GlobalInfo info)
    {
        if (null == info)
        {
            return;
        }

        GLOBAL_TYPE enData = GLOBAL_TYPE.GLOBAL_TYPE_ERROR;
        enData = (GLOBAL_TYPE)info.m_nID;
        if ((int)enData > (int)GLOBAL_TYPE.GLOBAL_TYPE_ERROR && (int)enData < (int)GLOBAL_TYPE.GLOBAL_TYPE_MAX)
        {
            m_dicGlobalInfo[enData] = info.m_nValue;
        }
    }

    /// <summary>
    /// A missing type and a stored value of 0 both return 0, so callers cannot tell them apart.
    /// </summary>
    public static int GetValueByGlobalType(GLOBAL_TYPE type)
    {
        if (null == m_dicGlobalInfo)
        {
            return 0;
        }

        if (!m_dicGlobalInfo.ContainsKey(type))
        {
            return 0;
        }

        return m_dicGlobalInfo[type];
    }
}
