/*
 * Holds one guild member row: power (the rank compared against GuildDetailModule.Authority),
 * level, name, stair, star and stair score, uid, last time and guildScore.
 */
namespace TCG
{
    public class GuildMember : DataContainer
    {
        [InjectData]
        public NumDataHandler<int> power;

        [InjectData]
        public NumDataHandler<int> lv;

        [InjectData]
        public StrDataHandler username;

        [InjectData]
        public NumDataHandler<int> stair;

        [InjectData]
        public NumDataHandler<int> star;

        [InjectData]
        public NumDataHandler<int> stairScore;

        [InjectData]
        public NumDataHandler<int> uid;

        [InjectData]
        public NumDataHandler<int> lastTime;

        // 个人军团贡献值
        [InjectData]
        public NumDataHandler<int> guildScore;
    }
}
