/*
 * Collects a giant monster's GiantMonConfig rows into a map keyed by BuffID. Parse sets nID and
 * stores a row, and Mix adds further rows for the same monster. Both go through SetData, which
 * fills the second animation pair from the first when it is blank.
 */
using UnityEngine;
using System.Collections.Generic;

public class GiantMonInfo
{
    public int nID;
    private Dictionary<int, GiantAniInfo> m_dicGiantMonInfo = null;

    public GiantMonInfo()
    {
        m_dicGiantMonInfo = new Dictionary<int, GiantAniInfo>();
    }

    public Dictionary<int, GiantAniInfo> GetGiantMonInfoDic
    {
        get
        {
            return m_dicGiantMonInfo;
        }
    }

    public void Parse(tcgData.GiantMonConfig sData)
    {
        GiantAniInfo temp;

        nID = sData.ID;

        temp = new GiantAniInfo();
        SetData(ref temp, sData);

        // Parse overwrites an entry with the same BuffID, whereas Mix keeps the first one.
        m_dicGiantMonInfo[temp.m_nBuffId] = temp;
    }

    /// <summary>
    /// 依据 BuffID ( m_nBuffId ) 来区分技能
    /// </summary>
    /// <param name="sData"></param>
    public void Mix(tcgData.GiantMonConfig sData)
    {
        if (null == m_dicGiantMonInfo)
        {
            return;
        }

        // A repeated BuffID is only logged; the existing entry stays and the new row is discarded.
        if (m_dicGiantMonInfo.ContainsKey(sData.BuffID))
        {
            LogMgr.Log("GiantMonConfig has same key: id = " + nID + "; key = " + sData.BuffID, LogType.Log);
        }
        else
        {
            GiantAniInfo temp = new GiantAniInfo();

            SetData(ref temp, sData);

            m_dicGiantMonInfo[temp.m_nBuffId] = temp;
        }
    }

    private void SetData(ref GiantAniInfo info, tcgData.GiantMonConfig sData)
    {
        info.m_nBuffId = sData.BuffID;
        info.m_bIsBlur = sData.IsBlur == 1 ? true : false;
        info.m_bIsShowAtkDef = sData.IsShowAtkDef == 1 ? true : false;
        info.m_strAniName1 = sData.AniName1;
        info.m_nAniEffectID1 = sData.EffectID1;

        // Fallback: with AniName2 empty and EffectID2 0, both animation slots use AniName1 and
        // EffectID1.
        if (null == sData.AniName2 || sData.AniName2 == string.Empty)
        {
            info.m_strAniName2 = sData.AniName1;
        }
        else
        {
            info.m_strAniName2 = sData.AniName2;
        }

        if (0 == sData.EffectID2)
        {
            info.m_nAniEffectID2 = sData.EffectID1;
        }
        else
        {
            info.m_nAniEffectID2 = sData.EffectID2;
        }
    }
}
