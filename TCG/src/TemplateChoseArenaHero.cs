/*
 * Rotating three-hero selector for the arena. The three hero cards sit around CenterPoint. Each
 * Left/Right click or horizontal mouse drag turns the ring by a third of a circle with iTween and
 * moves m_nHeroTypeNum around 0..2. When the tween finishes, OnClickOver snaps the angle, shows
 * that hero's equipment and unlocks input. Every frame, Update turns each card toward its own
 * depth axis and re-stacks draw depth by z. SetChoseHeroAtt renders the card textures and the
 * starting equipment view. Choose releases the textures, destroys the selector and sends the
 * 1-based choice.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TemplateChoseArenaHero : TemplateBase 
{
    #region 成员变量
    /// <summary>
    /// Slot names for the three cards; HERO_TYPE_NUM_MAX (3) bounds the loops and the wrap of
    /// m_nHeroTypeNum.
    /// </summary>
    enum HERO_TYPE_NUM
    {
        HERO_TYPE_NUM_LEFT,
        HERO_TYPE_NUM_MIDDLE,
        HERO_TYPE_NUM_RIGHT,
        HERO_TYPE_NUM_MAX,
    }
    private const string HERO_EQUIP_PATH = "Prefab/UI/TemplateUI/EquipUI/TemplateHeroEquip";

    private GameObject m_obj;
    private GameObject m_objHeroEquip;
    private GameObject m_objCenterPoint;
    private TemplateHeroEquip m_tempHeroEquip;

    private List<Texture> m_listTex = new List<Texture>();
    private UITexture[] m_heroCard = new UITexture[3];
    /// <summary>
    /// Same three "Hero" child objects as m_heroCard, but as TemplateHeroCard. UpdateHeroCardDepth
    /// reorders this array in place every frame.
    /// </summary>
    private TemplateHeroCard[] m_tempHero = new TemplateHeroCard[3];

    /// <summary>
    /// Index of the hero at the front, 0..2. It starts at 1, the middle card, and OnClickChose
    /// sends it plus one.
    /// </summary>
    private int m_nHeroTypeNum = 1;

    private GameObject m_btnLeft;
    private GameObject m_btnRight;
    private GameObject m_btnChoseHero;
    private Vector3 m_vecStartMouPos;
    /// <summary>
    /// Set when a press lands on AreaCollider, so only drags starting there count on release.
    /// </summary>
    private bool m_bIsMouseDown;
    /// <summary>
    /// Held from the start of a rotation until OnClickOver. It blocks both buttons and drags so a
    /// second tween cannot stack on the first.
    /// </summary>
    private bool m_bIsLockLRBtn;
    private bool m_bIsAutoRotate;

    private float m_fCurRotate;
    public AnimationCurve m_aniCurve = new AnimationCurve(
                new Keyframe(0, 0, 0, 1), new Keyframe(1, 1, 1, 0));

    #endregion

    public TemplateChoseArenaHero()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }
	

    #region 基类函数

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_objCenterPoint = MGUtility.GetObj(m_obj, "CenterPoint");
        for (int i = 0; i < (int)HERO_TYPE_NUM.HERO_TYPE_NUM_MAX; i++ )
        {
            if (i < m_heroCard.Length)
            {
                m_heroCard[i] = MGUtility.GetCompt<UITexture>(m_objCenterPoint, "Hero" + i);
            }
            if (i < m_tempHero.Length)
            {
                m_tempHero[i] = MGUtility.GetCompt<TemplateHeroCard>(m_objCenterPoint, "Hero" + i);
            }
        }
        MGUtility.GetObj(m_obj, "AreaCollider").SetActive(true);
        m_btnChoseHero = MGUtility.GetObj(m_obj, "ChoseBtn");
        m_btnLeft = MGUtility.GetObj(m_obj, "LeftBtn");
        m_btnRight = MGUtility.GetObj(m_obj, "RightBtn");

        RespondButtonClick(m_btnChoseHero, OnClickChose);
        RespondButtonClick(m_btnLeft, OnClickLeft);
        RespondButtonClick(m_btnRight, OnClickRight);

        InitStaticLab();
    }
    private void InitStaticLab()
    {
        MGUtility.GetCompt<UILabel>(m_btnChoseHero, "ChoseLab").text = MessageManager.Instance.GetMessageInfo(405);
        MGUtility.GetCompt<UILabel>(m_obj, "FramWidget/Label").text = MessageManager.Instance.GetMessageInfo(1622);
    }

    /// <summary>
    /// The facing and depth passes run every frame even while input is locked; only the drag
    /// handling stops then.
    /// </summary>
    void Update()
    {

        RotateToZ();
        UpdateHeroCardDepth();
        if (m_bIsLockLRBtn || m_bIsAutoRotate)
        {
            return;
        }
        //通过鼠标滑动来旋转卡牌组
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit[] hits = new RaycastHit[0];
            // Every collider under the pointer is checked, so a drag counts if AreaCollider is
            // anywhere along the ray, even behind other colliders.
            hits = Physics.RaycastAll(ray);
            if (hits.Length <= 0)
                return;
            for (int i = 0; i <= hits.Length - 1; i++)
            {
                if (hits[i].collider.name.Contains("AreaCollider"))
                {
                    if (!m_bIsMouseDown)
                    {
                        m_bIsMouseDown = true;
                        m_vecStartMouPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    }
                }
            }
        }
        //鼠标抬起
        if (Input.GetMouseButtonUp(0))
        {
            if (m_bIsMouseDown)
            {
                m_bIsMouseDown = false;
                Vector3 vecEndMouPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // The sign of the world-space x difference picks the direction, and a zero offset
                // rotates nothing. A rightward drag turns the ring like the Right button.
                float fOffset = vecEndMouPos.x - m_vecStartMouPos.x;
                if (fOffset > 0)
                {//向右 --> 向左旋转
                    OnRotateByBtn(false);
                }
                else if (fOffset < 0)
                {//向左
                    OnRotateByBtn(true);
                }
            }
        }
    }

    /// <summary>
    /// Points each card at (0, 0, |local z|), so cards turn toward their own position on the depth
    /// axis as the ring rotates.
    /// </summary>
    void RotateToZ()
    {
        for (int i = 0; i < (int)HERO_TYPE_NUM.HERO_TYPE_NUM_MAX; i++)
        {
            if (m_heroCard == null ||
                i >= m_heroCard.Length)
            {
                continue;
            }

            m_heroCard[i].transform.LookAt
                (
                    new Vector3
                    (0, 0, Math.Abs(m_heroCard[i].transform.localPosition.z))
                );
        }

    }

    //更新武将组显示深度
    void UpdateHeroCardDepth()
    {
        if (m_tempHero == null)
        {
            return;
        }
        // This is the same array as m_tempHero, not a copy. The bubble sort below therefore leaves
        // m_tempHero ordered by descending z.
        TemplateHeroCard[] m_testTempHero = m_tempHero;

        for (int i = 0; i < m_testTempHero.Length - 1; i++)
        {
            for (int j = 0; j < m_testTempHero.Length - 1 - i; j++)
            {
                if (m_testTempHero[j].transform.position.z < m_testTempHero[j + 1].transform.position.z)
                {
                    TemplateHeroCard _temptTempCard = m_testTempHero[j];
                    m_testTempHero[j] = m_testTempHero[j + 1];
                    m_testTempHero[j + 1] = _temptTempCard;
                }
            }
        }

        // Depth follows sorted order, so the card with the lowest z is drawn on top. For z values
        // 5, -3 and 1 the order is 5, 1, -3, giving depths 0, 1 and 2, and the card at -3 draws
        // over the others.
        for (int j = 0; j < m_testTempHero.Length; j++)
        {
            m_testTempHero[j].GetComponent<UITexture>().depth = j;
        }
    }

    void OnClickLeft(GameObject obj)
    {
        OnRotateByBtn(true);
    }
    void OnClickRight(GameObject obj)
    {
        OnRotateByBtn(false);
    }

    //选择旋转方向
    void OnRotateByBtn(bool bIsLeft)
    {
        if (m_bIsAutoRotate)
        {
            return;
        }
        if (m_bIsLockLRBtn)
            return;
        m_bIsLockLRBtn = true;

        float fRotateTar = 1.0f / 3;
        if (!bIsLeft)
            fRotateTar = -1.0f / 3;

        Hashtable ht = new Hashtable();
        ht.Add("time", 0.5f);
        ht.Add("oncomplete", "OnClickOver");
        ht.Add("amount", new Vector3(0, fRotateTar, 0));
        ht.Add("oncompletetarget", m_obj);
        iTween.RotateBy(m_objCenterPoint, ht);
        //选择类型
        if (bIsLeft)
        {
            // Left moves the index up and wraps 2 to 0; Right moves it down and wraps 0 to 2.
            m_nHeroTypeNum++;
            if (m_nHeroTypeNum > (int)HERO_TYPE_NUM.HERO_TYPE_NUM_MAX - 1)
            {
                m_nHeroTypeNum = 0;
            }
        }
        else
        {
            m_nHeroTypeNum--;
            if (m_nHeroTypeNum < 0)
            {
                m_nHeroTypeNum = (int)HERO_TYPE_NUM.HERO_TYPE_NUM_MAX - 1;
            }
        }
    }
    //旋转结束时微调
    void OnClickOver()
    {
        if (m_objCenterPoint)
        {
            // Rounding to a whole degree removes the tween's drift, for example 119.6 becomes 120.
            // A result of 360 is stored as 0.
            int fRotateY = (int)Mathf.Round(m_objCenterPoint.transform.eulerAngles.y);
            if (fRotateY >= 360.0f)
            {
                fRotateY = 0;
            }
            m_objCenterPoint.transform.eulerAngles =
                new Vector3(m_objCenterPoint.transform.eulerAngles.x, fRotateY, m_objCenterPoint.transform.eulerAngles.z);
        }
        // Needs m_arenaData.m_listHeroID to hold an entry at the current index.
        ShowHeroEquip(Globals.Instance.m_arenaData.m_listHeroID[m_nHeroTypeNum]);
        m_bIsLockLRBtn = false;
    }

    void OnClickChose(GameObject obj)
    {
        // The textures are released here before the object is destroyed, then the choice is sent
        // as 1..3.
        for (int i = 0; i < m_listTex.Count; ++i)
        {
            Prerender.ReleaseTexture(m_listTex[i]);
        }
        m_listTex.Clear();
        DestroyImmediate(m_obj);

        NetSender.Instance.CS_ARENA_INFO(2, m_nHeroTypeNum + 1);
    }
    #endregion
    /// <summary>
    /// 初始化函数
    /// </summary>
    void Init()
    {
        // Gives each TemplateHeroCard its slot index as a type.
        for (int i = 0; i < (int)HERO_TYPE_NUM.HERO_TYPE_NUM_MAX; i++)
        {
            if (i < m_tempHero.Length)
            {
                m_tempHero[i].SetType(i);
            }
        }
    }
    /// <summary>
    /// 设置选择英雄卡牌组属性
    /// </summary>
    /// <param name="listHeroData"></param>
    public void SetChoseHeroAtt(List<GroupHeroData> listHeroData)
    {
        if (listHeroData == null)
        {
            LogMgr.Log("TemplateChoseArenaHero : SetChoseHeroAtt() listHeroData is null", LogType.Log);
            return;
        }

        // Index i links three lists: the hero data, m_listHeroID and the m_heroCard slot.
        // m_listHeroID must have an entry for each i. Heroes with no skin or a card ID of 0 are
        // skipped, and their slot gets no texture.
        for (int i = 0; i < listHeroData.Count; i++)
        {
            HeroSkinInfo tempHeroInfo = listHeroData[i].m_heroinfo;
            if (tempHeroInfo == null)
                continue;
            if (tempHeroInfo.nHeroCardId == 0)
                continue;

            List<ArenaHeroInfo> array = StaticData.GetDataList<ArenaHeroInfo>(StaticData.DataType.DT_ArenaHero_Config);
            if (array == null)
            {
                break;
            }
            if (Globals.Instance.m_arenaData.m_listHeroID == null)
                continue;
            //通过英雄1、2、3查出他们分别对应那个行的英雄
            ArenaHeroInfo heroInfo = array.Find(_info => _info.nID == Globals.Instance.m_arenaData.m_listHeroID[i]);
            if (heroInfo == null)
            {
                continue;
            }
            //在根据得到的对应配置英雄数据去查找武将、装备

            CardDataVo heroData = SetHeroCard(tempHeroInfo.nHeroCardId, heroInfo.listEquip);
            if (heroData == null)
            {
                continue;
            }
            int idx = i;
            // Renders the card at 512 using stats that include equipment. The callback stretches
            // the slot to 512x512 and records the texture so OnClickChose can release it.
            Prerender.CreateCardTexBaseCard(tempHeroInfo.nHeroCardId, 512, (Texture2D texture) =>
            {
                if (m_heroCard != null)
                {
                    if (idx >= 0 && idx < m_heroCard.Length)
                    {
                        m_heroCard[idx].mainTexture = texture;
                        m_heroCard[idx].MakePixelPerfect();

                        UIWidget uiWidget = m_heroCard[idx].GetComponent<UITexture>();
                        uiWidget.width = 512;
                        uiWidget.height = 512;

                        m_listTex.Add(texture);

                    }
                }
            },heroData);
        }
        // The starting equipment view is shown only when the current index is inside m_listHeroID.
        if (Globals.Instance.m_arenaData.m_listHeroID == null)
            return;
        if (m_nHeroTypeNum < 0 ||
            m_nHeroTypeNum >= Globals.Instance.m_arenaData.m_listHeroID.Count)
        {
            return;
        }
        //默认显示中间那张卡牌装备
        ShowHeroEquip(Globals.Instance.m_arenaData.m_listHeroID[m_nHeroTypeNum]);
    }

    /// <summary>
    /// Also stores the hero's group ID in ModuleGIMainMenu. The equipment template is created on
    /// first use and parented here; later calls reactivate and refill the same instance.
    /// </summary>
    void ShowHeroEquip(int nId)
    {
        List<ArenaHeroInfo> array = StaticData.GetDataList<ArenaHeroInfo>(StaticData.DataType.DT_ArenaHero_Config);
        if (array == null)
        {
            return;
        }
        //通过Hero1、2、3查出他们分别对应那个行的英雄
        ArenaHeroInfo heroInfo = array.Find(_info => _info.nID == nId);
        if (heroInfo == null)
        {
            return;
        }
        //记录当前战斗中心英雄卡牌GroupId
        ModuleGIMainMenu.Instance.m_nChoseCardGroupID = heroInfo.nHeroID;
        if (m_tempHeroEquip == null)
        {
            m_objHeroEquip = GameObject.Instantiate(
                Singleton<GameDataManager>.Instance.LoadObject(HERO_EQUIP_PATH)) as GameObject;
            m_objHeroEquip.transform.parent = this.transform;
            m_objHeroEquip.transform.localScale = new Vector3(1, 1, 1);
            m_objHeroEquip.transform.name = "TemplateHeroEquip";
            m_tempHeroEquip = m_objHeroEquip.GetComponent<TemplateHeroEquip>();
            m_tempHeroEquip.SetHeroCard(heroInfo.nHeroID, heroInfo.listEquip);
        }
        else
        {
            m_objHeroEquip.SetActive(true);
            m_tempHeroEquip.SetHeroCard(heroInfo.nHeroID, heroInfo.listEquip);
        }
    }
    /// <summary>
    /// Adds the equipment stats to the card's base stats, skipping slots marked -1. Example: base
    /// attack 3 with equipment of attack 1, -1 and 2 gives m_nCurAtk 6.
    /// </summary>
    public CardDataVo SetHeroCard(int nHeroCardId, List<int> listEquip)
    {
        CardDataVo cardDataVo = new CardDataVo(nHeroCardId);
        int nEquipCardAtk = 0;
        int nEquipCardDef = 0;
        int nEquipCardCost = 0;

        for (int i = 0; i < listEquip.Count; i++)
        {
            if (listEquip[i] == -1)
                continue;
            EquipData equipData = new EquipData(listEquip[i]);
            nEquipCardAtk += equipData.m_equipInfo.nAtk;
            nEquipCardDef += equipData.m_equipInfo.nDef;
            nEquipCardCost += equipData.m_equipInfo.nCost;
        }
        //设置卡牌信息
        cardDataVo.m_nCurCost = nEquipCardCost + cardDataVo.m_cardInfo.nCost;
        cardDataVo.m_nCurAtk = nEquipCardAtk + cardDataVo.m_cardInfo.nAtk;
        cardDataVo.m_nCurDef = nEquipCardDef + cardDataVo.m_cardInfo.nDef;
        return cardDataVo;
    }
}
