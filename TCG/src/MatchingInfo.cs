// 匹配界面随机展示的对手信息
public class MatchingInfo
{
    public int nID;
    /// <summary>
    /// A language key; LayoutPVPReady localises it when it shows the name.
    /// </summary>
    public string strName;
    public string strIcon;
    public int nAlign;

    public MatchingInfo()
    {
    }

    public void Parse(tcgData.MatchingConfig sData)
    {
        nID = sData.ID;
        strName = sData.Name;
        strIcon = sData.Icon;
        nAlign = sData.Alignment;
    }
}
