using System;
using System.Collections.Generic;
using UnityEngine;
using teltaRix;
using tcgData;

public class SevenDepositInfo
{
    public SevenDepositInfo()
    {
    }

    #region 属性
    public int ID { get; set; }
    public int Day { get; set; }
    public int Num { get; set; }
    public int Reward1 { get; set; }
    public int RewardNum1 { get; set; }
    public int Reward2 { get; set; }
    public int RewardNum2 { get; set; }
    public int Reward3 { get; set; }
    public int RewardNum3 { get; set; }
    public int Reward4 { get; set; }
    public int RewardNum4 { get; set; }
    public int Reward5 { get; set; }
    public int RewardNum5 { get; set; }
    #endregion

    public void Parse(SevenDepositConfig data)
    {
        ID = data.ID;
        Day = data.Day;
        Num = data.Num;
        Reward1 = data.Reward1;
        RewardNum1 = data.RewardNum1;
        Reward2 = data.Reward2;
        RewardNum2 = data.RewardNum2;
        Reward3 = data.Reward3;
        RewardNum3 = data.RewardNum3;
        Reward4 = data.Reward4;
        RewardNum4 = data.RewardNum4;
        Reward5 = data.Reward5;
        RewardNum5 = data.RewardNum5;
    }

    /// <summary>
    /// Built fresh on each read. Reward IDs are the keys, so a later slot with the same reward ID
    /// replaces an earlier one. For example, Reward1 = Reward3 = 7 keeps only RewardNum3. Unused
    /// slots that share an ID such as 0 collapse into one entry.
    /// </summary>
    public Dictionary<int, int> AllRewards
    {
        get
        {
            Dictionary<int, int> result = new Dictionary<int, int>();
            result[Reward1] = RewardNum1;
            result[Reward2] = RewardNum2;
            result[Reward3] = RewardNum3;
            result[Reward4] = RewardNum4;
            result[Reward5] = RewardNum5;
            return result;
        }
    }
}

/// <summary>
/// 屏蔽词信息
/// </summary>
public class ShieldWordInfo
{

    public int nID;
    public string strShieldWord;

    /// <summary>
    /// 提示语ID
    /// </summary>
    public int nErrorId;

    public ShieldWordInfo()
    {
    }

    public void Parse(ShieldWordConfig sData)
    {
        nID = sData.ID;
        strShieldWord = sData.KeyWord;
        nErrorId = sData.ErrorID;
    }
}


#if REPEATED_SHOP_INFO // repeats of TCG.ShopCardInfo, TCG.ShopHeroInfo and TCG.ShopItemInfo, which are built instead
/// <summary>
/// 卡背配置信息
/// </summary>
public class ShopCardBagInfo : IShopCardInfo
{

    public int nID;
    public int Rmb;
    public int Gold;
    public int Type;
    int _DepositID;
    int _nShowType;
    public string Name;
    public string CardList;
    public string Spirtename;
    public string Spinename;

    public ShopCardBagInfo()
    {
    }

    #region interface
    string IShopCardInfo.CardList
    {
        get { return CardList; }
        set { CardList = value; }
    }

    int IShopCardInfo.BagType
    {
        get { return Type; }
        set { Type = value; }
    }
    #endregion

    public int BagType
    {
        get
        {
            return Type;
        }
    }
    /// <summary>
    /// Rebuilt on every read. Brackets are trimmed, the string is split on commas, and pieces that
    /// are not integers are skipped. For example, "[3,5,x]" gives {3, 5} and an empty string gives
    /// an empty array. CardList must not be null.
    /// </summary>
    public int[] CardLst
    {
        get
        {
            List<int> lst = new List<int>();
            string[] tmp = CardList.Trim(new char[] { '[', ']' }).Split(new char[] { ',' });
            foreach (string i in tmp)
            {
                int num;
                if (int.TryParse(i, out num))
                {
                    lst.Add(num);
                }
            }
            return lst.ToArray();
        }
    }
    public void Parse(ShopCardConfig sData)
    {
        this.nID = sData.ID;
        this.Rmb = sData.Rmb;
        this.Gold = sData.Gold;
        this.Type = sData.BagType;
        this._DepositID = sData.DepositID;
        this._nShowType = sData.ShowType;
        // ## 处理 Capital 的数据
        string sCardList = sData.CardList;
        // Brackets are removed here so the stored CardList holds only comma-separated IDs. CardLst
        // still trims brackets in case CardList is set through the interface.
        sCardList = sCardList.Replace("[", string.Empty);
        sCardList = sCardList.Replace("]", string.Empty);
        this.CardList = sCardList;

        this.Name = sData.Name;
        this.Spirtename = sData.BagSprite;
        this.Spinename = sData.BagSpine;
        this.group = sData.Group;
        this.item1 = sData.Item1;
        this.item2 = sData.Item2;
        this.item3 = sData.Item3;
        this.item4 = sData.Item4;
        this.itemNum1 = sData.ItemNum1;
        this.itemNum2 = sData.ItemNum2;
        this.itemNum3 = sData.ItemNum3;
        this.itemNum4 = sData.ItemNum4;
        // ## End of 处理 Capital 的数据

    }

    /// <summary>
    /// A bag counts as free only while m_havenewcardbag is empty and the bag type is 1.
    /// </summary>
    public bool Free
    {
        get
        {
            return Globals.Instance.m_havenewcardbag.Count == 0 && BagType == 1;
        }
    }

    public string StrRmb
    {
        get
        {
            // Equality counts as affordable. Otherwise the red colour prefix is added in front of
            // the number.
            if (Globals.Instance.m_userData.m_nRmb >= Rmb)
            {
                return Rmb.ToString();
            }
            return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Rmb.ToString();
        }
    }

    public string StrGold
    {
        get
        {
            // A free bag shows message 884 in place of the gold price, whatever the player's gold.
            if (Free == true)
            {
                return MessageManager.Instance.GetMessageInfo(884);
            }
            if (Globals.Instance.m_userData.m_nGold >= Gold)
            {
                return Gold.ToString();
            }
            return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Gold.ToString();

        }
    }

    public bool SupportRmbBuy
    {
        get
        {
            // A price of 0 means this currency is not offered for the entry. A negative price
            // still counts as supported.
            return Rmb != 0;
        }
    }
    public bool SupportGoldBuy
    {
        get
        {
            return Gold != 0;
        }
    }
    public bool SupportAll
    {
        get
        {
            return this.SupportGoldBuy && this.SupportRmbBuy;
        }
    }

    int group;
    int item1;
    int item2;
    int item3;
    int item4;
    int itemNum1;
    int itemNum2;
    int itemNum3;
    int itemNum4;
    public int TabIndex
    {
        get
        {
            return this.group;
        }
    }

    #region
    public int ID
    {
        get
        {
            return nID;
        }
        set
        {
            nID = value;
        }
    }
    public int Deposit
    {
        get
        {
            return _DepositID;
        }
    }
    public int ShowType
    {
        get
        {
            return _nShowType;
        }
    }
    /// <summary>
    /// Card bags always report a recommend value of 0.
    /// </summary>
    public int Recommend
    {
        get
        {
            return 0;
        }
    }
    public string BagSprite
    {
        get
        {
            return this.Spirtename;
        }
        set
        {
            this.Spirtename = value;
        }
    }
    public string BagSpine
    {
        get
        {
            return this.Spinename;
        }
        set
        {
            this.Spinename = value;
        }
    }
    #endregion

    public int Group
    {
        get { return group; }
        set { group = value; }
    }
    /// <summary>
    /// Always null for this type.
    /// </summary>
    public TCG.ShopCardInfo.ShopCardInfoModule Module
    {
        get { return null; }
    }

    public int Item1
    {
        get
        {
            return this.item1;
        }
    }

    public int Item2
    {
        get
        {
            return this.item2;
        }
    }

    public int Item3
    {
        get
        {
            return this.item3;
        }
    }

    public int Item4
    {
        get
        {
            return this.item4;
        }
    }

    public int ItemNum1
    {
        get
        {
            return this.itemNum1;
        }
    }

    public int ItemNum2
    {
        get
        {
            return this.itemNum2;
        }
    }

    public int ItemNum3
    {
        get
        {
            return this.itemNum3;
        }
    }

    public int ItemNum4
    {
        get
        {
            return this.itemNum4;
        }
    }

    /// <summary>
    /// Returns this only when T is exactly the runtime type. A base type or interface gives null.
    /// </summary>
    public TCG.ITabIndex Assign<T>()
        where T : TCG.ITabIndex
    {
        if (typeof(T) == this.GetType())
        {
            return this;
        }
        return null;
    }

    string TCG.ITabIndex.Name
    {
        get
        {
            return this.Name;
        }
    }

    int TCG.ISupporedBuyType.Rmb
    {
        get
        {
            return this.Rmb;
        }
    }

    int TCG.ISupporedBuyType.Gold
    {
        get
        {
            return this.Gold;
        }
    }
}

public class ShopHeroInfo : IShopHeroInfo
{
    public int nID;
    public int Rmb;
    public int Gold;
    public string Icon;
    public int Recommend;
    public string Name;
    public string Atlas;

    public ShopHeroInfo()
    {
        // Heroes start buyable until something sets the flag otherwise.
        heroBuyable = true;
    }

    int TCG.ISupporedBuyType.Rmb
    {
        get
        {
            return this.Rmb;
        }
    }

    int TCG.ISupporedBuyType.Gold
    {
        get
        {
            return this.Gold;
        }
    }

    #region interface
    string IShopHeroInfo.Atlas
    {
        get { return Atlas; }
        set { Atlas = value; }
    }
    string IShopHeroInfo.Icon
    {
        get { return Icon; }
        set { Icon = value; }
    }
    #endregion

    int TCG.ISupporedBuyType.Recommend
    {
        get
        {
            return this.Recommend;
        }
    }

    string TCG.ITabIndex.Name
    {
        get
        {
            return Name;
        }
    }

    public void Parse(ShopHeroConfig sData)
    {
        this.nID = sData.ID;
        this.Rmb = sData.Rmb;
        this.Gold = sData.Gold;
        this.Icon = sData.Icon;
        this.Recommend = sData.Recommend;
        this.Name = sData.Name;
        this.Atlas = sData.Atlas;
        this.group = sData.Group;
    }

    public bool heroBuyable
    {
        get;
        set;
    }

    /// <summary>
    /// Looked up by ID on every read. Returns null when the ID is not in ms_heroDic.
    /// </summary>
    public HeroSkinInfo hero
    {
        get
        {
            HeroSkinInfo skinInfo = null;
            StaticData.ms_heroDic.TryGetValue(this.ID, out skinInfo);
            return skinInfo;
        }
    }

    /// <summary>
    /// Precondition: hero must exist for this ID, because hero is dereferenced without a check.
    /// </summary>
    public string ViceAlign
    {
        get
        {
            return hero.strViceAlign;
        }
    }

    public bool SupportRmbBuy
    {
        get
        {
            return Rmb != 0;
        }
    }
    public bool SupportGoldBuy
    {
        get
        {
            return Gold != 0;
        }
    }
    public bool SupportAll
    {
        get
        {
            return SupportRmbBuy && SupportGoldBuy;
        }
    }

    public string StrGold
    {
        get
        {
            // Same rule as the other price strings: the player's gold at or above the price shows
            // the plain number, and lower gold adds the red prefix.
            if (Globals.Instance.m_userData.m_nGold >= Gold)
            {
                return Gold.ToString();
            }
            return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Gold;
        }
    }

    public string StrRmb
    {
        get
        {
            if (Globals.Instance.m_userData.m_nRmb >= Rmb)
            {
                return Rmb.ToString();
            }
            return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Rmb;
        }
    }

    public int group;
    public int TabIndex
    {
        get
        {
            return this.group;
        }
    }
    #region
    public int ID
    {
        get { return nID; }
        set { nID = value; }
    }
    #endregion

    public int Group
    {
        get { return group; }
        set { group = value; }
    }
    public TCG.ShopHeroInfo.ShopHeroInfoModule Module
    {
        get { return null; }
    }

    public TCG.ITabIndex Assign<T>()
        where T : TCG.ITabIndex
    {
        if (typeof(T) == this.GetType())
        {
            return this;
        }
        return null;
    }
}

public class ShopItemInfo : IShopItemInfo
{
    public int nIndex;
    public int nID;
    public int nNum;
    public int Rmb;
    public int Gold;
    public string Icon;
    public int Recommend;
    public int Rare;
    public string Name;
    public string Atlas;
    public bool bIsHide;
    public ItemInfo m_itemInfo
    {
        get;
        private set;
    }

    int TCG.ISupporedBuyType.Rmb
    {
        get
        {
            return this.Rmb;
        }
    }

    int TCG.ISupporedBuyType.Gold
    {
        get
        {
            return this.Gold;
        }
    }

    int TCG.ISupporedBuyType.Recommend
    {
        get
        {
            return this.Recommend;
        }
    }

    string TCG.ITabIndex.Name
    {
        get
        {
            return this.Name;
        }
    }

    public void Parse(ShopItemConfig sData)
    {
        this.nIndex = sData.Index;
        this.nID = sData.ID;
        this.nNum = sData.ItemNum;
        // 根据物品ID查ItemInfo表，获得物品的属性
        List<ItemInfo> itemInfo = StaticData.GetDataList<ItemInfo>(StaticData.DataType.DT_Item_Config);
        // Look up this entry's item in the item config table. The price, name, icon and group
        // below are read only after a match is found and the ID is non-zero.
        this.m_itemInfo = itemInfo.Find((ItemInfo _info) =>
        {
            return _info.nID == this.nID;
        });
        // If no item matches, the method returns early and logs the ID. Rmb, Gold, Name, Icon and
        // group then keep their defaults, so both Support flags report false for this entry.
        if (this.m_itemInfo == null)
        {
            Debug.Log("### 物品ID:" + this.nID + "没有找到。");
            return;
        }
        // This check runs after the lookup, so an ID of 0 is logged as not found unless the item
        // table has a row with ID 0.
        if (this.nID == 0)
        {
            return;
        }

        this.Rmb = sData.Rmb;
        this.Gold = sData.Gold;
        this.Recommend = sData.Recommend;
        this.Atlas = this.m_itemInfo.strAtlas;
        this.Icon = this.m_itemInfo.strIcon;
        this.Name = this.m_itemInfo.strName;
        this.Rare = this.m_itemInfo.nRare;
        this.group = sData.Group;
        // Only an IsHide value of exactly 1 hides the entry. Any other value, including 2, leaves
        // it visible.
        this.bIsHide = sData.IsHide == 1;
    }

    /// <summary>
    /// Looked up by ID on every read. Returns null for items that are not equipment.
    /// </summary>
    public EquipInfo EquipInfo
    {
        get
        {
            EquipInfo sEquipInfo = null;
            StaticData.ms_equipDic.TryGetValue(this.ID, out sEquipInfo);
            return sEquipInfo;
        }
    }

    public bool IsEquip
    {
        get
        {
            return EquipInfo != null;
        }
    }

    /// <summary>
    /// Precondition: EquipInfo must be non-null, so check IsEquip first.
    /// </summary>
    public string StrAlignment
    {
        get
        {
            int alignment = EquipInfo.nAlignment;
            // Alignments 1 to 5 map straight to a message ID. For example, alignment 3 reads
            // message 1003.
            if (alignment < 6 && alignment > 0)
            {
                return MessageManager.Instance.GetMessageInfo(alignment + 1000);

            }
            else if (alignment > 5)
            {
                List<ElementInfo> arrInfo = StaticData.GetDataList<ElementInfo>(StaticData.DataType.DT_ElementInfo);
                string[] arrHero = arrInfo[alignment].strHeroID.Split(',');
                return MessageManager.Instance.GetMessageInfo(int.Parse(arrHero[0]) + 905);
            }

            // Alignment 0 or a negative alignment gives an empty string.
            return string.Empty;
        }
    }

    public string StrItemName
    {
        get
        {
            // 返回带颜色的名字
            return GameDefine.GetColorStr((GameDefine.COLOR_TYPE)m_itemInfo.nRare) + m_itemInfo.strName;
        }
    }

    public string StrRmb
    {
        get
        {
            if (Globals.Instance.m_userData.m_nRmb >= Rmb)
            {
                return Rmb.ToString();
            }
            return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Rmb.ToString();
        }
    }

    public string StrGold
    {
        get
        {
            if (Globals.Instance.m_userData.m_nGold >= Gold)
            {
                return Gold.ToString();
            }
            return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Gold.ToString();
        }
    }

    public bool SupportRmbBuy
    {
        get
        {
            return Rmb != 0;
        }
    }
    public bool SupportGoldBuy
    {
        get
        {
            return Gold != 0;
        }
    }
    public bool SupportAll
    {
        get
        {
            return this.SupportGoldBuy && this.SupportRmbBuy;
        }
    }

    public int group;
    /// <summary>
    /// Returns the same value as Group, which Parse fills from the config Group column.
    /// </summary>
    public int TabIndex
    {
        get
        {
            return this.Group;
        }
    }
    #region
    public int ID
    {
        get
        {
            return nID;
        }
        set
        {
            nID = value;
        }
    }
    #endregion

    public int Group
    {
        get { return group; }
        set { group = value; }
    }
    public TCG.ShopItemInfo.ShopItemInfoModule Module
    {
        get { return null; }
    }

    /// <summary>
    /// The match must be exact: a subclass or interface type argument returns null.
    /// </summary>
    public TCG.ITabIndex Assign<T>()
        where T : TCG.ITabIndex
    {
        var result = typeof(T) == this.GetType();

        return result ? this : null;
    }
}
#endif

#region =========当前玩家信息=========

public class PlayerInfo : TCG.DataContainer, IPlayerInfo, IComparable<PlayerInfo>
{
    public class PlayerDetail : IPlayerDetail
    {
        public PlayerDetail()
        {
        }

        #region 属性
        public bool isDetailInited { get; set; }

        public int bestWin { get; set; }

        public List<int> heroIdList { get; set; }

        public int stair { get; set; }

        public int star { get; set; }

        public int stairScore { get; set; }

        public string strGuildName
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Both Parse overloads leave the detail unchanged and never raise OnChanged.
        /// </summary>
        public void Parse(IProto info)
        {
            
        }

        public void Parse(int nStair, int nStairScore)
        {
        }

        public event System.Action<IPlayerDetail> OnChanged;
    }

    #region --------属性-------
    public PlayerDetailLayoutState layoutState { get; set; }

    public int uid { get; set; }

    public string displayName { get; set; }

    public int friendShip { get; set; }

    public int lv { get; set; }

    public int status { get; set; }

    public int vote { get; set; }

    public int lastTime { get; set; }

    public IPlayerDetail Detail { get; set; }

    /// <summary>
    /// Only clears the flag. The canVoteChanged event is not raised here.
    /// </summary>
    public void SetVoted()
    {
        canVote = false;
    }

    public event Action<bool> canVoteChanged;

    /// <summary>
    /// Always false, so the vote display stays hidden regardless of canVote.
    /// </summary>
    public bool showVote
    {
        get
        {
            return false;
        }
    }

    public bool canVote { get; set; }
    #endregion

    /// <summary>
    /// Every pair compares equal, so sorting by this comparison imposes no order.
    /// </summary>
    public int CompareTo(PlayerInfo other)
    {
        return 0;
    }
}

#endregion
