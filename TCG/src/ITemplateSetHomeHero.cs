/*
 * Binds a scroll-view grid plus back and confirm objects, without extending IComBindExtension.
 */
using UnityEngine;

public interface ITemplateSetHomeHero
{
  [BindTargetAttribute("MainWidget/Scroll View/Grid")]
  UIGrid m_Grid { get; }

  [BindTargetAttribute("MainWidget/BackBtn")]
  GameObject m_back { get; }

  [BindTargetAttribute("MainWidget/Confirm")]
  GameObject m_Confirm { get; }
}
