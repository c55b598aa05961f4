/*
 * Wraps one UserConditionConfig row that describes what a user status allows. The row id becomes
 * the status, AP and Challenge become true only when exactly 1, and the display text is resolved
 * through MultiLanguageMgr on every read.
 */
using teltaRix;
using tcgData;
/// <summary>
/// 用户信息统计数据
/// </summary>
public class UserStatusInfo
{
    public GameDefine.UserStatus status;
    string _strContentKey;
    public bool bIsCanAddAP;                // 能否增加AP值
    public bool bIsCanChallenge;            // 能否发起挑战
    public int nMailOrChat;                 // 0:仅好友聊天, 1:所有聊天在全网工会频道聊天

    public UserStatusInfo(UserConditionConfig sData)
    {
        status = (GameDefine.UserStatus)sData.ID;
        _strContentKey = sData.Display;
        bIsCanAddAP = sData.AP == 1 ? true : false;
        bIsCanChallenge = sData.Challenge == 1 ? true : false;
        nMailOrChat = sData.MailOrChat;
    }

    public string strContent
    {
        get { return  MultiLanguageMgr.Instance.GetStr(_strContentKey); }
    }
}
