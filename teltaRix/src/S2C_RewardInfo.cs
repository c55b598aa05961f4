namespace teltaRix
{
    /// <summary>
    /// Server-to-client stair and shop card reward: a reward list laid out as S2C_DrawCardInfo (each
    /// reward a length-prefixed DrawReward under field 1), as Packet also reuses that type for chest
    /// rewards.
    /// </summary>
    public class S2C_RewardInfo : S2C_DrawCardInfo
    {
        public S2C_RewardInfo()
        {
        }

        public S2C_RewardInfo(byte[] data) : base(data)
        {
        }
    }
}
