/*
 * Binds an activity info panel's detail label and background sprite by path.
 */
using UnityEngine;

public interface ITemplateActivityInfo
{
    [BindTarget("Center/DetailInfo")]
    UILabel m_DetailInfo { get; }

    [BindTarget("Background")]
    UISprite m_Background { get; }
}
