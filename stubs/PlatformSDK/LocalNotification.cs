// Stand-in for the device's local notifications: keeps what is scheduled (by id) until cancelled; nothing is shown.
using System;
using System.Collections.Generic;

public static class LocalNotification
{
    public enum NOTIF_ID
    {
        OFFLINE_ONE_DAY,
        OFFLINE_THREE_DAY,
        OFFLINE_SEVEN_DAY,
        OPEN_ARENA,
        TREASURE_BOX_FREE,
        TREASURE_BOX_100_WIN,
    }

    static readonly Dictionary<NOTIF_ID, KeyValuePair<DateTime, string>> s_scheduled = new Dictionary<NOTIF_ID, KeyValuePair<DateTime, string>>();

    /// <summary>Schedules (or moves) the notification with this id to fire after delay.</summary>
    public static void SendNotification(NOTIF_ID id, TimeSpan delay, string title, string message)
    {
        s_scheduled[id] = new KeyValuePair<DateTime, string>(DateTime.Now + delay, title + ": " + message);
    }

    public static void CancelAllNotifications()
    {
        s_scheduled.Clear();
    }
}
