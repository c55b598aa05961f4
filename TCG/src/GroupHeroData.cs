/*
 * Resolves a hero for deck display by job id. It prefers the player's current skin, and falls back
 * to the static hero table when isSkinId is set or no current skin is found. It then builds both
 * icon paths and the alignment text from that hero.
 */
using UnityEngine;

public class GroupHeroData  {

    private const string HERO_ICON_PATH = "Hero/HeroIcon/";

    public HeroSkinInfo m_heroinfo;            // 英雄数据结构
    public int m_nCardIndex;           //牌组序号
    public int m_nJobID;               //职业ID
    public string m_strIconName;      //图片全称
    public string m_strCircleIconName;  // 圆形头像
    public string m_heroAliText;	  //红蓝阵营名称

	public GroupHeroData (int nJobID,bool isSkinId = false){
        Init();
        // An id of 0 leaves the names empty and m_heroinfo null.
        if (nJobID == 0) {
            return;
        }

        m_nJobID = nJobID;
        m_heroinfo = Globals.Instance.m_favorInfo.GetCurHeroSkinInfo(nJobID);
        if (isSkinId||m_heroinfo == null){
            // The dictionary indexer throws KeyNotFoundException when the id is not in the table.
            m_heroinfo = StaticData.ms_heroDic[nJobID];
        }
        SetHeroAtt();

    }
    private void Init() {
        m_strIconName = string.Empty;
        m_heroAliText = string.Empty;
    }
    private void SetHeroAtt() {
        // Both icon fields share one prefix; one is built from the group icon name, the other from
        // the plain icon name.
        m_strIconName = HERO_ICON_PATH + m_heroinfo.strGroupIconName;
        m_strCircleIconName = HERO_ICON_PATH + m_heroinfo.strIconName;
        m_heroAliText       = m_heroinfo.strViceAlign;
    }
}
