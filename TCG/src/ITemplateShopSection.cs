/*
 * Binds a shop section by paths relative to its own root. It holds a UIGrid and a CustomGrid, a
 * title frame with its label, a no-items label and a red-point marker.
 */
using UnityEngine;

public interface ITemplateShopSection : IComBindExtension {
    [BindTargetAttribute("Grid")]
    UIGrid m_SectionGrid
    {
      get;
    }

    [BindTargetAttribute("TitleFram")]
    UIWidget m_TitleFram1
    {
      get;
    }

    [BindTargetAttribute("TitleFram/Label")]
    UILabel m_Name
    {
      get;
    }

    [BindTargetAttribute("Label")]
    UILabel m_noItemLabel
    {
      get;
    }

    [BindTargetAttribute("CustomGrid")]
    CustomGrid m_SectionCustomGrid
    {
      get;
    }

    [BindTargetAttribute("TemplateRedPoint")]
    TemplateRedPoint m_TemplateRedPoint
    {
      get;
    }
}
