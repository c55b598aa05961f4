using System;
using System.Collections;
using System.IO;
using UnityEngine;
using Pathfinding.Serialization.JsonFx;

/// <summary>
/// The client's version check at start-up: reads the version file named by the url list, tells
/// whether a newer client is needed, and downloads the newer resource files into
/// ASSETBUNDLE_ROOT_PATH. Also keeps the notice that Startup fetched.
/// </summary>
public class GameVersionSystem : Singleton<GameVersionSystem>
{
    public static readonly string ASSETBUNDLE_ROOT_PATH = Path.Combine(Application.persistentDataPath, "AssetBundle");

    const string PREFS_RES_VERSION = "ResVersion";

    /// <summary>
    /// The version file: the newest client version, the resource version and the resource files
    /// (paths beside the version file) that make it up.
    /// </summary>
    public class VersionJson
    {
        public int version;
        public int resVersion;
        public string[] files;
    }

    public class NoticeJson
    {
        public int result;
        public string notice;
        public bool bIsShow;
    }

    public NoticeJson noticeJson;

    public VersionJson versionJson { get; private set; }

    public bool IsDownloading { get; private set; }

    public bool IsDone { get; private set; }

    public float CurrentDownloadingProgress { get; private set; }

    public IEnumerator PullVersionInfo()
    {
        versionJson = null;
        string url = urls.VersionURL;
        if (string.IsNullOrEmpty(url))
        {
            LogMgr.Log("No version url", LogType.Warning);
            yield break;
        }

        string strRes = null;
        using (HttpDownloader httpDownloader = new HttpDownloader())
        {
            yield return Globals.Instance.StartCoroutine(httpDownloader.Download(url, null));
            if (!httpDownloader.IsDone)
            {
                LogMgr.Log("Fail to load version", LogType.Error);
                yield break;
            }
            strRes = httpDownloader.GetDataAsText();
        }

        try
        {
            versionJson = JsonReader.Deserialize<VersionJson>(strRes);
        }
        catch (Exception e)
        {
            LogMgr.Log("Invalid version. " + e.Message, LogType.Error);
        }
    }

    public bool IsNeedDownloadNewClient()
    {
        return versionJson != null && versionJson.version > GameDefine.VERSION;
    }

    /// <summary>
    /// Starts the download and returns true when the version file names a newer resource version
    /// than the one saved here.
    /// </summary>
    public bool CheckAndUpdateVersion()
    {
        if (versionJson == null || versionJson.files == null || versionJson.files.Length == 0
            || versionJson.resVersion <= PlayerPrefs.GetInt(PREFS_RES_VERSION, 0))
        {
            return false;
        }
        IsDownloading = true;
        IsDone = false;
        CurrentDownloadingProgress = 0f;
        Globals.Instance.StartCoroutine(DownloadFiles());
        return true;
    }

    IEnumerator DownloadFiles()
    {
        string baseUrl = urls.VersionURL.Substring(0, urls.VersionURL.LastIndexOf('/') + 1);
        string[] files = versionJson.files;
        for (int i = 0; i < files.Length; ++i)
        {
            using (HttpDownloader httpDownloader = new HttpDownloader())
            {
                IEnumerator download = httpDownloader.Download(baseUrl + files[i], null);
                // Stepped here rather than run as a coroutine, so progress is updated every frame.
                while (download.MoveNext())
                {
                    CurrentDownloadingProgress = (i + httpDownloader.Progress) / files.Length;
                    yield return download.Current;
                }
                if (!httpDownloader.IsDone)
                {
                    IsDownloading = false;
                    yield break;
                }
                string path = Path.Combine(ASSETBUNDLE_ROOT_PATH, files[i]);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, httpDownloader.GetDataAsBytes());
            }
        }
        PlayerPrefs.SetInt(PREFS_RES_VERSION, versionJson.resVersion);
        CurrentDownloadingProgress = 1f;
        IsDone = true;
        IsDownloading = false;
    }
}
