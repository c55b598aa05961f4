/*
 * Binds the shop screen. A title panel holds a button table with four toggles, for card bags,
 * heroes, equipment and diamonds. A scroll view holds an item table with four matching widgets,
 * each with its own grid. The paths also cover a move line, a touch widget, a mask texture under
 * MaskPanel, and a back sprite under BackBtnPanel outside MainWidget.
 */
using UnityEngine;

 public interface ILayoutShopUI : IComBindExtension
    {
       /// <summary>
       /// This grid lives inside CardWidget, the object also bound as CardBgFram.
       /// </summary>
       [BindTargetAttribute("MainWidget/ShopScrollview/ItemTable/CardWidget/CardBagGrid")]
       UIGrid m_CardBagGrid{get;}
       [BindTargetAttribute("BackBtnPanel/BackBtn")]
       UISprite m_BackBtn{get;}
       [BindTargetAttribute("MainWidget/ShopScrollview/ItemTable")]
       UITable m_Itemtabel{get;}
       [BindTargetAttribute("MainWidget/ShopScrollview/ItemTable/HeroWidget/HeroGrid")]
       UIGrid m_HeroGrid{get;}
       [BindTargetAttribute("MainWidget/ShopScrollview/ItemTable/EquipWidget/EquipGrid")]
       UIGrid m_EquipGrid{get;}
       [BindTargetAttribute("MainWidget/ShopScrollview/ItemTable/CardWidget")]
       UnityEngine.GameObject CardBgFram{get;}
       [BindTargetAttribute("MainWidget/ShopScrollview/ItemTable/HeroWidget")]
       UnityEngine.GameObject HeroFram{get;}
       [BindTargetAttribute("MainWidget/ShopScrollview/ItemTable/EquipWidget")]
       UnityEngine.GameObject EquipFram{get;}
       /// <summary>
       /// NewFram and, further down, NewBagBtn point at the Diamond widget and Diamond button
       /// paths; the path, not the name, decides which object they reach.
       /// </summary>
       [BindTargetAttribute("MainWidget/ShopScrollview/ItemTable/DiamondWidget")]
       UnityEngine.GameObject NewFram{get;}
       [BindTargetAttribute("MainWidget/ShopScrollview/LineForMove")]
       UnityEngine.GameObject TopLine{get;}
       [BindTargetAttribute("MainWidget/ShopScrollview")]
       UnityEngine.GameObject ShopScrollView{get;}
       /// <summary>
       /// The hero and equipment label objects are children of their widgets, beside the grids.
       /// </summary>
       [BindTargetAttribute("MainWidget/ShopScrollview/ItemTable/HeroWidget/Label")]
       UnityEngine.GameObject HeroLabel{get;}
       [BindTargetAttribute("MainWidget/ShopScrollview/ItemTable/EquipWidget/Label")]
       UnityEngine.GameObject EquipLabel{get;}
       [BindTargetAttribute("MainWidget/ShopTitleWidget")]
       UIPanel m_ShopTitleWidget{get;}
       [BindTargetAttribute("MainWidget/ShopTitleWidget/BtnGrid")]
       UITable m_BtnGrid{get;}
       [BindTargetAttribute("MainWidget/ShopTitleWidget/BtnGrid/CardBagBtn")]
       UIToggle CardBagBtn{get;}
       [BindTargetAttribute("MainWidget/ShopTitleWidget/BtnGrid/HeroBtn")]
       UIToggle HeroBtn{get;}
       [BindTargetAttribute("MainWidget/ShopTitleWidget/BtnGrid/EquipBtn")]
       UIToggle EquipBtn{get;}
       [BindTargetAttribute("MainWidget/ShopTitleWidget/BtnGrid/DiamondBtn")]
       UIToggle NewBagBtn{get;}
       [BindTargetAttribute("MainWidget/ShopScrollview/ItemTable/DiamondWidget/DiamondGrid")]
       UIGrid DiamondGrid{get;}
       [BindTargetAttribute("MainWidget/TouchWidget")]
       UIWidget TouchWidget{get;}
       [BindTargetAttribute("MaskPanel/Mask")]
       UITexture textureMask{get;}
    }
