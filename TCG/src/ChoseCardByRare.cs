/*
 * One entry in the rarity filter list. SetSelectionArrayList stores a rarity and picks its label.
 * Clicking sends the rarity as an int to LayoutArrayCard.CardFliter as a RARE filter, with message
 * 1020 used for RARE_NONE.
 */
using UnityEngine;

public class ChoseCardByRare : TemplateBase
{
    private GameDefine.RARE m_eRare;

    private UILabel m_label;
    private GameObject m_shadow;

    public ChoseCardByRare()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeAwake()
    {
        m_eRare = GameDefine.RARE.RARE_NONE;
        m_label = MGUtility.GetCompt<UILabel>(gameObject, "RareList");
        m_shadow = MGUtility.GetObj(gameObject, "Shadow");
        m_shadow.SetActive(false);
        m_label.text = MessageManager.Instance.GetMessageInfo(1016);
        UIEventListener.Get(gameObject).onClick = delegate(GameObject go)
        {
            LayoutArrayCard array = Singleton<UIManager>.Instance.FindUI<LayoutArrayCard>();
            array.CardFliter(LayoutArrayCard.FLITER_TYPE.RARE, (int)m_eRare, (m_eRare == GameDefine.RARE.RARE_NONE) ? MessageManager.Instance.GetMessageInfo(1020) : m_label.text);
        };
    }

    public void SetSelectionArrayList(GameDefine.RARE rare = GameDefine.RARE.RARE_NONE, GameDefine.RARE curRare = GameDefine.RARE.RARE_NONE)
    {
        m_eRare = rare;
        // The shadow marks the entry whose rarity equals the current one.
        m_shadow.SetActive(m_eRare == curRare);
        // The rarity's int value indexes this table, so only values 0 to 5 work; for example,
        // value 2 shows message 618. Any other value throws IndexOutOfRangeException.
        int[] Rares = { 1016, 617, 618, 619, 620, 621 };
        m_label.text = MessageManager.Instance.GetMessageInfo(Rares[(int)m_eRare]);
    }
}
