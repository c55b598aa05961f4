/*
 * Loads one battle's config row by id and turns it into display fields: battle name, boss icon
 * path and both sides' pre-battle dialogue, each dialogue resolved through EV_WordData. An id of
 * 0, or an id with no row, leaves names and texts empty, talk ids at 0 and the word data null.
 */
using UnityEngine;

public class BattleModeData  {

    /// <summary>
    /// Prefixed to the row's boss icon name to form m_strBossIcon.
    /// </summary>
    private const string BOSS_ICON_PATH = "Card/CardIcon/";

    public BattleInfo m_battleInfo;     //数据结构
    public EV_WordData m_Hero_WordData;     //角色对白
    public EV_WordData m_Enemy_WordData;    //对手对白

    public int m_nID;
    public string m_strBattleName;   //名字
    public string m_strBossIcon;          //Boss头像
    public int m_nHeroTalkID;             //我方战斗前对白ID
    public int m_nEnemyTalkID;            //敌方战斗前对白ID
    public string m_strHeroTalkText;      //我方战斗对白
    public string m_strEnemyTalkText;     //敌方战斗对白
    public BattleModeData(int nID) {
        Init();
        // An id of 0 skips the lookup, and m_nID keeps its default of 0.
        if (nID == 0) {
            return;
        }
        m_nID = nID;
        System.Collections.Generic.List<BattleInfo> listInfo = StaticData.GetDataList<BattleInfo>(StaticData.DataType.DT_BattleInfo_Config);
        m_battleInfo = listInfo.Find(delegate(BattleInfo battleInfo) {
            return battleInfo.nID == m_nID;
        });
        if (m_battleInfo == null) {
            return;
        }
        ReInit();
    }
    private void Init() {
        m_strBattleName = string.Empty;
        m_strBossIcon = string.Empty;
        m_nEnemyTalkID = 0;
        m_nHeroTalkID = 0;
        m_strHeroTalkText = string.Empty;
        m_strEnemyTalkText = string.Empty;
    }
    private void ReInit() {
        m_strBattleName = m_battleInfo.strBattleName;
        // The prefix is always added, so an empty icon name in the row still yields
        // "Card/CardIcon/"; BattleEnterData checks the raw row field before using this.
        m_strBossIcon = BOSS_ICON_PATH + m_battleInfo.strBossIcon;
        m_nEnemyTalkID = m_battleInfo.nEnemyOpenTalk;
        m_nHeroTalkID = m_battleInfo.nPlayerOpenTalk;
        // A talk id of 0 gives word data with empty text.
        m_Hero_WordData = new EV_WordData(m_nHeroTalkID);
        m_strHeroTalkText = m_Hero_WordData.m_strTalkText;
        m_Enemy_WordData = new EV_WordData(m_nEnemyTalkID);
        m_strEnemyTalkText = m_Enemy_WordData.m_strTalkText;
    }
}
