/*
 * Highlight step of the teaching overlay: the constructor sets its unlock button text, and
 * ShowTeach places it on a player-label target.
 */
using UnityEngine;

internal class TeachHighlight : BaseTeachUI
{
    public override void ShowTeach()
    {
        // Other target types leave the highlight where it is.
        switch (m_TargetData.m_TargetType)
        {
            case TargetData.TARGET_TYPE.PLAYER_LABEL:
                m_obj.transform.position = m_TargetData.m_objTarget.transform.position;
                break;
        }
    }

    public TeachHighlight(GameObject uiRoot) : base(TeachUIType.HIGHLIGHT, uiRoot)
    {
        // If the base left m_obj null, the label setup is skipped.
        if (m_obj == null)
        {
            return;
        }

        MGUtility.GetCompt<UILabel>(m_obj, "UnlockBtn/Label").text = MessageManager.Instance.GetMessageInfo(953);
    }
}
