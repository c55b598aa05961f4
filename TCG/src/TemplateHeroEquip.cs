/*
 * Shows up to four equipment slots on a hero card. OnSafeAwake caches each slot's label and sprite
 * components, and SetHeroCard then fills them from equipment ids, hiding the name frame of slots
 * marked -1.
 */
using UnityEngine;
using System.Collections.Generic;

public class TemplateHeroEquip : TemplateBase 
{
    private const string COMMON_PATH = "Skill";
    private const string ICON_PATH = "/SkillImageFrame/SkillImage";
    private const string BTN_PATH = "/SkillFrame";
    private const string RARE_PATH = "/SkillImageFrame/Rare";
    private const string NAME_PATH = "/SkillNameFrame/SkillName";
    private const string NAME_BG_PATH = "/SkillNameFrame";
    private const string DES_PATH = "/EffectLabel";
    private const string ATLAS_NAME = "EquipRare";

    private GameObject m_obj;
    private UISprite[] m_sprSkillIcon = new UISprite[4];
    private UILabel[] m_labSkillName = new UILabel[4];
    private UILabel[] m_labSkillDes = new UILabel[4];
    private UISprite[] m_sprSkillNameBg = new UISprite[4];
    private UISprite[] m_sprRare = new UISprite[4];

	public TemplateHeroEquip()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        // Slot i lives under Skill{i}, e.g. Skill0/SkillNameFrame/SkillName.
        for (int i = 0; i < 4; ++i)
        {
            m_labSkillName[i] = MGUtility.GetCompt<UILabel>(m_obj, COMMON_PATH + i + NAME_PATH);
            m_labSkillDes[i] = MGUtility.GetCompt<UILabel>(m_obj, COMMON_PATH + i + DES_PATH);
            m_sprSkillIcon[i] = MGUtility.GetCompt<UISprite>(m_obj, COMMON_PATH + i + ICON_PATH);
            m_sprSkillNameBg[i] = MGUtility.GetCompt<UISprite>(m_obj, COMMON_PATH + i + NAME_BG_PATH);
            m_sprRare[i] = MGUtility.GetCompt<UISprite>(m_obj, COMMON_PATH + i + RARE_PATH);
        }
    }

    /// <summary>
    /// Entry i fills cached slot i, so listEquip may hold at most four entries.
    /// </summary>
    public void SetHeroCard(int nHeroCardId,List<int> listEquip)
    {
        for (int i = 0; i < listEquip.Count; ++i)
        {
            // For -1 only the name frame is hidden; the slot's other widgets keep what they showed
            // before.
            if (listEquip[i] == -1)
            {
                m_sprSkillNameBg[i].gameObject.SetActive(false);
                continue;
            }
            EquipData card = new EquipData(listEquip[i]);
            // The name is prefixed with the colour string for the item's rarity.
            m_labSkillName[i].text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)card.m_itemInfo.nRare) + card.m_strEquipName;
            m_labSkillDes[i].text = card.m_strEquipDes;
            // The icon's atlas comes from the equipment data, while the rarity frame always uses
            // the EquipRare atlas.
            MGUtility.ChangeAtlas(m_sprSkillIcon[i], card.m_strEquipAtlas, card.m_strEquipIcon);
            MGUtility.ChangeAtlas(m_sprRare[i], ATLAS_NAME, card.m_strEquipRare);
        }
    }
}
