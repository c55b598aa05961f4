using System;
using System.Collections.Generic;
using teltaRix;

/// <summary>
/// The player's mail, as the server sends it (S2C_MailInfo), and the mail requests: send, mark as
/// read, take a mail's attachment, take all attachments, delete.
/// </summary>
public class MailMgr
{
    /// <summary>
    /// The request kinds of C2S_MAIL_INFO.
    /// </summary>
    public enum MailOperate
    {
        SEND = 1,
        READ = 2,
        GET_ATTACH = 3,
        GET_ALL_ATTACH = 4,
        DELETE = 5,
    }

    public static MailMgr Instance
    {
        get { return Globals.Instance.m_MailMgr; }
    }

    readonly List<MailInfo> m_listMail = new List<MailInfo>();
    bool m_bHasRewardtoGet;

    /// <summary>
    /// Raised for each mail that arrives.
    /// </summary>
    public event Action<MailInfo> OnAddAllMail;

    /// <summary>
    /// Raised when HasRewardtoGet changes.
    /// </summary>
    public event Action OnHasRewardtoGetChange;

    public List<MailInfo> NormalMail
    {
        get { return m_listMail.FindAll(mail => mail.rewardType == MailInfo.RewardType.Normal); }
    }

    public List<MailInfo> APMail
    {
        get { return m_listMail.FindAll(mail => mail.rewardType == MailInfo.RewardType.AP); }
    }

    public bool HasRewardtoGet
    {
        get { return m_listMail.Exists(mail => mail.HasRewardToGet); }
    }

    public bool APMailCanGet
    {
        get { return APMail.Exists(mail => mail.HasRewardToGet); }
    }

    /// <summary>
    /// A first (bInit) message replaces all mail; later ones add or update mails by index and
    /// remove those of removeList.
    /// </summary>
    public void ProcessMailInfo(S2C_MailInfo info)
    {
        if (info.bInit != 0)
        {
            m_listMail.ForEach(mail => mail.Delete());
            m_listMail.Clear();
        }
        foreach (Mail mail in info.mails)
        {
            MailInfo mailInfo = m_listMail.Find(m => m.mailIndex == mail.mailIndex);
            if (mailInfo != null)
            {
                mailInfo.Parse(mail);
                continue;
            }
            mailInfo = new MailInfo(mail);
            m_listMail.Add(mailInfo);
            if (OnAddAllMail != null)
            {
                OnAddAllMail(mailInfo);
            }
        }
        foreach (int mailIndex in info.removeList)
        {
            MailInfo mailInfo = m_listMail.Find(m => m.mailIndex == mailIndex);
            if (mailInfo != null)
            {
                m_listMail.Remove(mailInfo);
                mailInfo.Delete();
            }
        }
        if (m_bHasRewardtoGet != HasRewardtoGet)
        {
            m_bHasRewardtoGet = HasRewardtoGet;
            if (OnHasRewardtoGetChange != null)
            {
                OnHasRewardtoGetChange();
            }
        }
    }

    public void SendMail(SocialMgr.FriendInfo friend, string title, string content, Action<int> callback)
    {
        Singleton<NetSender>.Instance.C2S_MAIL_INFO((int)MailOperate.SEND, -1, friend.uid, title, content, callback);
    }

    public void MarkAsRead(MailInfo mail, Action<int> callback)
    {
        Singleton<NetSender>.Instance.C2S_MAIL_INFO((int)MailOperate.READ, mail.mailIndex, -1, null, null, callback);
    }

    public void GetMailAttach(MailInfo mail, Action<int> callback)
    {
        Singleton<NetSender>.Instance.C2S_MAIL_INFO((int)MailOperate.GET_ATTACH, mail.mailIndex, -1, null, null, callback);
    }

    public void GetAllMailAttach(Action<int> callback)
    {
        Singleton<NetSender>.Instance.C2S_MAIL_INFO((int)MailOperate.GET_ALL_ATTACH, -1, -1, null, null, callback);
    }

    public void DeleteMail(MailInfo mail, Action<int> callback)
    {
        Singleton<NetSender>.Instance.C2S_MAIL_INFO((int)MailOperate.DELETE, mail.mailIndex, -1, null, null, callback);
    }
}
