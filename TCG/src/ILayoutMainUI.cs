/*
 * Binds a mail screen's widgets under MainWidget: a back button, mail and AP buttons, a scroll
 * view with an inner grid for each list, and get-reward and write-mail buttons.
 */
using UnityEngine;


 public interface ILayoutMainUI : IComBindExtension
    {
       [BindTargetAttribute("MainWidget/BackBtnPanel/BackBtn")]
       UnityEngine.GameObject m_BackBtn{get;}
       [BindTargetAttribute("MainWidget/MailBtn")]
       UnityEngine.GameObject m_MailBtn{get;}
       [BindTargetAttribute("MainWidget/APBtn")]
       UnityEngine.GameObject m_APBtn{get;}
       /// <summary>
       /// Each grid is the Grid child of the matching scroll view bound below, so a list's grid and
       /// scroll view share a parent path.
       /// </summary>
       [BindTargetAttribute("MainWidget/MailScrollView/Grid")]
       UIGrid m_MailGrid{get;}
       [BindTargetAttribute("MainWidget/APScrollView/Grid")]
       UIGrid m_APGrid{get;}
       [BindTargetAttribute("MainWidget/MailScrollView")]
       UIScrollView m_MailScroll{get;}
       [BindTargetAttribute("MainWidget/APScrollView")]
       UIScrollView m_APScroll{get;}
       [BindTargetAttribute("MainWidget/GetRewardBtn")]
       UnityEngine.GameObject m_GetRewardBtn{get;}
       [BindTargetAttribute("MainWidget/WriteMailBtn")]
       UnityEngine.GameObject m_WriteMailBtn{get;}
    }
