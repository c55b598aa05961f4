/*
 * Copies a DefaultSE_Config row's ID and SE_ID into two public int fields.
 */
using System.Runtime.Serialization.Formatters.Binary;
using tcgData;

public class DefaultSEInfo
{
    public int nID;
    public int nDefaultEffectID;

    public DefaultSEInfo()
    {
    }

    public void Parse(DefaultSE_Config sData)
    {
        this.nID = sData.ID;
        this.nDefaultEffectID = sData.SE_ID;
    }
}
