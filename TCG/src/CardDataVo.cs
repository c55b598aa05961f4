/*
 * Holds one card's runtime values, built from the static config looked up by id. It formats
 * current attack, defense and cost as text prefixed with a bracketed hex color chosen by comparing
 * against the config's base values. Cost changes go through a clamping property that flags whether
 * the value changed.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardDataVo
{
    /// <summary>
    /// 卡牌静态数据
    /// </summary>
    public int m_nCardId;

    public CardInfo m_cardInfo;

    /// <summary>
    /// 在卡组中的卡牌index
    /// </summary>
    public int m_nCardIndex;

    public string m_strCurAtk
    {
        get{
            string strColor = "[ffffff]";
            // Example: base 3, current 5 gives "[00ff00]5"; this reads m_cardInfo, which stays
            // null if the id was not found.
            if(m_nCurAtk > m_cardInfo.nAtk) strColor = "[00ff00]";
            else if(m_nCurAtk < m_cardInfo.nAtk) strColor = "[ff0000]";

            return strColor + m_nCurAtk;

        }
    }

    public string m_strCurDef
    {
        get{
            string strColor = "[ffffff]";
            if(m_nCurDef > m_cardInfo.nDef) strColor = "[00ff00]";
            else if(m_nCurDef <m_cardInfo.nDef) strColor = "[ff0000]";

            return strColor + m_nCurDef;
        }
    }



    public int m_nRealCurCost
    {
        // The sum is not clamped: a cost of 3 plus _nRealCurCost of -1 gives 2.
        get { return _nCurCost+_nRealCurCost; }
    }

    public int m_nCurCost{
        get
        {
            return _nCurCost;
        }

        set
        {
            var tmpValue = value < 0? 0 : value;
            // Dirty is overwritten on every set, so setting the same value again clears it.
            Dirty = _nCurCost != tmpValue;

            _nCurCost =tmpValue;

        }
    }

    public int _nRealCurCost;

    public string getstrCurCost(int cost)
    {
        if (cost < 0)
        {
            cost = 0;
        }
        var strColor = "[ffffff]";
        // Colors run opposite to attack: a cost above base is red, below base green; e.g. base 2
        // and cost -1 becomes 0 and shows "[00ff00]0".
        if (cost > m_cardInfo.nCost) strColor = "[ff0000]";
        else if (cost < m_cardInfo.nCost) strColor = "[00ff00]";
        return strColor + cost;
    }

    private int _nCurCost;

    public bool Dirty { get; set; }

    public List<int> m_listEquip;
    public int m_nCurAtk;
    public int m_nCurDef;

    public bool m_bIsHeroCard;

    public CardDataVo(int nCardId) 
    {
        // Four equipment slots, each starting at -1.
        m_listEquip = new List<int>{-1,-1,-1,-1};
        // Runs before the lookup so a bad id leaves zeroed stats and a null m_cardInfo; going
        // through the property it also leaves Dirty false.
        ReInit();

        m_nCardId = nCardId;

        if (!StaticData.ms_cardConfigDic.ContainsKey(m_nCardId))
        {
            LogMgr.Log("THE CARD_ID:" + m_nCardId + " is error Key in cardDic", LogType.Error);
            return;
        }

        m_cardInfo = StaticData.ms_cardConfigDic[nCardId];

        if(m_cardInfo == null)
        {
            LogMgr.Log("CARD_ID:" + m_nCardId + " is not found", LogType.Error);
            return;
        }

        m_bIsHeroCard = (m_cardInfo.cardMode == GameDefine.CARD_MODE.HERO);
        m_nCurAtk = m_cardInfo.nAtk;
        m_nCurDef = m_cardInfo.nDef;
        // Goes through the property, so a negative config cost becomes 0 and Dirty turns true for
        // any nonzero cost.
        m_nCurCost =m_cardInfo.nCost;
    }

    private void ReInit()
    {
        m_nCardId = 0;
        m_nCardIndex = 0;
        m_nCurAtk = 0;
        m_nCurDef = 0;
        m_nCurCost = 0;
        m_cardInfo = null;
    }
}
