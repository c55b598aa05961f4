/*
 * Stores player settings and session data in Unity PlayerPrefs. Single-value entries are addressed
 * by PrefsType, which maps to a per-user key after ReInit and to the enum name otherwise. List
 * entries are free-form keys grouped by PrefsListType; their key lists are held in memory and
 * mirrored as a comma-separated string under the REP preference so they survive restarts. The
 * volume, server address and token helpers use fixed keys shared by all users.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class PlayerPrefsManager : Singleton<PlayerPrefsManager>
{
    /// <summary>
    /// Per-user key strings for PrefsType values, filled by ReInit; while this is null, GetKey
    /// falls back to enum names.
    /// </summary>
    Dictionary<PrefsType, string> m_dicCustomKey;
    /// <summary>
    /// Created by ReInit, which must run before any list method because InitListKey reads this
    /// dictionary without a null check.
    /// </summary>
    Dictionary<PrefsListType, List<string>> m_dicCustomListKey;

    public PlayerPrefsManager() { }

    public void ReInit()
    {
        if (m_dicCustomKey == null)
        {
            m_dicCustomKey = new Dictionary<PrefsType, string>();
        }

        // Keys are prefixed with the user ID so each account keeps its own values; for example,
        // user 42 stores its card group under "42CardGroupID". ReInit has to run again after the
        // user changes.
        m_dicCustomKey[PrefsType.Custom_CardGroupID] = Globals.Instance.m_userData.m_nUserID.ToString() + "CardGroupID";
        m_dicCustomKey[PrefsType.Custom_NewCard] = Globals.Instance.m_userData.m_nUserID.ToString() + "NewCard";
        m_dicCustomKey[PrefsType.Custom_TeamBatNoticTime] = Globals.Instance.m_userData.m_nUserID.ToString() + "TeamBatNoticTime";
        m_dicCustomKey[PrefsType.Custom_BattlePveProgress] = Globals.Instance.m_userData.m_nUserID.ToString() + "BattlePveProgress";
        m_dicCustomKey[PrefsType.Custom_PVPLastPlayerName] = Globals.Instance.m_userData.m_nUserID.ToString() + "PVPLastPlayerName";

        if (m_dicCustomListKey == null)
        {
            m_dicCustomListKey = new Dictionary<PrefsListType, List<string>>();
        }
    }

    #region Limit多类型PlayerPrefs管理
    /// <summary>
    /// objValue must be boxed as exactly the type that dataType names; an int passed as FLOAT, for
    /// example, throws an InvalidCastException at the unboxing cast.
    /// </summary>
    public void SetData(PrefsType type, PrefsDataType dataType, object objValue)
    {
        string key = GetKey(type);
        switch (dataType)
        {
            case PrefsDataType.FLOAT:
                float fvalue = (float)objValue;
                PlayerPrefs.SetFloat(key, fvalue);
                break;
            case PrefsDataType.INT:
                int ivalue = (int)objValue;
                PlayerPrefs.SetInt(key, ivalue);
                break;
            case PrefsDataType.STRING:
                string svalue = (string)objValue;
                PlayerPrefs.SetString(key, svalue);
                break;
        }
    }

    public T GetData<T>(PrefsType type, PrefsDataType dataType)
    {
        string keystr = string.Empty;
        // An absent key returns default(T). T must match dataType (float, int or string),
        // otherwise the final cast throws.
        if (!ContainsKey(type, out keystr))
        {
            return default(T);
        }
        object value = default(T);
        switch (dataType)
        {
            case PrefsDataType.FLOAT:
                value = PlayerPrefs.GetFloat(keystr);
                break;
            case PrefsDataType.INT:
                value = PlayerPrefs.GetInt(keystr);
                break;
            case PrefsDataType.STRING:
                value = PlayerPrefs.GetString(keystr);
                break;
        }
        return (T)value;
    }

    bool ContainsKey(PrefsType type, out string strKey)
    {
        strKey = GetKey(type);
        return PlayerPrefs.HasKey(strKey);
    }

    public bool ContainsKey(PrefsType type)
    {
        string keystr = GetKey(type);
        return PlayerPrefs.HasKey(keystr);
    }

    /// <summary>
    /// Uses the per-user key when ReInit has registered one for this type, otherwise the enum name,
    /// so types not set in ReInit are shared by all users.
    /// </summary>
    string GetKey(PrefsType type)
    {
        string key = string.Empty;
        bool custom = false;
        if (m_dicCustomKey != null)
        {
            custom = m_dicCustomKey.TryGetValue(type, out key);
        }

        if (!custom)
        {
            key = type.ToString();
        }
        return key;
    }

    #endregion

    #region 多列表属性的存储管理

    /// <summary>
    /// Registers an unseen key in the list for this type and rewrites REP before writing the value;
    /// value must be boxed as the type that dataType names.
    /// </summary>
    public void SetListData(PrefsListType type, PrefsDataType dataType, string key, object value)
    {
        InitListKey(type);

        if (!m_dicCustomListKey[type].Contains(key))
        {
            m_dicCustomListKey[type].Add(key);
            RegenerateKeysPrefs(type);
        }

        switch (dataType)
        {
            case PrefsDataType.INT:
                PlayerPrefs.SetInt(key, (int)value);
                break;
            case PrefsDataType.FLOAT:
                PlayerPrefs.SetFloat(key, (float)value);
                break;
            case PrefsDataType.STRING:
                PlayerPrefs.SetString(key, (string)value);
                break;
        }
    }

    /// <summary>
    /// nullValue works as a sentinel. The stored value is read with nullValue as its default, and
    /// if the result equals nullValue, initValue is written and returned instead. With nullValue -1
    /// and initValue 0, an unset key returns 0 and stores it. A key not registered in the list
    /// returns nullValue without touching PlayerPrefs.
    /// </summary>
    public T GetListData<T>(PrefsListType type, PrefsDataType dataType, string key, object initValue, object nullValue)
    {
        InitListKey(type);
        object toReturn = default(T);

        if (m_dicCustomListKey[type].Contains(key))
        {
            switch (dataType)
            {
                case PrefsDataType.INT:
                    if (PlayerPrefs.GetInt(key, (int)nullValue) == (int)nullValue)
                    {
                        PlayerPrefs.SetInt(key, (int)initValue);
                    }

                    toReturn = PlayerPrefs.GetInt(key);
                    return (T)toReturn;

                case PrefsDataType.FLOAT:
                    if (PlayerPrefs.GetFloat(key, (float)nullValue) == (float)nullValue)
                    {
                        PlayerPrefs.SetFloat(key, (float)initValue);
                    }

                    toReturn = PlayerPrefs.GetFloat(key);
                    return (T)toReturn;
                case PrefsDataType.STRING:
                    if (PlayerPrefs.GetString(key, (string)nullValue) == (string)nullValue)
                    {
                        PlayerPrefs.SetString(key, (string)initValue);
                    }

                    toReturn = PlayerPrefs.GetString(key);
                    return (T)toReturn;
            }
        }

        return (T)nullValue;
    }

    public void DeleteListKey(PrefsListType type, string key)
    {
        InitListKey(type);

        if (PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.DeleteKey(key);
        }

        if (m_dicCustomListKey[type].Contains(key))
        {
            m_dicCustomListKey[type].Remove(key);
            RegenerateKeysPrefs(type);
        }
    }

    /// <summary>
    /// 一方面清除key的值，另一方面将key从对应PrefsListType的请单中移除
    /// </summary>
    /// <param name="type"></param>
    /// <param name="reservedKeys"></param>
    public void DeleteKeysExcept(PrefsListType type, List<string> reservedKeys)
    {
        InitListKey(type);

        // Except yields each registered key that is not in reservedKeys once, even if the key
        // appears twice in the list.
        var excepts = m_dicCustomListKey[type].Except(reservedKeys);  // 要删除的

        var e = excepts.GetEnumerator();

        while (e.MoveNext())
        {
            if (PlayerPrefs.HasKey(e.Current))
            {
                PlayerPrefs.DeleteKey(e.Current);
            }
        }

        // Intersect keeps the list order and drops duplicates, so the rebuilt list holds only
        // reserved keys that were already registered; reserved keys that were never added stay
        // out.
        m_dicCustomListKey[type] = new List<string>(m_dicCustomListKey[type].Intersect(reservedKeys));
        RegenerateKeysPrefs(type);
    }

    /// <summary>
    /// Runs once per list type. On first use it seeds REP with an empty string when REP is absent,
    /// detected through the "-999" default. It then splits the stored value on commas and skips
    /// empty pieces, so "a,,b" yields a and b and an empty REP yields an empty list.
    /// </summary>
    void InitListKey(PrefsListType type)
    {
        if (!m_dicCustomListKey.ContainsKey(type))
        {
            m_dicCustomListKey[type] = new List<string>();

            if (PlayerPrefs.GetString(PrefsListType.REP.ToString(), "-999") == "-999")
            {
                PlayerPrefs.SetString(PrefsListType.REP.ToString(), string.Empty);
            }

            string reps = PlayerPrefs.GetString(PrefsListType.REP.ToString());

            string[] temps = reps.Split(',');
            for (int i = 0; i < temps.Length; i++)
            {
                if (!string.IsNullOrEmpty(temps[i]))
                {
                    m_dicCustomListKey[type].Add(temps[i]);
                }
            }
        }
    }

    void RegenerateKeysPrefs(PrefsListType type)
    {
        string keylist = string.Empty;

        // Joins the keys with a trailing comma that is cut off below, so ["a","b"] builds "a,b,"
        // and stores "a,b".
        for (int i = 0; i < m_dicCustomListKey[type].Count; i++)
        {
            keylist += m_dicCustomListKey[type][i] + ",";
        }

        // An empty list stores an empty REP value, so no removed key comes back on the next load.
        if (keylist.Length > 0)
        {
            PlayerPrefs.SetString(PrefsListType.REP.ToString(), keylist.Substring(0, keylist.Length - 1));
        }
        else
        {
            PlayerPrefs.SetString(PrefsListType.REP.ToString(), string.Empty);
        }
    }

    #endregion

    const string KEY_BGM_VOLUME = "BGMVolume";
    const string KEY_SFX_VOLUME = "SFXVolume";

    /// <summary>
    /// 保存背景音量设置
    /// </summary>
    /// <param name="volume"></param>
    public void SaveBGMVolume(float volume)
    {
        // Clamped to 0..1, so 1.3 is saved as 1 and -0.2 as 0.
        PlayerPrefs.SetFloat(KEY_BGM_VOLUME, Mathf.Clamp(volume, 0, 1));
    }

    /// <summary>
    /// 保存音效音量设置
    /// </summary>
    /// <param name="volume"></param>
    public void SaveSFXVolume(float volume)
    {
        PlayerPrefs.SetFloat(KEY_SFX_VOLUME, Mathf.Clamp(volume, 0, 1));
    }

    /// <summary>
    /// 获取背景音量
    /// </summary>
    /// <returns></returns>
    public float GetBGMVolume()
    {
        // Without a saved value, the configured default is read as a percentage, so 80 gives 0.8.
        float defaultBgVolume = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.DEFAULT_BG_VOLUME);
        return PlayerPrefs.GetFloat(KEY_BGM_VOLUME, defaultBgVolume / 100f);
    }

    /// <summary>
    /// 获取音效音量
    /// </summary>
    /// <returns></returns>
    public float GetSFXVolume()
    {
        float defaultBgVolume = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.DEFAULT_SFX_VOLUME);
        return PlayerPrefs.GetFloat(KEY_SFX_VOLUME, defaultBgVolume / 100f);
    }

    const string KEY_SERVER_HOST = "ServerHost";
    const string KEY_SERVER_PORT = "ServerPort";

    public void SaveServerAddr(string host, int port)
    {
        PlayerPrefs.SetString(KEY_SERVER_HOST, host);
        PlayerPrefs.SetInt(KEY_SERVER_PORT, port);
    }

    /// <summary>
    /// 读取服务器地址信息
    /// </summary>
    /// <param name="host"></param>
    /// <param name="port"></param>
    /// <returns></returns>
    public bool TryAndGetServerAddr(out string host, out int port)
    {
        // PlayerPrefs returns an empty string and 0 for missing keys, so the result stays false
        // until a host and a non-zero port have been saved.
        host = PlayerPrefs.GetString(KEY_SERVER_HOST);
        port = PlayerPrefs.GetInt(KEY_SERVER_PORT);

        return !string.IsNullOrEmpty(host) && port != 0;
    }

    const string KEY_SERVER_TOKEN = "ServerToken";
    const string KEY_SERVER_ACCOUNTID = "ServerAccountId";
    const string KEY_SERVER_ACCOUNTNAME = "ServerAccountName";


    public void SaveServerToken(string token, int accountId, string accountName)
    {
        PlayerPrefs.SetString(KEY_SERVER_TOKEN, token);
        PlayerPrefs.SetInt(KEY_SERVER_ACCOUNTID, accountId);
        PlayerPrefs.SetString(KEY_SERVER_ACCOUNTNAME, accountName);
    }

    /// <summary>
    /// 原点性的获取用户的令牌认证
    /// </summary>
    /// <param name="token"></param>
    /// <param name="accountId"></param>
    /// <returns></returns>
    public bool TryAndGetServerToken(out string token, out int accountId)
    {
        token = PlayerPrefs.GetString(KEY_SERVER_TOKEN);
        accountId = PlayerPrefs.GetInt(KEY_SERVER_ACCOUNTID);

        // Follows the same rule as the server address: the result is false when the token is empty
        // or the account ID is 0.
        return !string.IsNullOrEmpty(token) && accountId != 0;
    }

    /// <summary>
    /// 获取帐号名
    /// </summary>
    /// <returns></returns>
    public string GetServerAccountName()
    {
        string token = string.Empty;
        int accountId = 0;
        // The account name is returned only while a usable token and ID exist; otherwise the
        // result is null.
        if (!TryAndGetServerToken(out token, out accountId))
        {
            return null;
        }

        return PlayerPrefs.GetString(KEY_SERVER_ACCOUNTNAME);
    }

    /// <summary>
    /// 清除本地令牌
    /// </summary>
    public void ClearServerToken()
    {
        // The account name is left in place, but GetServerAccountName returns null afterwards
        // because the token check fails.
        if (PlayerPrefs.HasKey(KEY_SERVER_TOKEN))
        {
            PlayerPrefs.DeleteKey(KEY_SERVER_TOKEN);
        }

        if (PlayerPrefs.HasKey(KEY_SERVER_ACCOUNTID))
        {
            PlayerPrefs.DeleteKey(KEY_SERVER_ACCOUNTID);
        }
    }
}
