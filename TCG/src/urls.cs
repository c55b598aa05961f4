using System;

/// <summary>
/// The web addresses the client uses. Only the first one, the url list, comes from a setting on
/// this machine (environment variable TCG_URLS, default http://127.0.0.1:18600/urls.txt); the
/// others are filled by Startup.GetUrls from the "key=value" lines that list holds.
/// </summary>
public static class urls
{
    public const string URLS_SETTING = "TCG_URLS";
    public const string DEFAULT_URLS = "http://127.0.0.1:18600/urls.txt";

    public static string ServerListURL;
    public static string NoticeURL;
    public static string VersionURL;
    public static string RecordListURL;
    public static string RecordInfoURL;
    public static string UpdateApkURL;

    public static string getUrls()
    {
        string url = Environment.GetEnvironmentVariable(URLS_SETTING);
        return string.IsNullOrEmpty(url) ? DEFAULT_URLS : url;
    }

    public static string getServerListURL()
    {
        return ServerListURL;
    }

    public static string getNoticeURL()
    {
        return NoticeURL;
    }

    /// <summary>
    /// Replays of the player's own battles; the shared ("fvf") list is the same address with fvf=1.
    /// </summary>
    public static string getRecordListURL()
    {
        return RecordListURL + "?fvf=0";
    }

    public static string getFvfRecordListURL()
    {
        return RecordListURL + "?fvf=1";
    }

    public static string getRecordInfoURL(string recordName, bool isFvf)
    {
        return RecordInfoURL + "?fvf=" + (isFvf ? 1 : 0) + "&name=" + Uri.EscapeDataString(recordName ?? string.Empty);
    }

    /// <summary>
    /// A path on the host that served the url list, e.g. pack2("/a/b.jsp") gives
    /// "http://127.0.0.1:18600/a/b.jsp".
    /// </summary>
    public static string pack2(string path)
    {
        Uri first = new Uri(getUrls());
        return first.GetLeftPart(UriPartial.Authority) + path;
    }
}
