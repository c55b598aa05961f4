/*
 * Holds chest state: start times for the normal and win chests, a win count, and a list of
 * teltaRix.DrawReward entries.
 */
using System.Collections.Generic;

namespace TCG
{
    public class TreasureChestData : DataContainer
    {
        [InjectData]
        public NumDataHandler<int> normalChestStartTime;

        [InjectData]
        public NumDataHandler<int> winChestStartTime;

        [InjectData]
        public NumDataHandler<int> winCount;

        [InjectData]
        public ListDataHandler<teltaRix.DrawReward> rewardList;

        public TreasureChestData() { }

        /// <summary>
        /// Zeroes the times and the count, and replaces rewardList with a new empty list rather
        /// than null.
        /// </summary>
        public void Clear()
        {
            normalChestStartTime.Value = 0;
            winChestStartTime.Value = 0;
            winCount.Value = 0;
            rewardList.Value = new List<teltaRix.DrawReward>();
        }
    }
}
