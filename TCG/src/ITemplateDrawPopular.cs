/*
 * Extends the first-top-up bindings with a card grid, three card textures, a draw button with its
 * cost and money icon, a back button and tips, mostly under Center.
 */
using UnityEngine;

public interface ITemplateDrawPopular : ITemplateFirstTopUp, IComBindExtension
{
    [BindTarget("Center/Scroll View/Cards")]
    UIGrid m_CardGrid { get; }
    /// <summary>
    /// These card textures sit under Center/Cards, not under the Cards node inside the scroll view
    /// bound above.
    /// </summary>
    [BindTarget("Center/Cards/Card1")]
    UITexture m_Card1 { get; }
    [BindTarget("Center/Cards/Card2")]
    UITexture m_Card2 { get; }
    [BindTarget("Center/Cards/Card3")]
    UITexture m_Card3 { get; }

    [BindTarget("Center/DrawSoulBtn")]
    GameObject m_DrawBtn { get; }

    [BindTarget("Center/DrawSoulBtn/NeedNum")]
    UILabel m_NeedNum { get; }

    [BindTarget("Center/DrawSoulBtn/MoneyIcon")]
    UISprite m_MoneyIcon { get; }
    [BindTarget("BackBtn")]
    GameObject m_Back { get; }

    [BindTarget("Center/Tips")]
    UILabel m_Tips { get; }
}
