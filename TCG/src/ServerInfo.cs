/*
 * Copies one server config row; the numeric type is cast to Type unchecked, so a value outside 0–2
 * is kept as an unnamed enum value.
 */
using System;

// 服务器信息 
public class ServerInfo
{
    public int nID;// 服务器ID
    public Type eType;// 渠道ID 0:ALL | 1:Android | 2:iOS
    public string strServerName;// 服务器名称
    public string strIp;// 服务器IP
    public string strPort;// 服务器端口

    public ServerInfo()
    {

    }

    public void Parse(tcgData.ServerConfig sData)
    {
        nID = sData.id;
        eType = (Type)sData.type;
        strServerName = sData.name;
        strIp = sData.ip;
        strPort = sData.port;
    }

    public enum Type
    {
        ALL = 0,
        ANDROID = 1,
        IOS = 2,
    }
}
