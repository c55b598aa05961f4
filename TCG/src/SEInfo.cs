using System;
using System.Collections;
using UnityEngine;

public class SEInfo
{
    public int nID;// SEID
    public string strPrefabName;// 预制件名称
    public int nDelay;// 延时产生
    public bool bIsLoop;// 是否循环播放
    public int nAOEType;// 播放类型 
    public string strSound;// 音效，代表音效表中的ID 
    public bool bIsBlack;// 是否黑屏
    public bool bIsTurn;// 是否卡屏
    public ArrayList arrShakePoint;// 震屏的触发动画帧
    public string strResPath;// 具体的全路径 

    private const string SE_PATH = "Prefab/Effect/";

    public SEInfo()
    {

    }

    public void Parse(tcgData.SE_Config sData)
    {
        nID = sData.ID;
        strPrefabName = sData.Prefab_Name;
        nDelay = sData.Delay;
        // Any non-zero Loop value turns looping on.
        bIsLoop = sData.Loop == 0 ? false : true;
        nAOEType = sData.AOE_Type;
        strSound = sData.Sound;
        // The mapping is inverted: a value of 1 means off, and any other value, 0 included, means
        // on. The same holds for Turn below.
        bIsBlack = sData.Black == 1 ? false : true;
        bIsTurn = sData.Turn == 1 ? false : true;
        strResPath = SE_PATH + strPrefabName;

        arrShakePoint = new ArrayList();
        // An empty Shake string yields no entries, and int.Parse throws on any entry that is not
        // a whole number.
        string[] strTemp = sData.Shake.Length == 0 ? new string[0] : sData.Shake.Split(',');
        if (strTemp != null)
        {
            for (int i = 0; i < strTemp.Length; ++i)
            {
                arrShakePoint.Add(int.Parse(strTemp[i]));
            }
        }
    }
}
