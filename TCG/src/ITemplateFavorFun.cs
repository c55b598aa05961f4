/*
 * Binds the favor screen's date and bind grids, each inside its own scroll view, plus two tab
 * toggles and a back button.
 */
using UnityEngine;

public interface ITemplateFavorFun
{
    [BindTarget("MainWidget/DateScrollView/Grid")]
    UIGrid m_DateGrid { get; }

    [BindTarget("MainWidget/BindScrollView/Grid")]
    UIGrid m_BindGrid { get; }

    [BindTarget("MainWidget/Tabs/Tab1")]
    UIToggle m_tab1 { get; }

    [BindTarget("MainWidget/Tabs/Tab2")]
    UIToggle m_tab2 { get; }

    [BindTarget("MainWidget/BackBtn")]
    GameObject m_back {get;}
}
