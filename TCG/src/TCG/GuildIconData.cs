/*
 * Holds one guild icon entry (its id, icon name and atlas), copied from a GuildIconConfig by
 * Parse.
 */
using tcgData;

namespace TCG
{
    public class GuildIconData : DataContainer
    {
        [InjectData]
        public NumDataHandler<int> ID;

        [InjectData]
        public StrDataHandler Icon;

        [InjectData]
        public StrDataHandler Atlas;

        public void Parse(GuildIconConfig config)
        {
            ID.Value = config.ID;
            Icon.Value = config.Icon;
            Atlas.Value = config.Atlas;
        }
    }
}
