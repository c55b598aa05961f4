/*
 * Binds a shop cell's parts directly under the template root: the name and icon, and a cost grid
 * with three cost slots and their labels. It also binds the frame and icon frame, count and
 * extra-need labels, piece, sold-out, alignment, equip and background nodes, a tip button and a
 * discount.
 */
using UnityEngine;

/// <summary>
/// 英雄购买界面
/// </summary>
public interface ITemplateHeroBuyUI : IComBindExtension
{
    [BindTarget("HeroName")]
    UILabel m_HeroName { get; }

    [BindTarget("HeroIcon")]
    UISprite m_HeroIcon { get; }

    [BindTarget("CostGrid")]
    UIGrid m_CostGrid { get; }

    [BindTarget("CostGrid/Cost1")]
    GameObject m_Cost1 { get; }

    [BindTarget("CostGrid/Cost2")]
    GameObject m_Cost2 { get; }

    [BindTarget("CostGrid/Cost3")]
    GameObject m_Cost3 { get; }

    [BindTarget("CostGrid/Cost1/HeroCost")]
    UILabel m_Costlab1 { get; }

    /// <summary>
    /// The cost labels are declared out of order: this one reads Cost3 and the next one Cost2, so
    /// match them by path, not by position.
    /// </summary>
    [BindTarget("CostGrid/Cost3/HeroCost")]
    UILabel m_CostLab3 { get; }

    [BindTarget("CostGrid/Cost2/HeroCost")]
    UILabel m_Costlab2 { get; }

    [BindTarget("Fram")]
    UISprite m_Frambtn { get; }

    [BindTarget("IconFram")]
    GameObject m_IconFram { get; }

    [BindTarget("ItemNun")]
    UILabel m_num { get; }

    [BindTarget("OtherNeedLab")]
    UILabel m_other { get; }

    [BindTarget("Piece")]
    GameObject m_Piece { get; }

    /// <summary>
    /// The SoldOut node is bound under the name m_redtip.
    /// </summary>
    [BindTarget("SoldOut")]
    GameObject m_redtip { get; }

    [BindTarget("AligmentLabel")]
    UILabel m_AligmentLabel { get; }

    [BindTarget("AligmentIcon")]
    UILabel m_AligmentIcon { get; }

    [BindTarget("EquipLabel")]
    UILabel m_EquipLabel { get; }

    [BindTarget("Bg")]
    UITexture m_CardPak_Bg { get; }

    [BindTarget("TipBtn")]
    GameObject m_TipBtn { get; }

    [BindTarget("Discount")]
    UILabel m_Discount { get; }
}
