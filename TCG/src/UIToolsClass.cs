/*
 * Text and hierarchy helpers for the UI. CheckWord and WrapWord test or mask text against the
 * shield word table from StaticData, and CheckWord first tests names against the shield symbol
 * table. The string helpers measure width by counting characters above code 255 as two units.
 * GetString, GetNewlineString and CutString build on that measure to cut text into pieces of a
 * given width.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

/// <summary>
/// UI方法类
/// </summary>
public class UIToolsClass : Singleton<UIToolsClass>
{
    /// <summary>
    /// 屏蔽字类型
    /// </summary>
    public enum ShieldType
    {
        /// <summary>
        /// 名称
        /// </summary>
        NAME = 0,

        /// <summary>
        /// 聊天
        /// </summary>
        CONTENT,
    }

    /// <summary>
    /// 查看是否有屏蔽字
    /// </summary>
    /// <param name="strContant"> 需要检查字符串 </param>
    /// <param name="type"> 屏蔽字类型 </param>
    /// <param name="bIsPopConfirm"> 是否弹出提示框 </param>
    /// <returns> true tongguo false 有屏蔽字 </returns>
    public bool CheckWord(string strContant, ShieldType type = ShieldType.NAME, bool bIsPopConfirm = true)
    {
        if (type == ShieldType.NAME)
        {
            // Symbols are checked only for names, and a symbol hit ends the check here with its
            // own error popup.
            if (!CheckSymbol(strContant,bIsPopConfirm))
                return false;
        }
        List<ShieldWordInfo> infoList = StaticData.GetDataList<ShieldWordInfo>(StaticData.DataType.DT_ShieldWord_Config);
        // Without the word table every text is rejected, whereas CheckSymbol passes every text
        // when its table is missing.
        if (infoList == null)
        {
            return false;
        }

        for (int i = 0; i < infoList.Count; i++)
        {
            ShieldWordInfo info = infoList[i];
            if (info == null || string.IsNullOrEmpty(info.strShieldWord))
            {
                continue;
            }
            // This is a plain substring test: the first table entry found anywhere in the text
            // decides, and its nErrorId is shown when bIsPopConfirm is true.
            if (strContant.Contains(info.strShieldWord))
            {
                if (bIsPopConfirm)
                {
                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, info.nErrorId);
                }
                return false;
            }
        }
        return true;
    }

    private bool CheckSymbol(string strContant, bool bIsPopConfirm = true)
    {
        if (StaticData.ms_listShieldSymbolConfig == null)
        {
            return true;
        }

        for (int i = 0; i< StaticData.ms_listShieldSymbolConfig.Count; i ++)
        {
            tcgData.ShieldSymbolConfig info = StaticData.ms_listShieldSymbolConfig[i] ;
            if (info == null || string.IsNullOrEmpty(info.KeyWord))
            {
                continue;
            }
            if (strContant.Contains(info.KeyWord))
            {
                if (bIsPopConfirm)
                {
                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, info.ErrorID);
                }
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 把屏蔽字替换为*
    /// </summary>
    /// <param name="strContent"></param>
    /// <returns></returns>
    public string WrapWord(string strContent)
    {
        List<ShieldWordInfo> infoList = StaticData.GetDataList<ShieldWordInfo>(StaticData.DataType.DT_ShieldWord_Config);
        if (infoList == null)
        {
            // A missing table gives an empty string rather than the input.
            return string.Empty;
        }

        for (int i = 0; i < infoList.Count; i++)
        {
            ShieldWordInfo info = infoList[i];
            if (info == null || string.IsNullOrEmpty(info.strShieldWord))
            {
                continue;
            }

            // Each hit is replaced by asterisks of the same length, so "abcd" with the word "bc"
            // becomes "a**d". Later entries are matched against the text already masked.
            if (strContent.Contains(info.strShieldWord))
            {
                string tempStr = new string('*', info.strShieldWord.Length);
                strContent = strContent.Replace(info.strShieldWord, tempStr);
            }
        }
        return strContent;
    }

    /// <summary>
    /// 截取字符串
    /// </summary>
    /// <param name="str"></param>
    /// <param name="len"></param>
    /// <returns></returns>
    public string GetString(string str, int len)
    {
        string resultStr = string.Empty;
        int charLen = this.StrToCharLength(str);
        int nStrLen = str.Length;
        int tagLen = 0;
        int subIndex = 0;
        // Keeps the longest prefix whose width is at most len without splitting a wide character.
        // "a中b" with len 2 reaches width 3 at i = 1, giving "a". "中a中" with len 3 reaches exactly
        // 3 at i = 1, giving "中a".
        if (charLen > len)
        {
            for (int i = 0; i < nStrLen; i++)
            {
                if (System.Convert.ToInt32(str.ToCharArray()[i]) > 255)
                {
                    tagLen += 2;
                }
                else
                {
                    tagLen++;
                }
                if (tagLen > len)
                {
                    subIndex = i;
                    break;
                }
                else if (tagLen == len)
                {
                    subIndex = i + 1;
                    break;
                }
            }
            if (subIndex >= 0)
            {
                resultStr = str.Substring(0, subIndex);
            }
        }
        else
        {
            resultStr = str;
        }
        return resultStr;
    }

    /// <summary>
    /// 切割字符串   例如：ABCDEFG 切割为 AB@CD@EF@G
    /// <summary>
    /// <param name="str"></param>
    /// <param name="len"></param>
    /// <returns></returns>
    public string GetNewlineString(string str, int len = 15,string targetChar = "\n")
    {
        string resultStr = string.Empty;
        int charLen = this.StrToCharLength(str);
        // Recurses on whatever GetString leaves. "中文字" (width 6) with len 3 becomes "中", newline,
        // "文", newline, "字", each piece at most width 3.
        if (charLen > len)
        {
            resultStr = this.GetString(str, len);
            string remainStr = str.Remove(0, resultStr.Length);

            return resultStr + targetChar + this.GetNewlineString(remainStr, len, targetChar);
        }
        else
        {
            resultStr = str;
        }
        return resultStr;
    }

    /// <summary>
    /// 将数据分割成 规定长度的字符数组
    /// </summary>
    /// <param name="str"></param>
    /// <param name="len"></param>
    /// <returns></returns>
    public string[] CutString(string str,int len = 53)
    {
        if (str == null)
            return null;
        // The pieces are joined with '@' and split again, so an '@' already in str also splits the
        // text at that point.
        string temStr = this.GetNewlineString(str, len, "@"); ;
        string[] strArr = temStr.Split('@');
        return strArr;
    }

    /// <summary>
    /// 根据ASCII码的255阶段分割，普通字符用1位表示，涉及到中文等特殊字符用2位表示
    /// <summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public int StrToCharLength(string str)
    {
        int len = 0;
        for (int i = 0; i < str.Length; i++)
        {
            // Each UTF-16 unit above 255 counts as two, so "a中" has width 3.
            if (System.Convert.ToInt32(str.ToCharArray()[i]) > 255)
            {
                len += 2;
            }
            else
            {
                len++;
            }
        }
        return len;
    }

    /// <summary>
    /// 判断是否是数字字符串
    /// </summary>
    /// <param name="strNumber"></param>
    /// <returns></returns>
    public bool IsNumberStr(string strNumber)
    {
        // Rejects any character other than digits, '.' and '-', and then any two dots or two
        // dashes with only digits between them.
        if (System.Text.RegularExpressions.Regex.IsMatch(strNumber, "[^0-9.-]"))
        {
            return false;
        }
        else if (System.Text.RegularExpressions.Regex.IsMatch(strNumber, @"[0-9]*[.][0-9]*[.][0-9]*"))
        {
            return false;
        }
        else if (System.Text.RegularExpressions.Regex.IsMatch(strNumber, @"[0-9]*[-][0-9]*[-][0-9]*"))
        {
            return false;
        }
        else
        {
            // Accepts forms such as "12", "-12", "3.5", ".5" and "-.5". "5." fails because pattern
            // needs a final digit, and the empty string matches neither pattern.
            string pattern = "^([-]|[.]|[-.]|[0-9])[0-9]*[.]*[0-9]+$";
            string pattern2 = "^([-]|[0-9])[0-9]*$";
            System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex("(" + pattern + ")" + "|" + "(" + pattern2 + ")");
            return rx.IsMatch(strNumber);
        }
    }

    /// <summary>
    /// 实例化子物体
    /// </summary>
    /// <param name="targetTrans"></param>
    /// <param name="copePrefab"></param>
    public void InstantiateChildrenFromPrefab(Transform targetTrans, GameObject copePrefab)
    {
        GameObject goPrefab = UnityEngine.Object.Instantiate(copePrefab) as GameObject;
        // Existing children are destroyed immediately, from the last index down, so the indices
        // stay valid and old children are not mixed with the new ones.
        for (int i = targetTrans.childCount - 1; i >= 0; i--)
        {
            UnityEngine.Object.DestroyImmediate(targetTrans.GetChild(i).gameObject);
        }

        // Children are listed first because reparenting each one removes it from the clone and
        // shifts the remaining indices. The empty clone is destroyed at the end.
        BetterList<Transform> t = new BetterList<Transform>();
        int childNum = goPrefab.transform.childCount;
        for (int i = 0; i < childNum; i++)
        {
            t.Add(goPrefab.transform.GetChild(i));
        }
        for (int i = 0; i < childNum; i++)
        {
            GameObject go = t[i].gameObject;
            string name = go.name;
            go.name = name;
            Vector3 pos = go.transform.localPosition;
            Quaternion rot = go.transform.localRotation;
            Vector3 scale = go.transform.localScale;
            // Assigning parent keeps the world transform, so the saved local position, rotation
            // and scale are written back to match the prefab's layout.
            go.transform.parent = targetTrans;
            go.transform.localPosition = pos;
            go.transform.localRotation = rot;
            go.transform.localScale = scale;
        }
        UnityEngine.Object.DestroyImmediate(goPrefab);
    }
}
