/*
 * Runs the client start-up sequence as one coroutine. It sets up the display, fetches the URL list
 * and version info, and blocks on a forced client download or runs an in-place update with a
 * progress bar. It then loads static data, the notice and the server list, checks any saved login
 * token and switches to the login scene. Each step runs only after the one before it finishes, and
 * GetUrls must come first because the later steps read the URLs it fills in. Any failure that ends
 * the coroutine early leaves the game on the loading screen or on a confirm dialog.
 */
using teltaRix;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Pathfinding.Serialization.JsonFx;

public class Startup : Singleton<Startup>
{
    /// <summary>
    /// Start-up only proceeds from GAME_STA_NONE. Any other status logs an error and ends the
    /// coroutine without doing anything.
    /// </summary>
    public IEnumerator Start()
    {
        Application.targetFrameRate = 30; 
        //设置成全屏	
        Resolution curResolution = Screen.currentResolution;
        Screen.SetResolution(curResolution.width, curResolution.height, true, 30);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
 
        //检查当前游戏状态
        if ( Globals.Instance.m_gameStatus != GameDefine.GAME_STATUS.GAME_STA_NONE )
        {
            LogMgr.Log( string.Format( "Interrupt the process of start up since the current game status is '{0}'", Globals.Instance.m_gameStatus.ToString() ), LogType.Error );
            yield break;
        }

        //下载svrlist的url
        yield return Globals.Instance.StartCoroutine(GetUrls());

        //获取Version信息，
        yield return Globals.Instance.StartCoroutine( Singleton<GameVersionSystem>.Instance.PullVersionInfo());

        //检查当前客户端是否需要下载新版，如果是则提示玩家，并返回
        if (Singleton<GameVersionSystem>.Instance.IsNeedDownloadNewClient())
        {
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ONLYOK, "当前版本太旧，请下载最新版本！", () =>
            {
                Singleton<PlatformManager>.Instance.OpenDownloadPage();
            }, null);
            yield break; //直接返回，结束启动
        }

        //检查当前客户端是否需要更新，如果是则弹出更新提示，如果确认则开始更新（包括网络读取检查，SD读写准备，开始下载等）
        if ( Singleton<GameVersionSystem>.Instance.CheckAndUpdateVersion() )
        {
            //Loading界面显示进度
            LayoutLoading.Instance.State = (int)LayoutLoading.LoadingState.Downloading;
            LayoutLoading.Instance.Percent = 0;
            LayoutLoading.Instance.ShowProgressBar = true;

            // Polls the download once per frame and copies its progress to the loading bar until
            // IsDownloading turns false.
            while (Singleton<GameVersionSystem>.Instance.IsDownloading )
            {
                if (LayoutLoading.Instance != null)
                {
                    LayoutLoading.Instance.Percent = Singleton<GameVersionSystem>.Instance.CurrentDownloadingProgress;
                }
                yield return null;
            }

            // When the download ends without IsDone, a configured error message is shown and
            // start-up stops.
            if ( !Singleton<GameVersionSystem>.Instance.IsDone )
            {
                string strMsg = MessageManager.Instance.GetMessageInfo( 2011 );
                Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, strMsg, null, null);
                yield break; //失败则中断正常流程
            }
            LayoutLoading.Instance.Percent = 1;
            //等待0.5秒
            yield return new WaitForSeconds(0.5f);
        }

        //开始进入加载流程，读取资源
        LayoutLoading.Instance.State = (int)LayoutLoading.LoadingState.Loading;
        LayoutLoading.Instance.Percent = 0;
        LayoutLoading.Instance.ShowProgressBar = true;

        //加载静态数据
        Singleton<NetManager>.Instance.Initialize();
        TCGInput.InputManager.Instance.Init();
        Singleton<SoundManager>.Instance.Initialize( Globals.Instance.gameObject );
        yield return Globals.Instance.StartCoroutine(StaticData.Initialize());

        LayoutLoading.Instance.Percent = 1;

        //加载公告数据
        LayoutLoading.Instance.State = (int)LayoutLoading.LoadingState.Notice;
        yield return Globals.Instance.StartCoroutine(GetNotice());

		//加载公告数据完成后获得服务器列表数据		
		yield return Globals.Instance.StartCoroutine(Singleton<GameDataManager>.Instance.PullServerList());

        // verify token. DO NOT redirect to login scene if the token is expired.
        // user still can using such expired token to enter game and need to re-enter
        // username and password.
        yield return Globals.Instance.StartCoroutine(VerifyToken());

         //切换至登录场景
        Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_LOGIN);
        yield break;
    }

    /// <summary>
    /// When a token is saved, sends it and the account ID to the verify path from the misc config.
    /// The token is kept only if the reply's "result" is 0.
    /// </summary>
    IEnumerator VerifyToken()
    {
        string strToken;
        int nAccountId;
        if (Singleton<PlayerPrefsManager>.Instance.TryAndGetServerToken(out strToken, out nAccountId))
        {
            // do verify
            string strVerifyRes = null;
            using (HttpDownloader httpDownloader = new HttpDownloader())
            {
                yield return Globals.Instance.StartCoroutine(
                    httpDownloader.Download(
                        urls.pack2(new Uri(StaticData.ms_misc["webapi_verify"]).AbsolutePath),
                        new string[] { "token", strToken, "accountId", nAccountId.ToString() }
                    ));

                // On a failed download strVerifyRes stays null. The parse below then fails or
                // yields no usable result, and the flow ends at the token clear.
                if (httpDownloader.IsDone)
                {
                    strVerifyRes = httpDownloader.GetDataAsText();
                }
            }
            
            // A reply that cannot be parsed, has no "result" key, or holds a non-int value is
            // swallowed here and treated like a rejected token.
            try
            {
                Dictionary<string, object> verifyObj = JsonReader.Deserialize<Dictionary<string, object>>(strVerifyRes);
                int nRes = (int)verifyObj["result"];
                if (nRes == 0)
                {
                    // do nothing, game will switch to login scene later
                    // because current scene flow program doesn't support re-enter login scene
                    yield break;
                }
            }
            catch
            {
                // do nothing
            }

            Singleton<PlayerPrefsManager>.Instance.ClearServerToken();
        }

        yield break;
    }
    //获取系统公告数据
    IEnumerator GetNotice()
    {
        string strRes = null;
        using (HttpDownloader httpDownloader = new HttpDownloader())
        {
            string url = urls.getNoticeURL();
            yield return Globals.Instance.StartCoroutine(httpDownloader.Download(url, null));

            if (!httpDownloader.IsDone)
            {
                LogMgr.Log( "Fail to load notice", LogType.Error );
                yield break;
            }

            strRes = httpDownloader.GetDataAsText();
        }

        try
        {
            GameVersionSystem.NoticeJson noticejson = JsonReader.Deserialize<GameVersionSystem.NoticeJson>(strRes);
            Singleton<GameVersionSystem>.Instance.noticeJson = noticejson;
        }
        catch (Exception e)
        {
            LogMgr.Log( "Invalid notive. " + e.Message, LogType.Error );
        }
    }

    /// <summary>
    /// Fetches a plain-text list of key=value lines and fills the urls fields from it. A key that
    /// is missing leaves its field null.
    /// </summary>
    IEnumerator GetUrls()
    {
        //清空，重新获取
        urls.ServerListURL = null;
        urls.NoticeURL = null;
        urls.VersionURL = null;

        string strRes = null;
        using (HttpDownloader httpDownloader = new HttpDownloader())
        {
            string url = urls.getUrls();

            // With no URL-list address configured, the coroutine returns silently.
            if(string.IsNullOrEmpty(url))
            {
                      
                yield break ;
            }
            yield return Globals.Instance.StartCoroutine(httpDownloader.Download(url, null));

            if (!httpDownloader.IsDone)
            {
                LogMgr.Log( "Fail to load Urls", LogType.Error );
                yield break;
            }

            strRes = httpDownloader.GetDataAsText();
        }

        if(string.IsNullOrEmpty(strRes))
        {
            LogMgr.Log( "Urls is null", LogType.Error );
            yield break ;
        }

        // Lines must be separated by CRLF. A file that uses only LF ends up as a single line.
        string[] strAll = strRes.Split(new string[] { "\r\n" }, StringSplitOptions.None);

        if(strAll == null || strAll.Length == 0)
        {
            yield break ;
        }

        DebugComponent.ShowLog("url.txt:"+strRes,false);
        DebugComponent.ShowLog("allLines count:" + strAll.Length, false);

        urls.ServerListURL = AnalyzeURL( strAll ,  "ServersUrl" );
        urls.NoticeURL = AnalyzeURL( strAll , "NoticeUrl");
        urls.VersionURL = AnalyzeURL( strAll , "ClientUpdateUrl");
        urls.RecordListURL = AnalyzeURL( strAll , "RecordListURL" );
        urls.RecordInfoURL = AnalyzeURL( strAll , "RecordInfoURL" );

        urls.UpdateApkURL = AnalyzeURL(strAll, "UpdateApkURL");

    }

    /// <summary>
    /// Returns the value of the first line whose key matches exactly and case-sensitively, or null
    /// if none does. Only the first '=' separates key from value; for "a=b=c" the result is "b=c".
    /// </summary>
    string AnalyzeURL( string[] strContents , string strName )
    {
        string url = null;
        for (int i = 0; i < strContents.Length; i++)
        {
            if (string.IsNullOrEmpty(strContents[i]))
            {
                continue;
            }

            // The split is limited to two parts, so '=' characters inside the value are kept. Key
            // and value are not trimmed, so a space before the '=' prevents a match.
            var temp = strContents[i].Split(new char[] { '=' }, 2);
            if (temp == null || temp.Length < 2)
            {
                continue;
            }

            if (!temp[0].Equals(strName))
            {
                continue;
            }

            url = temp[1];
            break; //只支持一行，这里假定不会超过一行
        }
        return url;
    }


}
