/*
 * Loads the chapter config row for a chapter id into the fields a PVE layout uses: name, map id,
 * reward id and boss id. A negative id skips the lookup, and an unmatched id leaves zeros and an
 * empty name. m_nChapterID keeps the passed id either way.
 */
using UnityEngine;

public class LayoutPVEData {

    private ChapterInfo m_chapterInfo;  //数据结构
    public int m_nChapterID;    //关卡ID
    public string m_strChapterName;  //关卡名
    public int m_nMapID;    //地图ID
    public int m_nRewardID;     //奖励ID
    public int m_nBossId;       //BossID
    public LayoutPVEData(int nChapterID) {
        Init();
        m_nChapterID = nChapterID;
        // Only negative ids are skipped; 0 is still searched.
        if (m_nChapterID < 0){
            return;
        }
        System.Collections.Generic.List<ChapterInfo> listInfo = StaticData.GetDataList<ChapterInfo>(StaticData.DataType.DT_Chapter_Config);
        m_chapterInfo = listInfo.Find(delegate(ChapterInfo _info)
        {
            return _info.nChapterID == m_nChapterID;
        });
        if (m_chapterInfo == null)
        {
            return;
        }
        ReInit();
    }
    private void Init()
    {
        m_strChapterName = string.Empty;
        m_nMapID = 0;
        m_nRewardID = 0;
        m_nBossId = 0;
    }
    private void ReInit()
    {
        m_strChapterName = m_chapterInfo.strChapterName;
        // The map id is read from the row's icon index field, the same field ChapterData uses for
        // its icon path.
        m_nMapID = m_chapterInfo.nIconIndex;
        m_nRewardID = m_chapterInfo.nRewardID;
        m_nBossId = m_chapterInfo.nBossID;
    }
}
