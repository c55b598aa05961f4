/*
 * Builds a random nickname from three name parts. RadomName draws a weighted index from
 * RandomWeight and mixes it with the user ID into a seven-digit number. It splits that number into
 * a library selector and three two-digit part numbers, which it stores in fields. RandomName then
 * reads those fields to look up first, second and last parts in the chosen RandomNameInfo
 * dictionary and joins them. The part fields hold valid values only after RadomName has set them.
 */
using UnityEngine;

public class RadomNameManager :Singleton<RadomNameManager>
{
	//随机的数字
	private int m_nRandomNum;
	private int m_nFirstNum;
	private int m_nSecondNum;
	private int m_nThirdNum;
	private int m_nTypeNum;
	
	public RadomNameManager()
	{

	}

	/// <summary>
	/// 随机昵称
	/// </summary>
	public string  RadomName()
	{
		//随机出一个七位数的数字

		m_nRandomNum = 39251 * RandomWeight() + Globals.Instance.m_userData.m_nUserID % 100000;

		// Worked example: index 30 and user ID 1234567 give 39251 * 30 + 34567 = 1212097, so the
		// type is 1212097 / 1000000 = 1, first 21, second 20, third 97.
		m_nTypeNum = m_nRandomNum / 1000000;
		m_nFirstNum = (m_nRandomNum % 1000000) /10000 ;
		// Each part number lies in 0–99; a zero is raised to 1 so that lookups start at the base
		// key plus 1.
		if(m_nFirstNum == 0)
		{
			m_nFirstNum++;
		}
		
		m_nSecondNum = (m_nRandomNum/100) % 100 ;
		if(m_nSecondNum == 0)
		{
			m_nSecondNum++;
		}
		
		m_nThirdNum = m_nRandomNum % 100 ;
		if(m_nThirdNum == 0)
		{
			m_nThirdNum++;
		}
		return RandomName((RandomType)m_nTypeNum);
	}

	//随机出编号
	private int RandomWeight()
	{
		//选择的选课
		int iRandIndex = 0;
		//权重的总数

		NameStruct first = RandomNameInfo.m_dicFirstList[60001];
		NameStruct second = RandomNameInfo.m_dicSecondList[70001];
		NameStruct third = RandomNameInfo.m_dicThirdList[80001];
		NameStruct fourth = RandomNameInfo.m_dicFourthList[90001];

		// The entries at keys 60001, 70001, 80001 and 90001 carry the weight of each name library,
		// and their sum bounds the weighted draw.
		int iWeightNum = first.nWieghtNum + second.nWieghtNum + third.nWieghtNum + fourth.nWieghtNum;
		//随机一个权重数
		int iRandomWeight = Random.Range(1,iWeightNum);

		//第一部分
		if(iRandomWeight >= 1 && iRandomWeight < first.nWieghtNum)
		{
			// Unity's integer Random.Range excludes the upper bound, so the four bands yield
			// indexes 1–24, 26–49, 51–74 or 76–99, and a library with more weight is hit more
			// often.
			iRandIndex = Random.Range(1,25);
		}
		//第二部分
		else if (iRandomWeight > first.nWieghtNum&& iRandomWeight <= first.nWieghtNum + second.nWieghtNum)
		{
			iRandIndex = Random.Range(26,50);
		}
		//第三部分
		else if (iRandomWeight > first.nWieghtNum + second.nWieghtNum&& iRandomWeight <= first.nWieghtNum + second.nWieghtNum + third.nWieghtNum)
		{
			iRandIndex = Random.Range(51,75);
		}
		//第四部分
		else if (iRandomWeight > first.nWieghtNum + second.nWieghtNum + third.nWieghtNum && iRandomWeight <= first.nWieghtNum + second.nWieghtNum + third.nWieghtNum+ fourth.nWieghtNum)
		{
			iRandIndex = Random.Range(76,100);
		}
		return iRandIndex;
	}

	/// <summary>
	/// nType Name的类型   1 2 3 4
	/// </summary>
	private string RandomName(RandomType type)
	{
		string strFirstName = string.Empty;
		string strSecondName = string.Empty;
		string strlastName = string.Empty;
		string strName = string.Empty;
		// If the cast value matches none of the four cases, every part stays empty and an empty
		// string is returned.
		switch (type)
		{
		case RandomType.First:	//第1个随机库
			// Each part comes from its own entry at the base key plus its part number, such as
			// 60021, 60020 and 60097 in the example above.
			strFirstName = RandomNameInfo.m_dicFirstList[60000 + m_nFirstNum].strFirstName;
			strSecondName = RandomNameInfo.m_dicFirstList[60000 + m_nSecondNum].strSecondName;
			strlastName = RandomNameInfo.m_dicFirstList[60000 + m_nThirdNum].strLastName;
			break;
		case RandomType.Second:	//第2个随机库
			strFirstName = RandomNameInfo.m_dicSecondList[70000 + m_nFirstNum].strFirstName;
			strSecondName = RandomNameInfo.m_dicSecondList[70000 + m_nSecondNum].strSecondName;
			strlastName = RandomNameInfo.m_dicSecondList[70000 + m_nThirdNum].strLastName;
			break;
		case RandomType.Third:	//第3个随机库
			strFirstName = RandomNameInfo.m_dicThirdList[80000 + m_nFirstNum].strFirstName;
			strSecondName = RandomNameInfo.m_dicThirdList[80000 + m_nSecondNum].strSecondName;
			strlastName = RandomNameInfo.m_dicThirdList[80000 + m_nThirdNum].strLastName;
			break;
		case RandomType.Fourth:	//第4个随机库
			strFirstName = RandomNameInfo.m_dicFourthList[90000 + m_nFirstNum].strFirstName;
			strSecondName = RandomNameInfo.m_dicFourthList[90000 + m_nSecondNum].strSecondName;
			strlastName = RandomNameInfo.m_dicFourthList[90000 + m_nThirdNum].strLastName;
			break;
		default:
			break;
		}
		
		strName = strFirstName + strSecondName + strlastName;
		return strName;
	}

}
