namespace teltaRix
{
    /// <summary>
    /// The field numbers of Guild, as its Deserialize reads them from the tag (tag &gt;&gt; 3).
    /// </summary>
    public enum Proto_Guild
    {
        PROTO_GUILD_GUILDID = 1,
        PROTO_GUILD_GUILDNAME = 2,
        PROTO_GUILD_TOTALLV = 3,
        PROTO_GUILD_MEMBERCOUNT = 4,
        PROTO_GUILD_LV = 5,
        PROTO_GUILD_GUILDIMAGE = 6
    }
}
