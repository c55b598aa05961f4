namespace TCG
{
    /// <summary>
    /// Profile summary shown when viewing another player.
    /// </summary>
    public class PlayerWatchData : DataContainer
    {
        public NumDataHandler<int> bestWin;
        public ListDataHandler<int> heroIdList;
        public NumDataHandler<int> stair;
        public NumDataHandler<int> star;
        public NumDataHandler<int> stairScore;
        public StrDataHandler guildName;
    }
}
