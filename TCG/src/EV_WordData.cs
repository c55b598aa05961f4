/*
 * Looks up one dialogue line by talk id and exposes its text; an id of 0 or an unknown id leaves
 * the text empty rather than null.
 */
using UnityEngine;

public class EV_WordData {

    public EV_WordInfo m_EV_WordInfo;           //数据结构
    public int m_nID;                             //对白ID
    public string m_strTalkText;                    //人物对白
    public EV_WordData(int nID) {
        Init();
        if (nID == 0) {
            return;
        }
        m_nID = nID;
       System.Collections.Generic.List<EV_WordInfo> listInfo = StaticData.GetDataList<EV_WordInfo>(StaticData.DataType.DT_EV_Word_Config);
       m_EV_WordInfo = listInfo.Find(delegate(EV_WordInfo _info)
       {
           // Matches on the row's talk id field, not on a general id.
           return _info.nTalkID == nID;
       });
       if (m_EV_WordInfo == null) {
           return;
       }
       ReInit(); 
    }
    private void Init() {
        m_strTalkText = string.Empty;
    }
    private void ReInit(){
        m_strTalkText = m_EV_WordInfo.strTalkTxt;
    }
}
