/*
 * Keeps a static list of keyword entries, each holding localization keys for the keyword and its
 * tip. Text is scanned by substring against each keyword's current-language form. CleanData starts
 * a new list and AddData appends entries. IsHaveKeyword and GetKeywordTips then search whatever
 * has been loaded.
 */
using System.Collections.Generic;
using tcgData;

public class KeywordInfo
{
    private static List<KeywordInfo> ms_keywordInfo = new List<KeywordInfo>();

    private int m_nID;
    /// <summary>
    /// Resolved on every access, so matching always uses the current language.
    /// </summary>
    private string m_strKeywords
    {
        get
        {
            return MultiLanguageMgr.Instance.GetStr(_strKeywordsKey);
        }
    }
    private string m_strTips
    {
        get
        {
            return MultiLanguageMgr.Instance.GetStr(_strTipsKey);
        }
    }

    private string _strKeywordsKey;
    private string _strTipsKey;

    public void Parse(KeywordConfig sData)
    {
        this.m_nID = sData.ID;
        this._strKeywordsKey = sData.KeyWords;
        this._strTipsKey = sData.Tips;
    }

    public static void CleanData()
    {
        ms_keywordInfo = new List<KeywordInfo>();
    }

    /// <summary>
    /// Null is ignored; duplicate entries are appended without checks.
    /// </summary>
    public static void AddData(KeywordInfo info)
    {
        if(null != info)
        {
            ms_keywordInfo.Add(info);
        }
    }

    /// <summary>
    /// 判断是否有关键词
    /// </summary>
    /// <param name="strDesc"></param>
    /// <returns></returns>
    public static bool IsHaveKeyword(string strDesc)
    {
        bool bRes = false;

        if (null == strDesc || strDesc == string.Empty)
        {
            return bRes;
        }

        if (null == ms_keywordInfo)
        {
            return bRes;
        }

        if (0 == ms_keywordInfo.Count)
        {
            return bRes;
        }

        for (int i = 0; i < ms_keywordInfo.Count; i++)
        {
            KeywordInfo info = ms_keywordInfo[i];

            if (null == info)
            {
                continue;
            }

            if (strDesc.Contains(info.m_strKeywords) == false)
            {
                continue;
            }
            // 找到了原文当中有的关键词
            bRes = true;
            break;
        }

        return bRes;
    }

    /// <summary>
    /// 通过关键词得到提示信息
    /// </summary>
    /// <param name="strDesc"></param>
    /// <returns></returns>
    public static Dictionary<string, string> GetKeywordTips(string strDesc)
    {
        Dictionary<string, string> dicRes = null;

        if (null == strDesc || strDesc == string.Empty)
        {
            return dicRes;
        }

        if (null == ms_keywordInfo)
        {
            return dicRes;
        }

        if (0 == ms_keywordInfo.Count)
        {
            return dicRes;
        }

        dicRes = new Dictionary<string, string>();

        for (int i = 0; i < ms_keywordInfo.Count; i++)
        {
            KeywordInfo info = ms_keywordInfo[i];

            if (null == info)
            {
                continue;
            }

            if (strDesc.Contains(info.m_strKeywords) == false)
            {
                continue;
            }

            // Keyed by localized keyword text, so two entries with the same keyword keep the later
            // tip.
            dicRes[info.m_strKeywords] = info.m_strTips;
        }

        return dicRes;
    }
}
