/*
 * Sends log messages to the Unity console by severity, and holds a queued path for writing Unity
 * log callbacks to a daily file. OnUnityLogHandle builds a titled entry and enqueues it under a
 * lock on the queue. WriterThread loops while m_bIsThread is set, calling WriteLocalLog to dequeue
 * one entry and write it through a lazily created StreamWriter on the stream opened by
 * CheckLogFile. OnDestroy clears the loop flag, unregisters the Unity callback, and disposes the
 * writer and stream.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

public class LogMgr
{
    /// <summary>
    /// Indexed by the integer value of UnityEngine.LogType, whose order is Error, Assert, Warning,
    /// Log, Exception.
    /// </summary>
    private static string[] m_arrStrLogType = new string[] {"Error:","Assert:","Warning:","Log:","Exception:" };


    #region 写文件

    private static FileStream m_Filestream = null;
    private static StreamWriter m_StreamWriter = null;

    private static string m_strFileName = string.Empty;

    private struct LogInfo
    {
        public string strTitle;

        public string strLog;

        public string stackTrace;
        
    }


    private static System.Threading.Thread m_Thread;

    private static bool m_bIsThread;

    /// <summary>
    /// 日志队列
    /// </summary>
    private static Queue<LogInfo> m_queLog;
    #endregion

    #region 初始化与释放资源

    //发布后日志的主要作用为查问题
    public static void Init( string channel = "common", string version = "1.0.0", string user = "default" )
    {
    }

    /// <summary>
    /// 检查日志文件， 如果不存在就创建一个
    /// </summary>
    private static void CheckLogFile()
    {
        string path = string.Empty;

        // The directory path is set only when dataPath has a slash after its first character.
        int id = UnityEngine.Application.dataPath.TrimEnd('/').LastIndexOf('/');
        if (id > 0)
            path = UnityEngine.Application.temporaryCachePath + "/DebugLog";

        if (!Directory.Exists(path))
            Directory.CreateDirectory( path );

        // One file per day, named from year, month and day without zero padding; an existing file
        // is opened for appending.
        m_strFileName = path + "/" + System.DateTime.Now.Year.ToString() + "-" + System.DateTime.Now.Month.ToString() + "-" + System.DateTime.Now.Day.ToString() + "_Log.txt";
        if (!File.Exists(m_strFileName))
        {
            m_Filestream = File.Create(m_strFileName);
        }
        else
        {
            m_Filestream = File.Open(m_strFileName, FileMode.Append);
        }
    }

    /// <summary>
    /// 关闭文件流
    /// </summary>
    public static void OnDestroy()
    {
        m_bIsThread = false;
        // The Unity callback is unregistered before the writer and stream are closed.
        UnityEngine.Application.RegisterLogCallback(null);
        if (m_StreamWriter != null)
        {
            m_StreamWriter.Dispose();
            m_StreamWriter.Close();
        }
        if (m_Filestream != null)
        {
            m_Filestream.Dispose();
            m_Filestream.Close();
        }
    }

    #endregion

    /// <summary>
    /// 输出日志处理回调
    /// </summary>
    /// <param name="strLog">输出的信息</param>
    /// <param name="stackTrace">堆信息</param>
    /// <param name="type">输出类型 Error、Assert、Warning、Log、Exception</param>
    private static void OnUnityLogHandle(string strLog, string stackTrace, UnityEngine.LogType type)
    {
        string strTitle = GetLogTitle(type);
        LogInfo info;
        info.strTitle = strTitle;
        info.strLog = strLog;
        info.stackTrace = stackTrace;
        lock (m_queLog)
        {
            m_queLog.Enqueue(info);
        }
    }

    /// <summary>
    /// 写入日志线程
    /// </summary>
    private static void WriterThread()
    {
        if (m_queLog == null) return;
        while(m_bIsThread)
        {
            if (m_queLog.Count > 0)
            {
                WriteLocalLog();
            }
        }
    }

    /// <summary>
    /// 取得输出日志的标题
    /// </summary>
    private static string GetLogTitle(UnityEngine.LogType type)
    {
        // Time fields are not zero-padded, so a title reads like 9:5:3 LogType : Warning:.
        string strTime = System.DateTime.Now.Hour.ToString() + ":" + System.DateTime.Now.Minute.ToString() + ":" + System.DateTime.Now.Second.ToString();

        string strRet = string.Empty;

        int id = (int)type;
        // A type outside the array leaves the label empty.
        if (id >= 0 && id < m_arrStrLogType.Length)
            strRet = m_arrStrLogType[id];

        return strTime + " LogType : " + strRet;
    }

    /// <summary>
    /// 写入一条日志到文件
    /// </summary>
    private static void WriteLocalLog()
    {
        if (m_queLog == null || m_queLog.Count == 0)   return;
        LogInfo info;
        lock (m_queLog)
        {
            // Count is checked again inside the lock because another thread may have emptied the
            // queue after the first check.
            if (m_queLog.Count == 0) return;
            info = m_queLog.Dequeue();
        }
        lock (m_Filestream)
        {
            if (!m_Filestream.CanWrite)
            {
                // A stream that can't be written throws after the entry has already been dequeued.
                throw new System.Security.SecurityException("file is read only ; fileName = "+ m_strFileName);
            }
            if (m_StreamWriter == null)
            {
                m_StreamWriter = new StreamWriter(m_Filestream);
            }

            // Each entry takes three lines: title, message and stack trace.
            m_StreamWriter.WriteLine(info.strTitle);
            m_StreamWriter.WriteLine(info.strLog);
            m_StreamWriter.WriteLine(info.stackTrace);
        }
    }

    /// <summary>
    /// 输出日志
    /// </summary>
    /// <param name="message">输出信息</param>
    /// <param name="type">日志级别</param>
    public static void Log(System.Object message, [Optional, DefaultParameterValue(UnityEngine.LogType.Log)]UnityEngine.LogType type)
    {
        switch (type)
        {
        // Error, Assert and Exception go to Debug.LogError, Warning goes to LogWarning, and any
        // other type goes to Debug.Log.
        case UnityEngine.LogType.Error:
        case UnityEngine.LogType.Assert:
        case UnityEngine.LogType.Exception:
            UnityEngine.Debug.LogError(message);
            break;
        case UnityEngine.LogType.Warning:
            UnityEngine.Debug.LogWarning(message);
            break;
        default:
            UnityEngine.Debug.Log(message);
            break;
        }
    }


    /// <summary>
    /// f, wf and ef apply string.Format and log at normal, warning and error level respectively.
    /// </summary>
    public static void f( string format, params object[] args )
    {
        UnityEngine.Debug.Log(string.Format( format, args ));
    }

    public static void wf( string format, params object[] args )
    {
        UnityEngine.Debug.LogWarning( string.Format( format, args ) );
    }

    public static void ef( string format, params object[] args )
    {
        UnityEngine.Debug.LogError( string.Format( format, args ) );
    }


}
