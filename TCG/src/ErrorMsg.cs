namespace tcg
{
    /// <summary>
    /// Ids of the message table's texts of a player's online state.
    /// </summary>
    public enum ErrorMsg
    {
        ERR_NowOnline = 8001,
        ERR_OfflineYear = 8002,
        ERR_OfflineMonth = 8003,
        ERR_OfflineDay = 8004,
        ERR_OfflineHour = 8005,
        ERR_OfflineMinute = 8006,
    }
}
