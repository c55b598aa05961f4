/*
 * Holds one guild PVE entry filled by Parse from a GuildPveConfig row: an id, one need id with its
 * count, boss HP, and one reward with its count. Each config field goes into the handler of the
 * same name.
 */
using tcgData;

namespace TCG
{
    public class GuildBossPVEData : DataContainer
    {
        [InjectData]
        public NumDataHandler<int> ID;

        [InjectData]
        public NumDataHandler<int> Need1;

        [InjectData]
        public NumDataHandler<int> NeedNum1;

        [InjectData]
        public NumDataHandler<int> BossHp;

        [InjectData]
        public NumDataHandler<int> Reward1;

        [InjectData]
        public NumDataHandler<int> RewardNum1;

        public void Parse(GuildPveConfig config)
        {
            ID.Value = config.ID;
            Need1.Value = config.Need1;
            NeedNum1.Value = config.NeedNum1;
            BossHp.Value = config.BossHp;
            Reward1.Value = config.Reward1;
            RewardNum1.Value = config.RewardNum1;
        }
    }
}
