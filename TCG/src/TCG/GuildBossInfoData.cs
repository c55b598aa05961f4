/*
 * Holds one guild boss definition and fills it from a GuildBossIdConfig row: id, HP, context text,
 * picture string and three reward id/count pairs. Parse writes each config field into the handler
 * of the same name through its Value, so every handler must already be set before Parse runs.
 */
using tcgData;

namespace TCG
{
    public class GuildBossInfoData : DataContainer
    {
        [InjectData]
        public NumDataHandler<int> BossId;

        [InjectData]
        public NumDataHandler<int> BossHp;

        [InjectData]
        public StrDataHandler BossContext;

        [InjectData]
        public StrDataHandler BossIdPIC;

        /// <summary>
        /// BossRewardN pairs with RewardNumN; there are exactly three fixed slots rather than a
        /// list.
        /// </summary>
        [InjectData]
        public NumDataHandler<int> BossReward1;

        [InjectData]
        public NumDataHandler<int> RewardNum1;

        [InjectData]
        public NumDataHandler<int> BossReward2;

        [InjectData]
        public NumDataHandler<int> RewardNum2;

        [InjectData]
        public NumDataHandler<int> BossReward3;

        [InjectData]
        public NumDataHandler<int> RewardNum3;
        
        public void Parse(GuildBossIdConfig config)
        {
            BossId.Value = config.BossId;
            BossHp.Value = config.BossHp;
            BossContext.Value = config.BossContext;
            BossIdPIC.Value = config.BossIdPIC;
            BossReward1.Value = config.BossReward1;
            RewardNum1.Value = config.RewardNum1;
            BossReward2.Value = config.BossReward2;
            RewardNum2.Value = config.RewardNum2;
            BossReward3.Value = config.BossReward3;
            RewardNum3.Value = config.RewardNum3;
        }
    }
}
