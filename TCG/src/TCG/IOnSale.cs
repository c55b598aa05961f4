/*
 * Exposes whether a sale is on and its float discount.
 */
namespace TCG
{
	public interface IOnSale
	{
		bool IsOnSale { get; }

		float Discount { get; }
	}
}
