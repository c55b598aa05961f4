using System;
using System.Collections.Generic;
using teltaRix;

/// <summary>
/// One mail of the player, as the mail screens show it, filled from the server's Mail record. A
/// mail with a showId takes its title and text from the mail template table (MailRewardInfo), with
/// each "{key}" of the text replaced by the mail's argument of that key; any other mail shows the
/// head and message that it was sent with.
/// </summary>
public class MailInfo
{
    /// <summary>
    /// The Mail record's type.
    /// </summary>
    public enum MailType
    {
        System = 1,
        Friend = 2,
        APMail = 3,
    }

    public enum RewardType
    {
        Normal,
        AP,
    }

    /// <summary>
    /// One attachment: an item or card id and its count.
    /// </summary>
    public class Arg
    {
        public int key;
        public int value;
    }

    public int mailIndex;
    public int fromUid;
    public string fromName;
    public MailType mailType;
    public int showId;
    public int receiveTime;
    public bool Read;
    private bool rewardNotTaken;
    private string head;
    private string message;
    private Dictionary<string, string> args = new Dictionary<string, string>();
    public List<Arg> mailRewards = new List<Arg>();

    /// <summary>
    /// Raised after Parse has applied a new state of this mail.
    /// </summary>
    public event Action<MailInfo> OnChanged;
    /// <summary>
    /// Raised once the mail is removed from the player's mail.
    /// </summary>
    public event Action OnDelete;

    public MailInfo(Mail mail)
    {
        Parse(mail);
    }

    public void Parse(Mail mail)
    {
        mailIndex = mail.mailIndex;
        fromUid = mail.fromUid;
        fromName = mail.fromName;
        mailType = (MailType)mail.type;
        showId = mail.showId;
        receiveTime = mail.receiveTime;
        Read = mail.read != 0;
        rewardNotTaken = mail.hasReward != 0;
        head = mail.head;
        message = mail.message;
        args.Clear();
        mail.args.ForEach(kv => args[kv.key] = kv.value);
        mailRewards = mail.mailRewards.ConvertAll(reward => new Arg { key = reward.key, value = reward.value });
        if (OnChanged != null)
        {
            OnChanged(this);
        }
    }

    public void Delete()
    {
        if (OnDelete != null)
        {
            OnDelete();
        }
    }

    public RewardType rewardType
    {
        get { return mailType == MailType.APMail ? RewardType.AP : RewardType.Normal; }
    }

    public string FromName
    {
        get { return fromName; }
    }

    public bool HasReward
    {
        get { return mailRewards.Count > 0; }
    }

    public bool HasRewardToGet
    {
        get { return HasReward && rewardNotTaken; }
    }

    public string mailTypeStr
    {
        get { return MessageManager.Instance.GetMessageInfo(mailType == MailType.Friend ? 553 : 552); }
    }

    public string ReceiveDateTimeStr
    {
        get { return TimeMgr.TimeStamp2ServerDateTime(receiveTime).ToString("yyyy-MM-dd HH:mm"); }
    }

    public string Title
    {
        get
        {
            MailRewardInfo template = Template;
            return template == null ? head : FillArgs(MultiLanguageMgr.Instance.GetStr(template.strHead));
        }
    }

    public string Content
    {
        get
        {
            MailRewardInfo template = Template;
            return template == null ? message : FillArgs(MultiLanguageMgr.Instance.GetStr(template.strMessage));
        }
    }

    private MailRewardInfo Template
    {
        get
        {
            if (showId == 0)
            {
                return null;
            }
            return StaticData.GetDataList<MailRewardInfo>(StaticData.DataType.DT_MailReward_Config).Find(info => info.nID == showId);
        }
    }

    private string FillArgs(string text)
    {
        foreach (KeyValuePair<string, string> arg in args)
        {
            text = text.Replace("{" + arg.Key + "}", arg.Value);
        }
        return text;
    }
}
