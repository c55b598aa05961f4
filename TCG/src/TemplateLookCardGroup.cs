/*
 * Shows a deck's cards as rows in a grid and labels the total card count against a global maximum.
 */
using System.Collections.Generic;

using UnityEngine;

public class TemplateLookCardGroup : TemplateBase
{
  private const string CARDINGROUP_LIST_PATH = "Prefab/UI/TemplateUI/TemplateCardInGroup";

  private UIGrid m_gridCardGroup;
  private UILabel m_labCurCardNum; // 目前卡片數

  private List<GameObject> m_listobjCardGroup = new List<GameObject>();

  private int m_nAllCardsNum; // 全部卡片數
  private GameObject m_obj;

  /// <summary>
  /// Read once on awake from GlobalInfo and shown as the right side of the count label.
  /// </summary>
  private int CARD_MAX_NUM;

  public TemplateLookCardGroup() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

  protected override void OnSafeAwake()
  {
    m_obj = gameObject;

    m_gridCardGroup = MGUtility.GetCompt<UIGrid>(m_obj, "CardScrollView/Grid");
    m_labCurCardNum = MGUtility.GetCompt<UILabel>(m_obj, "DeckNumFram/Name");

    CARD_MAX_NUM = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TYPE_CARDNUM_MAX);
  }

  /// <summary>
  /// Sorts the caller's list in place, replaces all old rows with one new row per entry, then
  /// repositions the grid. Counts of 3, 2 and 1 with a maximum of 40 give "6/40".
  /// </summary>
  public void SetCardGroup(List<CardInGroupData> listCardInGroupData)
  {
    listCardInGroupData.Sort(new CardInGroupComparer());

    for (int i = 0; i < m_listobjCardGroup.Count; ++i)
    {
      // DestroyImmediate removes old rows at once, so Reposition below does not lay them out;
      // Destroy would wait until the end of the frame.
      DestroyImmediate(m_listobjCardGroup[i]);
    }

    m_listobjCardGroup.Clear();

    m_nAllCardsNum = 0;

    for (int i = 0; i < listCardInGroupData.Count; ++i)
    {
      m_nAllCardsNum = m_nAllCardsNum + listCardInGroupData[i].m_nCardNum;

      GameObject _cardingroup = null;

      // The list was just cleared and gains one entry per pass, so every entry here gets a newly
      // created row.
      if (i < m_listobjCardGroup.Count)
      {
        _cardingroup = m_listobjCardGroup[i];
      }
      else
      {
        _cardingroup = Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(CARDINGROUP_LIST_PATH)) as GameObject;
        CardInGroup _cardingroup_script = _cardingroup.GetComponent<CardInGroup>();

        _cardingroup.name = "TemplateCardInGroup" + i;
        Singleton<UIManager>.Instance.Attach(m_gridCardGroup.gameObject, _cardingroup);
        _cardingroup_script.SetCardInGroup(listCardInGroupData[i]);

        m_listobjCardGroup.Add(_cardingroup);
      }
    }

    m_gridCardGroup.Reposition();

    m_labCurCardNum.text = m_nAllCardsNum + "/" + CARD_MAX_NUM;
  }
}
