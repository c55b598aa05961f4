// 系统邮件模板：标题和正文
public class MailRewardInfo
{
    public int nID;
    /// <summary>
    /// Language keys of the title and the text; MailInfo localises them.
    /// </summary>
    public string strHead;
    public string strMessage;

    public MailRewardInfo()
    {
    }

    public void Parse(tcgData.MailRewardConfig sData)
    {
        nID = sData.ID;
        strHead = sData.HEAD;
        strMessage = sData.MESSAGE;
    }
}
