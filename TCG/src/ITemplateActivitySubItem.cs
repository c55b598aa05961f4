/*
 * Binds one sub-activity row: a background, a reward grid, progress and description labels, and a
 * get button. It also binds an ExchangeTypeUI block with item and currency cost parts.
 */
using UnityEngine;

public interface ITemplateActivitySubItem
{
    [BindTarget("BGTexture")]
    UISprite m_BGTexture { get; }

    [BindTarget("Rewards")]
    UIGrid m_Rewards { get; }

    [BindTarget("ProgressLabel")]
    UILabel m_ProgressLabel { get; }

    /// <summary>
    /// Get is bound here as a UIButton, with its caption at Get/Label.
    /// </summary>
    [BindTarget("Get")]
    UIButton m_GetRewards { get; }

    [BindTarget("Get/Label")]
    UILabel m_GetRewardLab { get; }

    [BindTarget("Description")]
    UILabel m_Description { get; }

    [BindTarget("ExchangeTypeUI")]
    GameObject m_ExchangeTypeUI { get; }

    [BindTarget("ExchangeTypeUI/ItemLeft/Label")]//需要消耗道具剩余的数目
    UILabel m_itemLeftNum { get; }

    [BindTarget("ExchangeTypeUI/Currency/Label")]//需要消耗的代币数量
    UILabel m_needCoinNum { get; }

    [BindTarget("ExchangeTypeUI/Currency/CurrencyIcon")]//需要消耗代币的icon
    UISprite m_currencyIcon { get; }
}
