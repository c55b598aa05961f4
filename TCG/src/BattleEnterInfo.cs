/*
 * Describes one battle entry from a BattleEntryConfig row. As Parse runs for each row, it also
 * fills static lookups shared by all instances. Stage numbers are kept per entry ID in one map for
 * Normal entries and another for Diff entries, and each chapter keeps a list of its entry IDs.
 */
using System;
using System.Collections.Generic;
using tcgData;

public class BattleEnterInfo
{
    public int nID;
    private string _strEnterName;
    public string strEnterName { get { return MultiLanguageMgr.Instance.GetStr(_strEnterName); } }
    public int nChapter;
    public int nMapArea;
    public int nDes;
    public int nStageNum;
    public int nType;
    public UIBackType uiBackType;
    public int nStageCount;
    public int nRewardItem1;
    public int nRewardItem2;
    public int nRewardItemNum1;
    public int nRewardItemNum2;
    public string strAtlasName;
    public string strSpriteName;
    public int nUnlockLv;
    public int nPreStroyID;
    public int nEndStroyId;
    public int nUnlockHeroID;
    public int nCampaignID;

    /// <summary>
    /// Maps a chapter number to an ArrayList of boxed int entry IDs, in the order they were parsed,
    /// with no repeats.
    /// </summary>
    public static Dictionary<int, System.Collections.ArrayList> m_dicChapterEnter = new Dictionary<int, System.Collections.ArrayList>();
    public static Dictionary<int, int> m_dicStageNum = new Dictionary<int, int>();
    public static Dictionary<int, int> m_dicDifStageNum = new Dictionary<int, int>();

    //请参照策划案 Battle_Enter表
    public enum BattleEnterType
    {
        /// <summary>
        /// Parse compares nType with these values, and only Normal and Diff put anything into the
        /// stage-number maps.
        /// </summary>
        Normal = 1,
        Diff = 2,
		HeroUnlock = 3,
        Favor = 6,    //好感度
		Campaign = 7,
    }
    public enum UIBackType
    {
        PVE,
        PVPMENU,
		GAL, //剧情界面入口
        Guild,
    }

    public void Parse(BattleEntryConfig sData)
    {
        this.nID = sData.ID;
        this._strEnterName = sData.EntryName;
        this.nChapter = sData.Chapter;
        this.nMapArea = sData.MapArea;
        this.nDes = sData.Describe;
        this.nStageNum = sData.StageNumber;
        this.nType = sData.Type;
        // By declaration order, config values 0 to 3 map to PVE, PVPMENU, GAL and Guild.
        this.uiBackType = (UIBackType)sData.UIBackType;
        this.strAtlasName = sData.Atlas;
        this.strSpriteName = sData.Sprite;
        this.nRewardItem1 = sData.Reward1;
        this.nRewardItem2 = sData.Reward2;
        this.nRewardItemNum1 = sData.RewardNum1;
        this.nRewardItemNum2 = sData.RewardNum2;
        this.nUnlockLv = sData.UnlockLv;
        this.nPreStroyID = sData.PreStory;
        this.nEndStroyId = sData.EndStory;
        this.nUnlockHeroID = sData.UnLockHeroId;
        this.nCampaignID = sData.TicketId;

        // Dictionary.Add throws if the same ID is parsed twice while these static maps are alive.
        // Entries of other types, such as HeroUnlock, Favor or Campaign, go into neither map.
        if (nType == (int)BattleEnterType.Normal)
        {
            m_dicStageNum.Add(this.nID, this.nStageNum);
        }
        else if(nType == (int)BattleEnterType.Diff)
        {
            m_dicDifStageNum.Add(this.nID, this.nStageNum);
        }

        System.Collections.ArrayList arrList = null;
        if (m_dicChapterEnter.TryGetValue(nChapter, out arrList))
        {
            bool m_bIsHad = false;
            for (int i = 0; i < arrList.Count; ++i)
            {
                // The unboxing cast relies on the list holding only ints. The loop keeps a
                // re-parsed ID from being listed twice in its chapter.
                if ((int)arrList[i] == nID)
                {
                    m_bIsHad = true;
                    break;
                }
            }
            if (m_bIsHad == false)
            {
                arrList.Add(nID);
                m_dicChapterEnter[nChapter] = arrList;
            }
        }
        else
        {
            // The first entry seen for a chapter creates that chapter's list.
            arrList = new System.Collections.ArrayList();
            arrList.Add(nID);
            m_dicChapterEnter[nChapter] = arrList;
        }
    }
}
