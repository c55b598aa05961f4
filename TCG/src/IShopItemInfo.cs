/// <summary>
///商店展示信息需要的基础信息
/// </summary>
public interface IShopItemInfo : TCG.ISupporedBuyType, TCG.ITabIndex
{
    /// <summary>
    ///装备信息
    /// </summary>
    EquipInfo EquipInfo { get; }

    /// <summary>
    ///物品信息
    /// </summary>
    ItemInfo m_itemInfo { get; }

    /// <summary>
    ///是否是装备
    /// </summary>
    bool IsEquip { get; }

    /// <summary>
    ///阵营类型字段
    /// </summary>
    string StrAlignment { get; }

    /// <summary>
    ///名称
    /// </summary>
    string StrItemName { get; }

    /// <summary>
    ///商店模块枚举，不是很方便统一化的判断，所以提供了这个枚举
    /// </summary>
    TCG.ShopItemInfo.ShopItemInfoModule Module{get;}
}
