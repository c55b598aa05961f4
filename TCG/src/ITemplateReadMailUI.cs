/*
 * Lists the controls of a mail-reading screen as getter-only properties, each tagged with a path
 * below MainWidget. Header labels show player name, mail type and receive time. Two system tip
 * objects, the mail body inside a scroll view and four action buttons follow. Buttons are exposed
 * as plain GameObjects rather than sprites, and the interface extends IComBindExtension.
 */
using UnityEngine;

public interface ITemplateReadMailUI : IComBindExtension {
    [BindTargetAttribute("MainWidget/BackBtn")]
    GameObject m_BackBtn
    {
      get;
    }

    [BindTargetAttribute("MainWidget/PlayerName")]
    UILabel m_PlayerName
    {
      get;
    }

    [BindTargetAttribute("MainWidget/MailType")]
    UILabel m_MailType
    {
      get;
    }

    [BindTargetAttribute("MainWidget/ReciveTime")]
    UILabel m_ReceiveTime
    {
      get;
    }

    [BindTargetAttribute("MainWidget/SystemTip1")]
    GameObject m_SystemTip1
    {
      get;
    }

    [BindTargetAttribute("MainWidget/SystemTip2")]
    GameObject m_SystemTip2
    {
      get;
    }

    /// <summary>
    /// These four paths share the LabelScrollView parent: the note sits under NoteWidget, and the
    /// reward grid and attachment label sit under GridWidget.
    /// </summary>
    [BindTargetAttribute("MainWidget/LabelScrollView/MailTitleLab")]
    UILabel m_MailTitleLab
    {
      get;
    }

    [BindTargetAttribute("MainWidget/LabelScrollView/NoteWidget/MailNoteLab")]
    UILabel m_MailNoteLab
    {
      get;
    }

    [BindTargetAttribute("MainWidget/LabelScrollView/GridWidget/MailRewardGrid")]
    UIGrid m_MailRewardGrid
    {
      get;
    }

    [BindTargetAttribute("MainWidget/LabelScrollView/GridWidget/LabelWidget")]
    GameObject m_MailAttachLab
    {
      get;
    }

    [BindTargetAttribute("MainWidget/ReturnMailBtn")]
    GameObject m_ReplayMail
    {
      get;
    }

    [BindTargetAttribute("MainWidget/GetRewardBtn")]
    GameObject m_GetRewardBtn
    {
      get;
    }

    [BindTargetAttribute("MainWidget/DeleteMailBtn")]
    GameObject m_DeleteMailBtn
    {
      get;
    }

    [BindTargetAttribute("MainWidget/HaveGetPanel")]
    UIPanel m_HaveGetPanel
    {
      get;
    }
}
