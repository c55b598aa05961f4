namespace teltaRix
{
    /// <summary>
    /// The field numbers of GuildApplyInfo, as its Deserialize reads them from the tag (tag &gt;&gt; 3).
    /// </summary>
    public enum Proto_GuildApplyInfo
    {
        PROTO_GUILDAPPLYINFO_UID = 1,
        PROTO_GUILDAPPLYINFO_USERNAME = 2,
        PROTO_GUILDAPPLYINFO_LV = 3,
        PROTO_GUILDAPPLYINFO_STAIR = 4,
        PROTO_GUILDAPPLYINFO_STAR = 5,
        PROTO_GUILDAPPLYINFO_STAIRSCORE = 6
    }
}
