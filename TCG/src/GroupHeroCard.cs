/*
 * Shows a hero card while building or editing a deck: Awake caches the name and camp labels and
 * the icon texture, and SetGroupHeroCard fills them from GroupHeroData.
 */
using UnityEngine;

/// <summary>
/// 创建编辑卡组英雄卡牌
/// <summary>
public class GroupHeroCard : MonoBehaviour 
{
    [HideInInspector]
    public GroupHeroData    m_groupherodata;

    private UILabel         m_strHeroName;
    private UILabel         m_strHeroAlign;

    private UITexture       m_heroIcon;
    
    private GameObject      m_obj;
    
    void Awake()
    {
        m_obj               = this.gameObject;
        m_strHeroName       = MGUtility.GetCompt<UILabel>(m_obj, "NameIcon/HeroName");
        m_strHeroAlign      = MGUtility.GetCompt<UILabel>(m_obj, "NameIcon/CampName");

        m_heroIcon          = MGUtility.GetCompt<UITexture>(m_obj, "HeroFlame/HeroMask");
    }

    public  void  SetGroupHeroCard(GroupHeroData _herodata)
    {
        m_groupherodata = _herodata;
	    // A null argument is stored, but the widgets keep what they showed before.
	    if ( m_groupherodata == null )
        {
            return;
        }
        // The icon name is used as a full resource path. If the loaded asset is not a Texture, the
        // cast gives null.
        m_heroIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(m_groupherodata.m_strIconName) as Texture;

	    m_strHeroAlign.text = m_groupherodata.m_heroinfo.strViceAlign;
        m_strHeroName.text  = m_groupherodata.m_heroinfo.strHeroName;
	}
}
