// 种族信息
public class RaceInfo
{
    public int nID;// 种族ID
    string _strName;
    /// <summary>
    /// Returns the stored name key translated through MultiLanguageMgr on every read.
    /// </summary>
    public string strName { get { return MultiLanguageMgr.Instance.GetStr(_strName);} }
    public int nRaceDisplay;// 排序序号

    public RaceInfo()
    {
    }

    public void Parse(tcgData.RaceConfig sData)
    {
        nID = sData.ID;
        _strName = sData.RaceName;
        nRaceDisplay = sData.RaceDisplay;
    }
}
