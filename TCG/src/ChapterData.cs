/*
 * Builds chapter display data from the config row whose chapter id matches: name, icon path, story
 * portrait, reward id and boss id. There is no id guard, so any id, zero included, is searched;
 * with no match every field keeps its reset value.
 */
using UnityEngine;

public class ChapterData {

    private const string ICON_PATH = "Opening/PVE/Chapter_";

    /// <summary>
    /// Set from the matched row, so it stays 0 when no row is found, even if a non-zero id was
    /// passed.
    /// </summary>
    public int m_nID;                     //关卡ID
    public ChapterInfo m_chapterInfo;       //数据结构
    public string m_strChapterName;         //关卡名
    public int m_nStroyIcon;                //章节剧情头像
    public int m_nRewardID;                 //关卡奖励ID
    public int m_nBossId;                   //BossId
    public string m_strChapterIcon;         //章节图标
    public ChapterData(int nID) {
        Init();
      System.Collections.Generic.List<ChapterInfo> listChapterInfo = StaticData.GetDataList<ChapterInfo>(StaticData.DataType.DT_Chapter_Config);
      m_chapterInfo = listChapterInfo.Find(delegate(ChapterInfo _chapterInfo)
      {
        return _chapterInfo.nChapterID == nID;
      });
      if (m_chapterInfo == null){
        return;
      }
      ReInit();
    }
    private void Init() {
        m_strChapterName = string.Empty;
        m_strChapterIcon = string.Empty;
        m_nStroyIcon = 0;
        m_nRewardID = 0;
        m_nBossId = 0;
        m_nID = 0;
    }
    private void ReInit() {
        m_strChapterName = m_chapterInfo.strChapterName;
        // For example, an icon index of 3 gives "Opening/PVE/Chapter_3".
        m_strChapterIcon = ICON_PATH + m_chapterInfo.nIconIndex.ToString();
        m_nStroyIcon = m_chapterInfo.nStroyIcon;
        m_nRewardID = m_chapterInfo.nRewardID;
        m_nBossId = m_chapterInfo.nBossID;
        m_nID = m_chapterInfo.nChapterID;
    }
   
}
