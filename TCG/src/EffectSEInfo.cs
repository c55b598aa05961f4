/*
 * Copies an EffectSE_Config row field for field into public fields, with no conversion or checks.
 * The fields are three SE IDs, each with a Low ID and an END string. There are also Benefactor and
 * Beneficiary IDs with Low and Die variants, and Trig and Direct END strings.
 */
using System.Runtime.Serialization.Formatters.Binary;
using tcgData;

public class EffectSEInfo
{
    public int nID;
    public int nFirstSEID;
    public int nFirstLowSEID;
    public string strFirstEnd;
    public int nSecondSEID;
    public int nSecondLowSEID;
    public string strSecondEnd;
    public int nThirdSEID;
    public int nThirdLowSEID;
    public string strThirdEnd;
    public int nBenefactor;
    public int nBenefactorLow;
    public int nBenefactorDie;
    public int nBeneficiary;
    public int nBeneficiaryLow;
    public int nBeneficiaryDie;
    public string strTrigEnd;
    public string strDirectEnd;

    public EffectSEInfo()
    {
    }

    /// <summary>
    /// Every field is overwritten on each call, so a reused instance keeps nothing from the
    /// previous row.
    /// </summary>
    public void Parse(EffectSE_Config sData)
    {
        this.nID = sData.ID;
        this.nFirstSEID = sData.FirstSE_ID;
        this.nFirstLowSEID = sData.FirstSE_Low_ID;
        this.strFirstEnd = sData.FirstSE_END;
        this.nSecondSEID = sData.SecondSE_ID;
        this.nSecondLowSEID = sData.SecondSE_Low_ID;
        this.strSecondEnd = sData.SecondSE_END;
        this.nThirdSEID = sData.ThirdSE_ID;
        this.nThirdLowSEID = sData.ThirdSE_Low_ID;
        this.strThirdEnd = sData.ThirdSE_END;
        this.nBenefactor = sData.Benefactor_ID;
        this.nBenefactorLow = sData.Benefactor_Low_ID;
        this.nBenefactorDie = sData.Benefactor_Die_ID;
        this.nBeneficiary = sData.Beneficiary_ID;
        this.nBeneficiaryLow = sData.Beneficiary_Low_ID;
        this.nBeneficiaryDie = sData.Beneficiary_Die_ID;
        this.strTrigEnd = sData.Trig_END;
        this.strDirectEnd = sData.Direct_END;
    }
}
