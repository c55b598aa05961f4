/*
 * Draws a hero portrait that switches between normal, hurt and dead looks. SetData picks the
 * portrait from a card texture pair when defaultIcon names one, or else from the hero table's
 * icon. It records the hurt and dead icon names only when the table icon was used. ChangeState
 * uses those names: hurt puts an overlay on the face texture, and dead replaces the portrait
 * itself. Both methods rebind an optional TemplateAutoHeadFace on the icon.
 */
using UnityEngine;

public class ShowIcon : MonoBehaviour 
{
    public enum ICON_STATE
    {
        NORMAL,     //正常
        HURT,       //受伤
        DEAD        //死亡
    }

    private UITexture   m_texIcon;
    private UITexture   m_texFaceIcon;

    /// <summary>
    /// Icon names for ChangeState; they are empty whenever the last SetData did not use the table
    /// icon.
    /// </summary>
    private string      m_strHurtIconName;
    private string      m_strDeadIconName;

    void Awake()
    {
        m_texIcon = MGUtility.GetCompt<UITexture>( gameObject, "Mask/Icon" );
        m_texFaceIcon = MGUtility.GetCompt<UITexture>(gameObject, "Mask/Icon/Face");
        m_strHurtIconName = string.Empty;
        m_strDeadIconName = string.Empty;
    }

    public void SetData(int nJobID, string defaultIcon, int skinId)
    {
        HeroSkinInfo heroInfo = null;
        // A skin id of 0 falls back to the job id as the table key, so job 12 with skin 0 looks up
        // 12.
        if (skinId == 0)
        {
            skinId = nJobID;
        }
        // heroInfo stays null if the key is absent, and each later use checks for that.
        StaticData.ms_heroDic.TryGetValue(skinId, out heroInfo);
        bool useDefault = false;
        if (!string.IsNullOrEmpty(defaultIcon))
        {
            Texture2D card_img = Singleton<GameDataManager>.Instance.LoadCardTexture(defaultIcon);
            Texture2D card_img_alpha = Singleton<GameDataManager>.Instance.LoadCardTextureAlpha(defaultIcon);
            // A card texture that is found is drawn with the alpha-split shader, with its alpha
            // texture passed alongside.
            if (card_img != null)
            {//非稀有头像
                m_texIcon.shader = GameDefine.NGUI_SHADER_COLOR_ALPHA_SPLIT;
                m_texIcon.SetMainTexture(card_img, card_img_alpha);
            }
            else
            {//稀有头像
                // With no card texture, the table icon is used if the hero entry exists; otherwise
                // the previous texture stays.
                if(heroInfo!=null)
                {//返回默认头像
                    useDefault = true;
                    m_texIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(heroInfo.ICON) as Texture;
                }
            }
        }
        else
        {//返回默认头像
            if (heroInfo != null)
            {
                useDefault = true;
                m_texIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(heroInfo.ICON) as Texture;
            }
        }
        m_texIcon.MakePixelPerfect();
        // Names are cleared when this call does not use the default icon.
        if (useDefault && heroInfo != null)
        {
            // Only the table icon gets these names, so after a card-texture portrait, HURT and
            // DEAD leave the textures untouched.
            m_strHurtIconName = heroInfo.HURTICON;
            m_strDeadIconName = heroInfo.DEADICON;
        }
        else
        {
            m_strHurtIconName = string.Empty;
            m_strDeadIconName = string.Empty;
        }
        // The face binding is optional; without the component the method ends here.
        TemplateAutoHeadFace ah_face = m_texIcon.gameObject.GetComponent<TemplateAutoHeadFace>();
        if (ah_face == null)
        {
            return;
        }
        ah_face.Rebind(skinId, true);
        
    }

    public void ChangeState(ICON_STATE state,bool isEnemy = false)
    {
        switch (state)
        {
            case ICON_STATE.NORMAL:
                {
                    // NORMAL clears only the face overlay; a dead portrait already set on the main
                    // icon is not restored.
                    m_texFaceIcon.mainTexture = null;
                }
                break;
            case ICON_STATE.HURT:
                {
                    if (!string.IsNullOrEmpty(m_strHurtIconName))
                    {
                        m_texFaceIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(m_strHurtIconName) as Texture;
                    }
                }
                break;
            case ICON_STATE.DEAD:
                {
                    if (!string.IsNullOrEmpty(m_strDeadIconName))
                    {
                        // DEAD swaps the main portrait rather than the face overlay.
                        m_texIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(m_strDeadIconName) as Texture;
                    }
                }
                break;
        }
        m_texFaceIcon.MakePixelPerfect();
        m_texIcon.MakePixelPerfect();
        TemplateAutoHeadFace ah_face = m_texIcon.gameObject.GetComponent<TemplateAutoHeadFace>();
        if (ah_face == null)
        {
            return;
        }
        // The skin comes from BattleData, not from the skinId given to SetData, so isEnemy must
        // match the side this icon shows.
        if(isEnemy)  ah_face.Rebind(BattleData.Instance.m_enemyData.m_skinId, true);
        else ah_face.Rebind(BattleData.Instance.m_heroData.m_skinId, true);
    }
}
