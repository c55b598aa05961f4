using System.Collections.Generic;
using tcgData;

namespace TCG
{
    /// <summary>
    /// The first top-up advert: its two pictures and up to six rewards (item id to count, in the
    /// config's order; empty pairs left out).
    /// </summary>
    public class AdvertiseFirstTopModule : DataContainer
    {
        public StrDataHandler Icon;
        public StrDataHandler CardIcon;

        public Dictionary<int, int> AllRewards { get; private set; }

        public AdvertiseFirstTopModule()
        {
            AllRewards = new Dictionary<int, int>();
        }

        public void Parse(FirstRmb config)
        {
            Icon.Value = config.Icon;
            CardIcon.Value = config.CardIcon;
            AddReward(config.Item1, config.ItemNum1);
            AddReward(config.Item2, config.ItemNum2);
            AddReward(config.Item3, config.ItemNum3);
            AddReward(config.Item4, config.ItemNum4);
            AddReward(config.Item5, config.ItemNum5);
            AddReward(config.Item6, config.ItemNum6);
        }

        void AddReward(int itemId, int itemNum)
        {
            if (itemId != 0 && itemNum != 0)
            {
                AllRewards[itemId] = itemNum;
            }
        }
    }
}
