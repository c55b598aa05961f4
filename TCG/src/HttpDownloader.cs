/*
 * Downloads one resource over HTTP with WWW inside a coroutine, trying up to ten times. A Download
 * enumerator builds the URL, restarts stalled or failed requests, and sets IsDoing and IsDone.
 * GetDataAsText and GetDataAsBytes return data only once IsDone is set. The WWW object is kept
 * between calls and released by Dispose.
 */
using System;
using System.Collections;
using UnityEngine;

public class HttpDownloader : IDisposable
{
    /// <summary>
    /// Seconds without progress before an attempt is abandoned.
    /// </summary>
    const int TIMEOUT = 10;
    const int MAX_RETRY_NUMBER = 10;

    WWW _www;
    float _lastTime;
    float _lastProgress;

    public bool IsDoing { get; private set; }
    public bool IsDone { get; private set; }

    #region 属性方法

    public float Progress
    {
        get { return (_www != null ? _www.progress : 0f); }
    }

    #endregion

    /// <summary>
    /// 方式1：传整个URL地址
    /// </summary>
    public IEnumerator Download(string api, string[] postData = null)
    {
        // The text after the last slash becomes the relative path and the rest the base URL;
        // postData holds alternating field names and values.
        var index = api.LastIndexOf('/');
        var url = api.Substring(0, index);
        var param = api.Substring(index + 1);
        if (postData == null)
            return Download(url, param);
        var wwwForm = new WWWForm();
        for (int i = 0; i < postData.Length; i += 2)
        {
            wwwForm.AddField(postData[i], postData[i + 1]);
        }
        return Download(url, param, wwwForm.data);
    }

    public IEnumerator Download(string baseUrl, string relativeFilePathName, byte[] postData = null, string getData = null, bool bIsJointURL = true)
    {
        IsDoing = true;
        IsDone = false;

        //Check HTTP URL
        if (!string.IsNullOrEmpty(baseUrl) && (baseUrl[baseUrl.Length - 1] != '/'))
        {
            // Ensures there is one separator, so base b and path f join as b/f.
            baseUrl += '/';
        }

        //GET Data
        if (string.IsNullOrEmpty(getData))
        {
            // When no query is given, a seconds-since-epoch timestamp is added, so request URLs
            // differ from one second to the next.
            getData = "_timestamp=" + _GetTimestamp();
        }

        //Create full URL
        string fullUrl = string.Empty;

        if (bIsJointURL)
        {
            fullUrl = baseUrl + relativeFilePathName + "?" + getData;
        }
        else
        {
            // Here the relative path is left out and getData is appended straight to the base.
            fullUrl = baseUrl + getData;
        }

        //Download one file, maybe try another time if failed, max retry 10 times
        for (int retry = 0; retry < MAX_RETRY_NUMBER; retry++)
        {
            if (_www != null)
            {
                _www.Dispose();
            }
            if (postData == null)
            {
                _www = new WWW(fullUrl);
            }
            else
            {
                _www = new WWW(fullUrl, postData);
            }

            //wait www
            _lastTime = Time.time;
            // The timeout counts from the last progress change, not from the start, so a slow
            // download that keeps moving is not cut off.
            while ((Time.time - _lastTime) <= TIMEOUT)
            {
                yield return null;

                //check www is done
                if (_www.isDone)
                {
                    break;
                }

                //due to www isn't timeout in GPRS, so check progress
                if (Mathf.Abs(_www.progress - _lastProgress) > 0.001f)
                {
                    _lastTime = Time.time;
                    _lastProgress = _www.progress;
                }
            }

            // Error
            if (!_www.isDone || !string.IsNullOrEmpty(_www.error))
            {
                DebugComponent.ShowLog(_www.error, false);
                LogMgr.Log(_www.error + "  " + relativeFilePathName, LogType.Error);
                continue;    //try again
            }
            else
            {
                break;       //break
            }
        }

        IsDoing = false;

        //Success
        if (_www.isDone && string.IsNullOrEmpty(_www.error))
        {
            IsDone = true;
        }
        else
        {
            LogMgr.Log("Failed to download " + relativeFilePathName, LogType.Error);
            // After the last failed attempt the WWW is released, so Progress then reads 0.
            _www.Dispose();
            _www = null;
        }
    }

    string _GetTimestamp()
    {
        // Whole seconds since the Unix epoch, converted to Int32.
        var ts = DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));
        return Convert.ToInt32(ts.TotalSeconds).ToString();
    }

    public string GetDataAsText()
    {
        if (!IsDone) return string.Empty;
        return _www.text;
    }

    public byte[] GetDataAsBytes()
    {
        if (!IsDone) return null;
        return _www.bytes;
    }

    public void Dispose()
    {
        if (_www != null)
        {
            _www.Dispose();
        }
    }
}
