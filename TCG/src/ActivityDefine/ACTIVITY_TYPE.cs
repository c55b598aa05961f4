namespace ActivityDefine
{
    /// <summary>
    /// Kinds of activity (the activity config's ActivityType) that the screens look up by name with
    /// ActivityMgr.ActivityClasses.GetActiveActivityByType; the shops and the PvP menu name others
    /// by number (8, 9, 11, 14).
    /// </summary>
    public enum ACTIVITY_TYPE
    {
        FAVOR_REWRD_BONUS = 12,
        ACTIVITY_VIP_WORK = 13,
        RANK_STORE = 15,
        SPORTS_PURCHASE = 16,
    }
}
