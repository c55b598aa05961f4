namespace DataName
{
    /// <summary>
    /// Ids of fixed texts of the message table (MessageManager.GetMessageInfo) that the heroine
    /// detail screen names.
    /// </summary>
    public enum StaticMessageDataName
    {
        GAL_WIN_TEXT = 2900,
        GAL_DATE_TEXT = 2901,
        GAL_ARENAWIN_TEXT = 2902,
        GAL_LEVEL_TEXT = 2903,
        GAL_TRAIN_STAGE = 2905,
    }
}
