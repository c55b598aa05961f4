/*
 * A player level, the experience needed for it, and the feature names it unlocks.
 */
using System.Collections.Generic;
using tcgData;

public class LevelInfo
{
    public int m_nLevel;//等级
    public int m_nExp;//升级经验
    public List<string> m_listUnLock = new List<string>();//解锁功能   

    public void Parse(LevelConfig sData)
    {
        this.m_nLevel = sData.Level;
        this.m_nExp = sData.Exp;

        // Empty unlock columns are skipped, so the list has 0 to 3 entries; it is created with the
        // object, so a second Parse appends.
        if (!string.IsNullOrEmpty(sData.Unlock1))
        {
            this.m_listUnLock.Add(sData.Unlock1);
        }
        if (!string.IsNullOrEmpty(sData.Unlock2))
        {
            this.m_listUnLock.Add(sData.Unlock2);
        }
        if (!string.IsNullOrEmpty(sData.Unlock3))
        {
            this.m_listUnLock.Add(sData.Unlock3);
        }
    }
}
