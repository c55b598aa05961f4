/*
 * Holds a previous level and a current level, both set on construction.
 */
using UnityEngine;

public class UserLVData
{

    public int m_nLastLv;
    public int m_nLv;
    public UserLVData(int nLastLv, int nLv)
	{
		this.m_nLastLv = nLastLv;
        this.m_nLv = nLv;
	}
}
