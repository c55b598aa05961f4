/// <summary>
/// One card play of the layout phase, kept on BattleData.m_stackCardEmbattleRecord until the
/// server answers, so that it can be confirmed or rolled back: the card and the grid it went to,
/// the monster it made (or moved), the monster it pushed aside and from where, and the side chosen.
/// </summary>
public struct CaradEmbbattleRecord
{
    public GRID_INDEX m_gridIndex;
    public CardDataVo m_cardDataVo;
    public MonsterObjData m_monObj;
    public MonsterObjData m_monPushObj;
    public BATTLE_FIGHT_POS m_oldFbPos;
    public BATTLE_FIGHT_POS m_newFbPos;
    public int m_nSide;
    public bool m_bIsShowHeroCollider;
    public bool m_bIsMoveCard;
}
