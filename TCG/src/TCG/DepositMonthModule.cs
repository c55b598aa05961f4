/*
 * Holds one monthly-card configuration entry, filled by Parse, with its total and claimable day
 * counts and its price; DepositModule finds it through its monthId.
 */
using UnityEngine;

namespace TCG
{
    public class DepositMonthModule : DataContainer, IGetReward
    {
        public NumDataHandler<int> ID = new NumDataHandler<int>();
        public NumDataHandler<int> Day = new NumDataHandler<int>(); // 总领取天数
        public NumDataHandler<int> CanBuyDay = new NumDataHandler<int>(); // 可领取的天数
        public NumDataHandler<int> RMB = new NumDataHandler<int>(); // 需要花费的钱

        public void GetReward()
        {

        }

        public void Parse(tcgData.DepositMonthConfig config)
        {
            ID.Value = config.ID;
            Day.Value = config.Day;
            CanBuyDay.Value = config.CanBuyDay;
            RMB.Value = config.RMB;
        }
    }
}
