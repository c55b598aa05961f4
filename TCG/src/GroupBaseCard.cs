/*
 * Template tile for a deck or a hero in the deck UI. SetGroupBaseCard fills it from deck data and
 * SetHeoBaseCard fills it from a hero id. Both write the same name label, hero icon and the
 * ShuxingIcon and ShuxingLab labels. SetGroupGray grays the frame, the name frame and the hero
 * icon. heroid stays -1 until SetHeoBaseCard accepts an id.
 */
using System.Text;
using UnityEngine;

/// <summary>
/// 创建卡组模板
/// <summary>
public class GroupBaseCard : TemplateBase 
{
    public GroupListData  m_groupCardData;
    public GroupHeroData  m_groupHeroData;

    private UILabel       m_heroName;
    private UITexture     m_heroIcon;
    private UILabel     m_shuxingIcon;
    private UILabel     m_shuxingLab;
    private GameObject      m_obj;

    public int heroid;
	
    public GroupBaseCard() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeAwake()
    {
        m_obj               = this.gameObject;

        m_heroName          = MGUtility.GetCompt<UILabel>(m_obj, "NameLabel");
        m_heroIcon          = MGUtility.GetCompt<UITexture>(m_obj, "HeroImageFrame/HeroIcon");
        m_shuxingIcon       = MGUtility.GetCompt<UILabel>(m_obj, "ShuxingIcon");
        m_shuxingLab        = MGUtility.GetCompt<UILabel>(m_obj, "ShuxingLab");
        heroid = -1;
	}

	public	void    SetGroupBaseCard(GroupListData  _groupcarddata)
	{
        m_groupCardData     = _groupcarddata;
	    // Null data is still stored, but the widgets keep their previous content.
	    if ( m_groupCardData == null )
        {
            return;
        }

        // Runs on the data before its icon name and alignment text are read below.
        _groupcarddata.SetHeroIcon();

        // Uses the same shortening rule as card names: more than 10 bytes in Encoding.Default
        // gives GetString with 8 plus "...".
        m_heroName.text     = Encoding.Default.GetByteCount(m_groupCardData.m_strGroupName) > 10 ? Singleton<UIToolsClass>.Instance.GetString(m_groupCardData.m_strGroupName, 8) + "..." : m_groupCardData.m_strGroupName;
        m_heroIcon.mainTexture 
            = Singleton<GameDataManager>.Instance.LoadObject(m_groupCardData.m_strHeroGroupIcon) as Texture;
        m_shuxingIcon.text = m_groupCardData.m_strHeroAliText;
        m_shuxingLab.text = m_groupCardData.m_strHeroAliText;
	}

    public void SetHeoBaseCard(int id, string heroName = null)
    {
        // Ids missing from the hero table are ignored, and heroid keeps its old value.
        if (!StaticData.ms_heroDic.ContainsKey(id))
        {
            return;
        }
        // Uses the skin info from Globals' favor data first, and falls back to the base entry in
        // the hero table.
        HeroSkinInfo heroinfo = Globals.Instance.m_favorInfo.GetCurHeroSkinInfo(id);
        if (heroinfo == null)
        {
            heroinfo = StaticData.ms_heroDic[id];
        }
        heroid = id;
        // A heroName that is passed in overrides the name from the skin info.
        if (heroName == null)
            m_heroName.text = heroinfo.strHeroName;
        else
            m_heroName.text = heroName;
        m_heroIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Hero/HeroIcon/" + heroinfo.strGroupIconName);
        m_shuxingIcon.text = heroinfo.strViceAlign;
        m_shuxingLab.text = heroinfo.strViceAlign;
    }

    /// <summary>
    /// Looks the three widgets up on every call instead of caching them.
    /// </summary>
    public void SetGroupGray(bool bIsGray)
    {
        MGUtility.GetCompt<UISprite>(m_obj, "Fram").Gray = bIsGray;
        MGUtility.GetCompt<UISprite>(m_obj, "NameFram").Gray = bIsGray;
        MGUtility.GetCompt<UITexture>(m_obj, "HeroImageFrame/HeroIcon").Gray = bIsGray;
    }

    public void SetHeroName(string heroName)
    {
        m_heroName.text = heroName;
    }
}
