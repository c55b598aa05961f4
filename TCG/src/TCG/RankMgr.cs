/*
 * Models the leaderboard screens. RankStair resolves ladder tier data from static config, and
 * RankInfoModule is one leaderboard row. RankInfosModule caches rows of several board types, and
 * RankMgr sends the network requests. Choosing a board through MuteTypeID checks the cache, which
 * expires when the clock hour changes, and asks RankMgr for any missing type; RankMgr keeps one
 * request in flight and queues the rest. Process parses each response using the type of the last
 * request sent, then sorts, renumbers and appends the rows.
 */
using System.Collections.Generic;
using System;
using TCG;
using teltaRix;

namespace TCG
{
    public class RankStair
    {
        private const int LegendStairID = 0;

        public RankStair(int stairId, int stairScore = 0, bool isFirstTrigger = false)
        {
            // A stairId of zero or less falls back to StairInfo.MIN_LEVEL.
            if (stairId <= 0)
            {
                stairId = StairInfo.MIN_LEVEL;
            }
            StairInfo stairInfo;
            // A nonzero score ignores stairId and loads the config row at key 0, the same value as
            // LegendStairID; every property below is copied from whichever row was found.
            if ( stairScore == 0 )
                stairInfo = StaticData.ms_stairlistDic[stairId];
            else
                stairInfo = StaticData.ms_stairlistDic[0];
            
            AddStar = stairInfo.AddStar;
            BattleName = stairInfo.BattleName;
            GuildChangeSoul = stairInfo.GuildChangeSoul;
            ID = stairInfo.ID;
            LostStar = stairInfo.LostStar;
            RankNum = stairInfo.RankNum;
            StairRank = stairInfo.StairRank;
            Star = stairInfo.Star;
            TreasureBox = stairInfo.TreasureBox;
            StairScore = stairScore;
            IsFirstTrigger = isFirstTrigger;
        }

        public int StairScore { get; set; }

        /// <summary>
        /// 获得新的等级增加的星星数
        /// </summary>
        public int AddStar { get; set; }

        /// <summary>
        /// 天梯类型(1:青铜,2:白银,3:黄金,4:铂金,5:钻石,6:传奇)
        /// </summary>
        public string BattleName { get; set; }

        /// <summary>
        /// 换星时,积分的扣除比例
        /// </summary>
        public int GuildChangeSoul { get; set; }

        public int ID { get; set; }

        /// <summary>
        /// 降级时要扣除的星星数
        /// </summary>
        public int LostStar { get; set; }

        /// <summary>
        /// 天梯等级
        /// </summary>
        public int RankNum { get; set; }

        /// <summary>
        /// 用于替代 RankNum 的天梯等级
        /// </summary>
        public string StairRank { get; set; }

        /// <summary>
        /// 天梯星星数
        /// </summary>
        public int Star { get; set; }

        /// <summary>
        /// 宝箱
        /// </summary>
        public string TreasureBox { get; set; }

        public bool IsLegend
        {
            get { return StairScore > 0; }
        }

        public bool IsFirstTrigger { get; private set; }


    }

    public class RankInfoModule:DataContainer,System.IComparable<RankInfoModule>
    {
        public const string FTypeId       = "TypeId";
        public const string FTypeName     = "TypeName";
        public const string FName         = "Name";
        public const string FNum          = "Num";
        public const string FRank       = "Rank";
        public const string FRankStar = "RankStar";
        public const string FPlayerId     = "PlayerId";

        /// <summary>
        /// RankLevel shares the value 3 with RANK_TYPE_PLAYER_STAIR, so a TypeId can be compared
        /// against either enum.
        /// </summary>
        public enum EViewType
        {
            Normal,
            RankLevel = (int)ETypeId.RANK_TYPE_PLAYER_STAIR
        }

        public enum ETypeId
        {
            RANK_TYPE_PLAYER_LV = 1,    //玩家等级
            RANK_TYPE_PLAYER_CARD = 2,  //卡牌数
            RANK_TYPE_PLAYER_STAIR = 3, //天梯
            RANK_TYPE_GUILD_LV = 4,     //军团等级
        }

        public NumDataHandler<int> TypeId;
        public NumDataHandler<int> Rank;
        public StrDataHandler Name;
        
        public NumDataHandler<int> PlayerId;
        public NumDataHandler<int> StairScore;
        public NumDataHandler<int> GuildIconId;


        public int                GuildId = -1;
        public NumDataHandler<int> Num;
        public NumDataHandler<int> RankStar;

        public int playerLv;
        public int stair;
        public int star;
        public int cardNum;

        /// <summary>
        /// The board order CompareTo uses is guild level, cards, player level, then ladder. A type
        /// missing from this array gets index -1 from Array.IndexOf and sorts before all of them.
        /// </summary>
        private ETypeId[] typeOrder = {
                                            ETypeId.RANK_TYPE_GUILD_LV, 
                                            ETypeId.RANK_TYPE_PLAYER_CARD, 
                                            ETypeId.RANK_TYPE_PLAYER_LV, 
                                            ETypeId.RANK_TYPE_PLAYER_STAIR
                                       };

        public bool isRankLevelView
        {
            get {
                return TypeId.Value == (int)ETypeId.RANK_TYPE_PLAYER_STAIR;
            }
        }

        public bool IsSelf
        {
            get {
                return Globals.Instance.m_userData.m_nUserID == PlayerId.Value;
            }
        }

        public bool IsGuildee
        {
            get {
                var guildModle = DataRepository.GlobalRepo.FetchDataModule<PlayerGuildModule>();
                // Returns false when there is no guild module or the guild id is 0. Otherwise it
                // matches the row's GuildId, which only guild-level rows set; all other rows keep
                // -1.
                if (guildModle != null && guildModle.guildId.Value!=0)
                {
                    return guildModle.guildId.Value == GuildId;
                }
                return false;
            }
        }

        public PlayerInfo PlayerInfo;
        public void Watch(Action<int> callback)
        {
            // Guild-level rows request the guild's info by GuildId. Other rows request the
            // player's detail, and ProcessPlayerDetail attaches the response to those rows.
            if (TypeId.Value == (int)ETypeId.RANK_TYPE_GUILD_LV)
            {
                Singleton<NetSender>.Instance.C2S_GUILD_WATCH(GuildId, callback);
            }
            else
            {
                Globals.Instance.m_RankMgr.NetRequirePlayerDetail(PlayerId.Value, callback);
            }
        }

        /// <summary>
        /// idx is the entry's position in the server list and gives a provisional Rank of idx + 1,
        /// which Process replaces after sorting. Parse returns false only for a ladder row with
        /// stair 0, and Process drops such rows.
        /// </summary>
        public bool Parse(ETypeId typeId, int idx, IProto proto)
        {
            bool ret = true;
            TypeId.Value = (int)typeId;
            var rank      = proto as Rank;
            Name.Value    = rank.name;
            PlayerId.Value = rank.uid;
            Rank.Value    = idx + 1;
            playerLv = rank.lv;
            stair = rank.stair;
            star = rank.star;
            cardNum = rank.cardNum;
            StairScore.Value = rank.stairScore;
            GuildIconId.Value = rank.guildImage;

            switch (typeId)
            {
                case ETypeId.RANK_TYPE_PLAYER_LV:       Num.Value = rank.lv;           break;
                case ETypeId.RANK_TYPE_PLAYER_CARD:     Num.Value = rank.cardNum;      break;
                // Ladder rows keep the stair in Num and the stars in RankStar for the tie-breaks
                // in CompareTo.
                case ETypeId.RANK_TYPE_PLAYER_STAIR:
                    if(rank.stair == 0)
                    {
                        ret = false;
                    }
                    Num.Value = rank.stair;
                    RankStar.Value = rank.star;
                    break;
                case ETypeId.RANK_TYPE_GUILD_LV:        Num.Value = rank.totalLv;
                                                        GuildId = rank.guildId;
                                                        break;
            }

            return ret;
        }

        public int CompareTo(RankInfoModule other)
        {
            int selfOrder = Array.IndexOf(typeOrder, (ETypeId)TypeId.Value);
            int thatOrder = Array.IndexOf(typeOrder, (ETypeId)other.TypeId.Value);
            if (selfOrder != thatOrder)
            {
                return selfOrder < thatOrder ? -1:1;
            }

            // A negative result sorts this row first. On the ladder, a higher StairScore wins
            // first. A lower stair number wins next: stair 3 beats stair 5. After that, more stars
            // win, and then the higher PlayerId. Other boards sort by Num in descending order
            // only, so equal Num returns 0.
            if (TypeId.Value == (int)ETypeId.RANK_TYPE_PLAYER_STAIR)
            {
                if (StairScore.Value != other.StairScore.Value)
                {
                    return StairScore.Value > other.StairScore.Value ? -1 : 1;
                }
                if (Num.Value != other.Num.Value)
                {
                    return Num.Value < other.Num.Value ? -1 : 1;
                }
                if (RankStar.Value != other.RankStar.Value)
                {
                    return RankStar.Value > other.RankStar.Value ? -1 : 1;
                }
                if (PlayerId.Value != other.PlayerId.Value)
                {
                    return PlayerId.Value > other.PlayerId.Value ? -1 : 1;
                }
            }
            else
            {
                if (Num.Value != other.Num.Value)
                {
                    return Num.Value > other.Num.Value ? -1 : 1;
                }
            }
            return 0;
        }
    }


    public class RankInfosModule : DataContainer
    {
        public NumDataHandler<int> TypeID;
        public DictDataHandler<int, string> RankTypesIdName;
        public ListDataHandler<RankInfoModule> RankInfosHandler;

        public List<int> OwnTypes = new List<int>();

        private DateTime lastUpdateTime = new DateTime();

        /// <summary>
        /// Setting this switches the displayed board and, through CheckDataValid, may send a server
        /// request for that type.
        /// </summary>
        public int MuteTypeID
        {
            get
            {
                return TypeID.Value;
            }
            set
            {
                // 每次muteTypeID都相当于选择了不同玩家数据情况
                TypeID.Value = value;
                CheckDataValid(value);
            }
        }

        /// <summary>
        /// Clears every cached board when the day or the clock hour differs from the last Sync. A
        /// Sync at 10:59 and a check at 11:00 clears the cache, while 10:00 and 10:59 keep it.
        /// lastUpdateTime starts as the default DateTime, so the first check clears. The method
        /// returns whether the type was already cached and sends a request when it was not.
        /// </summary>
        public bool CheckDataValid(int type)
        {
            DateTime now = TimeMgr.CurrentDateTime;
            if (lastUpdateTime.Date != now.Date||lastUpdateTime.Hour!=now.Hour)
            {
                OwnTypes.Clear();
                RankInfosHandler.Value.Clear();
            }
            bool isDataInCached = OwnTypes.Contains(type);
            if(!isDataInCached)
            {
                Globals.Instance.m_RankMgr.NetRequireRankInfo(type);
            }
            return isDataInCached;
        }

        public void Sync()
        {
            lastUpdateTime = TimeMgr.CurrentDateTime;
        }
    }

    public class RankMgr
    {

        public readonly RankInfosModule RankInfos;

        private readonly Dictionary<int, string> TypesIdName;


        public RankMgr()
        {
            RankInfos = new RankInfosModule();
            TypesIdName = new Dictionary<int, string>
            {
                {(int)RankInfoModule.ETypeId.RANK_TYPE_PLAYER_STAIR,MessageManager.Instance.GetMessageInfo(639)},
                {(int)RankInfoModule.ETypeId.RANK_TYPE_PLAYER_LV,MessageManager.Instance.GetMessageInfo(638)},
                {(int)RankInfoModule.ETypeId.RANK_TYPE_PLAYER_CARD,MessageManager.Instance.GetMessageInfo(640)},
                {(int)RankInfoModule.ETypeId.RANK_TYPE_GUILD_LV,MessageManager.Instance.GetMessageInfo(808)},
            };
            pendingRankInfoRequest = new Queue<int>();
            RankInfos.RankTypesIdName.Value = TypesIdName;
            RankInfos.RankInfosHandler.Value = new List<RankInfoModule>();           
        }

        // rank view用到的请求.
        private int lastRankInfoType;
        private Queue<int> pendingRankInfoRequest;
        private bool isPending = false;
        /// <summary>
        /// lastRankInfoType records the type that was sent, and Process parses the response with
        /// it. Any type requested while another request is pending waits in the queue.
        /// </summary>
        public void NetRequireRankInfo(int type)
        {
            if (isPending)
            {
                pendingRankInfoRequest.Enqueue(type);
            }
            else
            {
                isPending = true;
                lastRankInfoType = type;
                // On success, the next queued type goes back through MuteTypeID, and
                // CheckDataValid calls this method again if that type is still uncached, so the
                // queue drains one type per response. On an error code the flag is cleared but no
                // queued type is sent from here.
                Singleton<NetSender>.Instance.C2S_RANK_INFO_GET(type, (int error)=>{ 
                    isPending = false;
                    if( error == 0)
                    {
                        if( pendingRankInfoRequest.Count > 0)
                        {
                            RankInfos.MuteTypeID = pendingRankInfoRequest.Dequeue();
                        }
                    }
                });
            }
        }

        // 玩家详情
        private int lastPlayerDetailUid;
        public void NetRequirePlayerDetail(int uid, Action<int> callback)
        {
            // Stored so ProcessPlayerDetail can find this player's rows; a guild watch started
            // from Watch does not set it.
            lastPlayerDetailUid = uid;
            Singleton<NetSender>.Instance.C2S_WATCH_FRIEND(uid, callback);
        }
        
        public void Process(IProto proto)
        {
            var msg = proto as S2C_RankInfo;
            List<RankInfoModule> info = new List<RankInfoModule>();
            for (int i = 0, num = msg.rankList.Count; i < num; i++)
            {
                var res = msg.rankList[i];
                var rankInfo = new RankInfoModule();
                bool valid = rankInfo.Parse((RankInfoModule.ETypeId)lastRankInfoType,i, res);
                if(valid)
                    info.Add(rankInfo);
            }

            // Rank is renumbered 1..n in sorted order, which closes the gaps left by dropped
            // ladder rows. For example, server positions 1, 2 and 3 with the second one dropped
            // become ranks 1 and 2.
            info.Sort();
            for(int i=0;i<info.Count;i++)
            {
                info[i].Rank.Value = i + 1;
            }

            // Rows are appended to the list shared by all cached types. TypeID is set last and
            // directly rather than through MuteTypeID, so no further cache check or request
            // follows.
            RankInfos.RankInfosHandler.AddRange(info);
			RankInfos.OwnTypes.Add(lastRankInfoType);
            RankInfos.Sync();
            RankInfos.TypeID.Value = lastRankInfoType;
        }

        public void ProcessPlayerDetail(IProto proto)
        {
            // Zero means no detail request is outstanding; the value is reset to zero at the end,
            // so a repeated response is ignored.
            if (lastPlayerDetailUid == 0)
                return;

            var msg = proto as S2C_WatchInfo;
            // The same player can appear on several cached boards, and every matching row gets the
            // same PlayerInfo. The name and uid come from the first match, so the uid must be
            // present in the cached list.
            var rankInfos = RankInfos.RankInfosHandler.Value.FindAll((rankInfo)=>{return rankInfo.PlayerId.Value == lastPlayerDetailUid ;});
            var playerDetail = new PlayerInfo.PlayerDetail();
            playerDetail.bestWin       = msg.bestWin       ;
            playerDetail.heroIdList    = msg.heroIdList    ;
            playerDetail.stair         = msg.stair         ;
            playerDetail.stairScore = msg.stairScore;
            playerDetail.star          = msg.star          ;
            playerDetail.strGuildName  = msg.guildName     ;
            playerDetail.isDetailInited = true;
            var playerInfo = new PlayerInfo();
            playerInfo.Detail     = playerDetail;
            playerInfo.canVote    = false;
            playerInfo.displayName= rankInfos[0].Name.Value;
            playerInfo.friendShip = 0;
            playerInfo.lastTime   = 0;
            playerInfo.lv         = msg.lv;
            playerInfo.status     = 0;
            playerInfo.uid        = rankInfos[0].PlayerId.Value;
            playerInfo.layoutState = PlayerDetailLayoutState.Player;
            foreach (var rankInfoModel in rankInfos)
            {
                rankInfoModel.PlayerInfo = playerInfo;
            }
            lastPlayerDetailUid = 0;
        }
    }
}
