/*
 * Describes a shop hero entry on the same two base interfaces, with a buyable flag, skin info,
 * atlas, icon and module.
 */
namespace TCG
{
    public interface IShopHeroInfo : ISupporedBuyType, ITabIndex
    {
		bool heroBuyable { get; set; }

		HeroSkinInfo hero { get; }

		string ViceAlign { get; }

		string Atlas {get; set;}

		string Icon { get; set; }

		ShopHeroInfo.ShopHeroInfoModule Module { get; }
    }
}
