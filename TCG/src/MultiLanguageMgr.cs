/*
 * Keeps multi-language entries keyed by string ID and returns the text column for the current
 * language. "ZH_CN" chooses the Chinese column and every other language chooses the KR column.
 * Entries arrive through AddData before they are looked up.
 */
using System.Collections.Generic;
using tcgData;

/// <summary>
/// 多国语言条目管理器
/// </summary>
public class MultiLanguageMgr
{
    private static MultiLanguageMgr sInstance     = null;

    private Dictionary<string, MultiLanguageConfig> m_dicMultiLanguageConfig = new Dictionary<string, MultiLanguageConfig>();

    private MultiLanguageMgr()
    { }

    public static MultiLanguageMgr Instance
    {
        get
        {
            if (sInstance == null) {
                sInstance = new MultiLanguageMgr();
            }
            return sInstance;
        }
    }
    
    public void AddData(MultiLanguageConfig config)
    {
        // A duplicate ID is logged as an error and ignored, so the first entry loaded for a key
        // wins.
        if (m_dicMultiLanguageConfig.ContainsKey(config.ID))
        {
            LogMgr.Log("MultiLanguageConfig has same key : key = " + config.ID, UnityEngine.LogType.Error);
            return;
        }

        m_dicMultiLanguageConfig[config.ID] = config;
    }

    public string GetStr(string strKey)
    {
        MultiLanguageConfig config = null;
        m_dicMultiLanguageConfig.TryGetValue(strKey, out config);

        // A missing key returns the key itself, so an unknown entry shows its ID rather than empty
        // text.
        if (config ==  null)
        {
            return strKey;
        }

        string str = string.Empty;      
        switch (Globals.Instance.Language) {
            case "ZH_CN":
                str = config.ZH_CN;
                break;
            default:
                str = config.KR;
                break;
        }

        return str;
    }
}
