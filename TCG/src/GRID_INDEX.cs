/// <summary>
/// A cell of the battle grid, 0-based: the server's 1-based position is this value plus one
/// (BATTLE_FIGHT_POS). Cells 1-3 are the front row, 4-6 the back row; the hand area is the
/// seventh entry of InputManager's grid list, and the giant slot (position 7) shares its index.
/// </summary>
public enum GRID_INDEX
{
    GRID_NONE = -1,
    GRID_1,
    GRID_2,
    GRID_3,
    GRID_4,
    GRID_5,
    GRID_6,
    GRID_HAND,
    GRID_MAX,
    GRID_7 = GRID_HAND,
}
