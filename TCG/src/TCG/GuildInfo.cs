/*
 * Holds one guild summary row: id, name, total and guild level, member count and icon id.
 * GuildSearchModule keeps a list of these.
 */
namespace TCG
{
    public class GuildInfo : DataContainer
    {
        [InjectData]
        public NumDataHandler<int> guildId;

        [InjectData]
        public StrDataHandler guildName;

        [InjectData]
        public NumDataHandler<int> totalLv;

        [InjectData]
        public NumDataHandler<int> memberCount;

        [InjectData]
        public NumDataHandler<int> lv;

        [InjectData]
        public NumDataHandler<int> guildIconId;

        public GuildInfo() { }
    }
}
