namespace TCG
{
    /// <summary>
    /// The player's deposit state (S2C_MonthInfo): whether a deposit was ever made, whether the
    /// first top-up reward was taken, and the month card's reward and end time.
    /// </summary>
    public class FirstTopUpModule : DataContainer
    {
        public NumDataHandler<bool> hasDeposit;
        public NumDataHandler<bool> hasFirstDeposit;
        public NumDataHandler<bool> canGetMonthReward;
        public NumDataHandler<int> endTime;
    }
}
