/*
 * Binds a product cell's root-relative nodes: the name, icon and count, and a cost grid with three
 * slots. It also binds a diamond icon and money tag inside Cost1, the frame, the icon frame and a
 * month reward card.
 */
using UnityEngine;

/// <summary>
/// 钻石购买 ，兑换物品界面上面的模版信息
/// </summary>
public interface ITemplateProduct : IComBindExtension
{
    [BindTarget("HeroName")]
    UILabel m_HeroName { get; }

    [BindTarget("HeroIcon")]
    UISprite m_HeroIcon { get; }

    [BindTarget("ItemNun")]
    UILabel m_ItemNun { get; }

    [BindTarget("CostGrid/Cost1")]
    GameObject m_Cost1 { get; }

    [BindTarget("CostGrid/Cost1/Icon")]
    UISprite m_DiamondIcon { get; }

    [BindTarget("CostGrid/Cost1/Money")]
    UILabel m_MoneyTag { get; }

    [BindTarget("CostGrid/Cost2")]
    GameObject m_Cost2 { get; }

    [BindTarget("CostGrid/Cost3")]
    GameObject m_Cost3 { get; }

    [BindTarget("CostGrid/Cost1/HeroCost")]
    UILabel m_Costlab1 { get; }

    /// <summary>
    /// m_Costlan2 reads the Cost3 label; for Cost2, only the slot object is bound here, not its
    /// label.
    /// </summary>
    [BindTarget("CostGrid/Cost3/HeroCost")]
    UILabel m_Costlan2 { get; }

    [BindTarget("Fram")]
    UISprite m_Frambtn { get; }

    [BindTarget("IconFram")]
    GameObject m_IconFram { get; }

    [BindTarget("MonthReward")]
    GameObject m_MonthRewardCard { get; }
}
