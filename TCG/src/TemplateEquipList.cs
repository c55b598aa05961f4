/*
 * Shows a popup listing the equipment a hero can take for one slot, and lets the player pick one.
 * OnSafeAwake finds the grid, loads the row prefab and makes both the return button and the dark
 * mask close the popup. SetEquipList then fills the grid. The worn item comes first, marked and
 * not clickable, followed by each owned item that passes the type and alignment filters. Clicking
 * a listed item passes its type and id to the open LayoutArrayCard and then destroys the whole
 * popup.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;



public class TemplateEquipList : TemplateBase
{

    GameObject m_obj;
    UIGrid m_equipgrid;             //装备列表
    GameObject equipInChoose;          //战斗英雄的可装备的装备列表
    GameObject m_backbtn;
    GameObject m_balckback;


    public TemplateEquipList()
        : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_equipgrid = MGUtility.GetCompt<UIGrid>(m_obj, "EqListScrollview/EqListGrid");
        m_backbtn = MGUtility.GetObj(m_obj, "ReturnBtn");
        m_balckback = MGUtility.GetObj(m_obj, "BlackMask");
        equipInChoose = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TemplateEquip");
        RespondButtonClick(m_backbtn, CloseWindow);
        RespondButtonClick(m_balckback, CloseWindow);

        // The layout-UI teaching step event is sent only when the main teaching check passes;
        // otherwise opening the list has no teaching side effect.
        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, -1, true))
        {
            // 发送新手教学, 打开布阵阵容教学
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA,
                new object[] {
			    TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI, 
			    55,
		    });
        }
    }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(this.gameObject, "FramWidget/Label").text = MessageManager.Instance.GetMessageInfo(2925);
    }

    /// <summary>
    /// Alignment is used directly as an index into the ElementInfo list, so it must be in range;
    /// the match compares whole numbers found in strHeroID, so hero 5 does not match an entry holding "15".
    /// </summary>
    private bool canUseAlignment(int heroId, int Alignment)
    {
        // Regex.Split on runs of non-digits turns e.g. "3,15;22" into "3", "15" and "22", so hero
        // 15 matches and hero 1 does not. A leading separator yields an empty first item, which no
        // id string equals.
        return Regex.Split(StaticData.GetDataList<ElementInfo>(StaticData.DataType.DT_ElementInfo)[Alignment].strHeroID, @"\D+").Contains(heroId.ToString());
    }

    void CloseWindow(GameObject obj)
    {
        // The argument is ignored and the field's popup is destroyed, so the row click handlers
        // close the whole window rather than just their row.
        if (m_obj != null)
        {
            GameObject.DestroyImmediate(m_obj);
        }
    }

    public void SetEquipList(int heroId, int type, int haveequipid)
    {


        // -1 means nothing is worn in this slot. Otherwise the worn item is listed first with the
        // HaveEq marker and gets no click listener, so it cannot be chosen again.
        if (haveequipid != -1)
        {
            GameObject obj = Instantiate(equipInChoose) as GameObject;
            setEquipInfo(obj, haveequipid);
            m_equipgrid.AddChild(obj.transform);

            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            MGUtility.GetObj(obj, "HaveEq").SetActive(true);
            MGUtility.GetCompt<UILabel>(obj, "HaveEq/Label").text = MessageManager.Instance.GetMessageInfo(2926);
            MGUtility.GetCompt<UISprite>(obj, "EqName").spriteName = "09";
        }


        foreach (int itemInfoId in Globals.Instance.m_Items.AllEquip) // 添加角色可装备的装备列表
        {
            // The worn item was already added above and is skipped here so it is not listed twice.
            if (haveequipid == itemInfoId)
            {
                continue;
            }

            EquipInfo equipconfig = StaticData.ms_equipDic[itemInfoId];

            if (equipconfig.nEquipType != type)
            {
                continue;
            }

            if (!canUseAlignment(heroId, equipconfig.nAlignment))
            {
                continue;
            }

            // This local shadows the m_obj field, so inside the handler below it names the row,
            // while CloseWindow still destroys the field's popup.
            GameObject m_obj = Instantiate(equipInChoose) as GameObject;
            setEquipInfo(m_obj, itemInfoId);
            m_equipgrid.AddChild(m_obj.transform);

            m_obj.transform.localScale = Vector3.one;
            m_obj.transform.localPosition = Vector3.zero;

            UIEventListener uiEventListener = MGUtility.GetObj(m_obj, "EqName").AddComponent<UIEventListener>();
            // equipconfig is declared inside the loop, so each handler captures its own item.
            // LayoutArrayCard is looked up only at click time.
            uiEventListener.onClick = (go) =>
            {
                LayoutArrayCard m_LayoutArrayCard = Singleton<UIManager>.Instance.FindUI<LayoutArrayCard>();
                m_LayoutArrayCard.ChangeEquip(equipconfig.nEquipType, equipconfig.nID);
                CloseWindow(m_obj);
            };
        }
    }

    void setEquipInfo(GameObject heroEqiup, int equipId)
    {
        EquipInfo itemData = StaticData.ms_equipDic[equipId];
        ItemInfo itemInfo = StaticData.ms_itemInfoDic[equipId];

        UILabel name = MGUtility.GetCompt<UILabel>(heroEqiup, "EqName/EqNameLabel");
        name.text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)itemInfo.nRare) + itemInfo.strName;
        UISprite icon = MGUtility.GetCompt<UISprite>(heroEqiup, "EqlImageFram/EqImage");
        MGUtility.ChangeAtlas(icon, itemInfo.strAtlas, itemInfo.strIcon);
        UILabel desc = MGUtility.GetCompt<UILabel>(heroEqiup, "EqName/EqEffectLabel");
        desc.text = itemData.strEduipDes;

        UISprite namecRare = MGUtility.GetCompt<UISprite>(heroEqiup, "EqName/NamecRare");
        UISprite equipRare = MGUtility.GetCompt<UISprite>(heroEqiup, "EqlImageFram");
        // The rarity number serves as the sprite name for both frames and, cast to COLOR_TYPE,
        // picks the color prefix of the name.
        namecRare.spriteName = itemInfo.nRare.ToString();
        equipRare.spriteName = itemInfo.nRare.ToString();
    }
}
