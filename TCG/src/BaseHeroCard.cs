/*
 * Fills a hero card and its four equipment slots. Awake resolves the hero widgets and, for slots 0
 * to 3, the name, description, icon, name background and rarity widgets. SetHeroCard then draws
 * the hero from its config and adds each equipped item's attack, defense and cost to the hero's
 * own values.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseHeroCard : MonoBehaviour
{
    /// <summary>
    /// Slot paths are built as this prefix plus slot index plus a suffix, for example
    /// "HeroEq/Skill2/SkillNameFrame/SkillName".
    /// </summary>
    private const string COMMON_PATH = "HeroEq/Skill";
    private const string ICON_PATH = "/SkillImageFrame/SkillImage";
    private const string BTN_PATH = "/SkillFrame";
    private const string RARE_PATH = "/SkillImageFrame/Rare";
    private const string NAME_PATH = "/SkillNameFrame/SkillName";
    private const string NAME_BG_PATH = "/SkillNameFrame";
    private const string DES_PATH = "/EffectLabel";
    private const string ATLAS_NAME = "EquipRare";

    private UILabel m_labCost;
    private UILabel m_labAtk;
    private UILabel m_labDef;
    private UITexture m_turIcon;
    private UITexture m_turCardBg;
    private UILabel m_labName;
    /// <summary>
    /// Totals from the last SetHeroCard: the hero's base values plus all equipment.
    /// </summary>
    private int m_nAtk;
    private int m_nDef;
    private int m_nCost;
    private GameObject m_obj;
    private UISprite[] m_sprSkillIcon = new UISprite[4];
    private UILabel[] m_labSkillName = new UILabel[4];
    private UILabel[] m_labSkillDes = new UILabel[4];
    private UISprite[] m_sprSkillNameBg = new UISprite[4];
    private UISprite[] m_sprRare = new UISprite[4];

    private void Awake()
    {
        m_obj = gameObject;
        m_labCost = MGUtility.GetCompt<UILabel>(m_obj, "HeroCard/ManaCost/CostNum");
        m_labDef = MGUtility.GetCompt<UILabel>(m_obj, "HeroCard/HeroDef/DefNum");
        m_labAtk = MGUtility.GetCompt<UILabel>(m_obj, "HeroCard/HeroATK/AtkNum");
        m_labName = MGUtility.GetCompt<UILabel>(m_obj, "HeroCard/HeroName/HeroNameLabel");
        m_turIcon = MGUtility.GetCompt<UITexture>(m_obj, "HeroCard/HeroIcon");
        m_turCardBg = MGUtility.GetCompt<UITexture>(m_obj, "HeroCard/HeroCardBack");
        for (int i = 0; i < 4; i++)
        {
            m_labSkillName[i] = MGUtility.GetCompt<UILabel>(m_obj, COMMON_PATH + i + NAME_PATH);
            m_labSkillDes[i] = MGUtility.GetCompt<UILabel>(m_obj, COMMON_PATH + i + DES_PATH);
            m_sprSkillIcon[i] = MGUtility.GetCompt<UISprite>(m_obj, COMMON_PATH + i + ICON_PATH);
            m_sprSkillNameBg[i] = MGUtility.GetCompt<UISprite>(m_obj, COMMON_PATH + i + NAME_BG_PATH);
            m_sprRare[i] = MGUtility.GetCompt<UISprite>(m_obj, COMMON_PATH + i + RARE_PATH);
        }
    }

    /// <summary>
    /// Index i of listEquip drives slot i, with -1 meaning an empty slot; its count must not exceed
    /// the four slots found in Awake. A missing hero id is logged and nothing is changed.
    /// </summary>
    public void SetHeroCard(int nHeroCardId, List<int> listEquip)
    {
        CardInfo heroInfo = null;
        StaticData.ms_cardConfigDic.TryGetValue(nHeroCardId, out heroInfo);
        if (heroInfo == null)
        {
            LogMgr.ef("SetHeroCard error; id = " + nHeroCardId);
            return;
        }
        m_turIcon.shader = GameDefine.NGUI_SHADER_COLOR_ALPHA_SPLIT;
        UIWidget_Ext.SetMainTexture(m_turIcon, Singleton<GameDataManager>.Instance.LoadCardTexture(heroInfo.nID.ToString()), Singleton<GameDataManager>.Instance.LoadCardTextureAlpha(heroInfo.nID.ToString()));
        m_turIcon.MakePixelPerfect();
        m_turCardBg.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>(heroInfo.CARDBG_PNG);
        m_labName.text = heroInfo.strName;
        int nEquipAtk = 0;
        int nEquipDef = 0;
        int nEquipCost = 0;
        // Slots at or past listEquip's count are not touched and keep their earlier contents.
        for (int i = 0; i < listEquip.Count; i++)
        {
            // An empty slot clears its texts and hides its icon and rarity, adding nothing to the
            // totals.
            if (listEquip[i] == -1)
            {
                m_labSkillName[i].text = string.Empty;
                m_labSkillDes[i].text = string.Empty;
                m_sprSkillIcon[i].gameObject.SetActive(false);
                m_sprRare[i].gameObject.SetActive(false);
            }
            else
            {
                m_sprSkillIcon[i].gameObject.SetActive(true);
                m_sprRare[i].gameObject.SetActive(true);
                EquipData equip = new EquipData(listEquip[i]);
                nEquipAtk += equip.m_equipInfo.nAtk;
                nEquipDef += equip.m_equipInfo.nDef;
                nEquipCost += equip.m_equipInfo.nCost;
                // The name is prefixed with the color string for the item's rarity.
                m_labSkillName[i].text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)equip.m_itemInfo.nRare) + equip.m_strEquipName;
                m_labSkillDes[i].text = equip.m_strEquipDes;
                MGUtility.ChangeAtlas(m_sprSkillIcon[i], equip.m_strEquipAtlas, equip.m_strEquipIcon, false);
                MGUtility.ChangeAtlas(m_sprRare[i], ATLAS_NAME, equip.m_strEquipRare, false);
            }
        }
        // Example: hero attack 3 with items of attack 1 and 2 and one empty slot gives 6.
        m_nCost = nEquipCost + heroInfo.nCost;
        m_nAtk = nEquipAtk + heroInfo.nAtk;
        m_nDef = nEquipDef + heroInfo.nDef;
        m_labCost.text = m_nCost.ToString();
        m_labDef.text = m_nDef.ToString();
        m_labAtk.text = m_nAtk.ToString();
    }
}
