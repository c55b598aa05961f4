/*
 * Drives an account window with login, register, forgotten-password, new-password, bind-account,
 * bind-mobile and terms panels by switching SimpleStateControl states on button clicks.
 * OnSafeStart fills the labels, shows the panel named by initArgs.state and wires the buttons.
 * Each confirm button runs a Check method that reads that panel's input fields and shows an error
 * dialog at the first problem it finds. Requests that pass go through _Do, which posts name/value
 * pairs to a web api and turns a numeric result into an error dialog. Only on success does _Do run
 * a callback that saves the token, switches panel or closes. initArgs.state is read again later,
 * so back buttons and registration can return to the bind-account panel.
 */
using System.Collections;

using Pathfinding.Serialization.JsonFx;

using TCG;

using UnityEngine;

public class TemplateLoginAndRegister : TemplateBase
{
  public const string RES_PATH = "Prefab/UI/TemplateUI/LoginUI/TemplateLoginAndRegister";

  /// <summary>
  /// State names written to stateCtrl.CurrentState and compared against initArgs.state to choose
  /// where back navigation and a finished registration lead.
  /// </summary>
  public const string STA_LOGIN = "login";
  public const string STA_REGISTER = "register";
  public const string STA_PROTOCOL = "protocol";
  public const string STA_FORGET = "forget";
  public const string STA_NEWPASS = "newpass";
  public const string STA_BINDACCOUNT = "bindaccount";
  public const string STA_BINDMOBILE = "bindmobile";

  /// <summary>
  /// Shortest accepted password, checked by CheckRegister and CheckNewPassword: "12345" fails and
  /// "123456" passes.
  /// </summary>
  private const int MIN_PASSWORD = 6;
  private const bool SKIP_VERIFICATION = true;

  /// <summary>
  /// Arguments injected into the window. state picks the first panel and is read again by back
  /// navigation; isMod false lets a tap on BlackBG close the window; OnCloseWithActionDone runs
  /// after CloseWindow pops the window down.
  /// </summary>
  public class InitArgs : DataContainer
  {
    public string state;
    public bool isMod;
    public System.Action OnCloseWithActionDone;

    /// <summary>
    /// Opens on the login panel, with the background tap not wired to close the window.
    /// </summary>
    public static readonly InitArgs DEFAULT = new InitArgs() { state = STA_LOGIN, isMod = true };
  }

  /// <summary>
  /// Shape that JsonReader fills from each web reply. result 0, or any value CheckCommonRespond
  /// does not map, counts as success; token and accountId are what SaveAccountBy stores.
  /// </summary>
  private class WebResult
  {
    public int result;
    public string token;
    public int accountId;
  }

  [InjectData]
  InitArgs initArgs;
  /// <summary>
  /// Shows one panel at a time; every navigation in this class is a write to its CurrentState.
  /// </summary>
  SimpleStateControl stateCtrl;

  public TemplateLoginAndRegister() : base(UIDefine.UI_DEPTH.TEMPLATE) { }


  /// <summary>
  /// Persists the server token, account id and the given name through PlayerPrefsManager; the Token
  /// and AccountId properties read the same store back.
  /// </summary>
  void SaveAccountBy(WebResult res, string accountName)
  {
    Singleton<PlayerPrefsManager>.Instance.SaveServerToken(
      res.token, res.accountId, accountName);
  }

  /// <summary>
  /// Requests the popdown first and only then runs the optional close action, so the action runs
  /// after the window has been handed back to the UI manager.
  /// </summary>
  void CloseWindow()
  {
    Singleton<UIManager>.Instance.Popdown(gameObject);
    if (initArgs.OnCloseWithActionDone != null)
    {
      initArgs.OnCloseWithActionDone(); // 關閉後執行
    }
  }

  /// <summary>
  /// Fetches the state control that OnSafeStart and every button handler write to.
  /// </summary>
  protected override void OnSafeAwake()
  {
    gameObject.name = "TemplateLoginAndRegister";
    stateCtrl = GetComponent<SimpleStateControl>();
  }

  protected override void OnSafeStart()
  {
    // Labels are filled before the first panel is shown.
    InitLab();
    stateCtrl.CurrentState = initArgs.state;

    // Only a non-modal window is closed by a tap on the dark background.
    if (initArgs.isMod == false)
      RespondButtonClick("BlackBG", OnCloseClick);

    // Register
    RespondButtonClick("Register/YesButton", delegate(GameObject go)
    {
      if (CheckRegister())
      {
        StartCoroutine(DoRegister());
      }
    });
    RespondButtonClick("Register/protocol", delegate(GameObject go)
    {
      stateCtrl.CurrentState = STA_PROTOCOL;
    });
    RespondButtonClick("Register/BackBtn", delegate(GameObject go)
    {
      // Returns to the bind panel when the window was opened for binding, so an account registered
      // from there can then be bound.
      if (initArgs.state == STA_BINDACCOUNT)
        stateCtrl.CurrentState = STA_BINDACCOUNT;
      else
        stateCtrl.CurrentState = STA_LOGIN;
    });

    // Login
    RespondButtonClick("Login/GuestButton", delegate(GameObject go)
    {
      // The login menu is looked up by its absolute scene path. If it or its component is missing,
      // the notice is skipped but the window still closes. A guest passes true to LoginSuc, while
      // DoLogin and DoRegister pass false.
      GameObject panelUIMenu = GameObject.Find("/UI Root/LayoutLoginMenu");
      if(panelUIMenu)
      {
        LayoutLoginMenu menu = panelUIMenu.GetComponent<LayoutLoginMenu>();

        if (menu != null)
        {
          menu.LoginSuc(true);
        }
      }

      CloseWindow();
    });
    RespondButtonClick("Login/YesButton", delegate(GameObject go)
    {
      if (CheckLogin())
      {
        StartCoroutine(DoLogin());
      }
    });
    RespondButtonClick("Login/RegisterButton", delegate(GameObject go)
    {
      stateCtrl.CurrentState = STA_REGISTER;
    });
    RespondButtonClick("Login/ForgetButton", delegate(GameObject go)
    {
      stateCtrl.CurrentState = STA_FORGET;
    });

    // Forget
    RespondButtonClick("Forget/SMSButton", delegate(GameObject go)
    {
      // Passing true checks only the phone number, so this request can be sent while the
      // verification code field is still empty.
      if (CheckForget(true))
      {
        StartCoroutine(DoSendForgetSMS());
      }
    });
    RespondButtonClick("Forget/YesButton", delegate(GameObject go)
    {
      // Checks the fields locally and switches panel without sending a request; DoNewPassword
      // later sends the phone number and code read from these Forget inputs.
      if (CheckForget())
      {
        stateCtrl.CurrentState = STA_NEWPASS;
      }
    });
    RespondButtonClick("Forget/BackButton", delegate(GameObject go)
    {
      stateCtrl.CurrentState = STA_LOGIN;
    });

    // NewPassword
    RespondButtonClick("NewPass/YesButton", delegate(GameObject go)
    {
      if (CheckNewPassword())
      {
        StartCoroutine(DoNewPassword());
      }
    });
    RespondButtonClick("NewPass/BackButton", delegate(GameObject go)
    {
      stateCtrl.CurrentState = STA_FORGET;
    });

    // BindAccount
    RespondButtonClick("BindAccount/YesButton", delegate (GameObject go)
    {
      if (CheckBindAccount())
      {
        // Logs in with the text typed into this panel, then binds with the token and account id
        // returned; err 0 means success, and only then is that account saved.
        StartCoroutine(_Do("webapi_login",
          new string[] { "account", BindAccount, "passwd", BindAccountPassword },
          delegate (WebResult res)
          {
            // res is captured here, so the bind uses the token and id this login returned, while
            // BindAccount is read from its input again when err arrives.
            Singleton<NetSender>.Instance.C2S_BIND_ACCOUNT(
              res.accountId.ToString(), res.token,
              delegate (int err)
              {
                if (err == 0)
                {
                  SaveAccountBy(res, BindAccount);
                  CloseWindow(); // 綁定成功
                }
                else
                  Singleton<UIManager>.Instance.CreateConfirm(
                    UIDefine.CONFIRM_TYPE.ERROR, "Fail to bind account : " + err);
              });
          }));
      }
    });
    RespondButtonClick("BindAccount/NoAccountButton", delegate (GameObject go)
    {
      stateCtrl.CurrentState = STA_REGISTER;
    });

    // BindMobile
    RespondButtonClick("BindMobile/SMSButton", delegate(GameObject go)
    {
      // As on the Forget panel, true checks only the phone number so the code request can go out
      // before any code is typed.
      if (CheckBindMobile(true))
      {
        StartCoroutine(DoSendBindMobileSMS());
      }
    });
    RespondButtonClick("BindMobile/YesButton", delegate(GameObject go)
    {
      if (CheckBindMobile())
      {
        StartCoroutine(DoBindMobile());
      }
    });
    // Closes the whole window instead of switching to another panel.
    RespondButtonClick("BindMobile/CloseButton", OnCloseClick);

    // Protocol
    RespondButtonClick("Protocol/CloseButton", delegate(GameObject go)
    {
      // Closing the terms returns to registration, the panel whose protocol button opens them.
      stateCtrl.CurrentState = STA_REGISTER;
    });
  }

  /// <summary>
  /// Fills each panel's static labels with texts that MessageManager returns for each id. Shared
  /// captions reuse ids: 2056 fills the name title on the Login, Register, BindAccount and Forget
  /// panels.
  /// </summary>
  private void InitLab()
  {
    MGUtility.GetCompt<UILabel>(gameObject, "Login/Label").text = MessageManager.Instance.GetMessageInfo(2055);
    MGUtility.GetCompt<UILabel>(gameObject, "Login/NameTitle/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(2056);
    MGUtility.GetCompt<UILabel>(gameObject, "Login/PasswordTitle/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(2057);
    MGUtility.GetCompt<UILabel>(gameObject, "Login/RegisterButton").text = MessageManager.Instance.GetMessageInfo(2058);
    MGUtility.GetCompt<UILabel>(gameObject, "Login/ForgetButton").text = MessageManager.Instance.GetMessageInfo(2059);
    MGUtility.GetCompt<UILabel>(gameObject, "Login/GuestButton/Label").text = MessageManager.Instance.GetMessageInfo(2060);
    MGUtility.GetCompt<UILabel>(gameObject, "Login/YesButton/Label").text = MessageManager.Instance.GetMessageInfo(2006);

    MGUtility.GetCompt<UILabel>(gameObject, "Register/Label").text = MessageManager.Instance.GetMessageInfo(2055);
    MGUtility.GetCompt<UILabel>(gameObject, "Register/NameTitle/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(2056);
    MGUtility.GetCompt<UILabel>(gameObject, "Register/PasswordTitle/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(2057);
    MGUtility.GetCompt<UILabel>(gameObject, "Register/Password2Title/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(2906);
    MGUtility.GetCompt<UILabel>(gameObject, "Register/YesButton/Label").text = MessageManager.Instance.GetMessageInfo(2904);
    MGUtility.GetCompt<UILabel>(gameObject, "Register/protocol").text = MessageManager.Instance.GetMessageInfo(2907);

    MGUtility.GetCompt<UILabel>(gameObject, "BindMobile/Label").text = MessageManager.Instance.GetMessageInfo(2803);
    MGUtility.GetCompt<UILabel>(gameObject, "BindMobile/NameTitle/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(2927);
    MGUtility.GetCompt<UILabel>(gameObject, "BindMobile/PasswordTitle/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(2928);
    MGUtility.GetCompt<UILabel>(gameObject, "BindMobile/SMSButton/Label").text = MessageManager.Instance.GetMessageInfo(2929);
    MGUtility.GetCompt<UILabel>(gameObject, "BindMobile/YesButton/Label").text = MessageManager.Instance.GetMessageInfo(2932);

    MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/Label").text = MessageManager.Instance.GetMessageInfo(2930);
    MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/NameTitle/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(2056);
    MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/PasswordTitle/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(2057);
    MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/NoAccountButton").text = MessageManager.Instance.GetMessageInfo(2931);
    MGUtility.GetCompt<UILabel>(gameObject, "BindAccount/YesButton/Label").text = MessageManager.Instance.GetMessageInfo(2932);

    MGUtility.GetCompt<UILabel>(gameObject, "Forget/Label").text = MessageManager.Instance.GetMessageInfo(2059);
    MGUtility.GetCompt<UILabel>(gameObject, "Forget/NameTitle/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(2056);
    MGUtility.GetCompt<UILabel>(gameObject, "Forget/PasswordTitle/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(2928);
    MGUtility.GetCompt<UILabel>(gameObject, "Forget/SMSButton/Label").text = MessageManager.Instance.GetMessageInfo(2929);
    MGUtility.GetCompt<UILabel>(gameObject, "Forget/YesButton/Label").text = MessageManager.Instance.GetMessageInfo(2933);

    MGUtility.GetCompt<UILabel>(gameObject, "Protocol/Label").text = MessageManager.Instance.GetMessageInfo(2934);

    MGUtility.GetCompt<UILabel>(gameObject, "NewPass/Label").text = MessageManager.Instance.GetMessageInfo(2935);
    MGUtility.GetCompt<UILabel>(gameObject, "NewPass/PasswordTitle/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(2057);
    MGUtility.GetCompt<UILabel>(gameObject, "NewPass/Password2Title/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(2906);
    MGUtility.GetCompt<UILabel>(gameObject, "NewPass/YesButton/Label").text = MessageManager.Instance.GetMessageInfo(2936);
  }

  /// <summary>
  /// Returns _Do's iterator without starting it; the caller passes it to StartCoroutine.
  /// </summary>
  IEnumerator DoRegister() // 註冊
  {
    // The request pairs are built now, but the name given to SaveAccountBy is read from the input
    // again when the reply arrives.
    return _Do("webapi_register",
      new string[] { "account", RegisterName, "passwd", RegisterPassword },
      delegate (WebResult res)
      {
        // Saved before branching; the bind panel, shown again, logs in with what is typed there.
        SaveAccountBy(res, RegisterName);
        // A window opened for binding goes back to the bind panel instead of closing.
        if (initArgs.state == STA_BINDACCOUNT)
          stateCtrl.CurrentState = STA_BINDACCOUNT; // 返回綁定
        else
        {
          GameObject panelUIMenu = GameObject.Find("/UI Root/LayoutLoginMenu");
          if (panelUIMenu)
          {
            LayoutLoginMenu menu = panelUIMenu.GetComponent<LayoutLoginMenu>();

            if (menu != null)
            {
              menu.LoginSuc(false);
            }
          }
          CloseWindow();
        }
      });
  }

  IEnumerator DoLogin() // 登錄
  {
    // Same flow as registration without the bind branch: save the returned token, tell the login
    // menu if it is found, then close.
    return _Do("webapi_login",
      new string[] { "account", LoginName, "passwd", LoginPassword },
      delegate (WebResult res)
      {
        SaveAccountBy(res, LoginName);
        GameObject panelUIMenu = GameObject.Find("/UI Root/LayoutLoginMenu");
        if (panelUIMenu)
        {
          LayoutLoginMenu menu = panelUIMenu.GetComponent<LayoutLoginMenu>();

          if (menu != null)
          {
            menu.LoginSuc(false);
          }
        }
        CloseWindow();
      });
  }

  IEnumerator DoSendBindMobileSMS() // 發送綁定的驗證碼
  {
    // Has no callback, so a successful reply shows nothing and players only see error results,
    // through CheckCommonRespond. Token is empty when no token has been saved.
    return _Do("webapi_bindSendSMS",
      new string[] { "token", Token, "phoneNumber", BindMobile });
  }

  IEnumerator DoBindMobile() // 綁定
  {
    return _Do("webapi_bindMobile",
      new string[] { "token", Token, "phoneNumber", BindMobile, "SMSCode", BindMobileVerification });
  }

  IEnumerator DoSendForgetSMS() // 發送找回的驗證碼
  {
    return _Do("webapi_forgetSendSMS",
      new string[] { "phoneNumber", ForgetMobile });
  }

  IEnumerator DoNewPassword() // 重新設定密碼
  {
    // On success this returns to the login panel and saves nothing from the reply.
    return _Do("webapi_forgetChange",
      new string[] { "phoneNumber", ForgetMobile, "SMSCode", ForgetVerification, "newPassword", NewPassword },
      delegate(WebResult res){
        stateCtrl.CurrentState = STA_LOGIN;
      });
  }

  /// <summary>
  /// Runs one web request. urlId selects a configured url, and resParams holds alternating names
  /// and values such as "account", name, "passwd", password. callback gets the parsed reply only
  /// when the download finished and the result passed CheckCommonRespond. The downloader is
  /// disposed when the iterator ends, early exits included.
  /// </summary>
  IEnumerator _Do(string urlId, string[] resParams, System.Action<WebResult> callback = null)
  {
    using (var http = new HttpDownloader())
    {
      LogMgr.Log(string.Format("Request: {0}", urlId), LogType.Log);

      // The web api is on the host that served the url list (the setting TCG_URLS).
      yield return StartCoroutine(http.Download(urls.pack2(new System.Uri(StaticData.ms_misc[urlId]).AbsolutePath), resParams));

      // An unfinished download shows a connection error and ends without parsing the reply or
      // calling back.
      if (http.IsDone == false)
      {
        Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1057); // 連線失敗
        yield break;
      }

      // The download is awaited above, outside this block, because C# forbids yield return inside
      // a try block that has a catch clause.
      try
      {
        var res = JsonReader.Deserialize<WebResult>(http.GetDataAsText());
        if (CheckCommonRespond(res) == false) // 有錯誤
          yield break;

        // The callback runs inside the try, so an exception it throws is logged like a parse error
        // instead of escaping the coroutine.
        if (callback != null)
          callback(res);
      }
      catch (System.Exception e)
      {
        LogMgr.Log(e, LogType.Exception); // 處理訊息錯誤
      }
    }
  }

  /// <summary>
  /// Maps a server result to a message id and shows it in an error dialog. -1 gives 1058 and each
  /// result n from 1 to 15 gives 1058 + n, so 3 gives 1061. Any other value, 0 included, leaves
  /// error_msg at 0 and returns true.
  /// </summary>
  bool CheckCommonRespond(WebResult res)
  {
    int error_msg = 0;

    switch (res.result)
    {
    case  -1: error_msg = 1058; break;
    case   1: error_msg = 1059; break;
    case   2: error_msg = 1060; break;
    case   3: error_msg = 1061; break;
    case   4: error_msg = 1062; break;
    case   5: error_msg = 1063; break;
    case   6: error_msg = 1064; break;
    case   7: error_msg = 1065; break;
    case   8: error_msg = 1066; break;
    case   9: error_msg = 1067; break;
    case  10: error_msg = 1068; break;
    case  11: error_msg = 1069; break;
    case  12: error_msg = 1070; break;
    case  13: error_msg = 1071; break;
    case  14: error_msg = 1072; break;
    case  15: error_msg = 1073; break;
    }

    if (error_msg != 0)
    {
      Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, error_msg);
      return false;
    }

    return true;
  }

  /// <summary>
  /// Checks run in order and stop at the first failure, so only one dialog appears: an empty name
  /// reports 1037 even when the passwords also differ.
  /// </summary>
  bool CheckRegister()
  {
    if (string.IsNullOrEmpty(RegisterName))
    {
      Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1037); // 請輸入帳號
      return false;
    }

    if (string.IsNullOrEmpty(RegisterPassword))
    {
      Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1038); // 請輸入密碼
      return false;
    }

    if (RegisterPassword.Length < MIN_PASSWORD)
    {
      Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1039); // 密碼長度不足（最小 6 個字元）
      return false;
    }

    // Strings are compared ordinally, so "abc123" and "ABC123" count as a mismatch.
    if (RegisterPassword != RegisterPassword2)
    {
      Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1040); // 二次密碼輸入不一致
      return false;
    }

    return true;
  }

  /// <summary>
  /// Unlike CheckRegister, this checks no minimum length and no second password.
  /// </summary>
  bool CheckLogin()
  {
    if (string.IsNullOrEmpty(LoginName))
    {
      Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1037); // 請輸入帳號
      return false;
    }

    if (string.IsNullOrEmpty(LoginPassword))
    {
      Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1038); // 請輸入密碼
      return false;
    }

    return true;
  }

  /// <summary>
  /// The SMS button passes true, so only the phone number is required; the confirm button passes
  /// false, which also requires the code.
  /// </summary>
  bool CheckForget(bool skipVerification = false)
  {
    if (string.IsNullOrEmpty(ForgetMobile))
    {
      Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1074); // 請輸入手機
      return false;
    }

    if (skipVerification == false &&
      string.IsNullOrEmpty(ForgetVerification))
    {
      Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1075); // 請輸入驗證碼
      return false;
    }

    return true;
  }

  /// <summary>
  /// Applies the same password rules as registration, in the same order.
  /// </summary>
  bool CheckNewPassword()
  {
    if (string.IsNullOrEmpty(NewPassword))
    {
      Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1038); // 請輸入密碼
      return false;
    }

    if (NewPassword.Length < MIN_PASSWORD)
    {
      Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1039); // 密碼長度不足（最小 6 個字元）
      return false;
    }

    if (NewPassword != NewPassword2)
    {
      Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1040); // 二次密碼輸入不一致
      return false;
    }

    return true;
  }

  bool CheckBindAccount()
  {
    if (string.IsNullOrEmpty(BindAccount))
    {
      Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1076); // 請輸入綁定的帳號
      return false;
    }

    if (string.IsNullOrEmpty(BindAccountPassword))
    {
      Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1038); // 請輸入密碼
      return false;
    }

    return true;
  }

  /// <summary>
  /// Same two-step rule as CheckForget, applied to the bind-mobile inputs.
  /// </summary>
  bool CheckBindMobile(bool skipVerification = false)
  {
    if (string.IsNullOrEmpty(BindMobile))
    {
      Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1074); // 請輸入手機
      return false;
    }

    if (skipVerification == false &&
      string.IsNullOrEmpty(BindMobileVerification))
    {
      Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1075); // 請輸入驗證碼
      return false;
    }

    return true;
  }

  /// <summary>
  /// Reads the stored token from PlayerPrefsManager on every access and gives an empty string when
  /// none is stored; that empty value is what the bind-mobile requests then send.
  /// </summary>
  string Token {
    get {
      string token;
      int accountId;
      if (Singleton<PlayerPrefsManager>.Instance.TryAndGetServerToken(out token, out accountId))
        return token;
      return string.Empty;
    }
  }

  /// <summary>
  /// Same lookup as Token, giving 0 when nothing is stored.
  /// </summary>
  int AccountId {
    get {
      string token;
      int accountId;
      if (Singleton<PlayerPrefsManager>.Instance.TryAndGetServerToken(out token, out accountId))
        return accountId;
      return 0;
    }
  }

  // INPUT VALUE
  string RegisterName {
    // Each input property finds its UIInput by path on every read, so it returns the field's text
    // at the moment of the call, not at the moment a request began.
    get { return MGUtility.GetCompt<UIInput>(gameObject, "Register/NameInput").value; }
  }
  string RegisterPassword {
    get { return MGUtility.GetCompt<UIInput>(gameObject, "Register/PasswordInput").value; }
  }
  string RegisterPassword2 {
    get { return MGUtility.GetCompt<UIInput>(gameObject, "Register/Password2Input").value; }
  }

  string LoginName {
    get { return MGUtility.GetCompt<UIInput>(gameObject, "Login/NameInput").value; }
  }
  string LoginPassword {
    get { return MGUtility.GetCompt<UIInput>(gameObject, "Login/PasswordInput").value; }
  }

  string ForgetMobile {
    get { return MGUtility.GetCompt<UIInput>(gameObject, "Forget/MobileInput").value; }
  }
  string ForgetVerification {
    get { return MGUtility.GetCompt<UIInput>(gameObject, "Forget/VerificationInput").value; }
  }
  string NewPassword {
    get { return MGUtility.GetCompt<UIInput>(gameObject, "NewPass/PasswordInput").value; }
  }
  string NewPassword2 {
    get { return MGUtility.GetCompt<UIInput>(gameObject, "NewPass/Password2Input").value; }
  }

  string BindAccount {
    get { return MGUtility.GetCompt<UIInput>(gameObject, "BindAccount/NameInput").value; }
  }
  string BindAccountPassword {
    get { return MGUtility.GetCompt<UIInput>(gameObject, "BindAccount/PasswordInput").value; }
  }

  string BindMobile {
    get { return MGUtility.GetCompt<UIInput>(gameObject, "BindMobile/MobileInput").value; }
  }
  string BindMobileVerification {
    get { return MGUtility.GetCompt<UIInput>(gameObject, "BindMobile/VerificationInput").value; }
  }
}
