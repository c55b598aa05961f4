/*
 * Works out how long a UI stayed open from its start time, then logs that duration and sends it to
 * the server with the event type.
 */
using UnityEngine;

public class UIStayManager : Singleton<UIStayManager>
{
    public void SendUIStayTime(UIDefine.UIEventType type, int nStartTime)
    {
        int nTime = TimeMgr.CurrentTime - nStartTime;

        LogMgr.Log("stayTime@@@@@@@@@@@:" + nTime, LogType.Log);
        Singleton<NetSender>.Instance.C2S_SLOG_CLIENT((int)type, nTime);
    }
}
