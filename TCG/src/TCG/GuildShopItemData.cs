/*
 * Holds one guild shop entry filled from a GuildShopItemConfig, and decides through IsShow whether
 * the entry should be listed. IsShow reads the player's guild level from the global
 * DataRepository. It then resolves the entry to a card, either directly or through an item's
 * contactitem. The entry is hidden once the player already owns enough copies of that card.
 */
using tcgData;

namespace TCG
{
    public class GuildShopItemData : DataContainer
    {
        /// <summary>
        /// id：在配置中的ID  1~8
        /// </summary>
        [InjectData]
        public NumDataHandler<int> ID;
        /// <summary>
        /// 商品ID：卡片ID，装备ID，道具ID都不确定
        /// </summary>
        [InjectData]
        public NumDataHandler<int> ItemID;
        /// <summary>
        /// 商品数量
        /// </summary>
        [InjectData]
        public NumDataHandler<int> ItemNum;
        /// <summary>
        /// 商品价格:单价
        /// </summary>
        [InjectData]
        public NumDataHandler<int> CostNum;
        /// <summary>
        /// 军团等级限制:商品在军团商店中出现需要的最小军团等级
        /// </summary>
        [InjectData]
        public NumDataHandler<int> GuildLv;

        public void Parse(GuildShopItemConfig config)
        {
            ID.Value = config.ID;
            ItemID.Value = config.ItemID;
            ItemNum.Value = config.ItemNum;
            CostNum.Value = config.CostNum;
            GuildLv.Value = config.GuildLv;
        }

        public bool IsShow()
        {
            // With no PlayerGuildModule in the global repository, nothing is shown.
            var playerGuild = DataRepository.GlobalRepo.FetchDataModule <PlayerGuildModule>();
            if (playerGuild == null)
            {
                return false;
            }
            // Entries above the guild's level are hidden, while an equal level is enough; for
            // example, guild level 3 shows an entry with GuildLv 3.
            if(playerGuild.lv.Value >= GuildLv.Value)
            {
                int nCardID = 0;
                CardInfo cardConfig = null;
                // ItemID is first tried as a card id; only when no card has that id is it looked
                // up as an item.
                StaticData.ms_cardConfigDic.TryGetValue(ItemID.Value, out cardConfig);
                // 留有卡牌ID
                if (cardConfig != null)
                {
                    nCardID = ItemID.Value;
                }
                else
                {
                    ItemInfo itemConfig = null;
                    StaticData.ms_itemInfoDic.TryGetValue(ItemID.Value, out itemConfig);
                    if (itemConfig == null)
                    {
                        return false;
                    }

                    // An equipment item the player already holds any of is hidden before its
                    // linked card is checked.
                    if (itemConfig.itemType == ItemInfo.ITEM_TYPE.EQUIP &&
                            Globals.Instance.m_Items.getItemNum(itemConfig.nID) > 0)
                        return false;

                    // Non-equipment items, and equipment not yet owned, map to their contactitem
                    // card; a contactitem of 0 hides the entry.
                    nCardID = itemConfig.contactitem;
                }
                if (nCardID == 0)
                {
                    return false;
                }

                int singleCardNumMax = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.NORMAL_SINGLE_CARDNUM_MAX);
                int ownCardNum = Globals.Instance.m_userCardGroupData.GetCardNum(nCardID);
                // The indexer needs nCardID to be in ms_cardConfigDic; for items, this relies on
                // contactitem naming a configured card.
                CardInfo goodsCard = StaticData.ms_cardConfigDic[nCardID];
                // Cards with nRare above 3 are capped at one copy, and others at
                // NORMAL_SINGLE_CARDNUM_MAX. For example, a rare 4 card with one copy owned is at
                // its cap and hidden, while a rare 2 card with a cap of 3 and two copies owned is
                // still shown.
                bool isMax = ownCardNum >= (goodsCard.nRare > 3 ? 1:singleCardNumMax);
                return !isMax;
            }
            return false;
        }
    }
}
