/*
 * Binds one favor entry: a title texture and label, and a head icon bound twice from separate
 * nodes, once as a texture and once as a sprite. It also binds a heart progress bar and lock, new
 * and background sprites.
 */
using UnityEngine;

public interface ITemplateFavorFunItem
{
    [BindTarget("titleDiv")]
    UITexture m_titleBg{get;}

    [BindTarget("titleDiv/Label")]
    UILabel m_LabTitle { get; }

    [BindTarget("TexHeadIcon")]
    UITexture m_TexHeadIcon{get;}

    [BindTarget("SprHeadIcon")]
    UISprite m_SprHeadIcon { get; }

    [BindTarget("Heart")]
    UIProgressBar m_HeartProgress { get; }

    [BindTarget("Lock")]
    UISprite m_lock { get; }

    [BindTarget("New")]
    UISprite m_new { get; }

    [BindTarget("Bg")]
    UISprite m_bg {get;}
}
