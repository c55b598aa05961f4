using UnityEngine;

/// <summary>
/// Holds a card ID and how many copies of it are in the group.
/// </summary>
public class GroupCardData  {

    public int m_ncardId;          // 卡牌Id        
    // 卡牌数量
    public int m_ngroupCardNum;
	
    /// <summary>
    /// 构造方法
    /// </summary>
    /// <param name="nCardId"> 卡牌Id</param>
    /// <param name="nCardNum"> 卡牌数量</param>
    public GroupCardData(int nCardId, int nCardNum)
    {
        m_ncardId = nCardId;
        m_ngroupCardNum = nCardNum;
    }
}
