namespace teltaRix
{
    /// <summary>
    /// The field numbers of ChangeSoulInfo, as its Deserialize reads them from the tag (tag &gt;&gt; 3).
    /// </summary>
    public enum Proto_ChangeSoulInfo
    {
        PROTO_CHANGESOULINFO_UID = 1,
        PROTO_CHANGESOULINFO_REMAINCOUNT = 2,
        PROTO_CHANGESOULINFO_STARTTIME = 3,
        PROTO_CHANGESOULINFO_FROMKIND = 4,
        PROTO_CHANGESOULINFO_TOKIND = 5,
        PROTO_CHANGESOULINFO_USERNAME = 6,
        PROTO_CHANGESOULINFO_CHANGEUIDLIST = 7,
        PROTO_CHANGESOULINFO_TOTALCOUNT = 8
    }
}
