/*
 * Shows one server choice on the login screen. Awake caches the "Label" child, and
 * SetServerMessage copies the IP and port from ServerData into public fields and shows the server
 * name.
 */
using System;
using UnityEngine;
/// <summary>
/// 选择登陆账号界面
/// <summary>
public class ServerLogin : MonoBehaviour
{
    [HideInInspector]
    public  ServerData  m_serverData;              //服务器信息
    [HideInInspector]
    public  string      m_strIP;                   //IP
    [HideInInspector]
    public  string      m_strServerName;           //服务器名称
    [HideInInspector]
    public  int         m_nPort;                   //端口号
    [HideInInspector]
    public  UILabel     m_labName;                 //服务器名字

    private GameObject  m_obj;                     //this object        

    void Awake()
    {
        m_obj       = gameObject;
        m_labName   = MGUtility.GetCompt<UILabel>(m_obj, "Label");
    }

    public void SetServerMessage(ServerData _serverData)
    {
        m_serverData        = _serverData;
        m_strIP             = m_serverData.m_strIP;
        // Convert.ToInt32 turns a null port string into 0 and throws FormatException on
        // non-numeric text. In that case the method stops and the label is not updated.
        m_nPort             = System.Convert.ToInt32(m_serverData.m_strPort);
        m_labName.text      = m_serverData.m_strServerName;
    }   
}
