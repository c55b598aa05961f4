/*
 * Binds an activity ad's title label and texture, both under MainWidget.
 */
using UnityEngine;

public interface ITemplateActivityAd : IComBindExtension
{
    [BindTarget("MainWidget/Title")]
    UILabel m_title{get;}

    [BindTarget("MainWidget/ActivityTexture")]
    UITexture m_activityTexture { get; }
}
