/*
 * Requires one getter: a BetterList of Texture named as a texture cache.
 */
using UnityEngine;

public interface ITemplateRewardUI
{
  BetterList<Texture> m_cachedTex { get; }
}
