using System.Collections.Generic;
using tcgData;

namespace TCG
{
    /// <summary>
    /// One level reward: the level it needs and up to four item and count pairs. CanRetrive tells
    /// whether the player has reached the level, HasRetrive whether the reward is already taken.
    /// </summary>
    public class LevelRewardModule : DataContainer
    {
        public NumDataHandler<bool> HasRetrive;
        public NumDataHandler<bool> CanRetrive;

        public int Level { get; private set; }

        /// <summary>
        /// Item id to count, in the order of the config's pairs; empty pairs are left out.
        /// </summary>
        public Dictionary<int, int> Rewards { get; private set; }

        public LevelRewardModule()
        {
            HasRetrive.Value = false;
            CanRetrive.Value = false;
            Rewards = new Dictionary<int, int>();
        }

        /// <summary>
        /// Reached and not taken yet.
        /// </summary>
        public bool Awardable
        {
            get { return CanRetrive.Value && !HasRetrive.Value; }
        }

        public void CheckAwardable()
        {
            CanRetrive.Value = Globals.Instance.m_userData.m_nLv >= Level;
        }

        public void Parse(LvRewardConfig config)
        {
            Level = config.Lv;
            AddReward(config.ItemId1, config.ItemNum1);
            AddReward(config.ItemId2, config.ItemNum2);
            AddReward(config.ItemId3, config.ItemNum3);
            AddReward(config.ItemId4, config.ItemNum4);
        }

        private void AddReward(int itemId, int itemNum)
        {
            if (itemId != 0 && itemNum != 0)
            {
                Rewards[itemId] = itemNum;
            }
        }
    }
}
