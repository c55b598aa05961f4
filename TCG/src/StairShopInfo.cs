/*
 * Holds one stair shop row copied from tcgData.StairShopConfig by Parse: the stair and score
 * needed, and the item ID and count.
 */
using tcg;


public class StairShopInfo
{
    public int nID;
    public int nNeedStair;
    public int nNeedScore;
    public int nItemId;
    public int nItemNum;

    public StairShopInfo()
    {

    }

    public void Parse(tcgData.StairShopConfig sData)
    {
        nID = sData.ID;
        nNeedStair = sData.Stair;
        nNeedScore = sData.Score;
        nItemId = sData.ItemID;
        nItemNum = sData.ItemNum;
    }

}
