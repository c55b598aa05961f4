/*
 * Displays one equipment item and reports when its opening animation ends. OnSafeAwake caches the
 * Animator and the name, rarity and icon widgets, which SetEquipAtt later fills from an EquipData.
 * Update calls m_deleAniFinish on every frame in which layer 0 is in the "Start" state with a
 * normalized time of 1 or more.
 */
using UnityEngine;

public class TemplateEquip : TemplateBase
{
    private EquipData m_equipData;
    private UILabel m_labEquipName;
    private UISprite m_sprEquipRare;
    private UISprite m_sprIcon;
    private Animator m_aniUpEquip;
    private GameObject m_obj;
    public delegate void m_deleAlready();
    /// <summary>
    /// Must be assigned before the Start state finishes, because Update invokes it with no null
    /// check, and it may fire on several frames.
    /// </summary>
    public m_deleAlready m_deleAniFinish;


    public TemplateEquip()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    { }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_aniUpEquip = m_obj.GetComponent<Animator>();//动画
        m_labEquipName = MGUtility.GetCompt<UILabel>(m_obj, "NameLab"); //装备名称
        m_sprEquipRare = MGUtility.GetCompt<UISprite>(m_obj, "EquipRare");//装备稀有度
        m_sprIcon = MGUtility.GetCompt<UISprite>(m_obj, "EquipIcon"); //图片
    }

    void Update()
    {
        if (m_aniUpEquip.GetCurrentAnimatorStateInfo(0).IsName("Start"))
        {

            // A normalizedTime of 1.0 means one full play of the state, so 0.5 (halfway) does
            // nothing, and states other than Start are ignored.
            if (m_aniUpEquip.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
            {
                m_deleAniFinish();
            }
            else { return; }
        }
    }

    //装备自身参数
    public void SetEquipAtt(EquipData equipData)
    {
        m_equipData = equipData;
        //装备可以显示它的icon
        RewardItemData rewardItemData = new RewardItemData(m_equipData.m_equipInfo.nID);

        m_labEquipName.text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)m_equipData.m_itemInfo.nRare) + m_equipData.m_strEquipName;
        MGUtility.ChangeAtlas(m_sprIcon, rewardItemData.m_itemInfo.strAtlas, rewardItemData.strIcon);
        m_sprEquipRare.spriteName = m_equipData.m_strEquipRare;
    }
}
