/*
 * Shows a login notice whose strNotice text is split on '|' into a number label and a scrolling
 * content label; the background and the close button both close it.
 */
using TCG;

public class TemplateLoginNotice : TemplateBase
{
  public const string RES_PATH = "Prefab/UI/TemplateUI/LoginUI/TemplateLoginNotice";
  public class LoginNoticeArgs : DataContainer
  {
    public int nResult;
    public string strNotice;
  }

  [InjectData] LoginNoticeArgs initArgs;

  public TemplateLoginNotice() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

  protected override void OnSafeAwake()
  {

  }

  protected override void OnSafeStart()
  {
    RespondButtonClick("BlackBG", OnCloseClick);
    RespondButtonClick("Protocol/CloseButton", OnCloseClick);
    // For "3|Server text", Num shows "3" and Content shows "Server text". Pieces after the second
    // are ignored, and text without '|' fills only Num.
    string[] strNoticeInfo = initArgs.strNotice.Split('|');
    if(strNoticeInfo != null)
    {
      if (strNoticeInfo.Length >= 1)
      {
        MGUtility.GetCompt<UILabel>(gameObject, "Protocol/Num").text = strNoticeInfo[0];
      }
      if (strNoticeInfo.Length >= 2)
      {
        MGUtility.GetCompt<UILabel>(gameObject, "Protocol/LabelScrollView/Content").text = strNoticeInfo[1];
      }
    }

  }

}
