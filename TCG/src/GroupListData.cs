using UnityEngine;

/// <summary>
/// Deck entry for list display; the card map is keyed by card ID with the copy count as value.
/// </summary>
public class GroupListData  {

    private const string HERO_IMAGE_NAME = "Hero/HeroIcon/";
    public int m_nCardIndex;     // 牌组序号（0,1,2）
    public int m_nJobId;         // 职业Id
    public string m_strGroupName; //牌组名
    public string m_strHeroAliText; // 阵营代表格言
    public System.Collections.Generic.List<int> m_listEquipData; //装备列表
    public System.Collections.Generic.Dictionary<int, int> m_listCardInfo = new System.Collections.Generic.Dictionary<int, int>(); // 卡牌列表
    public HeroSkinInfo m_heroInfo;

    public string m_strHeroGroupIcon;   // 英雄图片

    /// <summary>
    /// 构造方法
    /// </summary>
    /// <param name="nCardIndex"></param>
    /// <param name="nJobId"></param>
    /// <param name="listCardInfo"></param>
    /// <param name="listEquipData"></param>
    public GroupListData(int nCardIndex, string name = "",int nJobId = 0, System.Collections.Generic.List<int> listEquipData = null, System.Collections.Generic.Dictionary<int, int> listCardInfo = null)
    {
        m_nCardIndex = nCardIndex;
        m_nJobId = nJobId;
        // Both collections are kept as passed in, so they are null when omitted and shared with
        // the caller otherwise.
        m_listCardInfo = listCardInfo;
        m_listEquipData = listEquipData;
        m_strGroupName = name;
        System.Collections.Generic.List<HeroSkinInfo> listHeroinfo = StaticData.GetDataList<HeroSkinInfo>(StaticData.DataType.DT_HeroInfo);
        m_heroInfo = listHeroinfo.Find(delegate(HeroSkinInfo heroinfo)
        {
            return heroinfo.nID == nJobId;
        });

        // An unknown job ID leaves the hero icon and motto unset.
        if (m_heroInfo == null)
        {
            return;
        }

        SetHeroAtt();
    }
    private void SetHeroAtt()
    {
        m_strHeroGroupIcon = HERO_IMAGE_NAME + m_heroInfo.strGroupIconName;
        m_strHeroAliText = m_heroInfo.strViceAlign;
    }

    /// <summary>
    /// Switches to the player's current skin for the job; the current hero info is kept if no skin
    /// info comes back.
    /// </summary>
    public void SetHeroIcon() {
        HeroSkinInfo skinInfo = Globals.Instance.m_favorInfo.GetCurHeroSkinInfo(m_nJobId);
        if (skinInfo == null)
        {
            return;
        }
        m_heroInfo = skinInfo;
        SetHeroAtt();
    }

}
