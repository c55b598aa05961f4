/*
 * Binds a dialogue frame with left and right speaker portraits and three talk bubbles for left,
 * right and player. Each portrait widget holds an icon texture with a Face texture as its child.
 * Each talk widget holds a frame sprite, a text label and a name label under TalkNameWidget.
 * Widget roots are exposed as GameObjects alongside their parts, and the interface extends
 * IComBindExtension.
 */
using UnityEngine;

public interface ITemplateStoryType : IComBindExtension {
    [BindTargetAttribute("IconLeftWidget/IconLeft")]
    UITexture m_IconLeft
    {
      get;
    }

    [BindTargetAttribute("IconLeftWidget/IconLeft/Face")]
    UITexture m_FaceLeft
    {
      get;
    }

    [BindTargetAttribute("IconRightWidget/IconRight")]
    UITexture m_IconRight
    {
      get;
    }

    [BindTargetAttribute("IconRightWidget/IconRight/Face")]
    UITexture m_FaceRight
    {
      get;
    }

    [BindTargetAttribute("IconLeftWidget")]
    GameObject m_IconleftWidget
    {
      get;
    }

    [BindTargetAttribute("IconRightWidget")]
    GameObject m_IconRightWidget
    {
      get;
    }

    [BindTargetAttribute("TalkLeftWidget/TalkFramLeft")]
    UISprite m_TalkLeftFram
    {
      get;
    }

    [BindTargetAttribute("TalkRightWidget/TalkFramRight")]
    UISprite m_TalkRightFram
    {
      get;
    }

    [BindTargetAttribute("TalkPlayerWidget/TalkFramPlayer")]
    UISprite m_TalkPlayerFram
    {
      get;
    }

    [BindTargetAttribute("TalkLeftWidget")]
    GameObject m_TalkLeftWidget
    {
      get;
    }

    [BindTargetAttribute("TalkLeftWidget/TalkLab")]
    UILabel m_TalkLabLeft
    {
      get;
    }

    [BindTargetAttribute("TalkLeftWidget/TalkNameWidget/TalkNameLab")]
    UILabel m_TalkNameLabLeft
    {
      get;
    }

    [BindTargetAttribute("TalkRightWidget")]
    GameObject m_TalkRightWidget
    {
      get;
    }

    /// <summary>
    /// The right and player text labels sit one level deeper, under a nested TalkRightWidget, while
    /// the left text label is a direct child of its widget.
    /// </summary>
    [BindTargetAttribute("TalkRightWidget/TalkRightWidget/TalkLab")]
    UILabel m_TalkLablRight
    {
      get;
    }

    [BindTargetAttribute("TalkRightWidget/TalkNameWidget/TalkNameLab")]
    UILabel m_TalkNameLabRight
    {
      get;
    }

    [BindTargetAttribute("TalkPlayerWidget")]
    GameObject m_PlayerTalkObj
    {
      get;
    }

    [BindTargetAttribute("TalkPlayerWidget/TalkNameWidget/TalkNameLab")]
    UILabel m_PlayerTalkNameLabRight
    {
      get;
    }

    [BindTargetAttribute("TalkPlayerWidget/TalkRightWidget/TalkLab")]
    UILabel m_PlayerTalkLab
    {
      get;
    }
}
