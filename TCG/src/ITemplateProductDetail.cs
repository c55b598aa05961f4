/*
 * Binds a purchase detail popup under MainWidget: a back button, the name, and a Normal block with
 * icon, rarity and count. It also binds a BtnGridNormal row of RMB, gold and other payment buttons
 * with their amounts, a description, a piece sprite, a tip button and a slider.
 */
using UnityEngine;

/// <summary>
/// 购买物品界面，钻石和 兑换
/// </summary>
public interface ITemplateProductDetail :IComBindExtension
{
    [BindTarget("MainWidget/BackBtn")]
    GameObject m_Back { get; }

    [BindTarget("MainWidget/Name")]
    UILabel m_Name { get; }

    [BindTarget("MainWidget/Normal")]
    GameObject m_Normal { get; }

    [BindTarget("MainWidget/Normal/Icon")]
    UISprite m_Icon { get; }

    [BindTarget("MainWidget/Normal/Rare")]
    UISprite m_Rare { get; }

    [BindTarget("MainWidget/Normal/Num")]
    UILabel m_Num { get; }

    [BindTarget("MainWidget/BtnGridNormal")]
    GameObject m_NormalPayment { get; }

    [BindTarget("MainWidget/BtnGridNormal/BuyByRMB")]
    UISprite m_BuyByRmb { get; }

    [BindTarget("MainWidget/BtnGridNormal/BuyByGold")]
    UISprite m_BuyByGold { get; }

    [BindTarget("MainWidget/BtnGridNormal/BuyByRMB/Num")]
    UILabel m_RmbNum { get; }

    [BindTarget("MainWidget/BtnGridNormal/BuyByRMB/Icon")]
    UISprite m_RmbIcon { get; }

    /// <summary>
    /// This money tag sits under BuyByRMB, next to that button's Num and Icon.
    /// </summary>
    [BindTarget("MainWidget/BtnGridNormal/BuyByRMB/Money")]
    UILabel m_MoneyTag { get; }

    [BindTarget("MainWidget/BtnGridNormal/BuyByGold/Num")]
    UILabel m_GoldNum { get; }

    /// <summary>
    /// BtnGridNormal is bound twice, once as the GameObject m_NormalPayment and here as a UIGrid,
    /// so both properties share one path.
    /// </summary>
    [BindTarget("MainWidget/BtnGridNormal")]
    UIGrid m_BtnGrid { get; }

    [BindTarget("MainWidget/Descriton")]
    UILabel m_Description { get; }

    [BindTarget("MainWidget/BtnGridNormal/BuyByOther")]
    UISprite BuyByOther { get; }

    [BindTarget("MainWidget/Piece")]
    UISprite m_Piece { get; }

    [BindTarget("MainWidget/TipBtn")]
    GameObject m_TipBtn { get; }

    [BindTarget("MainWidget/Slider")]
    UIProgressBar m_progress { get; }
}
