using System;

/// <summary>
/// One queued confirm dialog: its message id (0 for a plain text), type, text and button handlers.
/// </summary>
public struct ConfirmData
{
    public int id;
    public UIDefine.CONFIRM_TYPE type;
    public string strContent;
    public Action okHandle;
    public Action cancelHandle;
}
