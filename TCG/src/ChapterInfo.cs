/*
 * Holds one chapter's config row: IDs, ad text lines, icons and a list of reward entries, with the
 * name localized when it is read. Parse has to run before the reward list is used, because Parse
 * is what creates it.
 */
using System.Collections;

public class ChapterInfo
{
	public int nChapterID;							//章节ID
	string     _strChapterName;					//章节名称
	public int nStroyIcon;							//地图章节故事图片

	public int nRewardID;							//章节通关奖励
	public int nBossID;								//章节通关Boss
	public string strTips1;							//章节通关广告词1
	public string strTips2;							//章节通关广告词2
	public string strTips3;							//章节通关广告词3
	public int nIconIndex;							//章节Icon

    public string strChapterName
    {
        // Looks the name up through MultiLanguageMgr on every read, using the raw key stored by
        // Parse.
        get { return MultiLanguageMgr.Instance.GetStr(_strChapterName); }
    }

    public ArrayList m_arrChapterReward;			//章节产出的卡牌或道具

	public ChapterInfo ()
	{
	}

	//读取章节数据
	public void Parse(tcgData.ChapterConfig sData)
	{
		nChapterID = sData.ID;								//Tab表中
		_strChapterName = sData.ChapterName;
		nStroyIcon = sData.StoryIcon;
        nBossID = sData.ChapterBossId;


        strTips1 = sData.Word_AD1;
        strTips2 = sData.Word_AD2;
        strTips3 = sData.Word_AD3;
        nIconIndex = sData.ChapterIcon;

		// Rebuilt on each Parse. Reward slots with ID 0 are skipped, so the list holds zero to
		// three entries in slot order. For example, Reward1 5 and Reward2 0 give one entry.
		m_arrChapterReward = new ArrayList ();
		if( sData.Reward1 != 0 )
		{
			SetChapterReward(m_arrChapterReward,sData.Reward1, sData.RewardNum1);
		}
		if( sData.Reward2 != 0 )
		{
			SetChapterReward(m_arrChapterReward, sData.Reward2, sData.RewardNum2);
		}
		if( sData.Reward3 != 0 )
		{
			SetChapterReward(m_arrChapterReward,sData.Reward3, sData.RewardNum3);
		}
	}

	//设置章节产出卡牌，道具
	public void SetChapterReward(ArrayList arrList,int nID,int nNum)
	{
		ChapterReward sReward = new ChapterReward ();
		sReward.nChapterRewardId	= nID;
		sReward.nChapterRewardNum	= nNum;
		arrList.Add (sReward);
	}
}
