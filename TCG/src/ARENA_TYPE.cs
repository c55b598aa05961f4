/// <summary>
/// The arena step that LayoutArenaUI shows; NONE before any step is shown.
/// </summary>
public enum ARENA_TYPE
{
    NONE,
    BUY_ARENA,
    CHOSE_HERO,
    CHOSE_CARD,
    MATCHING_BATTLE,
}
