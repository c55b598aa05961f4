/*
 * Binds a date-action screen: a count label, reset and back buttons, and the grid inside the
 * Scroll View node, whose name contains a space.
 */
using UnityEngine;

public interface ITemplateDateAction
{
    [BindTarget("MainWidget/datecount")]
    UILabel m_dateCount{get;}

    [BindTarget("MainWidget/ResetBtn")]
    UISprite m_resetBtn { get; }

    [BindTarget("MainWidget/Scroll View/Grid")]
    UIGrid m_grid { get; }

    [BindTarget("MainWidget/BackBtn")]
    UISprite m_back {get;}
}
