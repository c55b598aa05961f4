/*
 * Looks up a message by numeric ID in the static message table and picks the Chinese or the
 * international text by the current language. It then fills "{param}" placeholders from left to
 * right with the given arguments. A lazily created single instance serves all callers.
 */
using System;
using System.Collections.Generic;

public class MessageManager
{
    private static MessageManager sInstance = null;

	const string STR_PARAM = "{param}";

	private bool m_bIsLocalMessage = false;

    private MessageManager()
    {
		m_bIsLocalMessage = false;
	}

    public static MessageManager Instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new MessageManager();
            }
            return sInstance;
        }
    }

	public void SetMessageMode(bool bIsLocal)
	{
		m_bIsLocalMessage = bIsLocal;
	}

	public string GetMessageInfo(int nID, params string[] args)
	{
		string strMessage = string.Empty;
		// An absent message table or an unknown ID both yield an empty string.
		if(StaticData.ms_dicMessageInfo == null) {
            return strMessage;
        }

		MessageInfo messageInfo = null;
		StaticData.ms_dicMessageInfo.TryGetValue(nID, out messageInfo);
		if(messageInfo == null) {
			return strMessage;
		}			

		switch(Globals.Instance.Language) {
		case "ZH_CN":
			strMessage = messageInfo.m_strLocalMsg;
			break;
		default:
			strMessage = messageInfo.m_strIntMsg;
			break;
		}

		// Placeholders are filled in order, so the template "Won {param} of {param}" with
		// ("3","5") becomes "Won 3 of 5". Extra placeholders stay as written and extra arguments
		// are ignored.
		if(args == null || args.Length == 0) 
			return strMessage;

		int nIdx = -1;
		int nArg = 0;
		while(true)
		{
			nIdx = strMessage.IndexOf(STR_PARAM);
			if(nIdx == -1 || nArg >= args.Length) break;

			strMessage = strMessage.Remove(nIdx, STR_PARAM.Length);
			strMessage = strMessage.Insert(nIdx, args[nArg]);

			nArg++;

		}

		return strMessage;
	}
}
