/*
 * Binds a VIP section: a title and description grid under Description, and a reward section with
 * its rewards grid.
 */
using UnityEngine;

public interface ITemplateVIPSection
{
  [BindTargetAttribute("Description/Title")]
  UILabel m_Title { get; }

  [BindTargetAttribute("Description/descript")]
  UIGrid m_Descriptions { get; }

  [BindTargetAttribute("RewardSection")]
  GameObject m_RewardSection { get; }

  [BindTargetAttribute("RewardSection/rewards")]
  UIGrid m_Rewards { get; }
}
