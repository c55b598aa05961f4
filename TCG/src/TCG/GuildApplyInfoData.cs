/*
 * Holds one entry of a guild's apply list (PlayerGuildModule.applyList): the applicant's uid,
 * username, level, stair, stair score and star.
 */
namespace TCG
{
    public class GuildApplyInfoData : DataContainer
    {
        [InjectData]
        public NumDataHandler<int> lv;

        [InjectData]
        public NumDataHandler<int> stair;
        
        [InjectData]
        public NumDataHandler<int> stairScore;

        [InjectData]
        public NumDataHandler<int> star;

        [InjectData]
        public NumDataHandler<int> uid;

        [InjectData]
        public StrDataHandler username;
    }
}
