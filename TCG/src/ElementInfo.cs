/*
 * Parses an ElementConfig row and records the element's nID in the static m_dicElementInfo index
 * under each hero the row names. The index is shared by all instances and only grows. Parsing the
 * same row twice adds nothing, because an ID already in a hero's list is skipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using tcgData;

public class ElementInfo
{
    public int nID;
    public string nElementLibrary;
    public string strHeroID;
    private string _strElementName;
    public string strElementName
    {
        get { return MultiLanguageMgr.Instance.GetStr(_strElementName); }
    }
    //DICT { HeroID : ElementID LIST }
    public static Dictionary<int, System.Collections.ArrayList> m_dicElementInfo = new Dictionary<int, System.Collections.ArrayList>();

	public ElementInfo()
	{
	}

	public void Parse(ElementConfig sData)
	{
        this.nID = sData.ID;
		this.nElementLibrary = sData.ElementLibrary;
		this.strHeroID = sData.Hero;
		this._strElementName = sData.ElementName;
        // Hero is a comma-separated list of integer IDs; e.g. "101,102" adds nID to the lists of
        // heroes 101 and 102.
        string[] vecID = strHeroID.Split(new char[] { ',' });
        for (int i = 0; i < vecID.Length; i++ )
        {
            // Convert.ToInt32 throws FormatException on a part that is not an integer, such as the
            // empty part left by a trailing comma.
            int nHeroID = Convert.ToInt32(vecID[i]);
            ArrayList vecElementID;
            if (m_dicElementInfo.TryGetValue(nHeroID, out vecElementID))
            {
                bool bDuplicate = false;
                for (int j = 0; j < vecElementID.Count; j++)
                {
                    // The list only ever holds int IDs boxed by this method, so the unboxing cast
                    // holds.
                    if ((int)vecElementID[j] == nID)
                    {
                        bDuplicate = true;
                        break;
                    }
                }
                if (!bDuplicate)
                {
                    vecElementID.Add(nID);
                    m_dicElementInfo[nHeroID] = vecElementID;
                }
            }
            else
            {
                vecElementID = new ArrayList();
                vecElementID.Add(nID);
                m_dicElementInfo[nHeroID] = vecElementID;
            }
        }
	}
}
