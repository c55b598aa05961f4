/*
 * Wraps the PlatformJALBEBEX SDK for login. CanLoginServer checks whether user info can be read
 * and re-initialises the SDK when it cannot. LoginServer forwards the three values to the game
 * server only when that info is available.
 */
using UnityEngine;



public class PlatformManager : Singleton<PlatformManager>
{
    public PlatformManager( )
    {

    }

    public void AccessToken()
    {
        PlatformJALBEBEX.InitSDK();
    }

    public bool CanLoginServer()
    {
        string tocken;
        string accid;
        string sergmntflg;
        bool ret = PlatformJALBEBEX.GetUserInfo(out accid, out tocken, out sergmntflg);
        if (!ret)
        {
            PlatformJALBEBEX.InitSDK();
        }
       

        return ret;
    }

    public void LoginServer()
    {
        string tocken;
        string accid;
        string sergmntflg;
        if (PlatformJALBEBEX.GetUserInfo(out accid, out tocken, out sergmntflg))
        {
            NetSender.Instance.CS_LoginServerForJALBEBEX(accid, tocken, sergmntflg);
        }
    }

    public void LogoutServer()
    {
        Debug.LogError("KR Login Fail???");
    }

    #region 更新下载

    public void OpenDownloadPage()
    {
        // Nothing opens when no update URL is configured.
        if (!string.IsNullOrEmpty(urls.UpdateApkURL))
        {
            Application.OpenURL(urls.UpdateApkURL);
        }
    }

    #endregion



}
