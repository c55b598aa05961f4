/*
 * Binds the same four root nodes as ITemplateHeroIcon, plus a newIcon sprite.
 */
using UnityEngine;

public interface ITemplateHeroSelectItem
{
    [BindTarget("SprHeadIcon")]
    UISprite m_HeroIcon{get;}

    [BindTarget("hl")]
    UISprite m_heightLight{get;}

    [BindTarget("Name")]
    UILabel m_Name { get; }

    [BindTarget("Lock")]
    UISprite m_Lock {get;}

    [BindTarget("newIcon")]
    UISprite m_newIcon { get; }
}
