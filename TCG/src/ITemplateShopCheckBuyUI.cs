/*
 * Binds the shop's purchase-confirmation panel. It holds a back button, three buy buttons inside a
 * grid, and the item's name, count, icon, rarity sprite, description and a slider. Each price
 * label is a child of its own buy button, so its path is the button's path plus /Num. Member names
 * mix m_-prefixed and plain styles.
 */
using UnityEngine;

public interface ITemplateShopCheckBuyUI : IComBindExtension {
    [BindTargetAttribute("MainWidget/BackBtn")]
    GameObject m_back
    {
      get;
    }

    [BindTargetAttribute("MainWidget/BtnGrid/BuyByRMB")]
    GameObject m_rmbbuy
    {
      get;
    }

    [BindTargetAttribute("MainWidget/BtnGrid/BuyByGold")]
    GameObject m_goldbuy
    {
      get;
    }

    [BindTargetAttribute("MainWidget/BtnGrid/BuyByOther")]
    GameObject m_otherbuy
    {
      get;
    }

    [BindTargetAttribute("MainWidget/Piece")]
    GameObject m_piece
    {
      get;
    }

    [BindTargetAttribute("MainWidget/TipBtn")]
    GameObject m_TipBtn
    {
      get;
    }

    /// <summary>
    /// Unlike every other path here, this one begins at Prefab/UI/TemplateUI/ShopUI instead of
    /// MainWidget.
    /// </summary>
    [BindTargetAttribute("Prefab/UI/TemplateUI/ShopUI/TemplateViewTenCard")]
    GameObject m_viewtenPath
    {
      get;
    }

    [BindTargetAttribute("MainWidget/Name")]
    UILabel BuyName
    {
      get;
    }

    [BindTargetAttribute("MainWidget/Num")]
    UILabel ItemNum
    {
      get;
    }

    [BindTargetAttribute("MainWidget/Icon")]
    UISprite BuyItem
    {
      get;
    }

    [BindTargetAttribute("MainWidget/BtnGrid/BuyByRMB/Num")]
    UILabel RmbLabel
    {
      get;
    }

    [BindTargetAttribute("MainWidget/BtnGrid/BuyByGold/Num")]
    UILabel GoldLabel
    {
      get;
    }

    [BindTargetAttribute("MainWidget/Rare")]
    UISprite Rare
    {
      get;
    }

    [BindTargetAttribute("MainWidget/Descriton")]
    UILabel Des
    {
      get;
    }

    [BindTargetAttribute("MainWidget/Slider")]
    UISlider Slider
    {
      get;
    }

    [BindTargetAttribute("MainWidget/BtnGrid")]
    UIGrid BtnGrid
    {
      get;
    }
}
