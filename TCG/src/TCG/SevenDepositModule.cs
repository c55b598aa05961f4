namespace TCG
{
    /// <summary>
    /// The seven-day deposit event (S2C_SevenDepositInfo): the event's id in SevenDepositConfig,
    /// the day reached, whether that day's reward can be taken (1) or not yet (0), and the amount
    /// deposited.
    /// </summary>
    public class SevenDepositModule : DataContainer
    {
        public NumDataHandler<int> rewardId;
        public NumDataHandler<int> rewardIndex;
        public NumDataHandler<int> hasReward;
        public NumDataHandler<int> depositCount;
    }
}
