/*
 * Binds a shop tab whose parts all sit under ValidBlock: active and inactive background sprites,
 * two labels and a red-point marker.
 */
using UnityEngine;

public interface ITemplateShopTab : IComBindExtension {
    [BindTargetAttribute("ValidBlock")]
    UIWidget m_ValidBlock
    {
      get;
    }

    [BindTargetAttribute("ValidBlock/Active")]
    UISprite m_ActiveBg
    {
      get;
    }

    [BindTargetAttribute("ValidBlock/InActive")]
    UISprite InActiveBg
    {
      get;
    }

    [BindTargetAttribute("ValidBlock/Label1")]
    UILabel m_Label1
    {
      get;
    }

    [BindTargetAttribute("ValidBlock/Label2")]
    UILabel m_Label2
    {
      get;
    }

    [BindTargetAttribute("ValidBlock/TemplateRedPoint")]
    TemplateRedPoint m_TemplateRedPoint
    {
      get;
    }
}
