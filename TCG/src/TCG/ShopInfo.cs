/*
 * Wraps shop rows for heroes and for items as view models for the buy UI. Each class stores its
 * fields in a nested DataContainer of reactive handlers and exposes them through plain get/set
 * properties; Parse copies a config row into those handlers. Price texts gain a red colour prefix
 * when the player's gold or RMB falls short. Some texts read the balance once from user data;
 * others are reactive properties that follow ReactCurrency. Static lookups by ID supply the hero
 * or item details, so those properties depend on the ID being set first.
 */
using System;
using System.Collections.Generic;
using tcgData;
using System.Linq;
using UniRx;

namespace TCG
{
    public class ShopHeroInfo : IShopHeroInfo, ITemplateHeroBuyUIViewModel, ISupporedBuyType, ITabIndex
    {
        #region IInterface


        /// <summary>
        /// Set to true by the constructor; nothing else in these classes changes it.
        /// </summary>
        public bool heroBuyable { get; set; }
        #endregion // interface

        /// <summary>
        /// Holds the hero's fields as reactive handlers. The outer properties read and write these
        /// same objects, so listeners on a handler see changes made through either path.
        /// </summary>
        public class ShopHeroInfoModule : DataContainer
        {
            /// <summary>
            /// Keys under which the matching handlers are stored in BindMap.
            /// </summary>
            public const string FieldName_ID = "ID";
            public const string FieldName_Rmb = "Rmb";
            public const string FieldName_Gold = "Gold";
            public const string FieldName_Atlas = "Atlas";
            public const string FieldName_Icon = "Icon";
            public const string FieldName_Recommend = "Recommend";
            public const string FieldName_Name = "Name";
            public const string FieldName_Group = "Group";

            public NumDataHandler<int> ID;

            public NumDataHandler<int> Rmb;

            public NumDataHandler<int> Gold;

            public StrDataHandler Atlas;

            public StrDataHandler Icon;

            public NumDataHandler<int> Recommend;

            public StrDataHandler Name;

            public NumDataHandler<int> Group;

            /// <summary>
            /// Lookup from field name to handler, filled once in the constructor.
            /// </summary>
            public Dictionary<string, DataHandler> BindMap = new Dictionary<string, DataHandler>();

            public ShopHeroInfoModule()
            {
                // Adds whatever handler objects the fields hold when this constructor body runs;
                // assigning a field later does not update the map. Adding the same key twice would
                // throw, so each name is used once.
                this.BindMap.Add(FieldName_ID, ID);
                this.BindMap.Add(FieldName_Rmb, Rmb);
                this.BindMap.Add(FieldName_Gold, Gold);
                this.BindMap.Add(FieldName_Atlas, Atlas);
                this.BindMap.Add(FieldName_Icon, Icon);
                this.BindMap.Add(FieldName_Recommend, Recommend);
                this.BindMap.Add(FieldName_Name, Name);
                this.BindMap.Add(FieldName_Group, Group);
            }

            /// <summary>
            /// Writes each config value into its matching handler; the name is kept as the raw text
            /// key.
            /// </summary>
            public virtual void Parse(ShopHeroConfig info)
            {
                this.ID.Value = info.ID;
                this.Rmb.Value = info.Rmb;
                this.Gold.Value = info.Gold;
                this.Atlas.Value = info.Atlas;
                this.Icon.Value = info.Icon;
                this.Recommend.Value = info.Recommend;
                this.Name.Value = info.Name;
                this.Group.Value = info.Group;
            }
        }

        /// <summary>
        /// Created with the object and never replaced, so Module returns this same instance on
        /// every read.
        /// </summary>
        private ShopHeroInfoModule m_module = new ShopHeroInfoModule();

        public ShopHeroInfo()
        {
            this.heroBuyable = true;
        }
        /// <summary>
        /// Setting ID changes which hero the hero property finds, since that lookup runs on every
        /// read.
        /// </summary>
        public virtual int ID
        {
            get
            {
                return this.m_module.ID.Value;
            }

            set
            {
                this.m_module.ID.Value = value;
            }
        }

        public virtual int Rmb
        {
            get
            {
                return this.m_module.Rmb.Value;
            }

            set
            {
                this.m_module.Rmb.Value = value;
            }
        }

        public virtual int Gold
        {
            get
            {
                return this.m_module.Gold.Value;
            }

            set
            {
                this.m_module.Gold.Value = value;
            }
        }

        public virtual string Atlas
        {
            get
            {
                return this.m_module.Atlas.Value;
            }

            set
            {
                this.m_module.Atlas.Value = value;
            }
        }

        public virtual string Icon
        {
            get
            {
                return this.m_module.Icon.Value;
            }

            set
            {
                this.m_module.Icon.Value = value;
            }
        }

        public virtual int Recommend
        {
            get
            {
                return this.m_module.Recommend.Value;
            }

            set
            {
                this.m_module.Recommend.Value = value;
            }
        }

        public virtual string Name
        {
            get
            {
                // The setter stores a text key and the getter passes it through MultiLanguageMgr
                // on each read, so TitleName also returns translated text.
                return MultiLanguageMgr.Instance.GetStr(this.m_module.Name.Value);
            }

            set
            {
                this.m_module.Name.Value = value;
            }
        }

        public virtual int Group
        {
            get
            {
                return this.m_module.Group.Value;
            }

            set
            {
                this.m_module.Group.Value = value;
            }
        }

        public virtual ShopHeroInfoModule Module
        {
            get
            {
                return this.m_module;
            }
        }

        /// <summary>
        /// Same effect as Module.Parse, but it goes through the virtual setters, so a subclass
        /// override of a setter also runs.
        /// </summary>
        public virtual void Parse(ShopHeroConfig info)
        {
            this.ID = info.ID;
            this.Rmb = info.Rmb;
            this.Gold = info.Gold;
            this.Atlas = info.Atlas;
            this.Icon = info.Icon;
            this.Recommend = info.Recommend;
            this.Name = info.Name;
            this.Group = info.Group;
        }

        public HeroSkinInfo hero
        {
            get
            {
                HeroSkinInfo info = null;
                // TryGetValue leaves null when the ID has no hero. ViceAlign, AligmentLabel and
                // AligmentIcon therefore need the ID to match a hero.
                StaticData.ms_heroDic.TryGetValue(this.ID, out info);
                return info;
            }
        }

        #region ITemplateGameHeroInfoViewModel

        public string ViceAlign
        {
            get
            {
                return hero.strViceAlign;
            }
        }

        #endregion // ITemplateGameHeroInfoViewModel

        #region ITemplateHeroBuyUIViewModel

        /// <summary>
        /// A price of 0 means the currency is not offered; any other value, negative included,
        /// counts as supported.
        /// </summary>
        public bool SupportRmbBuy
        {
            get
            {
                return this.Rmb == 0 ? false : true;
            }
        }

        public bool SupportGoldBuy
        {
            get
            {
                return this.Gold == 0 ? false : true;
            }
        }

        public bool SupportAll
        {
            get
            {
                return this.SupportRmbBuy && this.SupportGoldBuy;
            }
        }

        public string StrGold
        {
            get
            {
                // Reads the balance once. For example, 50 gold against a price of 80 gives the red
                // prefix plus "80". The text does not update if gold changes later.
                if (Globals.Instance.m_userData.m_nGold < this.Gold)
                {
                    return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + this.Gold;
                }
                else
                {
                    return this.Gold.ToString();
                }
            }
        }

        public string StrRmb
        {
            get
            {
                if (Globals.Instance.m_userData.m_nRmb < this.Rmb)
                {
                    return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + this.Rmb;
                }
                else
                {
                    return this.Rmb.ToString();
                }
            }
        }
        #endregion // ITemplateHeroBuyUIViewModel

        #region ISupporedBuyType

        /// <summary>
        /// The tab is the config Group value.
        /// </summary>
        public int TabIndex
        {
            get { return Group; }
        }

        #endregion // ISupporedBuyType

        #region ITabIndex
        public ITabIndex Assign<T>()
        {
            // Matches only the exact runtime type: Assign<ShopHeroInfo>() on a ShopHeroInfo
            // returns itself, while asking with a base type or subclass gives null.
            return typeof (T) == this.GetType() ? this : null;
        }
        #endregion // ITabIndex

        #region ITemplateBuyUIViewModel
        public string TitleName
        {
            get
            {
                return Name;
            }
        }

        public string IconAtlas
        {
            get
            {
                return Atlas;
            }
        }

        public string IconName
        {
            get
            {
                return Icon;
            }
        }

        public IReadOnlyReactiveProperty<string> Cost1
        {
            get
            {
                // Each read builds a new property from ReactCurrency.Select, so a caller should
                // keep the returned object instead of reading again. The text is the RMB price,
                // red while the player's RMB is below it.
                return Globals.Instance.m_userData.ReactCurrency.Select(currency =>
                {
                    if (currency.RMB < Rmb)
                    {
                        return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Rmb;
                    }
                    else
                    {
                        return Rmb.ToString();
                    }
                }).ToReadOnlyReactiveProperty();
            }
        }

        public bool Cost1Enable
        {
            get
            {
                // Tied to whether the gold price is non-zero.
                return Gold != 0;
            }
        }

        public IReadOnlyReactiveProperty<string> Cost3
        {
            get
            {
                return Globals.Instance.m_userData.ReactCurrency.Select(currency =>
                {
                    if (currency.GOLD < Gold)
                    {
                        return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Gold;
                    }
                    else
                    {
                        return Gold.ToString();
                    }
                }).ToReadOnlyReactiveProperty();
            }
        }

        public bool Cost3Enable
        {
            get
            {
                return Rmb != 0;
            }
        }

        public bool Cost2Enable
        {
            get
            {
                // True only when both prices are non-zero.
                return Cost1Enable && Cost3Enable;
            }
        }

        public IReadOnlyReactiveProperty<bool> CanBuy
        {
            get
            {
                // A currency counts only if its price is non-zero and the balance reaches it. For
                // example, Gold 0, Rmb 30 and a balance of 20 RMB gives false, however much gold
                // the player holds.
                return Globals.Instance.m_userData.ReactCurrency.Select(currency =>
                {
                    return (SupportGoldBuy && currency.GOLD >= Gold)
                           || (SupportRmbBuy && currency.RMB >= Rmb);
                }).ToReadOnlyReactiveProperty();
            }
        }

        public IReadOnlyReactiveProperty<bool> Cost1Afford
        {
            // Compares gold with the gold price even when that price is 0, so a zero price reads
            // as affordable whenever the balance is not negative.
            get { return Globals.Instance.m_userData.ReactCurrency.Select(currency => currency.GOLD >= Gold).ToReadOnlyReactiveProperty(); }
        }

        public IReadOnlyReactiveProperty<bool> Cost3Afford
        {
            get { return Globals.Instance.m_userData.ReactCurrency.Select(currency => currency.RMB >= Rmb).ToReadOnlyReactiveProperty(); }
        }

        public string AligmentLabel
        {
            get
            {
                // Label and icon both return the hero's vice alignment text.
                return hero.strViceAlign;
            }
        }

        public string AligmentIcon
        {
            get
            {
                return hero.strViceAlign;
            }
        }

        public bool IconFramEnable
        {
            get
            {
                // Hero rows show no icon frame; item rows do.
                return false;
            }
        }

        #endregion // ITemplateBuyUIViewModel
    }

    public class ShopItemInfo : IShopItemInfo, ITemplateHeroBuyUIViewModel, ISupporedBuyType, ITabIndex
    {
        /// <summary>
        /// Same pattern as the hero module, with a list index, an item count and a hidden flag
        /// added.
        /// </summary>
        public class ShopItemInfoModule : DataContainer
        {
            public const string FieldName_Index = "Index";
            public const string FieldName_ID = "ID";
            public const string FieldName_ItemNum = "ItemNum";
            public const string FieldName_Rmb = "Rmb";
            public const string FieldName_Gold = "Gold";
            public const string FieldName_Recommend = "Recommend";
            public const string FieldName_Group = "Group";
            public const string FieldName_IsHide = "IsHide";

            public NumDataHandler<int> Index;

            public NumDataHandler<int> ID;

            public NumDataHandler<int> ItemNum;

            public NumDataHandler<int> Rmb;

            public NumDataHandler<int> Gold;

            public NumDataHandler<int> Recommend;

            public NumDataHandler<int> Group;

            public NumDataHandler<bool> IsHide;

            public Dictionary<string, DataHandler> BindMap = new Dictionary<string, DataHandler>();

            public ShopItemInfoModule()
            {
                this.BindMap.Add(FieldName_Index, Index);
                this.BindMap.Add(FieldName_ID, ID);
                this.BindMap.Add(FieldName_ItemNum, ItemNum);
                this.BindMap.Add(FieldName_Rmb, Rmb);
                this.BindMap.Add(FieldName_Gold, Gold);
                this.BindMap.Add(FieldName_Recommend, Recommend);
                this.BindMap.Add(FieldName_Group, Group);
                this.BindMap.Add(FieldName_IsHide, IsHide);
            }

            public virtual void Parse(ShopItemConfig info)
            {
                this.Index.Value = info.Index;
                this.ID.Value = info.ID;
                this.ItemNum.Value = info.ItemNum;
                this.Rmb.Value = info.Rmb;
                this.Gold.Value = info.Gold;
                this.Recommend.Value = info.Recommend;
                this.Group.Value = info.Group;
                // The config stores the hidden flag as an int and only 1 counts as hidden, so 2 or
                // -1 give false.
                this.IsHide.Value = info.IsHide == 1;
            }
        }

        private ShopItemInfoModule m_module = new ShopItemInfoModule();

        public ShopItemInfo()
        {
        }

        public virtual int Index
        {
            get
            {
                return this.m_module.Index.Value;
            }

            set
            {
                this.m_module.Index.Value = value;
            }
        }

        /// <summary>
        /// Setting ID redirects EquipInfo and m_itemInfo, since both are looked up on every read.
        /// </summary>
        public virtual int ID
        {
            get
            {
                return this.m_module.ID.Value;
            }

            set
            {
                this.m_module.ID.Value = value;
            }
        }

        public virtual int ItemNum
        {
            get
            {
                return this.m_module.ItemNum.Value;
            }

            set
            {
                this.m_module.ItemNum.Value = value;
            }
        }

        public virtual int Rmb
        {
            get
            {
                return this.m_module.Rmb.Value;
            }

            set
            {
                this.m_module.Rmb.Value = value;
            }
        }

        public virtual int Gold
        {
            get
            {
                return this.m_module.Gold.Value;
            }

            set
            {
                this.m_module.Gold.Value = value;
            }
        }

        public virtual int Recommend
        {
            get
            {
                return this.m_module.Recommend.Value;
            }

            set
            {
                this.m_module.Recommend.Value = value;
            }
        }

        public virtual int Group
        {
            get
            {
                return this.m_module.Group.Value;
            }

            set
            {
                this.m_module.Group.Value = value;
            }
        }

        public virtual bool IsHide
        {
            get
            {
                return this.m_module.IsHide.Value;
            }

            set
            {
                this.m_module.IsHide.Value = value;
            }
        }

        public virtual ShopItemInfoModule Module
        {
            get
            {
                return this.m_module;
            }
        }

        /// <summary>
        /// Goes through the virtual setters like the hero Parse; IsHide follows the same rule,
        /// where only 1 means hidden.
        /// </summary>
        public virtual void Parse(ShopItemConfig info)
        {
            this.Index = info.Index;
            this.ID = info.ID;
            this.ItemNum = info.ItemNum;
            this.Rmb = info.Rmb;
            this.Gold = info.Gold;
            this.Recommend = info.Recommend;
            this.Group = info.Group;
            this.IsHide = info.IsHide == 1;
        }

        public EquipInfo EquipInfo
        {
            get
            {
                EquipInfo result = null;
                // Null when the ID is not in the equipment table; IsEquip builds on this.
                StaticData.ms_equipDic.TryGetValue(ID, out result);

                return result;
            }
        }
        public ItemInfo m_itemInfo
        {
            get
            {

                // Searches the item config list on every read, so a property that uses it twice
                // searches twice. Find returns null when no item has this ID.
                List<ItemInfo> nItemConfig = StaticData.GetDataList<ItemInfo>(StaticData.DataType.DT_Item_Config);
                return nItemConfig.Find((ItemInfo _info) =>
                {
                    return _info.nID == ID;
                });
            }
        }
        public bool IsEquip
        {
            get
            {
                // Repeats the equipment lookup on each read.
                return this.EquipInfo != null;
            }
        }

        public string StrAlignment
        {
            get
            {
                // Expects the ID to be an equipment ID, since it reads EquipInfo directly.
                // Alignments 1 to 5 map to messages 1001 to 1005. Above 5, the value indexes the
                // ElementInfo list by position, and the first comma-separated hero ID plus 905
                // picks the message, so "12,15" gives 917. A value of 0 or below gives an empty
                // string.
                int nAlignment = EquipInfo.nAlignment;
                if (nAlignment < 6 && nAlignment > 0)
                {
                    return MessageManager.Instance.GetMessageInfo(nAlignment + 1000);
                }
                else if (nAlignment > 5)
                {
                    string[] strHeroID = StaticData.GetDataList<ElementInfo>(StaticData.DataType.DT_ElementInfo)[nAlignment].strHeroID.Split(',');
                    return MessageManager.Instance.GetMessageInfo(int.Parse(strHeroID[0]) + 905);
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        public string StrItemName
        {
            get
            {
                // The item's rarity number is cast straight to a colour type to pick the name
                // colour.
                return GameDefine.GetColorStr((GameDefine.COLOR_TYPE)m_itemInfo.nRare) + m_itemInfo.strName;
            }
        }
        public string StrRmb
        {
            get
            {
                // Reads the balance once; the text stays as built even if RMB changes.
                if (Globals.Instance.m_userData.m_nRmb < Rmb)
                {
                    return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Rmb.ToString();
                }
                else
                {
                    return Rmb.ToString();
                }
            }
        }

        public string StrGold
        {
            get
            {
                if (Globals.Instance.m_userData.m_nGold < Gold)
                {
                    return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Gold.ToString();
                }
                else
                {
                    return Gold.ToString();
                }
            }
        }

        public string GetStrGoldMultiple(float multiplyFactor)
        {
            // The scaled price is truncated toward zero before the check. For example, Gold 75
            // with factor 1.5 gives 112, shown red if the player has less than 112 gold.
            int val = (int)(Gold * multiplyFactor);
            if (Globals.Instance.m_userData.m_nGold < val)
            {
                return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + val;
            }
            else
            {
                return val.ToString();
            }
        }
        #region ITemplateHeroBuyUIViewModel
        public bool SupportRmbBuy
        {
            get
            {
                return this.Rmb == 0 ? false : true;
            }
        }

        public bool SupportGoldBuy
        {
            get
            {
                return this.Gold == 0 ? false : true;
            }
        }

        public bool SupportAll
        {
            get
            {
                // Needs both prices non-zero.
                return this.SupportGoldBuy && this.SupportRmbBuy;
            }
        }
        #endregion // ITemplateHeroBuyUIViewModel

        #region ISupporedBuyType

        public int TabIndex
        {
            get { return Group; }
        }

        #endregion // ISupporedBuyType

        #region ITabIndex
        public ITabIndex Assign<T>()
        {
            // Exact type match, so a subclass instance asked with ShopItemInfo gives null.
            return typeof (T) == this.GetType() ? this : null;
        }
        #endregion // ITabIndex

        #region ITemplateBuyUIViewModel
        public string Name
        {
            get
            {
                // Item names come straight from the config without MultiLanguageMgr, unlike hero
                // names.
                return m_itemInfo.strName;
            }
        }

        public string TitleName
        {
            get
            {
                return m_itemInfo.strName;
            }
        }

        public string IconAtlas
        {
            get
            {
                return m_itemInfo.strAtlas;
            }
        }

        public string IconName
        {
            get
            {
                return m_itemInfo.strIcon;
            }
        }

        public IReadOnlyReactiveProperty<string> Cost1
        {
            get
            {
                // Gold price text, red while gold is below it; a new property is built on every
                // read.
                return Globals.Instance.m_userData.ReactCurrency.Select(currency =>
                {
                    if (currency.GOLD < Gold)
                    {
                        return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Gold.ToString();
                    }
                    else
                    {
                        return Gold.ToString();
                    }
                })
                    .ToReadOnlyReactiveProperty();
            }
        }

        public bool Cost1Enable
        {
            get
            {
                // Each cost slot shows when its currency's price is non-zero, and slot 2 needs
                // both.
                return SupportGoldBuy;
            }
        }

        public bool Cost3Enable
        {
            get
            {
                return SupportRmbBuy;
            }
        }

        public bool Cost2Enable
        {
            get
            {
                return SupportAll;
            }
        }

        public string AligmentLabel
        {
            get
            {
                // Equipment shows its alignment number as text; other items give an empty string.
                if (IsEquip)
                {
                    return EquipInfo.nAlignment.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string AligmentIcon
        {
            get
            {
                if (IsEquip)
                {
                    return EquipInfo.nAlignment.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public IReadOnlyReactiveProperty<bool> CanBuy
        {
            get
            {
                return Globals.Instance.m_userData.ReactCurrency.Select(currency =>
                {
                    // Zero prices are not excluded here: with Gold 0, the gold test passes
                    // whenever the gold balance is at least 0.
                    return currency.GOLD >= Gold || currency.RMB >= Rmb;
                }).ToReadOnlyReactiveProperty();
            }
        }

        /// <summary>
        /// The diamond (RMB) price, marked red while diamonds are below it.
        /// </summary>
        public IReadOnlyReactiveProperty<string> Cost3
        {
            get { return Globals.Instance.m_userData.ReactCurrency.Select(currency => currency.RMB < Rmb ? GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Rmb.ToString() : Rmb.ToString()).ToReadOnlyReactiveProperty(); }
        }

        public IReadOnlyReactiveProperty<bool> Cost1Afford
        {
            // Each read builds a new property; with a price of 0 it reads true whenever the
            // balance is not negative.
            get { return Globals.Instance.m_userData.ReactCurrency.Select(currency => currency.GOLD >= Gold).ToReadOnlyReactiveProperty(); }
        }

        public IReadOnlyReactiveProperty<bool> Cost3Afford
        {
            get { return Globals.Instance.m_userData.ReactCurrency.Select(currency => currency.RMB >= Rmb).ToReadOnlyReactiveProperty(); }
        }

        public bool IconFramEnable
        {
            get
            {
                // Item rows show an icon frame.
                return true;
            }
        }

        #endregion // ITemplateBuyUIViewModel
    }
}
