/*
 * Declares the typed child references of an action card template, each property tagged with a
 * BindTarget path. The paths nest under MainWidget and group into cost, reward and favor
 * sub-widgets.
 */
using UnityEngine;

public interface ITemplateActionCard : IComBindExtension
{
    /// <summary>
    /// ChangeBtn sits at the template root, outside MainWidget, so it is a sibling of every other
    /// bound node.
    /// </summary>
    [BindTarget("ChangeBtn")]
    GameObject m_ChangeBtn { get; }

    [BindTarget("MainWidget")]
    UIWidget m_MainWidget { get; }

    [BindTarget("MainWidget/ActionName")]
    UILabel m_actionName { get; }

    [BindTarget("MainWidget/Icon")]
    UITexture m_Icon { get; }

    [BindTarget("MainWidget/CostCoinWidget/CoinIcon")]
    UISprite m_CoinIcon { get; }

    [BindTarget("MainWidget/CostCoinWidget/CostNum")]
    UILabel m_CostNum { get; }

    [BindTarget("MainWidget/GetRewardWidget/RewardIcon")]
    UISprite m_RewardIcon { get; }

    [BindTarget("MainWidget/GetRewardWidget/RewardNum")]
    UILabel m_RewardNum { get; }

    /// <summary>
    /// GetFavorWidget reuses the child names RewardIcon and RewardNum from GetRewardWidget. Only
    /// the parent segment of the path tells the two pairs apart.
    /// </summary>
    [BindTarget("MainWidget/GetFavorWidget/RewardIcon")]
    UISprite m_FavorRewardIcon { get; }

    [BindTarget("MainWidget/GetFavorWidget/RewardNum")]
    UILabel m_FavorRewardNum { get; }

    [BindTarget("MainWidget/Alignment")]
    UITexture m_Alignment { get; }

    [BindTarget("MainWidget/IconFram")]
    UITexture m_IconFram { get; }

    [BindTarget("MainWidget/NeedLevel")]
    GameObject m_NeedLevel { get; }

    [BindTarget("MainWidget/cooldown")]
    UILabel m_labCoolDown { get; }

    [BindTarget("MainWidget/FramWidget/Icon")]
    UISprite m_currencyIcon { get; }
}
