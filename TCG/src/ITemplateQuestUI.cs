/*
 * Declares the widgets of a quest panel as getter-only properties, each tagged with a
 * slash-separated path under MainWidget that names the child it maps to. The interface extends
 * IComBindExtension and holds no logic. Buttons come as sprites and text fields as labels, while
 * rewards use a grid and a separate area object.
 */
using UnityEngine;

public interface ITemplateQuestUI : IComBindExtension {
    [BindTargetAttribute("MainWidget/GetBtn")]
    UISprite m_GetBtn
    {
      get;
    }

    [BindTargetAttribute("MainWidget/RefreshBtn")]
    UISprite m_RefreshBtn
    {
      get;
    }

    [BindTargetAttribute("MainWidget/GotoBtn")]
    UISprite m_GotoBtn
    {
      get;
    }

    [BindTargetAttribute("MainWidget/QuestName")]
    UILabel m_QuestName
    {
      get;
    }

    [BindTargetAttribute("MainWidget/QuestNow")]
    UILabel m_QuestNow
    {
      get;
    }

    [BindTargetAttribute("MainWidget/QuestNeed")]
    UILabel m_QuestNeed
    {
      get;
    }

    [BindTargetAttribute("MainWidget/QuestIntrovuce")]
    UILabel m_QuestIntroduction
    {
      get;
    }

    /// <summary>
    /// Reward entries are laid out by this grid, which sits beside the reward area, not in it.
    /// </summary>
    [BindTargetAttribute("MainWidget/RewardGrid")]
    UIGrid m_RewardGrid
    {
      get;
    }

    [BindTargetAttribute("MainWidget/RewardArea")]
    GameObject m_RewardArea
    {
      get;
    }
}
