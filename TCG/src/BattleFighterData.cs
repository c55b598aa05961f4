using System.Collections.Generic;

/// <summary>
/// One side of a battle (BattleData.m_heroData or m_enemyData): who plays it, the hero's health,
/// mana and cards in hand, the cards left in the deck, and the hand cards the last layout packet
/// brought (new ones and those already held), which the hand draws from.
/// </summary>
public class BattleFighterData
{
    public int m_nNetId;
    public string m_strName;
    public int m_nJob;
    public int m_skinId;
    public int m_nCurHp;
    public int m_nMaxHp;
    public int m_nCurMana;
    public int m_nMaxMana;
    public int m_nCardNum;
    public int m_nInventoryCardNum;
    public List<CardDataVo> m_listHandCards = new List<CardDataVo>();
    public Queue<CardDataVo> m_queueNewHandCards = new Queue<CardDataVo>();
    public Queue<CardDataVo> m_queueSurplusHandCards = new Queue<CardDataVo>();

    /// <summary>
    /// Takes the mana, maximum mana and hand card count that a layout packet gives this side.
    /// </summary>
    public void SetData(int nMana, int nMaxMana, int nCardNum)
    {
        m_nCurMana = nMana;
        m_nMaxMana = nMaxMana;
        m_nCardNum = nCardNum;
    }
}
