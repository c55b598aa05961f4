/*
 * Binds a stage-unlock preview laid out under Center, plus a BackBtn at the root, and also
 * inherits ITemplateFirstTopUp. It offers a card grid inside a scroll view and three fixed card
 * textures, a draw button with its cost and currency icon, and gold and diamon cost blocks. Each
 * cost block pairs a sprite with an Icon and a Cost child. Titles, tips and a description are
 * plain labels.
 */
using UnityEngine;

public interface ITemplateShopStageUnlockPreview : ITemplateFirstTopUp, IComBindExtension {
    [BindTargetAttribute("Center/Scroll View/Cards")]
    UIGrid m_CardGrid
    {
      get;
    }

    /// <summary>
    /// Fixed card slots live under Center/Cards, apart from the grid under Center/Scroll
    /// View/Cards.
    /// </summary>
    [BindTargetAttribute("Center/Cards/Card1")]
    UITexture m_Card1
    {
      get;
    }

    [BindTargetAttribute("Center/Cards/Card2")]
    UITexture m_Card2
    {
      get;
    }

    [BindTargetAttribute("Center/Cards/Card3")]
    UITexture m_Card3
    {
      get;
    }

    [BindTargetAttribute("Center/DrawSoulBtn")]
    GameObject m_DrawBtn
    {
      get;
    }

    [BindTargetAttribute("Center/DrawSoulBtn/NeedNum")]
    UILabel m_NeedNum
    {
      get;
    }

    [BindTargetAttribute("Center/DrawSoulBtn/MoneyIcon")]
    UISprite m_MoneyIcon
    {
      get;
    }

    [BindTargetAttribute("BackBtn")]
    GameObject m_Back
    {
      get;
    }

    [BindTargetAttribute("Center/Tips")]
    UILabel m_Tips
    {
      get;
    }

    /// <summary>
    /// The gold and diamon groups repeat the layout of ITemplateStageShopUnlock, but nested under
    /// Center.
    /// </summary>
    [BindTargetAttribute("Center/gold")]
    UISprite m_gold
    {
      get;
    }

    [BindTargetAttribute("Center/gold/Icon")]
    UISprite m_goldIcon
    {
      get;
    }

    [BindTargetAttribute("Center/gold/Cost")]
    UILabel m_goldCost
    {
      get;
    }

    [BindTargetAttribute("Center/diamon")]
    UISprite m_diamon
    {
      get;
    }

    [BindTargetAttribute("Center/diamon/Icon")]
    UISprite m_diamonIcon
    {
      get;
    }

    [BindTargetAttribute("Center/diamon/Cost")]
    UILabel m_diamonCost
    {
      get;
    }

    [BindTargetAttribute("Center/Description")]
    UILabel m_description
    {
      get;
    }

    [BindTargetAttribute("Center/Label01")]
    UILabel m_stageTitle
    {
      get;
    }

    [BindTargetAttribute("Center/Label02")]
    UILabel m_rewardTitle
    {
      get;
    }
}
