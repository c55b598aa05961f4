namespace teltaRix
{
    /// <summary>
    /// Server-to-client gift code reward: a reward list laid out as S2C_DrawCardInfo (each reward a
    /// length-prefixed DrawReward under field 1), as Packet also reuses that type for chest rewards.
    /// </summary>
    public class S2C_CdKeyRewardInfo : S2C_DrawCardInfo
    {
        public S2C_CdKeyRewardInfo()
        {
        }

        public S2C_CdKeyRewardInfo(byte[] data) : base(data)
        {
        }
    }
}
