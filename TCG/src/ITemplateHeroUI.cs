/*
 * Binds an icon sprite at MainWidget/RewardIcon and a name label.
 */
using UnityEngine;

public interface ITemplateHeroUI
{
    [BindTarget("MainWidget/RewardIcon")]
    UISprite m_HeroIcon { get; }

    [BindTarget("MainWidget/NameLab")]
    UILabel m_NameLab { get; }

}
