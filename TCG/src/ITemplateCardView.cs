/*
 * Binds a BackIcon button and its Text child label. The interface is declared without an access
 * modifier, so it is internal.
 */
using UnityEngine;

/// <summary>
/// 卡牌细节模版接口
/// </summary>
interface ITemplateCardView
{
    [BindTarget("BackIcon")]
    UIButton m_BackIcon { get; }

    [BindTarget("BackIcon/Text")]
    UILabel m_BackIconText { get; }
}
