/*
 * Runs the login screen: it fills a shared LoginServerData model with the server list and
 * last-used server, then binds labels, the OK button and the server scroll list to that model's
 * fields. Pressing OK checks the selection and platform login, starts a network connect and
 * switches state to connecting, which disables the button. The connect-ok event saves the address
 * and logs into the server. The login-end event either resets to ready with an error confirm or
 * plays the leave animation, which a polling coroutine waits on before changing to the main scene.
 */
using TCG;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Class LayoutLoginMenu.
/// </summary>
public class LayoutLoginMenu : UIBase
{
    /// <summary>
    /// Both status strings are loaded from the message table in OnSafeStart; they are stored as
    /// loginServer.state values, and the OK button binding compares against STA_READYTOSTART.
    /// </summary>
    private string STA_CONNECTING = string.Empty;
    
    private string STA_READYTOSTART = string.Empty;
    
    //login anim 
    private Animator m_aniLogin;

    /// <summary>
    /// Shared login model; its state, curServerIdx and serverList fields feed the RespondData
    /// bindings set up in OnSafeStart.
    /// </summary>
    private LoginServerData loginServer;
    /// <summary>
    /// Initializes a new instance of the <see cref="LayoutLoginMenu"/> class.
    /// </summary>
    public LayoutLoginMenu() : base(UIDefine.LAYOUT_TYPE.LayoutLoginMenu, UIDefine.UI_DEPTH.LAYOUT)
    {

    }

    /// <summary>
    /// Called when [safe awake].
    /// </summary>
    protected override void OnSafeAwake()
    {
        m_aniLogin = gameObject.GetComponent<Animator>();
        loginServer = DataRepository.GlobalRepo.FetchDataModule<LoginServerData>();
    }

    /// <summary>
    /// Called when [safe start].
    /// </summary>
    protected override void OnSafeStart()
    {
        UIInput uiInput = MGUtility.GetCompt<UIInput>(gameObject, "MainWidget/NameDisPlay/InputName");
        uiInput.keyboardType = UIInput.KeyboardType.Default;

        STA_CONNECTING = MessageManager.Instance.GetMessageInfo(2005);
        STA_READYTOSTART = MessageManager.Instance.GetMessageInfo(2006);

        // Runs before the bindings and before the last-server popup, so serverList and the current
        // selection are already filled when they read them.
        InitServerList();
        // Starting in the ready state lets the OK button binding enable the button.
        loginServer.state.Value = STA_READYTOSTART;

        var serverInfo = MGUtility.GetObj(gameObject, "MainWidget/ServerChooseWindowWidget/LastServer/Container");
        Singleton<UIManager>.Instance.Popup
            (
                "Prefab/UI/TemplateUI/LoginUI/TemplateLoginServer",
                serverInfo,
                loginServer.LastServerInfo
            );

        RespondButtonClick("MainWidget/OKBtn", OnClickOK);
        RespondButtonClick("MainWidget/ServerChoose", OnClickChoseServer);
        RespondButtonClick("MainWidget/ServerChooseWindowWidget/BG", OnCloseServer);
        RespondButtonClick("MainWidget/ServerChooseWindowWidget/BackBtn", OnCloseServer);

        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ServerChoose/PressTip").text = MessageManager.Instance.GetMessageInfo(2050);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ChangeIdBtn/PressTip").text  = MessageManager.Instance.GetMessageInfo(2051);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ServerChooseWindowWidget/AllServers/NameFram/Label").text = MessageManager.Instance.GetMessageInfo(2052);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ServerChooseWindowWidget/LastServer/NameFram/Label").text  = MessageManager.Instance.GetMessageInfo(2053);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ServerChooseWindowWidget/FrameAndBGWidget/Label").text = MessageManager.Instance.GetMessageInfo(2054);

        PlatformEDG.InitProducts();

        MGUtility.GetObj(gameObject, "MainWidget/NameDisPlay").SetActive(false);

        // Bound to curServerIdx: with a real server selected it hides OK when the server weight is
        // 4, writes the server label and closes the list window; with EMPTY nothing changes.
        RespondData<UILabel>("MainWidget/ServerChoose/ServerNameLab", loginServer, loginServer.curServerIdx.Name,
        args =>
        {
            if (loginServer.CurrServerInfo != ServerInfoData.EMPTY)
            {
                MGUtility.GetObj(gameObject, "MainWidget/OKBtn").SetActive(loginServer.CurrServerInfo.weight.Value != 4);
                var state = loginServer.GetServerState(loginServer.CurrServerInfo);
                if (!string.IsNullOrEmpty(state))
                {
                    // The state is appended in brackets only when non-empty; e.g. name S1 with
                    // state X gives "S1(X)".
                    args.target.text = loginServer.GetServerName(loginServer.CurrServerInfo) + "(" + state + ")";
                }
                else
                {
                    args.target.text = loginServer.GetServerName(loginServer.CurrServerInfo);
                }
                CloseServerListWindow();
            }
        });

        RespondData<UILabel>("MainWidget/OKBtn/Label", loginServer, loginServer.state.Name,
        args =>
        {
            var newState = args.updateData.Value.ToString();
            args.target.text = newState;
        });

        // OK is clickable and not grayed only while state equals STA_READYTOSTART; OnClickOK's
        // STA_CONNECTING disables it until OnLoginEndHandle resets it on failure.
        RespondData<Transform>("MainWidget/OKBtn", loginServer, loginServer.state.Name,
        args =>
        {
            var newState = args.updateData.Value.ToString();
            args.target.gameObject.GetComponent<BoxCollider>().enabled = newState == STA_READYTOSTART;
            args.target.gameObject.GetComponent<UISprite>().Gray = newState != STA_READYTOSTART;
        });


        
        LogMgr.Log("serverList num " + loginServer.serverList.Value.Count);
        // Rows for every server are built from serverList with the same template used for the
        // last-server slot.
        RespondData<UIGrid>("MainWidget/ServerChooseWindowWidget/AllServers/LoginSeverScrollView",
            loginServer,
            loginServer.serverList.Name,
            HelpToCreateScrollList("Prefab/UI/TemplateUI/LoginUI/TemplateLoginServer"));



        // Paired with the UnRegisterEvent calls in OnSafeDestroy, which pass delegates for the
        // same methods on this instance.
        EventManager.RegisterEvent(GameEvent.EventType.NETWORK_CONNECT_OK, new System.Action<object[]>(OnConnectOkHandle), false);
        EventManager.RegisterEvent(GameEvent.EventType.NETWORK_LOGIN_END, new System.Action<object[]>(OnLoginEndHandle), false);
        Singleton<SoundManager>.Instance.PlayBGM("normal");

        // Starts polling for the leave animation; the scene only changes once a successful login
        // has played it.
        StartCoroutine(DoAnimComplete());
        CloseServerListWindow();

        Singleton<PlatformManager>.Instance.AccessToken();

        // Rebind resets the Animator so the login animation restarts from its initial state.
        m_aniLogin.Rebind();

        // The change-account button stays hidden unless an account name has been recorded.
        MGUtility.GetObj(gameObject, "MainWidget/ChangeIdBtn").SetActive(false);
        var RecordAccount = Singleton<PlayerPrefsManager>.Instance.GetServerAccountName();
        if (!string.IsNullOrEmpty(RecordAccount))
        {
            MGUtility.GetObj(gameObject, "MainWidget/ChangeIdBtn").SetActive(true);
            MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ChangeIdBtn/UserId").text = RecordAccount;
        }
        // Switching account hides the button, logs out of the platform and requests a new token.
        RespondButtonClick("MainWidget/ChangeIdBtn", go =>
        {
            MGUtility.GetObj(gameObject, "MainWidget/ChangeIdBtn").SetActive(false);
            Singleton<PlatformManager>.Instance.LogoutServer();
            Singleton<PlatformManager>.Instance.AccessToken(); 
        });


        // The notice pops up at most once: only while bIsShow is false, result is 1 and the text
        // is non-empty, after which bIsShow is set true.
        if (Singleton<GameVersionSystem>.Instance.noticeJson != null && false == Singleton<GameVersionSystem>.Instance.noticeJson.bIsShow
            && Singleton<GameVersionSystem>.Instance.noticeJson.result == 1
            && !string.IsNullOrEmpty(Singleton<GameVersionSystem>.Instance.noticeJson.notice))
        {
            Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/LoginUI/TemplateLoginNotice", UIDefine.LAYOUT_TYPE.LayoutLoginMenu, 
                new TemplateLoginNotice.LoginNoticeArgs() { nResult = Singleton<GameVersionSystem>.Instance.noticeJson.result, strNotice = Singleton<GameVersionSystem>.Instance.noticeJson.notice });
            Singleton<GameVersionSystem>.Instance.noticeJson.bIsShow = true;
        }
    }

    /// <summary>
    /// Called when [safe destroy].
    /// </summary>
    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.NETWORK_CONNECT_OK, new System.Action<object[]>(OnConnectOkHandle));
        EventManager.UnRegisterEvent(GameEvent.EventType.NETWORK_LOGIN_END, new System.Action<object[]>(OnLoginEndHandle));
    }

	public void LoginSuc(bool bIsGuest = false)
	{
        // A guest gets the button labelled with message 2004; otherwise the button appears only
        // when a recorded account name exists.
        if (false == bIsGuest)
        {
            var RecordAccount = Singleton<PlayerPrefsManager>.Instance.GetServerAccountName();
            if (!string.IsNullOrEmpty(RecordAccount))
            {
                MGUtility.GetObj(gameObject, "MainWidget/ChangeIdBtn").SetActive(true);
                MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ChangeIdBtn/UserId").text = RecordAccount;
            }
        }
        else
        {
            MGUtility.GetObj(gameObject, "MainWidget/ChangeIdBtn").SetActive(true);
            MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ChangeIdBtn/UserId").text = MessageManager.Instance.GetMessageInfo(2004);
        }
	}

    bool IsLoginAnimComplete()
    {
        // Reads Animator layer 1; the animation counts as done once it is in state LoginLeave and
        // has played through at least once (normalizedTime >= 1).
        AnimatorStateInfo stateInfo = m_aniLogin.GetCurrentAnimatorStateInfo(1);
        return stateInfo.IsName("LoginLeave") && stateInfo.normalizedTime >= 1.0f;
    }

    /// <summary>
    /// Dos the anim complete.
    /// </summary>
    /// <returns>IEnumerator.</returns>
    IEnumerator DoAnimComplete()
    {
        // Checks every 0.5 seconds and keeps waiting until the check passes, so the coroutine
        // stays alive until the leave animation finishes.
        while (!IsLoginAnimComplete())
            yield return new WaitForSeconds(0.5f);

        Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN);
    }


    /// <summary>
    /// Initializes the server list.
    /// </summary>
    void InitServerList()
    {
        var serverInfos = Singleton<GameDataManager>.Instance.ServerList;
        
        loginServer.serverList.Value = serverInfos;
        LogMgr.Log("loginServer.serverList.Value =  " + loginServer.serverList.Value.Count);

        string host = null;
        int port = 0;

        // Without a saved address lastServerIdx keeps its previous value.
        if (Singleton<PlayerPrefsManager>.Instance.TryAndGetServerAddr(out host, out port))
        {
            // FindIndex gives -1 when no listed server matches the saved host and port, which
            // leaves no current server selected.
            loginServer.lastServerIdx.Value = serverInfos.FindIndex(
                server => (server.host.Value == host && server.port.Value == port)
            );
        }

        // The current selection starts on the last-used server.
        loginServer.curServerIdx.Value = loginServer.lastServerIdx.Value;
    }
    
    /// <summary>
    /// Opens the server list window.
    /// </summary>
    private void OpenServerListWindow()
    {
        MGUtility.GetObj(gameObject, "MainWidget/ServerChooseWindowWidget").SetActive(true);
    }

    /// <summary>
    /// Closes the server list window.
    /// </summary>
    private void CloseServerListWindow()
    {
        MGUtility.GetObj(gameObject, "MainWidget/ServerChooseWindowWidget").SetActive(false);
    }

    /// <summary>
    /// Checks the connect server.
    /// </summary>
    /// <returns><c>true</c> if the selected server can be connected, <c>false</c> otherwise.</returns>
    private bool CheckConnectServer()
    {
        // With no server selected an error confirm is shown and nothing connects.
        if(loginServer.CurrServerInfo == ServerInfoData.EMPTY)
        {
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1056);
            return false;
        }

        // Without a platform login a new token is requested instead of connecting, so OK has to be
        // pressed again afterwards.
        if (!Singleton<PlatformManager>.Instance.CanLoginServer())
        {
            Singleton<PlatformManager>.Instance.AccessToken();
            return false;
        }

        return true;
    }


    private void OnClickOK(GameObject obj)
    {
        if (CheckConnectServer())
        {
            // Setting STA_CONNECTING disables the OK button through the state binding; the flow
            // resumes in OnConnectOkHandle on NETWORK_CONNECT_OK.
            Singleton<NetManager>.Instance.BeginConnect(loginServer.CurrServerInfo.host.Value, loginServer.CurrServerInfo.port.Value);
            loginServer.state.Value = STA_CONNECTING;
        }
    }

    /// <summary>
    /// Called when [click chose server].
    /// </summary>
    /// <param name="obj">The object.</param>
    private void OnClickChoseServer(GameObject obj)
    {
        OpenServerListWindow();
    }

    /// <summary>
    /// Called when [close server].
    /// </summary>
    /// <param name="obj">The object.</param>
    private void OnCloseServer(GameObject obj)
    {
        CloseServerListWindow();
    }
    
    /// <summary>
    /// Called when [connect ok handle].
    /// </summary>
    /// <param name="args">The arguments.</param>
    private void OnConnectOkHandle(object[] args)
    {
        LogMgr.Log(string.Format("connect server({0}:{1})...", loginServer.CurrServerInfo.host.Value, loginServer.CurrServerInfo.port.Value));

        // The address is saved only after a successful connect, so InitServerList preselects this
        // server next time.
        Singleton<PlayerPrefsManager>.Instance.SaveServerAddr(loginServer.CurrServerInfo.host.Value, loginServer.CurrServerInfo.port.Value);

        Singleton<PlatformManager>.Instance.LoginServer();
        
    }

    /// <summary>
    /// Called when [login end handle].
    /// </summary>
    /// <param name="args">The arguments.</param>
    private void OnLoginEndHandle(object[] args)
    {
        // Expects args[0] as an int error code and args[1] as an int server time; a shorter array
        // just resets to the ready state.
        if (args.Length < 2)
        {
            LogMgr.Log("ERROR__OnLoginEndHandle(Args.Length wrong)");
            loginServer.state.Value = STA_READYTOSTART;
            return;
        }

        int errorCode = (int)args[0];
        // Any failure returns the button to the ready state; three known codes also show their own
        // confirm, and the token timeout confirm's callback logs out and requests a new token.
        if (errorCode != (int)ErrorType.SUCCESS)
        {
            LogMgr.Log("ERROR__OnLoginEndHandle::nErrCode==" + errorCode);
            loginServer.state.Value = STA_READYTOSTART;
            if ((int)ErrorType.LOGIN_TOKEN_TIMEOUT == errorCode)
            {
                Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1081,
                    () =>
                    {
                        Singleton<PlatformManager>.Instance.LogoutServer();
                        Singleton<PlatformManager>.Instance.AccessToken();
                    });
            }
            else if ((int)ErrorType.SERVER_MAINTAINCE == errorCode)
            {
                Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1082);
            }
            else if ((int)ErrorType.MISMATCH_VERSION == errorCode)
            {
                Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1083);
            }
            
            return;
        }
        // On success, prefs are reinitialised and the server time stored before the Leave
        // animation plays; DoAnimComplete then sees the LoginLeave state finish and changes scene.
        Singleton<PlayerPrefsManager>.Instance.ReInit();

        Globals.Instance.m_userData.m_nServerTime = (int)args[1];
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniLogin, "Leave", true);
        LogMgr.Log("connect server success");
    }
}
