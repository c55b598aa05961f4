/*
 * Exposes whether a double reward is on and its integer rate.
 */
namespace TCG
{
	public interface IOnDoubleReward
	{
		bool IsOnDoubleReward { get; }

		/// 奖励倍率
		int Rate { get; }	
	}
}
