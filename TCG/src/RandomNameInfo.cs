/*
 * Sorts random name config rows into four static dictionaries by ID range, one NameStruct per row
 * holding the three name parts and the weight. The dictionaries are shared by every instance, and
 * a repeated ID overwrites the earlier entry.
 */
using System.Collections.Generic;

public class NameStruct
{
    public string strFirstName;
    public string strSecondName;
    public string strLastName;
    public int nWieghtNum;	// 权重

    public NameStruct()
    {
    }
}

public class RandomNameInfo
{
    public int nID; // 随机名ID
    public string strFirstName;// 姓（随机选择）
    public string strSecondName;// 中间部分（随机，从对应的表里选择）
    public string strLastName;// 名字（权重选择，得到名字ID，也是个随机行为）
    public int nWeight;// 权重

    public static Dictionary<int, NameStruct> m_dicFirstList = new Dictionary<int, NameStruct>();
    public static Dictionary<int, NameStruct> m_dicSecondList = new Dictionary<int, NameStruct>();
    public static Dictionary<int, NameStruct> m_dicThirdList = new Dictionary<int, NameStruct>();
    public static Dictionary<int, NameStruct> m_dicFourthList = new Dictionary<int, NameStruct>();

    public RandomNameInfo()
    {
    }

    public void Parse(tcgData.RandomNameListConfig sData)
    {
        nID = sData.ID;
        NameStruct sRand = new NameStruct();
        sRand.strFirstName = sData.First_Name;
        sRand.strSecondName = sData.Second_Name;
        sRand.strLastName = sData.Last_Name;
        sRand.nWieghtNum = sData.Weight;

        // Each range excludes both ends: ID 65000 goes to the first dictionary, 70000 to none and
        // 70001 to the second. Rows at a boundary or outside 60001–99999 are not stored anywhere.
        if (nID > 60000 && nID < 70000)
        {
            m_dicFirstList[nID] = sRand;
        }
        if (nID > 70000 && nID < 80000)
        {
            m_dicSecondList[nID] = sRand;
        }
        if (nID > 80000 && nID < 90000)
        {
            m_dicThirdList[nID] = sRand;
        }
        if (nID > 90000 && nID < 100000)
        {
            m_dicFourthList[nID] = sRand;
        }
    }
}
