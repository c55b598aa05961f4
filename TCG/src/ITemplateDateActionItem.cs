/*
 * Binds one date-action row's root-relative parts: the name, reward and cost icons, the cost
 * number, the background, and labels for multiple, bonus and favor gain.
 */
using UnityEngine;

public interface ITemplateDateActionItem
{
    [BindTarget("name")]
    UILabel m_name{get;}

    [BindTarget("rewardIcon")]
    UISprite m_rewardIcon { get; }

    [BindTarget("costIcon")]
    UISprite m_costIcon { get; }

    [BindTarget("costNum")]
    UILabel m_costNum { get; }

    [BindTarget("bg")]
    UISprite m_bg {get;}

    [BindTarget("multiple")]
    UILabel m_multiple { get; }

    [BindTarget("bonusNum")]
    UILabel m_bonusNum { get; }

    [BindTarget("favorGain")]
    UILabel m_favorGain { get; }
}
