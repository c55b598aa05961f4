using System.Collections.Generic;

/// <summary>
/// The notice table: notice texts by id, with the key words and colours that notices use.
/// </summary>
public static class NoticeInfo
{
    static readonly Dictionary<int, string> ms_dicNotice = new Dictionary<int, string>();
    static readonly Dictionary<string, int> ms_dicKey = new Dictionary<string, int>();
    static readonly Dictionary<string, string> ms_dicColor = new Dictionary<string, string>();

    public static void ClearData()
    {
        ms_dicNotice.Clear();
        ms_dicKey.Clear();
        ms_dicColor.Clear();
    }

    public static void AddNotice(int id, string text)
    {
        ms_dicNotice[id] = text;
    }

    public static void AddKey(string key, int type)
    {
        ms_dicKey[key] = type;
    }

    public static void AddColor(string colorType, string color)
    {
        ms_dicColor[colorType] = color;
    }

    /// <summary>
    /// The text of a notice, or null for an unknown id.
    /// </summary>
    public static string GetNotice(int id)
    {
        string text;
        return ms_dicNotice.TryGetValue(id, out text) ? text : null;
    }
}
