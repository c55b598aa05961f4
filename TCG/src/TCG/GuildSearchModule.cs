/*
 * Holds the list of GuildInfo search results; Clear sets the list to null.
 */
namespace TCG
{
    public class GuildSearchModule : DataContainer
    {
        [InjectData]
        public ListDataHandler<GuildInfo> guilds;

        public GuildSearchModule() {}

        public void Clear()
        {
            guilds.Value = null;
        }
    }
}
