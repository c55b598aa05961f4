using teltaRix;

/// <summary>
/// A card the player had already laid out this round when the battle reconnected: the server's
/// layout entry (1-based position, side, target) and the card it placed. BattleMain puts these
/// back on the grid.
/// </summary>
public class ReconnectCardEmbbattleRecord
{
    public LayoutCard layoutCard;
    public CardDataVo cardDataVo;
}
