namespace TCG
{
    /// <summary>
    /// Profile summary shown when viewing another player, filled from the server's S2C_WATCH_FRIEND.
    /// </summary>
    public class PlayerWatchData : DataContainer
    {
        [InjectData]
        public NumDataHandler<int> bestWin;
        [InjectData]
        public ListDataHandler<int> heroIdList;
        [InjectData]
        public NumDataHandler<int> stair;
        [InjectData]
        public NumDataHandler<int> star;
        [InjectData]
        public NumDataHandler<int> stairScore;
        [InjectData]
        public StrDataHandler guildName;
    }
}
