/// <summary>
/// One entry of the UI back history: the layout that was opened.
/// </summary>
public class UIExecuteRecord
{
    public UIDefine.LAYOUT_TYPE m_layoutType;
}
