/*
 * Holds one refresh config row, its ID and cost, copied in by Parse.
 */
using tcg;


public class StairRefreshInfo
{
    public int nID;
    public int nCost;

    public StairRefreshInfo()
    {

    }

    public void Parse(tcgData.StairRefreshConfig sData)
    {
        nID = sData.ID;
        nCost = sData.Cost;
    }
}
