using System.Collections.Generic;

// 组队战胜负积分：按配置ID记录胜利和失败的积分
public class MultiPointInfo
{
    /// <summary>
    /// Config ID to points; filled while the rows are parsed, emptied by StaticData before a reload.
    /// </summary>
    public static Dictionary<int, int> m_winPoint = new Dictionary<int, int>();
    public static Dictionary<int, int> m_losePoint = new Dictionary<int, int>();

    public MultiPointInfo()
    {
    }

    public void Parse(tcgData.MuiltiPointConfig sData)
    {
        m_winPoint[sData.ID] = sData.WinPoint;
        m_losePoint[sData.ID] = sData.LosePoint;
    }
}
