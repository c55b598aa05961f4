/*
 * Keeps at most one tip popup, held in m_objTips, under the UI root. Each Show method calls
 * ShowTips, which pops down the current tip, places the new prefab at the target, and then fills
 * its labels. Hide pops the tip down and clears the slot, so a second Hide does nothing.
 */
using UnityEngine;

/// <summary>
/// One tip at a time beside a touched object: a text, a card's or an item's name and description.
/// Showing a tip replaces the one shown; Hide removes it.
/// </summary>
public class TipsManager : Singleton<TipsManager>
{
    public enum TIPS_ANCHOR_TYPE
    {
        TOP,
        BOTTOM,
        LEFT,
        RIGHT,
    }

    GameObject m_objTips;

    public void Show(string strContent, GameObject target, TIPS_ANCHOR_TYPE anchor, Vector2 offset = default(Vector2), Vector3 scale = default(Vector3), bool bIsHideOnRelease = true)
    {
        GameObject obj = ShowTips(UIDefine.UI_NORMAL_TIPS, target, offset);
        MGUtility.GetCompt<UILabel>(obj, "Label").text = strContent;
    }

    public void ShowCardTips(CardInfo cardInfo, GameObject target, Vector3 scale = default(Vector3), bool bIsHideOnRelease = true, Vector2 offset = default(Vector2))
    {
        GameObject obj = ShowTips(UIDefine.UI_CARD_SKILL_TIPS, target, offset);
        MGUtility.GetCompt<UILabel>(obj, "Label").text = cardInfo.strName;
    }

    public void ShowItemTips(ItemInfo itemInfo, GameObject target)
    {
        GameObject obj = ShowTips(UIDefine.UI_ITEM_TIPS, target, Vector2.zero);
        MGUtility.GetCompt<UILabel>(obj, "Name").text = itemInfo.strName;
        MGUtility.GetCompt<UILabel>(obj, "Label").text = itemInfo.strDes;
    }

    public void Hide()
    {
        if (m_objTips != null)
        {
            Singleton<UIManager>.Instance.Popdown(m_objTips);
            m_objTips = null;
        }
    }

    GameObject ShowTips(string prefabPath, GameObject target, Vector2 offset)
    {
        // Hiding first keeps one tip at a time: the field is overwritten next, so Hide could no
        // longer reach the older popup.
        Hide();
        m_objTips = Singleton<UIManager>.Instance.Popup(prefabPath, MGUtility.GetObj(null, "/UI Root"));
        m_objTips.transform.position = target.transform.position;
        // The world position is set first and the offset is added in local units, so an offset of
        // (10, -5) moves the tip 10 right and 5 down from the target.
        m_objTips.transform.localPosition += new Vector3(offset.x, offset.y, 0f);
        return m_objTips;
    }
}
