/*
 * Shows a modal confirm dialog with two layouts: MainWidget for NORMAL and ONLYOK prompts and
 * ExitWidget for EXIT and SELECT. SetData picks the layout, button labels and icon from a
 * ConfirmData. OnSafeStart wires the OK, close, back and mask targets and subscribes to
 * UI_HIDE_CONFIRM, which is treated as a cancel. Both the OK and cancel paths run their callback
 * first, then destroy the dialog and remove its data from UIManager.
 */
using UnityEngine;

public class TemplateConfirm : TemplateBase
{
    private ConfirmData m_confirmData;

    /// <summary>
    /// Passing CONFIRM depth instead of TEMPLATE puts this dialog in its own depth tier.
    /// </summary>
    private TemplateConfirm() : base(UIDefine.UI_DEPTH.CONFIRM) { }

    protected override void OnSafeAwake()
    {
    }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/OKBtn/Label").text = MessageManager.Instance.GetMessageInfo(604);
        // A sorting order of 99 keeps this panel above panels that use lower orders.
        gameObject.GetComponent<UIPanel>().sortingOrder = 99;
        // Adding the registration to Disposable ties its release to that collection.
        EventManager.RegisterEvent(GameEvent.EventType.UI_HIDE_CONFIRM, new System.Action<object[]>(OnHideConfirmHandle), false).AddTo(Disposable);

        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/OKBtn"), OnOkBtnHandle);
        RespondButtonClick(MGUtility.GetObj(gameObject, "ExitWidget/OKBtn"), OnOkBtnHandle);
        RespondButtonClick(MGUtility.GetObj(gameObject, "ExitWidget/CloseBtn"), OnCancelBtnHandle);
        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/CloseBtn"), OnCancelBtnHandle);
        RespondButtonClick(MGUtility.GetObj(gameObject, "ExitWidget/BackBtn"), OnCancelBtnHandle);
        // Tapping the mask counts as cancel, even for ONLYOK dialogs whose close button is hidden.
        RespondButtonClick(MGUtility.GetObj(gameObject, "Mask"), OnCancelBtnHandle);
    }

    public void SetData(ConfirmData data)
    {
        m_confirmData = data;
        // For example, EXIT or SELECT turns MainWidget off and ExitWidget on, while NORMAL or
        // ONLYOK does the reverse.
        MGUtility.GetObj(gameObject, "MainWidget").SetActive(m_confirmData.type == UIDefine.CONFIRM_TYPE.EXIT || m_confirmData.type == UIDefine.CONFIRM_TYPE.SELECT ? false : true);
        MGUtility.GetObj(gameObject, "ExitWidget").SetActive(m_confirmData.type == UIDefine.CONFIRM_TYPE.EXIT || m_confirmData.type == UIDefine.CONFIRM_TYPE.SELECT ? true : false);
        if (m_confirmData.type == UIDefine.CONFIRM_TYPE.EXIT)
        {
            // EXIT and SELECT share ExitWidget and differ only in the messages on its two buttons.
            MGUtility.GetCompt<UILabel>(gameObject, "ExitWidget/OKBtn/Label").text = MessageManager.Instance.GetMessageInfo(632);
            MGUtility.GetCompt<UILabel>(gameObject, "ExitWidget/CloseBtn/Label").text = MessageManager.Instance.GetMessageInfo(633);
        }
        else if (m_confirmData.type == UIDefine.CONFIRM_TYPE.SELECT)
        {
            MGUtility.GetCompt<UILabel>(gameObject, "ExitWidget/OKBtn/Label").text = MessageManager.Instance.GetMessageInfo(604);
            MGUtility.GetCompt<UILabel>(gameObject, "ExitWidget/CloseBtn/Label").text = MessageManager.Instance.GetMessageInfo(605);
        }
        // Both content labels get the text, so whichever widget is active shows it.
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Grid/Content").text = m_confirmData.strContent;
        MGUtility.GetCompt<UILabel>(gameObject, "ExitWidget/Grid/Content").text = m_confirmData.strContent;
        // The icon appears only for NORMAL, and the close button is hidden only for ONLYOK.
        MGUtility.GetObj(gameObject, "MainWidget/Grid/IconWidget").SetActive(m_confirmData.type == UIDefine.CONFIRM_TYPE.NORMAL ? true : false);
        MGUtility.GetObj(gameObject, "MainWidget/CloseBtn").SetActive(m_confirmData.type == UIDefine.CONFIRM_TYPE.ONLYOK ? false : true);
    }

    private void OnOkBtnHandle(GameObject obj)
    {
        if (m_confirmData.okHandle != null)
            m_confirmData.okHandle();
        // Unity's null check on gameObject also treats an already destroyed object as null.
        if (gameObject != null)
            Destroy(gameObject);
        Singleton<UIManager>.Instance.DeleteConfirmData(m_confirmData);
    }

    private void OnCancelBtnHandle(GameObject obj)
    {
		if (m_confirmData.cancelHandle != null)
	        m_confirmData.cancelHandle();
        if (gameObject != null)
            Destroy(gameObject);
        Singleton<UIManager>.Instance.DeleteConfirmData(m_confirmData);
    }

    /// <summary>
    /// A hide event runs the cancel path, so cancelHandle fires just as if the user had closed the
    /// dialog.
    /// </summary>
    private void OnHideConfirmHandle(object[] args)
    {
		OnCancelBtnHandle(null);
    }

    private void DeleteConfirmData()
    {
    }
}
