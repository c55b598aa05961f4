/*
 * Shows one hero in the filter list: Awake caches the "CampLabel" label, and SetHeroName stores
 * the hero group data and writes the hero's name to it.
 */
using UnityEngine;

public class ChoseCardByHero : MonoBehaviour
{
    public  GroupHeroData       m_groupData;

    private GameObject          m_obj;
    private UILabel             m_strHeroName;                // 英雄名字

	void Awake()
	{
        m_obj           = this.gameObject;
        m_strHeroName   = MGUtility.GetCompt<UILabel>(m_obj, "CampLabel");
	}

    public void SetHeroName(GroupHeroData _groupData) 
    {
        m_groupData = _groupData;
        m_strHeroName.text = m_groupData.m_heroinfo.strHeroName;
    }
}
