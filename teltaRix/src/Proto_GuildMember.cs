namespace teltaRix
{
    /// <summary>
    /// The field numbers of GuildMember, as its Deserialize reads them from the tag (tag &gt;&gt; 3).
    /// </summary>
    public enum Proto_GuildMember
    {
        PROTO_GUILDMEMBER_POWER = 1,
        PROTO_GUILDMEMBER_LV = 2,
        PROTO_GUILDMEMBER_USERNAME = 3,
        PROTO_GUILDMEMBER_STAIR = 4,
        PROTO_GUILDMEMBER_STAR = 5,
        PROTO_GUILDMEMBER_UID = 6,
        PROTO_GUILDMEMBER_STAIRSCORE = 7,
        PROTO_GUILDMEMBER_LASTTIME = 8,
        PROTO_GUILDMEMBER_GUILDSCORE = 9
    }
}
