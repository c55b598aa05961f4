/*
 * Shows one card's config on a prefab's widgets. Awake finds each label, sprite and texture by its
 * path under this object. SetArrayCardData then copies a CardInfo onto those widgets: names, rule
 * text and numbers go to labels, the background and icon are loaded as textures, and rarity, cost,
 * name, frame and attack/defence backgrounds are set by sprite name.
 */
using UnityEngine;

/// <summary>
/// Simpler card view that sets frames by sprite name instead of loading textures.
/// </summary>
public class BaseDisplayCard : MonoBehaviour
{
    private UITexture m_turCardBg;
    private UITexture m_turIcon;
    private UILabel m_labAtk;
    private UILabel m_labDef;
    private UILabel m_labCost;
    private UILabel m_labDesLab;
    private UILabel m_labNameLab;
    private UISprite m_sprRare;
    private UISprite m_sprCostBg;
    private UISprite m_sprNameFrameBg;
    private UISprite m_sprCardFrame;
    private UISprite m_sprAtkAndDefBg;
    private UISprite m_sprDesBg;
    public CardInfo m_cardInfo;
    private GameObject m_obj;

    /// <summary>
    /// Widgets are bound here, so SetArrayCardData works only after Awake.
    /// </summary>
    private void Awake()
    {
        m_obj = gameObject;
        // The card background is the texture on the root object itself, not on a child.
        m_turCardBg = m_obj.transform.GetComponent<UITexture>();
        // These child paths are the same ones BaseArrayCard.FindChildTransform uses.
        m_turIcon = MGUtility.GetCompt<UITexture>(m_obj, "CardFrame/Icon");
        m_labAtk = MGUtility.GetCompt<UILabel>(m_obj, "AtkandDefFrame/AtkLabel");
        m_labDef = MGUtility.GetCompt<UILabel>(m_obj, "AtkandDefFrame/DefLabel");
        m_labCost = MGUtility.GetCompt<UILabel>(m_obj, "Cost/CosLab");
        m_labDesLab = MGUtility.GetCompt<UILabel>(m_obj, "Description/DesLab");
        m_labNameLab = MGUtility.GetCompt<UILabel>(m_obj, "NameFrame/NamLab");
        m_sprRare = MGUtility.GetCompt<UISprite>(m_obj, "Rare");
        m_sprCostBg = MGUtility.GetCompt<UISprite>(m_obj, "Cost");
        m_sprNameFrameBg = MGUtility.GetCompt<UISprite>(m_obj, "NameFrame");
        m_sprCardFrame = MGUtility.GetCompt<UISprite>(m_obj, "CardFrame");
        m_sprAtkAndDefBg = MGUtility.GetCompt<UISprite>(m_obj, "AtkandDefFrame");
        m_sprDesBg = MGUtility.GetCompt<UISprite>(m_obj, "Description");
    }

    /// <summary>
    /// A null info clears m_cardInfo but leaves the visuals unchanged. Config values are applied as
    /// they are, including empty sprite names.
    /// </summary>
    public void SetArrayCardData(CardInfo _info)
    {
        m_cardInfo = _info;
        if (m_cardInfo == null)
        {
            return;
        }
        // Paths go straight to the loader, with no empty-path check like
        // BaseArrayCard.LoadTexture. The icon takes a single texture with no separate alpha map.
        m_turCardBg.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>(m_cardInfo.CARDBG_PNG);
        m_turIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>(m_cardInfo.ICON_PNG);
        // Resizes the icon to the loaded texture's own size, so it has to follow the texture
        // assignment.
        m_turIcon.MakePixelPerfect();
        m_labAtk.text = m_cardInfo.nAtk.ToString();
        m_labDef.text = m_cardInfo.nDef.ToString();
        m_labCost.text = m_cardInfo.nCost.ToString();
        m_labDesLab.text = m_cardInfo.strRuleText;
        m_labNameLab.text = m_cardInfo.strName;
        m_sprRare.spriteName = m_cardInfo.RAREBG_PNG;
        m_sprCostBg.spriteName = m_cardInfo.COSTBG_PNG;
        // NAMEBG_PNG and FRAMEBG_PNG are used as sprite names here, while BaseArrayCard loads them
        // as texture paths.
        m_sprNameFrameBg.spriteName = m_cardInfo.NAMEBG_PNG;
        m_sprCardFrame.spriteName = m_cardInfo.FRAMEBG_PNG;
        m_sprAtkAndDefBg.spriteName = m_cardInfo.ATKANDDEF_PNG;
        // Type 1 cards have no attack/defence panel.
        if (m_cardInfo.nCardType == (int)GameDefine.CARD_TYPE.SKILL)
        {
            // Both branches set visibility, so a view that last showed a skill card shows the
            // panel again for any other type.
            m_sprAtkAndDefBg.gameObject.SetActive(false);
        }
        else
        {
            m_sprAtkAndDefBg.gameObject.SetActive(true);
        }
    }
}
