/*
 * Holds a key, a hero id and an equipment id, all set together by SetKey, with the equipment id
 * defaulting to 0.
 */
using UnityEngine;

public class HeroSkill : MonoBehaviour
{
	[HideInInspector]
    public  int         m_nKey;
    [HideInInspector]
    public  int         m_nHeroId;
    [HideInInspector]
    public  int         m_nEquipId;
    
    public void SetKey(int nKey, int nHeroId, int nEquipId = 0)
    {
        m_nKey = nKey;
        m_nHeroId = nHeroId;
        m_nEquipId = nEquipId;
    }
}
