namespace TCG
{
    /// <summary>
    /// What a favour request (C2S_FavorInfo.type) does: play a date action card on a heroine, swap
    /// a card of the hand, or enhance a deck with a heroine.
    /// </summary>
    public enum ActionType
    {
        UseCard = 1,
        ChangeCard = 2,
        Enhance = 3,
    }
}
