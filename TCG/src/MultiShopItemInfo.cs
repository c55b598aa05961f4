// 多商店商品配置
public class MultiShopItemInfo
{
    public int nID;
    public int nItemID;
    /// <summary>
    /// A language key; MultiShopItemData translates it.
    /// </summary>
    public string strItemName;
    public int nItemNum;
    public int nScoreID;        // 货币类型
    public int nScorePrice;     // 货币价格
    /// <summary>
    /// Kept as the row gives it; nothing here applies it to the price.
    /// </summary>
    public int nDiscount;

    public MultiShopItemInfo()
    {
    }

    /// <summary>
    /// Copies one shop config row as it stands: PriceID and PriceNum become the currency id and
    /// price, and Number becomes the item count.
    /// </summary>
    public void Parse(tcgData.MultiShopConfig sData)
    {
        nID = sData.ID;
        nItemID = sData.ItemID;
        strItemName = sData.ItemName;
        nItemNum = sData.Number;
        nScoreID = sData.PriceID;
        nScorePrice = sData.PriceNum;
        nDiscount = sData.Discount;
    }
}
