namespace teltaRix
{
    /// <summary>
    /// Server-to-client details of a watched guild: the same fields as S2C_GuildInfo, which the own
    /// guild is sent with (GuildDetailModule copies one from the other).
    /// </summary>
    public class S2C_WatchGuildInfo : S2C_GuildInfo
    {
        public S2C_WatchGuildInfo()
        {
        }

        public S2C_WatchGuildInfo(byte[] data) : base(data)
        {
        }
    }
}
