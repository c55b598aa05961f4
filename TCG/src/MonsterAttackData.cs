/*
 * Pairs an attacker's string with a list of CliBatMonCardData entries.
 */
using System.Collections.Generic;

public struct MonsterAttackData
{
  public string m_strAttacker;
  public List<CliBatMonCardData> m_listBeAttackData;
}
