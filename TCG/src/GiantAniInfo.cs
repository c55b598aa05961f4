/*
 * Animation settings for one buff of a giant monster: blur, attack/defence display, and two
 * animation name and effect pairs.
 */
using UnityEngine;

public struct GiantAniInfo
{
    public int m_nBuffId;
    public bool m_bIsBlur;
    public bool m_bIsShowAtkDef;
    public string m_strAniName1;
    public int m_nAniEffectID1;
    public string m_strAniName2;
    public int m_nAniEffectID2;

    /// <summary>
    /// The init argument is ignored; unlike a default struct, this sets m_bIsShowAtkDef to true.
    /// </summary>
    public GiantAniInfo(bool init)
    {
        m_nBuffId = 0;
        m_bIsBlur = false;
        m_bIsShowAtkDef = true;
        m_strAniName1 = string.Empty;
        m_nAniEffectID1 = 0;
        m_strAniName2 = string.Empty;
        m_nAniEffectID2 = 0;
    }
}
