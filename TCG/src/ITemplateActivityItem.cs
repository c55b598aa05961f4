/*
 * Lists the bound parts of one activity entry. A header row bound at the root holds the title,
 * icons, progress, red points and info button. A Detail node holds the description, dates,
 * rewards, a sub-activity grid and an item-exchange block. Paths are relative and nest with
 * slashes.
 */
using System;
using UnityEngine;

public interface ITemplateActivityItem
{
    [BindTarget("Title")]
    UILabel m_Title { get; }

    [BindTarget("System")]
    UISprite m_SystemIcon{get;}

    /// <summary>
    /// Bound to a node named Sprite; only the property name links it to the progress label.
    /// </summary>
    [BindTarget("Sprite")]
    UISprite m_ProgressLabBg { get; }

    /// <summary>
    /// This root-level Progress node is separate from Detail/Progress, which is bound below as a
    /// UIProgressBar.
    /// </summary>
    [BindTarget("Progress")]
    UILabel m_ProgressLab { get; }

    [BindTarget("Type")]
    UISprite m_Type { get; }

    [BindTarget("Detail/Description")]
    UILabel m_Description { get; }

    [BindTarget("Detail")]
    UIWidget m_Detail { get; }

    [BindTarget("Detail/SubActivityScroll/Grid")]
    UIGrid m_ActivityGrid { get; }

    [BindTarget("Detail/EndDate")]
    UILabel m_EndDate { get; }

    [BindTarget("Detail/EndTime")]
    UILabel m_EndTime { get; }

    [BindTarget("Detail/Progress")]
    UIProgressBar m_ProgressBar { get; }

    [BindTarget("Detail/Progress/Label")]
    UILabel m_ProgressBarLab { get; }

    [BindTarget("Detail/Rewards")]
    UIGrid m_Rewards { get; }

    [BindTarget("Detail/Get")]
    UISprite m_GetRewards { get; }

    [BindTarget("Detail/Get/Label")]
    UILabel m_GetRewardLab { get; }

    [BindTarget("Detail/bg")]
    UISprite m_DetailBg { get; }

    [BindTarget("Detail/TipLabel")]
    UILabel m_TipLabel { get; }

    [BindTarget("redpoint")]
    UISprite m_redpoint { get; }

    /// <summary>
    /// The red point count is bound as a GameObject container, with its number label bound
    /// separately at redpointNum/LabNum.
    /// </summary>
    [BindTarget("redpointNum")]
    GameObject m_redpointNum { get; }

    [BindTarget("redpointNum/LabNum")]
    UILabel m_redpointNumLable { get; }

    [BindTarget("InfoBtn")]
    UISprite m_InfoBtn { get; }

    [BindTarget("Detail/ItemExchangeIconObj")]
    GameObject m_ItemExchangeIconObj { get; }

    [BindTarget("Detail/ItemExchangeIconObj/icon")]
    UISprite m_ItemExchangeIcon { get; }
    
    [BindTarget("Detail/ItemExchangeIconObj/name")]
    UILabel m_ItemExchangeName { get; }
    
    [BindTarget("Detail/ItemExchangeIconObj/num")]
    UILabel m_ItemExchangeNum { get; }
}
