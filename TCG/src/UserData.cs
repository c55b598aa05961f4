/*
 * Holds the logged-in player's profile and session state: identity, level and experience,
 * currencies, arena rank fields, the battle-server address and a table of string pairs kept in
 * sync with the server. Gold and RMB live in reactive properties that ReactCurrency combines
 * lazily into one Currency stream. Several members go through Globals.Instance.m_userData instead
 * of this instance, so the pair table and level checks act on the global user object. Setting the
 * level can write a pair, which sends a request through NetSender.
 */
using System;
using Pathfinding.Serialization.JsonFx;
using UnityEngine;
using UniRx;
using System.Collections.Generic;

public class UserData
{
    public bool m_bIsLoginEnd;
    public bool m_bIsBatReConnect;
    public int m_nUserID;
    string m_strUserName;

    int m_nCurLv;
    public int m_nExp;
    public int m_nLastLv;
    public int m_nLastExp;

    IReadOnlyReactiveProperty<Currency> _ReactCurrency;
    private readonly ReactiveProperty<int> _reactGold = new ReactiveProperty<int>(); // x10000
    private readonly ReactiveProperty<int> _reactRmb = new ReactiveProperty<int>();
    public int m_nTicket;
    public int m_oldStairScore = -1;

    public bool m_starInited;
    public int m_star;
    public int m_stair;
    public int m_stairScore;
    public int m_seasonBestScore;
    public int m_seasonBestStair;
    public bool hasPvPReview;
    public bool hasPickableReward;
    public int oldStair;

    /// <summary>
    /// Null until Clear runs or SetCommonPair first creates it; while it is null, GetCommonPair
    /// returns null.
    /// </summary>
    public Dictionary<COMMON_PAIR_KEY, COMMON_PAIR_DATA> m_dicCommonPairData;

    private GameDefine.UserStatus m_userStatus;
    public string m_strBatSerIp = string.Empty;
    public string m_strBatSerPort = string.Empty;
    /// <summary>
    /// Starts as "0", but Clear sets it to an empty string.
    /// </summary>
    public string m_strRoomType = "0";
    public string m_strRoomKey = string.Empty;

    public bool IsLogin
    {
        // Any status other than OFFLINE counts as logged in; Clear sets OFFLINE.
        get { return m_userStatus != GameDefine.UserStatus.OFFLINE; }
    }

    public bool IsGuest
    {
        // A guest is a player with no stored server token for automatic login; the out values are
        // discarded.
        get
        {
            string username;
            int source;
            var canloginauto = Singleton<PlayerPrefsManager>.Instance.TryAndGetServerToken(out username, out source);
            return ! canloginauto;
        }
    }

    public string strUserName
    {
        get
        {
            // A null or empty name reads as a localized guest label; realName returns the stored
            // value unchanged.
            if (string.IsNullOrEmpty(m_strUserName))
                return MessageManager.Instance.GetMessageInfo(351); //游客
            return m_strUserName;
        }
        set { m_strUserName = value; }
    }
    
    /// <summary>
    /// 获取用户真实的名字
    /// </summary>
    public string realName {
        get { return m_strUserName; }
    }

    public int m_nLv
    {
        get { return m_nCurLv; }
        // If CLOSE_CARD_REPLACE is missing or "0" and the new level reaches
        // NEW_CARD_REPLACE_ACTIVE_MAX_LEVEL, the pair is set to "1" and sent to the server.
        // Example: with a threshold of 10, setting level 10 writes "1" and setting 9 writes
        // nothing. Once the pair is "1", later level changes skip this check.
        set
        {
            m_nCurLv = value;
            //新手自动开启合卡功能
            string specialValue = GetCommonPair(COMMON_PAIR_KEY.CLOSE_CARD_REPLACE);
            if(string.IsNullOrEmpty(specialValue) || specialValue.CompareTo("0") == 0 )
            {
                if(m_nCurLv >= GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.NEW_CARD_REPLACE_ACTIVE_MAX_LEVEL))
                {
                    SetCommonPair(UserData.COMMON_PAIR_KEY.CLOSE_CARD_REPLACE,"1");
                }
            }
        }
    }

    /// <summary>
    /// 更新用户亲密度新解锁界面数据新解锁的数字2修正为1
    /// </summary>
    public void UpdateNewIconData()
    {
        // Reads the FAVOR_ICON_NEW pair as JSON that maps hero id strings to numbers; if the pair
        // is missing, there is nothing to update.
        string unlockNewData =Globals.Instance.m_userData.GetCommonPair(COMMON_PAIR_KEY.FAVOR_ICON_NEW);
        if (string.IsNullOrEmpty(unlockNewData))
            return;
        try
        {
            Dictionary<string, int> isNewIcon = JsonReader.Deserialize<Dictionary<string, int>>(unlockNewData);  //--获取icon的索引值表

            List<FavorData.FavorHeroData> heroArray = Globals.Instance.m_favorInfo.AllHomeHeros;
            // For each home hero whose skin stage unlock level the player has reached, any number
            // other than 2 is rewritten to 1. Each write re-reads the stored pair, so earlier
            // writes in the loop are kept. Every write is also sent to the server.
            heroArray.ForEach(data =>
            {
                BattleEnterInfo info;
                StaticData.ms_dicEnterInfo.TryGetValue(data.CurHeroSkin.nStageId, out info);
                bool bLocked = false;
                if (info != null)
                {
                    bLocked = Globals.Instance.m_userData.m_nLv >= info.nUnlockLv;
                    if (bLocked)
                    {
                        // A hero id missing from the JSON throws KeyNotFoundException; the catch
                        // below logs it and the remaining heroes are skipped.
                        if (isNewIcon[data.curFavorHero.ID.ToString()] != 2)
                        {
                            var lockd = JsonReader.Deserialize<Dictionary<string, int>>(Globals.Instance.m_userData.GetCommonPair(COMMON_PAIR_KEY.FAVOR_ICON_NEW));
                            lockd[data.curFavorHero.ID.ToString()] = 1;
                            Globals.Instance.m_userData.SetCommonPair(COMMON_PAIR_KEY.FAVOR_ICON_NEW, JsonWriter.Serialize(lockd));
                        }
                    }

                }
            });
        }

        catch (Exception e)
        {
            // Failures are only logged, and writes already sent for earlier heroes stay in place.
            Debug.Log(e.Message);
        }
    }

    public int m_nVipLv { get { return Globals.Instance.m_vipMgr.Level; } }
    public IReadOnlyReactiveProperty<Currency> ReactCurrency
    {
        get
        {
            // Built once and then cached. CombineLatest emits a new Currency whenever RMB or gold
            // changes, and the read-only property keeps the latest pair.
            return _ReactCurrency ?? (_ReactCurrency = _reactRmb.CombineLatest(_reactGold, (rmb, gold) =>
            {
                return new Currency()
                {
                    RMB = rmb,
                    GOLD = gold,
                };
            }).ToReadOnlyReactiveProperty());
        }
    }
    public int m_nGold { get { return _reactGold.Value; } set { _reactGold.Value = value; } }
    public int m_nRmb { get { return _reactRmb.Value; } set { _reactRmb.Value = value; } }

    public bool IsOpenNewCardReplace
    {
        get
        {
            bool value = true;
            string specialValue = GetCommonPair(UserData.COMMON_PAIR_KEY.CLOSE_CARD_REPLACE);
            if (!string.IsNullOrEmpty(specialValue) )
            {
                // A missing pair or "0" means open; any other value means closed, including the
                // "1" written by the level setter.
                value = specialValue.CompareTo("0") == 0 ? true : false;
            }
            
            return value;
        }
    }

    /// <summary>
    /// Reads and writes the static TimeMgr.ServerSyncTime, so Clear resets it for every user of
    /// TimeMgr.
    /// </summary>
    public int m_nServerTime
    {
        get { return TimeMgr.ServerSyncTime; }
        set { TimeMgr.ServerSyncTime = value; }
    }

    /// <summary>
    /// 返回用户状态
    /// </summary>
    public GameDefine.UserStatus status
    {
        get { return m_userStatus; }
    }

    public void Clear()
    {
        m_nUserID = 0;
        m_strUserName = string.Empty;
        // Assigning through the property runs the card-replace check against the current pair
        // table before that table is replaced below.
        m_nLv = 0;
        m_nExp = 0;
        m_nLastLv = 0;
        m_nLastExp = 0;
        m_nGold = 0;
        m_nRmb = 0;
        m_nTicket = 0;
        m_starInited = false;
        m_star = 0;
        m_stair = 0;
        m_nServerTime = 0;
        m_strBatSerIp = string.Empty;
        m_strBatSerPort = string.Empty;
        m_strRoomType = string.Empty;
        m_strRoomKey = string.Empty;
        m_bIsLoginEnd = false;
        m_bIsBatReConnect = false;
        m_userStatus = GameDefine.UserStatus.OFFLINE;
        // A new empty table, so earlier pairs are dropped without any server call.
        m_dicCommonPairData = new Dictionary<COMMON_PAIR_KEY, COMMON_PAIR_DATA>();
    }

    /// <summary>
    /// Sends the change to the server before updating the local status; pass false to change only
    /// the local value.
    /// </summary>
    public void SetUserStatus(GameDefine.UserStatus status, bool bIsSendServer = true)
    {
        if (bIsSendServer)
            Singleton<NetSender>.Instance.C2S_FRIEND_INFO_ChangeStatus((int)(status));

        m_userStatus = status;
    }

    /// <summary>
    /// Creates the entry on first use, with the enum member name as its key string (for example
    /// "FAVOR_ICON_NEW"). With updateNow set, the key and value go to the server at once.
    /// </summary>
    public void SetCommonPair(COMMON_PAIR_KEY key, string strValue, bool updateNow = true)
    {
        if (Globals.Instance.m_userData.m_dicCommonPairData == null)
        {
            Globals.Instance.m_userData.m_dicCommonPairData = new Dictionary<COMMON_PAIR_KEY, COMMON_PAIR_DATA>();
        }

        COMMON_PAIR_DATA data = null;
        Globals.Instance.m_userData.m_dicCommonPairData.TryGetValue(key, out data);

        if (data == null)
        {
            data = new COMMON_PAIR_DATA();
            data.m_strKey = key.ToString();
            Globals.Instance.m_userData.m_dicCommonPairData[key] = data;
        }

        data.m_strValue = strValue;

        if (updateNow)
            Singleton<NetSender>.Instance.C2S_SET_COMMON_PAIR(data.m_strKey, data.m_strValue);
    }

    /// <summary>
    /// Returns null if the table or the key is missing.
    /// </summary>
    public string GetCommonPair(COMMON_PAIR_KEY key)
    {
        if (Globals.Instance.m_userData.m_dicCommonPairData == null)
        {
            return null;
        }
        COMMON_PAIR_DATA data = null;
        Globals.Instance.m_userData.m_dicCommonPairData.TryGetValue(key, out data);

        if (data == null)
            return null;

        return data.m_strValue;

    }

    /// <summary>
    /// 公共扩展字段
    /// 整个扩展字段的大小有限制 即所有扩展字段的长度之和 限定在16384
    /// </summary>
    public enum COMMON_PAIR_KEY
    {
        /// <summary>
        /// SetCommonPair stores and sends the member name, not the number, so renaming a member
        /// changes the server key.
        /// </summary>
        NONE = -1,
        PAIR_TEACH_COMPLETE = 0,        // 试练完成信息   
        LAST_GUILD_TRADE_STARTTIME=1,    //上次公会贸易开启
        FAVOR_STORY_PROGRESS=2,             //服务器记录亲密度故事的试练进度
        HOME_HERO_CONFIG=3,              //主界面英雄配置
        CONTINUOUS_LOSE_COUNT=4,        //连续输的次数统计
        PLAYER_NEW_HAND_STATE=5,        //由于合卡的使用，连续输5次吧玩家标记为新手玩家，只是单纯的吃豆引导进度的记录
        CLOSE_CARD_REPLACE=6,              //是否开启合卡功能
        NEW_CARD_REPLACE_ID=7,              //最新开启的可转化卡片ID
        FAVOR_ICON_NEW=8,                   //亲密度界面解锁了新故事档头像
        STAGE_ARRIVED=9,                    //地图里的首章第一张地图到达
        LAST_SHARE_PVP_VALUE=10,             //分享弹出详细信息的时候记录此刻分享的媒介
        NEW_ACTIVITY_ALERT=11,                //新活动
        CHEST_LIMIT_TIP=12,                     //选择卡牌的个数达到上限后的提示
        CHEST_LIMIT_ID=13,                       //选择卡牌的个数达到上限后的提示
        GUILD_ICON=14,                          //下载工会的图片
        CREATE_PLAYER_TIME=15,                  //玩家创角时间设置成为
        CAMPAIGN_ARRIVED=16,					//首次到达新活动
        SPECIAL_TICKET_TRIED=17,            // Special Ticket
        SPECIAL_STAGE_TRIED=18,             // Special Stage             添加了指引数据保存
        PIC_INFO=19,                            //活动属性信息
        PIC_NO=20,		//防重复提交用
    }

    public class COMMON_PAIR_DATA
    {
        public string m_strKey;
        public string m_strValue;

        public COMMON_PAIR_DATA()
        {
            m_strKey = string.Empty;
            m_strValue = string.Empty;
        }
    }

    public struct Currency
    {
        public int RMB;
        public int GOLD;
    }
}
