using tcgData;

/// <summary>
/// A message of the message table in its local and international texts.
/// </summary>
public class MessageInfo
{
    public int nID;
    public string m_strLocalMsg;
    public string m_strIntMsg;

    public void Parse(MessageConfig sData)
    {
        nID = sData.ID;
        m_strLocalMsg = sData.LocalMessage;
        m_strIntMsg = sData.InternationalMeassage;
    }
}
