/*
 * Copies one LimitShopItemConfig row's seven columns into settable properties. Parse copies the
 * values without checks.
 */
using tcgData;

public class LimitShopItemInfo
{
    public LimitShopItemInfo() { }
    public int ID
    {
        get;
        set;
    }
    public int ItemID
    {
        get;
        set;
    }
    public int ItemNum
    {
        get;
        set;
    }
    public int UseItemID
    {
        get;
        set;
    }
    public int UseItemNum
    {
        get;
        set;
    }
    public int BuyCount
    {
        get;
        set;
    }
    public int ActivityID
    {
        get;
        set;
    }

    public void Parse(LimitShopItemConfig info)
    {
        this.ID = info.ID;
        this.ItemID = info.ItemID;
        this.ItemNum = info.ItemNum;
        this.UseItemID = info.UseItemID;
        this.UseItemNum = info.UseItemNum;
        this.BuyCount = info.BuyCount;
        this.ActivityID = info.ActivityID;
    }
}
