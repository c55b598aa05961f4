namespace teltaRix
{
    /// <summary>
    /// Server-to-client arena run reward: a reward list laid out as S2C_DrawCardInfo (each reward a
    /// length-prefixed DrawReward under field 1), as Packet also reuses that type for chest rewards.
    /// </summary>
    public class S2C_ArenaRewardInfo : S2C_DrawCardInfo
    {
        public S2C_ArenaRewardInfo()
        {
        }

        public S2C_ArenaRewardInfo(byte[] data) : base(data)
        {
        }
    }
}
