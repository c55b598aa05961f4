/// <summary>
/// Kind of goods a shop tab and its section hold; the value is the Group of the shop tab config
/// (LayoutShopUI casts it), except Card, the card pack tab that the shop builds itself.
/// </summary>
public enum EGoodsType
{
    None = 0,
    Preferential = 1,
    Card = 2,
    Equip = 3,
}
