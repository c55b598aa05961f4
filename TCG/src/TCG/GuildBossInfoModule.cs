/*
 * Holds a guild boss's id, HP and count as three integer handlers, with no logic.
 */
namespace TCG
{
    public class GuildBossInfoModule : DataContainer
    {
        [InjectData]
        public NumDataHandler<int> bossId;

        [InjectData]
        public NumDataHandler<int> bossHp;

        [InjectData]
        public NumDataHandler<int> bossCount;
    }
}
