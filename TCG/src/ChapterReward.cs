// 章节通关奖励：卡牌或道具及其数量
public class ChapterReward
{
    /// <summary>
    /// Names the card or item given; nothing in these fields tells which kind it is.
    /// </summary>
    public int nChapterRewardId;
    public int nChapterRewardNum;
}
