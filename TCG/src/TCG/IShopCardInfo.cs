/*
 * Describes a shop card-bag entry built on the buy-type and tab-index interfaces. It carries card
 * lists, bag visuals, four item ids with four counts, a deposit, a show type, a module and a
 * background.
 */
namespace TCG
{
    public interface IShopCardInfo : ISupporedBuyType, ITabIndex
    {
		bool Free { get; }

		/// <summary>
		/// CardList is a settable string, while CardLst below is a read-only int array.
		/// </summary>
		string CardList { get; set; }

		int[] CardLst { get; }

		int BagType { get; set; }

		string BagSprite { get; set; }

		string BagSpine { get; set; }

		bool EnableCost2Icon { get; }

		bool IsStandWholeLine { get; }

		int Item1 {get;}

		int Item2 {get;}

		int Item3 {get;}

		int Item4 {get;}

		int ItemNum1 {get;}
		
		int ItemNum2 {get;}
		
		int ItemNum3 {get;}
		
		int ItemNum4 {get;}
		
		int Deposit {get;}

        int ShowType { get; }
        
        ShopCardInfo.ShopCardInfoModule Module { get; }

        string Bg { get; }
    }

}
