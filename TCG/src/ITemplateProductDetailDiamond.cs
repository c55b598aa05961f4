/*
 * Adds month-card reward nodes, a third-party payment button row and an activity label to the
 * product detail bindings, so a diamond view carries both sets.
 */
using UnityEngine;

/// <summary>
/// 道具物品界面，Diamond
/// </summary>
public interface ITemplateProductDetailDiamond : ITemplateProductDetail, IComBindExtension
{
    [BindTarget("MainWidget/MonthRewardCard")]
    GameObject m_MonthRewardCard { get; }

    [BindTarget("MainWidget/MonthRewardCard/IconMonth")]
    UISprite m_MonthIcon { get; }

    [BindTarget("MainWidget/MonthRewardCard/RareMonth")]
    UISprite m_MonthRare { get; }

    [BindTarget("MainWidget/MonthRewardCard/NumMonth")]
    UILabel m_MonthNum { get; }

    /// <summary>
    /// The Im-suffixed icon, rarity and count form a second set beside the Month set; the rarity
    /// node in this set is named plain Rare.
    /// </summary>
    [BindTarget("MainWidget/MonthRewardCard/IconIm")]
    UISprite m_MonthIconIm { get; }

    [BindTarget("MainWidget/MonthRewardCard/Rare")]
    UISprite m_MonthRareIm { get; }

    [BindTarget("MainWidget/MonthRewardCard/NumIm")]
    UILabel m_MonthNumIm { get; }

    [BindTarget("MainWidget/BtnGridThirdPayment")]
    GameObject m_ThirdPayMent { get; }

    [BindTarget("MainWidget/LabelActivity")]
    UILabel m_LabelActivity { get; }
}
