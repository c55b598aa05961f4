/*
 * Binds a card-bag draw panel under MainWidget: bag art and type sprites, a label grid, and
 * one-draw, ten-draw and soul-draw buttons, each with a cost label and money icon. It also binds
 * free-draw counters and cooldowns, a tip button and a discount label.
 */
using UnityEngine;

public interface ITemplateCardBag : IComBindExtension
{
    [BindTarget("MainWidget/BagFram")]
    UITexture m_BagFram{get;}

    [BindTarget("MainWidget/BagImage")]
    UITexture m_BagImage { get; }

    [BindTarget("MainWidget/BagTypeIcon")]
    UISprite m_BagTypeIcon { get; }

    [BindTarget("MainWidget/BagTypeName")]
    UISprite m_BagTypeName { get; }

    [BindTarget("MainWidget/BagIntroduce")]
    UISprite m_BagIntroduce { get; }

    [BindTarget("MainWidget/SpecialLabelGrid")]
    UIGrid m_SpecialLabelGrid { get; }

    /// <summary>
    /// The one-draw button sits inside DrawOneBtnPanel, while DrawTenBtn and DrawSoulBtn are direct
    /// children of MainWidget, so their paths differ in depth.
    /// </summary>
    [BindTarget("MainWidget/DrawOneBtnPanel/DrawOneBtn")]
    UISprite m_DrawOneBtn { get; }

    [BindTarget("MainWidget/DrawOneBtnPanel/DrawOneBtn/NeedNum")]
    UILabel m_DrawOneNeedNum { get; }

    [BindTarget("MainWidget/DrawOneBtnPanel/DrawOneBtn/MoneyIcon")]
    UISprite m_DrawOneMoneyIcon { get; }

    [BindTarget("MainWidget/DrawTenBtn")]
    UISprite m_DrawTenBtn { get; }

    [BindTarget("MainWidget/DrawTenBtn/NeedNum")]
    UILabel m_DrawTenNeedNum { get; }

    [BindTarget("MainWidget/DrawTenBtn/MoneyIcon")]
    UISprite m_DrawTenMoneyIcon { get; }

    [BindTarget("MainWidget/FreeColdDown")]
    UILabel m_FreeColdDown { get; }

    [BindTarget("MainWidget/FreeNum")]
    UILabel m_FreeNum { get; }

    [BindTarget("MainWidget/FreeMax")]
    UILabel m_FreeMax { get; }

    [BindTarget("MainWidget/FreeTenColdDown")]
    UILabel m_TenFreeColdDown { get; }

    /// <summary>
    /// MainWidget itself is bound here with type Animator, the same node that roots every other
    /// path in this interface.
    /// </summary>
    [BindTarget("MainWidget")]
    Animator fadeout { get; }

    [BindTarget("MainWidget/DrawSoulBtn")]
    UIWidget m_DrawSoulBtn { get; }

    [BindTarget("MainWidget/DrawSoulBtn/MoneyIcon")]
    UISprite m_DrawSoulMoneyIcon { get; }

    [BindTarget("MainWidget/DrawSoulBtn/NeedNum")]
    UILabel m_DrawSoulNeedNum { get; }

    [BindTarget("MainWidget/TipBtn")]
    GameObject m_TipBtn { get; }

    [BindTarget("MainWidget/Discount")]
    UILabel m_Discount { get; }
}
