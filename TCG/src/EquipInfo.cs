/*
 * Copies an EquipConfig row into public fields. The description is kept as a key, and strEduipDes
 * resolves it through MultiLanguageMgr each time it is read.
 */
using System.Runtime.Serialization.Formatters.Binary;
using tcgData;

public class EquipInfo
{
    public int nID;
    private string _strEquipDes;
    public string strEduipDes
    {
        get { return MultiLanguageMgr.Instance.GetStr(_strEquipDes); }
    }
    public int nEquipType;
    public int nFree;
    public int nAlignment;
    public int nAtk;
    public int nDef;
    public int nCost;

	public EquipInfo()
	{
	}

	public void Parse(EquipConfig sData)
	{
        this.nID = sData.ID;
		this._strEquipDes = sData.Equip_description;
		this.nEquipType = sData.EquipType;
		this.nAlignment = sData.Alignment;
		this.nAtk = sData.Atk;
		this.nDef = sData.Def;
        this.nCost = sData.Cost;
	}
}
