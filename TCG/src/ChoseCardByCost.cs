/*
 * One entry in the cost filter list. SetCostIndex stores a cost index and its label, and clicking
 * sends both to LayoutArrayCard.CardFliter as a COST filter, with message 1018 used for index -1.
 */
using UnityEngine;

public class ChoseCardByCost : TemplateBase
{
    public int m_nCostIndex;

    private GameObject m_obj;
    private UILabel m_label;
    private GameObject m_shadow;

    public ChoseCardByCost()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeAwake()
    {
        m_obj = this.gameObject;
        m_label = MGUtility.GetCompt<UILabel>(m_obj, "CostList");
        m_shadow = MGUtility.GetObj(m_obj, "AliShadow");
        m_nCostIndex = -1;
        m_label.text = MessageManager.Instance.GetMessageInfo(1016);
        UIEventListener.Get(m_obj).onClick = delegate(GameObject go)
        {
            OutPutCostFliter(m_nCostIndex);
        };
    }

    /// <summary>
    /// The shadow is only ever turned off here, when the index differs from nNowcost; otherwise it
    /// keeps its current state. Index -1 shows message 1016, 1 shows "0~1", 7 shows "7+", and any
    /// other index shows its number, so 4 shows "4".
    /// </summary>
    public void SetCostIndex(int nCostIndex = -1, int nNowcost = 0)
    {
        m_nCostIndex = nCostIndex;
        if (nCostIndex != nNowcost)
        {
            m_shadow.SetActive(false);
        }
        if (nCostIndex == -1)
        {
            m_label.text = MessageManager.Instance.GetMessageInfo(1016);
        }
        else if (nCostIndex == 1)
        {
            m_label.text = "0~1";
        }
        else if (nCostIndex == 7)
        {
            m_label.text = "7+";
        }
        else
        {
            m_label.text = nCostIndex.ToString();
        }
    }

    public void OutPutCostFliter(int nCostIndex)
    {
        LayoutArrayCard array = Singleton<UIManager>.Instance.FindUI<LayoutArrayCard>();
        array.CardFliter(LayoutArrayCard.FLITER_TYPE.COST, m_nCostIndex, (m_nCostIndex == -1) ? MessageManager.Instance.GetMessageInfo(1018) : m_label.text);
    }
}
