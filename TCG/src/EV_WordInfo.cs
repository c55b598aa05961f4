/*
 * Holds one dialogue line read from an EV_WordConfig row and groups all loaded lines by talk ID in
 * the static m_dicWordInfo. Parse fills the instance, and AddData then files it under nTalkID, so
 * Parse must run first. Lines for one talk ID are appended in call order, which keeps their load
 * order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using tcgData;

public class EV_WordInfo
{
    public int nTalkID;
    private string _strTalkTxt;
    public string strTalkTxt
    {
        // The stored text is a key passed to MultiLanguageMgr on every read, so a language change
        // shows without parsing again.
        get { return MultiLanguageMgr.Instance.GetStr(_strTalkTxt); }
    }
    public bool m_bIsSelf;
    public int m_nMonCardID;
    public String m_strFrameName;

    /// <summary>
    /// This dictionary is static and shared by all instances; nothing here clears it, so entries
    /// keep growing as data is added.
    /// </summary>
    public static Dictionary<int, List<EV_WordInfo>> m_dicWordInfo = new Dictionary<int,List<EV_WordInfo>>();

    #region load from assetbundle

    public static void AddData(EV_WordInfo info)
    {
        if (null == info) return;
        if (null == m_dicWordInfo) m_dicWordInfo = new Dictionary<int, List<EV_WordInfo>>();
        if (null == m_dicWordInfo) return;
        List<EV_WordInfo> tempInfoList = null;
        if (m_dicWordInfo.ContainsKey(info.nTalkID)) //exist
        {
            tempInfoList = m_dicWordInfo[info.nTalkID];
            if (null != tempInfoList) tempInfoList.Add(info);
        }
        else
        {
            tempInfoList = new List<EV_WordInfo>();
            if (null != tempInfoList) tempInfoList.Add(info);
            m_dicWordInfo[info.nTalkID] = tempInfoList;
        }
    }

    #endregion

    public EV_WordInfo()
    {

    }
    
    public void Parse(EV_WordConfig sData)
    {
        this.nTalkID = sData.TalkId;
        this._strTalkTxt = sData.TalkTxt;
        // Any nonzero TalkSide counts as self; only 0 gives false.
        this.m_bIsSelf = sData.TalkSide == 0 ? false : true;
        this.m_nMonCardID = sData.TalkUnit;
        this.m_strFrameName = sData.TalkFrame;
    }
}
