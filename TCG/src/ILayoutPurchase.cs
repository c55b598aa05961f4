/*
 * Binds a purchase screen with two tab toggles, a gold grid and a diamond grid; the back button's
 * path starts at BackBtnPanel, not MainWidget.
 */
using UnityEngine;
using TCG;

 public interface ILayoutPurchase : IComBindExtension
    {
       [BindTargetAttribute("MainWidget/tabs/Tab1")]
       UIToggle m_Tab1{get;}
       [BindTargetAttribute("MainWidget/tabs/Tab2")]
       UIToggle m_Tab2{get;}
       [BindTargetAttribute("MainWidget/ContentGold/Scroll View/Grid")]
       UIGrid m_grid{get;}
       [BindTargetAttribute("MainWidget/ContentDiamond/Scroll View/Grid")]
       UIGrid m_gridDiamond{get;}
       [BindTargetAttribute("BackBtnPanel/BackBtn")]
       UnityEngine.GameObject m_Back{get;}
    }
