/*
 * Holds the shop's display data for card packs, tab headers and stage-unlock purchases, and turns
 * it into view-model values the UI can bind to. Each of the three outer classes owns a nested
 * DataContainer module whose handler fields store the real values, and its public properties read
 * and write those handlers' Value. Parse fills a module from one config row, either through the
 * outer class's setters or directly on the module. Cost labels and afford or can-buy flags are
 * reactive: they combine Globals.Instance.m_userData.ReactCurrency, and for card packs the
 * new-card-bag state in Globals, with each entry's own prices.
 */
using System;
using System.Collections.Generic;
using tcgData;
using UniRx;
using System.Linq;
using UnityEngine;

namespace TCG
{
    /// <summary>
    /// Card-pack shop entry. Its data lives in m_module, and it answers several UI interfaces from
    /// that data: prices, free state, tab grouping, style and cost labels.
    /// </summary>
    public class ShopCardInfo : IShopCardInfo, ITemplateHeroBuyUIViewModel, ISupporedBuyType, ITabIndex, IUIStyle
    {
        /// <summary>
        /// Created once per instance and never replaced, so every property below reads and writes
        /// the same handlers, and Module hands out this same object.
        /// </summary>
        private ShopCardInfoModule m_module = new ShopCardInfoModule();

        public virtual int ID
        {
            get { return m_module.ID.Value; }
            set { m_module.ID.Value = value; }
        }

        public virtual string Name
        {
            // The stored value is a text key, and the getter localizes it through MultiLanguageMgr
            // on each read. So assigning a string and reading it back returns the localized text,
            // not the key that was assigned.
            get { return MultiLanguageMgr.Instance.GetStr(m_module.Name.Value); }
            set { m_module.Name.Value = value; }
        }

        public virtual int Rmb
        {
            get { return m_module.Rmb.Value; }
            set { m_module.Rmb.Value = value; }
        }

        public virtual int Gold
        {
            get { return m_module.Gold.Value; }
            set { m_module.Gold.Value = value; }
        }

        public virtual int Deposit
        {
            get { return m_module.DepositID.Value; }
            set { m_module.DepositID.Value = value; }
        }

        public virtual int _ShowType
        {
            get { return m_module.ShowType.Value; }
            set { m_module.ShowType.Value = value; }
        }

        public virtual int Recommend
        {
            get { return m_module.Recommend.Value; }
            set { m_module.Recommend.Value = value; }
        }

        public virtual string CardList
        {
            get { return m_module.CardList.Value; }
            set { m_module.CardList.Value = value; }
        }

        public virtual int BagType
        {
            get { return m_module.BagType.Value; }
            set { m_module.BagType.Value = value; }
        }

        public virtual string BagSprite
        {
            get { return m_module.BagSprite.Value; }
            set { m_module.BagSprite.Value = value; }
        }

        public virtual string BagSpine
        {
            get { return m_module.BagSpine.Value; }
            set { m_module.BagSpine.Value = value; }
        }

        public virtual int Group
        {
            get { return m_module.Group.Value; }
            set { m_module.Group.Value = value; }
        }

        public virtual string UIStyle
        {
            get { return m_module.UIStyle.Value; }
            set { m_module.UIStyle.Value = value; }
        }

        public virtual string Bg
        {
            get { return m_module.Bg.Value; }
            set { m_module.Bg.Value = value; }
        }

        /// <summary>
        /// Gives callers the module itself, so they can reach the handlers and BindMap rather than
        /// only plain values.
        /// </summary>
        public virtual ShopCardInfoModule Module => m_module;

        public virtual int Item1
        {
            get { return m_module.Item1.Value; }
            set { m_module.Item1.Value = value; }
        }

        public virtual int Item2
        {
            get { return m_module.Item2.Value; }
            set { m_module.Item2.Value = value; }
        }

        public virtual int Item3
        {
            get { return m_module.Item3.Value; }
            set { m_module.Item3.Value = value; }
        }

        public virtual int Item4
        {
            get { return m_module.Item4.Value; }
            set { m_module.Item4.Value = value; }
        }

        public virtual int ItemNum1
        {
            get { return m_module.ItemNum1.Value; }
            set { m_module.ItemNum1.Value = value; }
        }

        public virtual int ItemNum2
        {
            get { return m_module.ItemNum2.Value; }
            set { m_module.ItemNum2.Value = value; }
        }

        public virtual int ItemNum3
        {
            get { return m_module.ItemNum3.Value; }
            set { m_module.ItemNum3.Value = value; }
        }

        public virtual int ItemNum4
        {
            get { return m_module.ItemNum4.Value; }
            set { m_module.ItemNum4.Value = value; }
        }

        /// <summary>
        /// Copies every config column through this class's virtual setters, so a subclass that
        /// overrides a setter also sees values loaded here. Call this before reading any price or
        /// flag. Until then the handlers hold whatever DataContainer gave them.
        /// </summary>
        public virtual void Parse(ShopCardConfig info)
        {
            ID = info.ID;
            Name = info.Name;
            Rmb = info.Rmb;
            Gold = info.Gold;
            Deposit = info.DepositID;
            _ShowType = info.ShowType;
            Recommend = info.Recommend;
            CardList = info.CardList;
            BagType = info.BagType;
            BagSprite = info.BagSprite;
            BagSpine = info.BagSpine;
            Group = info.Group;
            UIStyle = info.UIStyle;
            Bg = info.Bg;
            Item1 = info.Item1;
            Item2 = info.Item2;
            Item3 = info.Item3;
            Item4 = info.Item4;
            ItemNum1 = info.ItemNum1;
            ItemNum2 = info.ItemNum2;
            ItemNum3 = info.ItemNum3;
            ItemNum4 = info.ItemNum4;
        }

         /// <summary>
         /// Checked at the moment it is read and not tracked. For example, BagType 1 with an empty
         /// m_havenewcardbag gives true, and BagType 2 gives false whatever the list holds.
         /// </summary>
         public bool Free => Globals.Instance.m_havenewcardbag.Count == 0 && BagType == 1;

        /// <summary>
        /// Builds a new property on every access rather than caching one, so each caller gets its
        /// own subscription chain.
        /// </summary>
        public ReactiveProperty<bool> ReactFree
        {
            get
            {
                // Decided once, when the property is read. Only an empty ReactNewCardBag at that
                // moment yields a property that keeps tracking the count.
                if (Globals.Instance.ReactNewCardBag.Count == 0)
                {
                    // With true passed to ObserveCountChanged, the current count is emitted at
                    // once, so the result has a value straight away. BagType is read again on each
                    // count change, inside the lambda.
                    return Globals.Instance.ReactNewCardBag.ObserveCountChanged(true).Select(i => i == 0 && BagType == 1).ToReactiveProperty();
                }
                else
                {
                    // A fixed false that never changes, whatever the bag collection does
                    // afterwards.
                    return new ReactiveProperty<bool>(false);
                }
            }
        }

        /// <summary>
        /// Parses CardList on every read and returns a new array, so callers may change the result
        /// freely. Reading it with a null CardList throws at Trim.
        /// </summary>
        public int[] CardLst
        {
            get
            {
                List<int> lst = new List<int>();
                // Trim only removes brackets at the two ends. For example, "[101,102]" becomes
                // "101,102" and splits into "101" and "102".
                string[] cardStr = CardList.Trim('[', ']').Split(',');
                foreach (string item in cardStr)
                {
                    int i = 0;
                    // Items that do not parse are skipped without error. So "[101,x,103]" gives
                    // {101, 103}, and "" or "[]" gives an empty array, because the single empty
                    // item fails to parse.
                    if (int.TryParse(item, out i))
                    {
                        lst.Add(i);
                    }
                }
                return lst.ToArray();
            }
        }

        /// <summary>
        /// Compares the user's m_nRmb with the price once, at read time. With Rmb 50 and m_nRmb 30
        /// the result is the red color prefix followed by "50". With m_nRmb 60 it is just "50".
        /// </summary>
        public string StrRmb => Globals.Instance.m_userData.m_nRmb >= Rmb ? Rmb.ToString() : GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Rmb;
        /// <summary>
        /// Free takes priority, and message 884 replaces the number whatever the gold balance is.
        /// Otherwise the number follows the same red-prefix rule as StrRmb, using m_nGold.
        /// </summary>
        public string StrGold => Free? MessageManager.Instance.GetMessageInfo(884) : (Globals.Instance.m_userData.m_nGold >= Gold ? Gold.ToString() : GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Gold);
        public int DepositID => Deposit;
        public int ShowType => _ShowType;

        /// <summary>
        /// A price of 0 means that currency is not offered. The Support flags and the Cost*Enable
        /// flags all rest on this.
        /// </summary>
        public bool SupportRmbBuy => Rmb != 0;
        /// <summary>
        /// Hides the gold cost icon while the pack is free, even when a gold price is set.
        /// </summary>
        public bool EnableCost2Icon => SupportGoldBuy && !Free;
        public bool SupportGoldBuy => Gold != 0;
        /// <summary>
        /// True only when both prices are nonzero.
        /// </summary>
        public bool SupportAll => SupportGoldBuy && SupportRmbBuy;

        public int TabIndex
        {
            get { return Group; }
        }

        /// <summary>
        /// Compares with the exact runtime type. A subclass instance asked with T = ShopCardInfo
        /// returns null, and so does any base or interface type.
        /// </summary>
        public ITabIndex Assign<T>()
        {
            return typeof(T) == GetType() ? this : null;
        }

        /// <summary>
        /// Turns a null UIStyle into string.Empty, so callers can compare it without a null check.
        /// </summary>
        public string Style => string.IsNullOrEmpty(UIStyle) ? string.Empty : UIStyle;
        /// <summary>
        /// An exact, case-sensitive match. "rect" or " Rect" gives false.
        /// </summary>
        public bool IsStandWholeLine => Style == "Rect";
        public string CardPakBg => Bg;
        public string TitleName => Name;
        public string IconAtlas => "OpenBagAtals";
        public string IconName => BagSpine;
        /// <summary>
        /// Each access builds a new CombineLatest chain. It emits only after both ReactCurrency and
        /// ReactFree have a value, and then again whenever either one changes. The free message
        /// wins over the price, and otherwise the price is red-prefixed when currency.GOLD is below
        /// Gold.
        /// </summary>
        public IReadOnlyReactiveProperty<string> Cost1 => Globals.Instance.m_userData.ReactCurrency.CombineLatest(ReactFree,(currency, isFree) =>
        {
            if (isFree)
            {
                return MessageManager.Instance.GetMessageInfo(884);
            }
            return currency.GOLD >= Gold ? Gold.ToString() : GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Gold;
        }).ToReadOnlyReactiveProperty();
        public bool Cost1Enable => SupportGoldBuy && !Free;
        /// <summary>
        /// Rebuilt whenever currency or the free state changes, but the affordability check reads
        /// m_userData.m_nRmb at that moment rather than the RMB field of the currency value that
        /// was emitted.
        /// </summary>
        public IReadOnlyReactiveProperty<string> Cost3 => Globals.Instance.m_userData.ReactCurrency.CombineLatest(ReactFree, (currency, isFree) =>
        {
            if (isFree)
            {
                return MessageManager.Instance.GetMessageInfo(884);
            }
            return Globals.Instance.m_userData.m_nRmb >= Rmb ? Rmb.ToString() : GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Rmb;
        }).ToReadOnlyReactiveProperty();
        public bool Cost3Enable => SupportRmbBuy && !Free;
        /// <summary>
        /// True only when both costs are shown, which needs two nonzero prices and a pack that is
        /// not free.
        /// </summary>
        public bool Cost2Enable => Cost1Enable && Cost3Enable;
        public string AligmentLabel => string.Empty;
        public string AligmentIcon => string.Empty;
        /// <summary>
        /// True when the pack is free or either balance reaches its price. For example, Gold 100
        /// and Rmb 20 with GOLD 50 and RMB 30 gives true, through RMB.
        /// </summary>
        public IReadOnlyReactiveProperty<bool> CanBuy => Globals.Instance.m_userData.ReactCurrency.CombineLatest(ReactFree,(currency, isFree) =>  isFree || currency.GOLD >= Gold || currency.RMB >= Rmb).ToReadOnlyReactiveProperty();
        public bool IconFramEnable => false;
        /// <summary>
        /// Tracks only the gold balance and ignores the free state. Like the other reactive
        /// getters, it creates a new property on each access.
        /// </summary>
        public IReadOnlyReactiveProperty<bool> Cost1Afford
        {
            get { return Globals.Instance.m_userData.ReactCurrency.Select(currency => currency.GOLD >= this.Gold).ToReadOnlyReactiveProperty(); }
        }

        public IReadOnlyReactiveProperty<bool> Cost3Afford
        {
            get { return Globals.Instance.m_userData.ReactCurrency.Select(currency => currency.RMB >= this.Rmb).ToReadOnlyReactiveProperty(); }
        }

        /// <summary>
        /// Backing store for ShopCardInfo. Each handler field holds one config column, and the
        /// FieldName constants are the string keys it is registered under in BindMap.
        /// </summary>
        public class ShopCardInfoModule : DataContainer
        {
            public const string FieldName_ID = "ID";
            public const string FieldName_Name = "Name";
            public const string FieldName_Rmb = "Rmb";
            public const string FieldName_Gold = "Gold";
            public const string FieldName_DepositID = "DepositID";
            public const string FieldName_ShowType = "ShowType";
            public const string FieldName_Recommend = "Recommend";
            public const string FieldName_CardList = "CardList";
            public const string FieldName_BagType = "BagType";
            public const string FieldName_BagSprite = "BagSprite";
            public const string FieldName_BagSpine = "BagSpine";
            public const string FieldName_Group = "Group";
            public const string FieldName_UIStyle = "UIStyle";
            public const string FieldName_Bg = "Bg";
            public const string FieldName_Item1 = "Item1";
            public const string FieldName_ItemNum1 = "ItemNum1";
            public const string FieldName_Item2 = "Item2";
            public const string FieldName_ItemNum2 = "ItemNum2";
            public const string FieldName_Item3 = "Item3";
            public const string FieldName_ItemNum3 = "ItemNum3";
            public const string FieldName_Item4 = "Item4";
            public const string FieldName_ItemNum4 = "ItemNum4";

            public NumDataHandler<int> ID;
            public StrDataHandler Name;
            public NumDataHandler<int> Rmb;
            public NumDataHandler<int> Gold;
            public NumDataHandler<int> DepositID;
            public NumDataHandler<int> ShowType;
            public NumDataHandler<int> Recommend;
            public StrDataHandler CardList;
            public NumDataHandler<int> BagType;
            public StrDataHandler BagSprite;
            public StrDataHandler BagSpine;
            public NumDataHandler<int> Group;
            public StrDataHandler UIStyle;
            public StrDataHandler Bg;
            public NumDataHandler<int> Item1;
            public NumDataHandler<int> ItemNum1;
            public NumDataHandler<int> Item2;
            public NumDataHandler<int> ItemNum2;
            public NumDataHandler<int> Item3;
            public NumDataHandler<int> ItemNum3;
            public NumDataHandler<int> Item4;
            public NumDataHandler<int> ItemNum4;

            /// <summary>
            /// Lookup from a column-name string to its handler. It is filled once, in the
            /// constructor.
            /// </summary>
            public Dictionary<string, DataHandler> BindMap = new Dictionary<string, DataHandler>();
            /// <summary>
            /// Runs after the base DataContainer constructor, so each handler is added as it stands
            /// at that point. Dictionary.Add throws on a repeated key, so every FieldName constant
            /// used here has to be unique.
            /// </summary>
            public ShopCardInfoModule()
            {
                BindMap.Add(FieldName_ID, ID);
                BindMap.Add(FieldName_Name, Name);
                BindMap.Add(FieldName_Rmb, Rmb);
                BindMap.Add(FieldName_Gold, Gold);
                BindMap.Add(FieldName_DepositID, DepositID);
                BindMap.Add(FieldName_ShowType, ShowType);
                BindMap.Add(FieldName_Recommend, Recommend);
                BindMap.Add(FieldName_CardList, CardList);
                BindMap.Add(FieldName_BagType, BagType);
                BindMap.Add(FieldName_BagSprite, BagSprite);
                BindMap.Add(FieldName_BagSpine, BagSpine);
                BindMap.Add(FieldName_Group, Group);
                BindMap.Add(FieldName_UIStyle, UIStyle);
                BindMap.Add(FieldName_Bg, Bg);
                BindMap.Add(FieldName_Item1, Item1);
                BindMap.Add(FieldName_Item2, Item2);
                BindMap.Add(FieldName_Item3, Item3);
                BindMap.Add(FieldName_Item4, Item4);
                BindMap.Add(FieldName_ItemNum1, ItemNum1);
                BindMap.Add(FieldName_ItemNum2, ItemNum2);
                BindMap.Add(FieldName_ItemNum3, ItemNum3);
                BindMap.Add(FieldName_ItemNum4, ItemNum4);
            }

            /// <summary>
            /// Writes the handler values directly, without going through the outer class's virtual
            /// setters. So overrides in a ShopCardInfo subclass do not see values loaded this way.
            /// </summary>
            public virtual void Parse(ShopCardConfig info)
            {
                ID.Value = info.ID;
                Name.Value = info.Name;
                Rmb.Value = info.Rmb;
                Gold.Value = info.Gold;
                DepositID.Value = info.DepositID;
                Recommend.Value = info.Recommend;
                CardList.Value = info.CardList;
                BagType.Value = info.BagType;
                BagSprite.Value = info.BagSprite;
                BagSpine.Value = info.BagSpine;
                Group.Value = info.Group;
                UIStyle.Value = info.UIStyle;
                Bg.Value = info.Bg;
                Item1.Value = info.Item1;
                Item2.Value = info.Item2;
                Item3.Value = info.Item3;
                Item4.Value = info.Item4;
                ItemNum1.Value = info.ItemNum1;
                ItemNum2.Value = info.ItemNum2;
                ItemNum3.Value = info.ItemNum3;
                ItemNum4.Value = info.ItemNum4;
            }
        }
    }

    /// <summary>
    /// Tab header data for the shop: the group number that entries match through TabIndex, a
    /// localized title, the sort order and layout sizes.
    /// </summary>
    public class ShopTabNameInfo
    {
        private ShopTabNameInfoModule m_module = new ShopTabNameInfoModule();

        public virtual int Group
        {
            get { return m_module.Group.Value; }
            set { m_module.Group.Value = value; }
        }

        public virtual string GroupName
        {
            // As with ShopCardInfo.Name, the stored value is a language key, and reads return the
            // localized text.
            get { return MultiLanguageMgr.Instance.GetStr(m_module.GroupName.Value); }
            set { m_module.GroupName.Value = value; }
        }

        public virtual int Order
        {
            get { return m_module.Order.Value; }
            set { m_module.Order.Value = value; }
        }

        public virtual int paddingLeft
        {
            get { return m_module.paddingLeft.Value; }
            set { m_module.paddingLeft.Value = value; }
        }

        public virtual int width
        {
            get { return m_module.width.Value; }
            set { m_module.width.Value = value; }
        }

        public virtual int GridLength
        {
            get { return m_module.GridLength.Value; }
            set { m_module.GridLength.Value = value; }
        }

        public virtual ShopTabNameInfoModule Module => m_module;

        /// <summary>
        /// Copies the six config columns through the virtual setters. The pixel and grid values are
        /// stored exactly as given, with no range checks.
        /// </summary>
        public virtual void Parse(ShopTabNameConfig info)
        {
            Group = info.Group;
            GroupName = info.GroupName;
            Order = info.Order;
            paddingLeft = info.paddingLeft;
            width = info.width;
            GridLength = info.GridLength;
        }

        /// <summary>
        /// Backing store for ShopTabNameInfo, and laid out the same way as ShopCardInfoModule.
        /// </summary>
        public class ShopTabNameInfoModule : DataContainer
        {
            public const string FieldName_Group = "Group";
            public const string FieldName_GroupName = "GroupName";
            public const string FieldName_Order = "Order";
            public const string FieldName_paddingLeft = "paddingLeft";
            public const string FieldName_width = "width";
            public const string FieldName_GridLength = "GridLength";

            public NumDataHandler<int> Group;
            public StrDataHandler GroupName;
            public NumDataHandler<int> Order;
            public NumDataHandler<int> paddingLeft;
            public NumDataHandler<int> width;
            public NumDataHandler<int> GridLength;

            /// <summary>
            /// Keyed by the FieldName constants. Adding a column means adding a constant, a handler
            /// field and a BindMap.Add call, or Add throws on a duplicate name.
            /// </summary>
            public Dictionary<string, DataHandler> BindMap = new Dictionary<string, DataHandler>();
            public ShopTabNameInfoModule()
            {
                BindMap.Add(FieldName_Group, Group);
                BindMap.Add(FieldName_GroupName, GroupName);
                BindMap.Add(FieldName_Order, Order);
                BindMap.Add(FieldName_paddingLeft, paddingLeft);
                BindMap.Add(FieldName_width, width);
                BindMap.Add(FieldName_GridLength, GridLength);
            }

            /// <summary>
            /// Sets the handler values directly and skips the outer class's setters.
            /// </summary>
            public virtual void Parse(ShopTabNameConfig info)
            {
                Group.Value = info.Group;
                GroupName.Value = info.GroupName;
                Order.Value = info.Order;
                paddingLeft.Value = info.paddingLeft;
                width.Value = info.width;
                GridLength.Value = info.GridLength;
            }
        }
    }


    /// <summary>
    /// A shop entry that sells access to a locked stage. It shares the buy-view, tab and buy-type
    /// interfaces with ShopCardInfo, maps RMB and MONEY onto their price members, and has no free
    /// state.
    /// </summary>
    public class ShopStageUnlock : ITemplateHeroBuyUIViewModel, ISupporedBuyType, ITabIndex, IStageUnlockable
    {
        /// <summary>
        /// Explicit implementations, so these four members are reachable only through an
        /// IStageUnlockable reference.
        /// </summary>
        int IStageUnlockable.StageID => this.LockStageID;
        string IStageUnlockable.StageName => this.StageName;
        /// <summary>
        /// Only this interface view adds the path prefix. For example, StageIcon "3" gives
        /// "Opening/PVE/Chapter_3", while IconName still returns the bare "3".
        /// </summary>
        string IStageUnlockable.StageIcon => "Opening/PVE/Chapter_" + this.StageIcon;
        string IStageUnlockable.StageTips => this.StageTips;

        /// <summary>
        /// The single store for this entry. Rewards, ConsumeGold and ConsumeDiamon all read it
        /// through the properties.
        /// </summary>
        private ShopStageUnlockModule m_module = new ShopStageUnlockModule();
        public virtual int ID
        {
            get { return m_module.ID.Value; }
            set { m_module.ID.Value = value; }
        }

        public virtual int RMB
        {
            get { return m_module.RMB.Value; }
            set { m_module.RMB.Value = value; }
        }

        public virtual int MONEY
        {
            get { return m_module.MONEY.Value; }
            set { m_module.MONEY.Value = value; }
        }

        public virtual int LockStageID
        {
            get { return m_module.LockStageID.Value; }
            set { m_module.LockStageID.Value = value; }
        }

        public virtual string StageName
        {
            // Stores a language key. StageTips below works the same way.
            get { return MultiLanguageMgr.Instance.GetStr(m_module.StageName.Value); }
            set { m_module.StageName.Value = value; }
        }

        public virtual string StageTips
        {
            get { return MultiLanguageMgr.Instance.GetStr(m_module.StageTips.Value); }
            set { m_module.StageTips.Value = value; }
        }

        public virtual string StageIcon
        {
            get { return m_module.StageIcon.Value; }
            set { m_module.StageIcon.Value = value; }
        }

        public virtual int Group
        {
            get { return m_module.Group.Value; }
            set { m_module.Group.Value = value; }
        }

        public virtual string RewardsPreview
        {
            get { return m_module.RewardsPreview.Value; }
            set { m_module.RewardsPreview.Value = value; }
        }

        public virtual int RelateChapterID
        {
            get { return m_module.RelateChapterID.Value; }
            set { m_module.RelateChapterID.Value = value; }
        }


        public virtual ShopStageUnlockModule Module => m_module;

        /// <summary>
        /// Config column names differ here: RewardPreview feeds RewardsPreview, and RelateChapter
        /// feeds RelateChapterID. Renaming a config field means changing these pairs.
        /// </summary>
        public virtual void Parse(StageBuyConfig info)
        {
            ID = info.ID;
            RMB = info.RMB;
            MONEY = info.MONEY;
            LockStageID = info.LockStageID;
            StageName = info.StageName;
            StageTips = info.StageTips;
            StageIcon = info.StageIcon;
            Group = info.Group;
            // Keeps the raw comma-separated string. rewardId parses it later, on each read.
            RewardsPreview = info.RewardPreview;
            RelateChapterID = info.RelateChapter;

        }

        public string TitleName => StageName;
        public string IconAtlas => string.Empty;
        public string IconName => StageIcon;
        /// <summary>
        /// Only the currency stream drives this label. With MONEY 200 and GOLD 150 it shows the red
        /// prefix plus "200", and once GOLD reaches 200 it shows "200".
        /// </summary>
        public IReadOnlyReactiveProperty<string> Cost1 => Globals.Instance.m_userData.ReactCurrency.Select(currency => currency.GOLD >= MONEY ? MONEY.ToString() : GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + MONEY).ToReadOnlyReactiveProperty();

        public bool Cost1Enable => MONEY != 0;
        public IReadOnlyReactiveProperty<string> Cost3 => Globals.Instance.m_userData.ReactCurrency.Select(currency => currency.RMB >= RMB ? RMB.ToString() : GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + RMB).ToReadOnlyReactiveProperty();
        public bool Cost3Enable => RMB != 0;
        /// <summary>
        /// Both cost slots are shown only when the stage has both a gold price and an RMB price.
        /// </summary>
        public bool Cost2Enable => Cost1Enable && Cost3Enable;
        public string AligmentLabel => string.Empty;
        public string AligmentIcon => string.Empty;
        /// <summary>
        /// True when either balance reaches its price. There is no free case for stages.
        /// </summary>
        public IReadOnlyReactiveProperty<bool> CanBuy => Globals.Instance.m_userData.ReactCurrency.Select(currency => currency.GOLD >= MONEY || currency.RMB >= RMB).ToReadOnlyReactiveProperty();
        public bool IconFramEnable => false;

        public bool SupportRmbBuy
        {
            get { return RMB != 0; }
        }

        public bool SupportGoldBuy
        {
            get { return MONEY != 0; }
        }

        public bool SupportAll => SupportGoldBuy && SupportRmbBuy;
        /// <summary>
        /// Plain numbers with no red coloring, unlike the reactive Cost1 and Cost3 labels.
        /// </summary>
        public string StrRmb => RMB.ToString();
        public string StrGold => MONEY.ToString();
        /// <summary>
        /// Rmb and Gold expose the stage prices under the same member names that ShopCardInfo uses.
        /// </summary>
        public int Rmb => RMB;
        public int Gold => MONEY;
        /// <summary>
        /// Always 0 for stage entries.
        /// </summary>
        public int Recommend => 0;
        public int TabIndex
        {
            get { return Group; }
        }

        /// <summary>
        /// Same exact runtime-type test as ShopCardInfo.Assign.
        /// </summary>
        public ITabIndex Assign<T>()
        {
            return typeof(T) == GetType() ? this : null;
        }
        public string Name => TitleName;
        /// <summary>
        /// Creates a new property on every read. The ConsumeGold command captures one instance of
        /// it when the command is first built.
        /// </summary>
        public IReadOnlyReactiveProperty<bool> Cost1Afford
        {
            get { return Globals.Instance.m_userData.ReactCurrency.Select(currency => currency.GOLD >= this.Gold).ToReadOnlyReactiveProperty(); }
        }
        public IReadOnlyReactiveProperty<bool> Cost3Afford
        {
            get { return Globals.Instance.m_userData.ReactCurrency.Select(currency => currency.RMB >= this.RMB).ToReadOnlyReactiveProperty(); }
        }

        /// <summary>
        /// Rebuilt on every read from the current RewardsPreview. Repeated items are kept, so "5,5"
        /// gives {5, 5}.
        /// </summary>
        public List<int> rewardId
        {
            get
            {
                List<int> list = new List<int>();
                // Expects a comma-separated list of integers, e.g. "5,7" gives {5, 7}. int.Parse
                // throws on any non-numeric item, including spaces around a number that is not a
                // valid int. Empty items are skipped, so an empty string gives an empty list.
                string[] idArray = this.RewardsPreview.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string item in idArray)
                {
                    list.Add(int.Parse(item));
                }
                return list;
            }
        }
        /// <summary>
        /// Created on first use and kept afterwards, so every subscriber shares one command and one
        /// CanExecute state.
        /// </summary>
        private IReactiveCommand<bool> _ConsumeGold;
        /// <summary>
        /// The command can execute only while Cost1Afford is true. The second constructor argument
        /// starts CanExecute as true until the afford stream sends its first value.
        /// </summary>
        public IReactiveCommand<bool> ConsumeGold => _ConsumeGold ?? (_ConsumeGold = new ReactiveCommand<bool>(this.Cost1Afford, true));

        private IReactiveCommand<bool> _ConsumeDiamon;
        /// <summary>
        /// Same lazy pattern as ConsumeGold, but gated on the RMB balance through Cost3Afford.
        /// </summary>
        public IReactiveCommand<bool> ConsumeDiamon => _ConsumeDiamon ?? (_ConsumeDiamon = new ReactiveCommand<bool>(this.Cost3Afford, true));

        /// <summary>
        /// Backing store for ShopStageUnlock, following the same constants-handlers-BindMap pattern
        /// as the other modules.
        /// </summary>
        public class ShopStageUnlockModule : DataContainer
        {
            public const string FieldName_ID = "ID";
            public const string FieldName_RMB = "RMB";
            public const string FieldName_MONEY = "MONEY";
            public const string FieldName_LockStageID = "LockStageID";
            public const string FieldName_StageName = "StageName";
            public const string FieldName_StageTips = "StageTips";
            public const string FieldName_StageIcon = "StageIcon";
            public const string FieldName_Group = "Group";
            /// <summary>
            /// The key string matches the config column name RelateChapter, not the handler name
            /// RelateChapterID.
            /// </summary>
            public const string FieldName_RelateChapterID = "RelateChapter";
            public const string FieldName_RewardsPreview = "RewardsPreview";

            public NumDataHandler<int> ID;
            public NumDataHandler<int> RMB;
            public NumDataHandler<int> MONEY;
            public NumDataHandler<int> LockStageID;
            public StrDataHandler StageName;
            public StrDataHandler StageTips;
            public StrDataHandler StageIcon;
            public NumDataHandler<int> Group;
            public NumDataHandler<int> RelateChapterID;
            public StrDataHandler RewardsPreview;


            /// <summary>
            /// Filled in the constructor from the FieldName constants. Keys must stay distinct,
            /// because Add throws on a duplicate.
            /// </summary>
            public Dictionary<string, DataHandler> BindMap = new Dictionary<string, DataHandler>();
            public ShopStageUnlockModule()
            {
                BindMap.Add(FieldName_ID, ID);
                BindMap.Add(FieldName_RMB, RMB);
                BindMap.Add(FieldName_MONEY, MONEY);
                BindMap.Add(FieldName_LockStageID, LockStageID);
                BindMap.Add(FieldName_StageName, StageName);
                BindMap.Add(FieldName_StageTips, StageTips);
                BindMap.Add(FieldName_StageIcon, StageIcon);
                BindMap.Add(FieldName_Group, Group);
                BindMap.Add(FieldName_RewardsPreview, RewardsPreview);
            }

            /// <summary>
            /// Direct handler writes, like the other module Parse methods. RewardPreview from the
            /// config goes into the RewardsPreview handler.
            /// </summary>
            public virtual void Parse(StageBuyConfig info)
            {
                ID.Value = info.ID;
                RMB.Value = info.RMB;
                MONEY.Value = info.MONEY;
                LockStageID.Value = info.LockStageID;
                StageName.Value = info.StageName;
                StageTips.Value = info.StageTips;
                StageIcon.Value = info.StageIcon;
                Group.Value = info.Group;
                RewardsPreview.Value = info.RewardPreview;

            }
        }
        /// <summary>
        /// The purchase is identified by the same ID as the config row.
        /// </summary>
        public int TicketID => ID;
    }
}
