/*
 * Binds a hero head sprite, a highlight sprite, a name label and a lock sprite at the root.
 */
using UnityEngine;

public interface ITemplateHeroIcon
{
    [BindTarget("SprHeadIcon")]
    UISprite m_HeroIcon{get;}

    [BindTarget("hl")]
    UISprite m_heightLight{get;}

    [BindTarget("Name")]
    UILabel m_Name { get; }

    [BindTarget("Lock")]
    UISprite m_Lock {get;}
}
