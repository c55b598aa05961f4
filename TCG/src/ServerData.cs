/*
 * Loads one server config row by id and copies its address, port and display name as strings; an
 * id of 0 or an unmatched id leaves all three empty.
 */
using UnityEngine;

public class ServerData  {


    public ServerInfo m_serverInfo;          //数据结构
    public int m_ID;                        //ID
    public string m_strIP;                  //ip
    /// <summary>
    /// The port is kept as the string stored in the config, not parsed.
    /// </summary>
    public string m_strPort;                //端口
    public string m_strServerName;          //服名
    public ServerData(int nID) {
        Init();
        if (nID == 0){
            return;
        }
        m_ID = nID;
      System.Collections.Generic.List<ServerInfo> listInfo = StaticData.GetDataList<ServerInfo>(StaticData.DataType.DT_ServerInfo_Config);
      m_serverInfo = listInfo.Find(delegate(ServerInfo serverInfo)
      {
          return serverInfo.nID == nID;
      });
      if (m_serverInfo == null) {
          return;
      }
      // Copies the row's values only once the row is found.
      RegInit(); 
    }
    private void Init() {
        m_strIP = string.Empty;
        m_strPort = string.Empty;
        m_strServerName = string.Empty;
    }
    private void  RegInit() {
        m_strIP = m_serverInfo.strIp;
        m_strPort = m_serverInfo.strPort;
        m_strServerName = m_serverInfo.strServerName;
    }
}
