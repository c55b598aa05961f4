/*
 * Plain mutable data holder with a position, a flag and a BATTLE_FIGHT_POS target.
 */
using UnityEngine;

public class EffectPosData
{
    public Vector3 m_vecPos = Vector3.zero;
    public bool m_bIsBelongToHero = false;
    public BATTLE_FIGHT_POS m_targetPos;
}
