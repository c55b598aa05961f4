/*
 * Exposes whether a rebate applies and its float rebate multiple.
 */
namespace TCG
{
	public interface IOnRebate
	{
		bool IsOnRebate { get; }

		/// 返款几倍
		float RebateRate { get; }	
	}
}
