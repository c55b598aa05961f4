/*
 * Binds a heroine card. MainWidget is the click target, HeroFram holds the back, hero and face
 * textures, and OtherPanel holds the heart progress bars and experience labels.
 */
using UnityEngine;

public interface ITemplateGirlView : IComBindExtension
{
    [BindTarget("MainWidget")]
    GameObject m_btn { get; }

    [BindTarget("MainWidget/HeroFram/BackIcon")]
    UITexture m_BackIcon { get; }

    [BindTarget("MainWidget/HeroFram/IconWidget/HeroIcon")]
    UITexture m_HeroIcon { get; }

    /// <summary>
    /// FaceIcon is nested inside HeroIcon, so it follows the hero texture's transform.
    /// </summary>
    [BindTarget("MainWidget/HeroFram/IconWidget/HeroIcon/FaceIcon")]
    UITexture m_HeroFace { get; }

    [BindTarget("MainWidget/OtherWidget/OtherPanel/HeartWidget")]
    UIProgressBar m_HearthProgress { get; }

    [BindTarget("MainWidget/OtherWidget/OtherPanel/HeartSlider")]
    UIProgressBar m_HeartSlider { get; }

    [BindTarget("MainWidget/OtherWidget/OtherPanel/TipIcon")]
    UISprite m_TipIcon { get; }

    [BindTarget("MainWidget/OtherWidget/OtherPanel/NowExp")]
    UILabel m_NowExp { get; }

    [BindTarget("MainWidget/OtherWidget/OtherPanel/NeedExp")]
    UILabel m_NeedExp { get; }
}
