/// <summary>
/// A position on the battle field as the server numbers it: 0 is the player (hero portrait), 1 to 6
/// the grid cells (grid index plus one) and 7 the giant slot.
/// </summary>
public enum BATTLE_FIGHT_POS
{
    FIGHT_POS_NONE = -1,
    FIGHT_POS_PLAYER = 0,
    FIGHT_POS_1,
    FIGHT_POS_2,
    FIGHT_POS_3,
    FIGHT_POS_4,
    FIGHT_POS_5,
    FIGHT_POS_6,
    FIGHT_POS_7,
    FIGHT_POS_MAX,
}
