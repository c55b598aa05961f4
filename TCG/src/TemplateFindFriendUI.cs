/*
 * Builds a dialog for adding a friend by name. The find button checks the typed name and hands it
 * to the social manager, then destroys the dialog. The back button closes it through OnCloseClick.
 * Update shows or hides the placeholder hint depending on focus and content. The bound component
 * properties are resolved through TemplateFindFriendUI_ComExt, using the BindTarget path on each.
 */
using System.Collections.Generic;
using UnityEngine;

public class TemplateFindFriendUI : TemplateBase, IComBindExtension
{
    const string WaitTipPrefab = "Prefab/UI/TemplateUI/FriendUI/TemplateFriendOtherUI";

    public TemplateFindFriendUI()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }
    #region IComBindExtension Impl
    /// <summary>
    /// Exposed for IComBindExtension. Every bound property below passes this instance to the
    /// extension class to get its component.
    /// </summary>
    public Dictionary<string, UnityEngine.Object> componentCache { get { return _componentCache; } }
    private Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();

    [BindTarget("MainWidget/NameInput")]
    private UIInput m_NameInput { get { return TemplateFindFriendUI_ComExt.m_NameInput(this); } }

    [BindTarget("MainWidget/NameInput/NameTip")]
    private UILabel m_NameTip { get { return TemplateFindFriendUI_ComExt.m_NameTip(this); } }

    /// <summary>
    /// The path is "FineBtn" in the prefab, which matches the label path filled in OnSafeStart.
    /// </summary>
    [BindTarget("MainWidget/FineBtn")]
    private GameObject m_FindBtn { get { return TemplateFindFriendUI_ComExt.m_FindBtn(this); } }

    [BindTarget("MainWidget/BackBtn")]
    private GameObject m_BackBtn { get { return TemplateFindFriendUI_ComExt.m_BackBtn(this); } }
    #endregion

    public override void ReInit()
    {
    
    }

    /// <summary>
    /// The hint is hidden while the input has focus. It comes back only when focus is lost and the
    /// input is empty, so text typed and then left in place keeps it hidden.
    /// </summary>
    void Update()
    {
        if (m_NameInput.isSelected && m_NameTip.alpha != 0f)
        {
            m_NameTip.alpha = 0f;
        }

        if (!m_NameInput.isSelected && m_NameTip.alpha != 1f && m_NameInput.value == string.Empty)
        {
            m_NameTip.alpha = 1f;
        }
    }

    protected override void OnSafeStart()
    {
        RespondButtonClick(m_FindBtn, btn =>
        {
            // An empty name raises error confirm 1020 and leaves the dialog open.
            if (string.IsNullOrEmpty(m_NameInput.value))
            {
                Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1020, null);
                return;
            }

            // A name rejected by CheckWord's NAME check returns with the dialog still open and no
            // message from this method.
            if (!Singleton<UIToolsClass>.Instance.CheckWord(m_NameInput.value, UIToolsClass.ShieldType.NAME))
            {
                return;
            }

            // The dialog is destroyed right after the request is handed off, whatever its outcome.
            Globals.Instance.m_socialMgr.AddFriend(m_NameInput.value);
            GameObject.Destroy(this.gameObject);
        });

        RespondButtonClick(m_BackBtn, OnCloseClick);

        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/FramWidget/Label").text = MessageManager.Instance.GetMessageInfo(1161);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/FramWidget/Label1").text = MessageManager.Instance.GetMessageInfo(1162);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/FramWidget/PressName").text = MessageManager.Instance.GetMessageInfo(1163);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/NameInput/NameTip").text = MessageManager.Instance.GetMessageInfo(1164);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/FineBtn/Label").text = MessageManager.Instance.GetMessageInfo(837);
    }
}
