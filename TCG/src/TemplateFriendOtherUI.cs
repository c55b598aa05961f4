/*
 * Shows one notice dialog that holds four alternative panels, one per Style value. ReInit hides
 * all four and shows the panel for the given style. It optionally replaces that panel's text and
 * wires its OK button to run a callback and then destroy the dialog. OnSafeStart fills the panels'
 * button and body labels from the message table. Those texts stay unless ReInit passes content.
 */
using System.Collections.Generic;
using UnityEngine;

public class TemplateFriendOtherUI : TemplateBase, IComBindExtension
{
    /// <summary>
    /// Ordered to match Style's values 0 to 3, so (int)style indexes the panel directly.
    /// </summary>
    private UIWidget[] style2WidgetMap;
    private Style m_style;

    public TemplateFriendOtherUI()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    #region IComBindExtension Impl
    public Dictionary<string, UnityEngine.Object> componentCache { get { return _componentCache; } }
    private Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();

    [BindTarget("MainWidget/FindFriendWidget")]
    private UIWidget m_FindFriendWidget { get { return TemplateFriendOtherUI_ComExt.m_FindFriendWidget(this); } }

    [BindTarget("MainWidget/CantFindFriendWidget")]
    private UIWidget m_CantFindFriendWidget { get { return TemplateFriendOtherUI_ComExt.m_CantFindFriendWidget(this); } }

    [BindTarget("MainWidget/WaitChanllengeWidget")]
    private UIWidget m_WaitChallengeWidget { get { return TemplateFriendOtherUI_ComExt.m_WaitChallengeWidget(this); } }

    [BindTarget("MainWidget/EndChanllengeWidget")]
    private UIWidget m_EndChallengeWidget { get { return TemplateFriendOtherUI_ComExt.m_EndChallengeWidget(this); } }


    #endregion

    /// <summary>
    /// A style outside 0 to 3 throws on the array index. The chosen panel must have children named
    /// "OKBtn" and "Label", because FindChild results are dereferenced without checks.
    /// </summary>
    public void ReInit(Style style, string content,System.Action onSubmit = null)
    {
        style2WidgetMap = new UIWidget[] 
        { 
            m_FindFriendWidget, 
            m_CantFindFriendWidget,
            m_WaitChallengeWidget,
            m_EndChallengeWidget
        };

        UIWidget sw = m_FindFriendWidget;

        // sw is the same widget as m_FindFriendWidget. The chained assignment sets all four
        // panels' alpha to 0 before one is shown.
        sw.alpha = m_CantFindFriendWidget.alpha = m_WaitChallengeWidget.alpha = m_EndChallengeWidget.alpha = 0f;
        // For example, Style.PendingChallenge (2) selects m_WaitChallengeWidget.
        UIWidget show = style2WidgetMap[(int)style];
        show.alpha = 1f;

        GameObject OKBtn = show.transform.FindChild("OKBtn").gameObject;
        UILabel ContentLabel = show.transform.FindChild("Label").GetComponent<UILabel>();

        // The optional onSubmit runs before the dialog is destroyed.
        RespondButtonClick(OKBtn, btn =>
        {
            if (onSubmit != null)
                onSubmit();
            GameObject.Destroy(this.gameObject);
        });

        // Null or empty content keeps the text set in OnSafeStart.
        if (!string.IsNullOrEmpty(content))
        {
            ContentLabel.text = content;
        }
    }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/FindFriendWidget/OKBtn/Label").text =
            MessageManager.Instance.GetMessageInfo(604);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/FindFriendWidget/Label").text =
            MessageManager.Instance.GetMessageInfo(2982);

        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/CantFindFriendWidget/OKBtn/Label").text =
            MessageManager.Instance.GetMessageInfo(2986);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/CantFindFriendWidget/Label").text =
            MessageManager.Instance.GetMessageInfo(2984);

        // Only this panel's button label is set here; its body text comes from the prefab unless
        // ReInit passes content.
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/WaitChanllengeWidget/OKBtn/Label").text =
            MessageManager.Instance.GetMessageInfo(605);

        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/EndChanllengeWidget/OKBtn/Label").text =
            MessageManager.Instance.GetMessageInfo(2986);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/EndChanllengeWidget/Label").text =
            MessageManager.Instance.GetMessageInfo(2983);
    }

    /// <summary>
    /// The values are used as indexes into style2WidgetMap, so their order must match that array.
    /// </summary>
    public enum Style
    {
        AddFriend = 0,              // 添加好友
        FriendNotFound,             // 找不到好友
        PendingChallenge,           // 对方待应战状态
        CancelChallenge,            // 对方取消挑战
    }
}
