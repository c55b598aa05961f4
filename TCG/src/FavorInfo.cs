/*
 * Each nested class turns one tcgData config row into runtime fields through its Parse method.
 * Some text fields keep a localization key and resolve it through MultiLanguageMgr on every read,
 * so they follow the current language. FavorHero.Parse also looks up the FavorBattle row with the
 * same hero ID and level in StaticData. That battle table therefore has to be loaded before hero
 * rows are parsed. DupKeyIndex is a generic two-level lookup used alongside these types.
 */
using System.Collections.Generic;

/// <summary>
/// 好感度活动数据
/// Favor
/// </summary>
public class FavorInfo
{
    public class FavorAction
    {
        public int Alignment
        {
            get;
            set;
        }

        public int Cost
        {
            get;
            set;
        }

        public int CostVitality
        {
            get;
            set;
        }

        public int Favor
        {
            get;
            set;
        }

        public int FavorLevelRequire
        {
            get;
            set;
        }

        public int ID
        {
            get;
            set;
        }
        /// <summary>
        /// Holds the localization key, not display text; Name turns it into text on each get.
        /// </summary>
        private string _Name;
        public string Name
        {
            get
            {
                return MultiLanguageMgr.Instance.GetStr(_Name);
            }
        }

        public int nIcon { get; private set; }

        public int RewardId
        {
            get;
            set;
        }

        public int RewardNum
        {
            get;
            set;
        }

        public bool HasReward
        {
            get { return RewardId != 0; }
        }

        /// <summary>
        /// Builds a new one-entry dictionary on every read, keyed by RewardId; when HasReward is
        /// false the single key is 0.
        /// </summary>
        public Dictionary<int, int> AllRewards
        {
            get
            {
                Dictionary<int, int> dic = new Dictionary<int, int>();
                dic.Add(RewardId, RewardNum);
                return dic;
            }
        }
        /// <summary>
        /// Each value is copied under the same name, except config FavorLevel, which becomes
        /// FavorLevelRequire.
        /// </summary>
        public void Parse(tcgData.FavorActionConfig info)
        {
            this.Alignment = info.Alignment;
            this.Cost = info.Cost;
            this.CostVitality = info.CostVitality;
            this.Favor = info.Favor;
            this.FavorLevelRequire = info.FavorLevel;
            this.ID = info.ID;
            this.RewardId = info.RewardId;
            this.RewardNum = info.RewardNum;
            this._Name = info.Name;
            this.nIcon = info.Icon;
        }
    }

    public class FavorHero
    {
        public struct Reward
        {
            public int RewardID;
            public int RewardNum;

            /// <summary>
            /// The RewardItemData is built from RewardID alone; RewardNum is not passed to it.
            /// </summary>
            public static implicit operator RewardItemData(Reward reward)
            {
                RewardItemData rewardData = new RewardItemData(reward.RewardID);

                return rewardData;
            }
        }

        /// <summary>
        /// Set by Parse from the FavorTalk text column; it stays 0 when that text is not a number.
        /// </summary>
        public int FavorTalkId;

        public int ID
        {
            get;
            set;
        }

        public virtual int Exp
        {
            get;
            set;
        }

        public virtual int Lv
        {
            get;
            set;
        }

        public int RewardId1
        {
            get;
            private set;
        }

        public int RewardId2
        {
            get;
            private set;
        }

        public int RewardId3
        {
            get;
            private set;
        }

        public int RewardNum1
        {
            get;
            private set;
        }

        public int RewardNum2
        {
            get;
            private set;
        }

        public int RewardNum3
        {
            get;
            private set;
        }

        public int StoryId
        {
            get;
            private set;
        }

        public int UnlockEvent
        {
            get;
            private set;
        }

        // for Story
        public string DateTitle
        {
            get;
            set;
        }

        public string BindTitle
        {
            get;
            set;
        }

        public int TrainStage { get; set; }

        // for Pick a fight
        public int BattleIndex
        {
            get;
            set;
        }
        public int EmotionId
        {
            get;
            set;
        }

        /// <summary>
        /// Always returns three entries in slot order, including slots whose ID is 0, as a fresh
        /// list on each read.
        /// </summary>
        public List<Reward> AllReward
        {
            get
            {
                List<Reward> list = new List<Reward>();
                list.Add(new Reward() { RewardID = this.RewardId1, RewardNum = this.RewardNum1 });
                list.Add(new Reward() { RewardID = this.RewardId2, RewardNum = this.RewardNum2 });
                list.Add(new Reward() { RewardID = this.RewardId3, RewardNum = this.RewardNum3 });

                return list;
            }
        }

        /// <summary>
        /// Indexer assignment means repeated IDs do not throw and the later slot wins: if RewardId1
        /// and RewardId3 are both 0, key 0 maps to RewardNum3 and the dictionary has at most two
        /// entries.
        /// </summary>
        public Dictionary<int, int> AllRewardDic
        {
            get
            {
                Dictionary<int, int> dic = new Dictionary<int, int>();
                dic[this.RewardId1] = this.RewardNum1;
                dic[this.RewardId2] = this.RewardNum2;
                dic[this.RewardId3] = this.RewardNum3;

                return dic;
            }
        }

        /// <summary>
        /// Only exp, level, the reward slots, StoryId and UnlockEvent are cleared; ID, FavorTalkId,
        /// titles, TrainStage, BattleIndex and EmotionId keep their values.
        /// </summary>
        public void Zero()
        {
            this.Exp = 0;
            this.Lv = 0;

            this.RewardId1 = 0;
            this.RewardId2 = 0;
            this.RewardId3 = 0;

            this.RewardNum1 = 0;
            this.RewardNum2 = 0;
            this.RewardNum3 = 0;

            this.StoryId = 0;
            this.UnlockEvent = 0;
        }

        public void Parse(tcgData.FavorHeroConfig info)
        {
            this.Exp = info.Exp;
            this.ID = info.ID;
            this.Lv = info.Lv;

            this.RewardId1 = info.RewardId1;
            this.RewardId2 = info.RewardId2;
            this.RewardId3 = info.RewardId3;
            this.RewardNum1 = info.RewardNum1;
            this.RewardNum2 = info.RewardNum2;
            this.RewardNum3 = info.RewardNum3;

            int tmp = 0;
            // On failure TryParse writes 0 to tmp, so null, empty or non-numeric text yields
            // FavorTalkId 0.
            int.TryParse(info.FavorTalk, out tmp);

            this.FavorTalkId = tmp;
            this.EmotionId = info.EmotionId;

            this.TrainStage = info.TrainStage;


            // The predicate reads ID and Lv, so it must run after they are assigned above; Find
            // returns the first matching row.
            List<FavorBattle> listBattle = StaticData.GetDataList<FavorBattle>(StaticData.DataType.DT_FavorBattleConfig);
            FavorBattle battle = listBattle.Find(delegate (FavorBattle item) { return item.ID == ID && item.Lv == Lv; });
            if (battle != null)
            {
                this.BattleIndex = battle.Num;
                this.StoryId = battle.StoryId;
                this.UnlockEvent = battle.StageId;

                this.DateTitle = battle.DateTitle;
                this.BindTitle = battle.BindTitle;
            }
            else
            {
                // int.MaxValue marks a level with no battle row; DateTitle and BindTitle are not
                // touched here and keep any earlier values.
                this.BattleIndex = int.MaxValue;
                this.StoryId = 0;
                this.UnlockEvent = 0;
            }
        }
    }

    /// <summary>
    /// Maps an outer key to an inner dictionary of second key to value; isIndexed turns true on the
    /// first Add and is never reset.
    /// </summary>
    public class DupKeyIndex<K, T>
    {
        private Dictionary<K, Dictionary<K, T>> Indexed = new Dictionary<K, Dictionary<K, T>>();
        public bool isIndexed { get; private set; }

        /// <summary>
        /// The inner dictionary is created the first time k1 is seen; adding the same (k1, k2) pair
        /// again overwrites the earlier value.
        /// </summary>
        public void Add(K k1, K k2, T v1)
        {
            if (!Indexed.ContainsKey(k1))
            {
                Indexed[k1] = new Dictionary<K, T>();
            }
            Indexed[k1][k2] = v1;
            isIndexed = true;
        }

        /// <summary>
        /// Returns null for an unknown key instead of throwing; the returned inner dictionary is
        /// the stored one, so changing it changes the index.
        /// </summary>
        public Dictionary<K, T> this[K index]
        {
            get
            {
                if (Indexed.ContainsKey(index))
                {
                    return Indexed[index];
                }
                return null;
            }
        }
        public bool HasKey(K k1)
        {
            return Indexed.ContainsKey(k1);
        }
    }

    public class FavorStory
    {
        public int FavorLevel
        {
            get;
            set;
        }
        public int HeroId
        {
            get;
            set;
        }
        public int ID
        {
            get;
            set;
        }
        // on select ui
        public int StoryId
        {
            get;
            set;
        }
        // on trigger chat
        public int NormalStoryId
        {
            get;
            set;
        }

        public float Weight
        {
            get;
            set;
        }

        public string DateTitle
        {
            get;
            set;
        }

        public string BindTitle
        {
            get;
            set;
        }
        public string NormalTitle
        {
            get;
            set;
        }
        /// <summary>
        /// Weight is always reset to 0 here. NormalStoryId is assigned only when its text parses,
        /// otherwise it keeps its previous value, which is 0 on a new instance.
        /// </summary>
        public void Parse(tcgData.FavorStoryConfig info)
        {
            this.FavorLevel = info.FavorLevel;
            this.HeroId = info.HeroId;
            this.ID = info.ID;
            this.StoryId = info.StoryId;
            this.DateTitle = info.DateTitle;
            this.BindTitle = info.BindTitle;
            this.NormalTitle = info.NormalTitle;

            int normalStoryId = 0;
            if (int.TryParse(info.NormalStoryId, out normalStoryId))
            {
                this.NormalStoryId = normalStoryId;
            }

            this.Weight = 0f;
        }
    }

    public class FavorTalk
    {
        public string TalkGroup
        {
            get;
            private set;
        }
        /// <summary>
        /// Localization key; TalkTXT resolves it on every read.
        /// </summary>
        private string _TalkTXT;
        public string TalkTXT
        {
            get { return MultiLanguageMgr.Instance.GetStr(_TalkTXT); }
        }

        public string Sound
        {
            get;
            private set;
        }

        public string FaceIcon
        {
            get;
            private set;
        }

        public int Usage
        {
            get;
            private set;
        }

        public int Part
        {
            get;
            private set;
        }

        public void Parse(tcgData.FavorTalkConfig info)
        {
            this.TalkGroup = info.TalkGroup;
            this._TalkTXT = info.TalkTXT;
            this.Sound = info.Sound;
            this.FaceIcon = info.FaceIcon;
            this.Usage = info.Usage;
            this.Part = info.Part;

        }
    }

    // Pick a fight
    public class FavorBattle
    {
        public int ID;
        public int StoryId;
        public int StageId;
        public int Lv;
        public int Num;
        /// <summary>
        /// DateTitle is localized on read, while BindTitle is returned exactly as stored.
        /// </summary>
        private string _DateTitle;
        public string DateTitle
        {
            get { return MultiLanguageMgr.Instance.GetStr(_DateTitle); }
        }
        public string BindTitle;

        public void Parse(tcgData.FavorBattleConfig info)
        {
            this.ID = info.ID;
            this.StoryId = info.StoryId;
            this.StageId = info.StageId;
            this.Lv = info.Lv;
            this.Num = info.Num;
            this._DateTitle = info.DateTitle;
            this.BindTitle = info.BindTitle;
        }
    }
}
