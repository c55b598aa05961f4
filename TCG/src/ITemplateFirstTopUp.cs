/*
 * Binds a top-up panel rooted at Center: two images, an item grid and a top-up button.
 */
using UnityEngine;

public interface ITemplateFirstTopUp : IComBindExtension
{
    /// <summary>
    /// 上贴图的大图片
    /// </summary>
    [BindTarget("Center/BigImg")]
    UITexture m_BigImg { get; }

    /// <summary>
    /// 中下贴图
    /// </summary>
    [BindTarget("Center/MidImg")]
    UITexture m_MidImg { get; }

    /// <summary>
    /// 道具图片Grid实例
    /// </summary>
    [BindTarget("Center/Panel/Grid")]
    UIGrid m_Grid { get; }

    [BindTarget("Center/TopUp")]
    GameObject m_topUpBtn { get; }

    /// <summary>
    /// Center itself is bound as a GameObject, the parent of every other node bound here.
    /// </summary>
    [BindTarget("Center")]
    GameObject m_block { get; }
}
