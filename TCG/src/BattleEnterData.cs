/*
 * Builds the display data for one battle entry from static config. The constructor finds the entry
 * row by id, then ReInit derives the description through EV_WordData, the battle details through
 * BattleModeData, a boss icon name, the unlock level and a list of droppable item ids. The reward
 * list merges two reward groups, skipping zeros and duplicates. If the id is negative or no row
 * matches, the object keeps its reset values: empty description, unlock level 0, an empty reward
 * list, and null word and mode data.
 */
using UnityEngine;

public class BattleEnterData {

    public BattleEnterInfo m_enterInfo;     //数据结构
    public int m_nID;
    public EV_WordData m_wordData;         //对白数据
    public BattleModeData m_modeData;       //模式数据

    public string m_strDes;         //描述
    public string m_strIcon;        //图片名称
    /// <summary>
    /// Filled only by SetRewardTeam; Init clears it, and every id in it is non-zero and appears
    /// once.
    /// </summary>
    public System.Collections.Generic.List<int>  m_listRewardId = new System.Collections.Generic.List<int>();  //可掉落物品
    public int m_nUnlockLv;     //解锁等级
    public BattleEnterData(int nID) {
        Init();
        m_nID = nID;
        // Only a negative id skips the lookup; an id of 0 is still searched in the config.
        if (m_nID < 0){
            return;
        }
      System.Collections.Generic.List<BattleEnterInfo> enterData = StaticData.GetDataList<BattleEnterInfo>(StaticData.DataType.DT_BattleEnter_Config);
      // List.Find returns the first row whose id matches, or null when none does.
      m_enterInfo = enterData.Find(delegate(BattleEnterInfo _info)
      {
          return _info.nID == m_nID;
      });
      if (m_enterInfo == null){
          return; 
      }
      ReInit(); 
    }
    private void Init()
    {
        m_listRewardId.Clear();
        m_strDes = string.Empty;
        m_nUnlockLv = 0;
    }
    private void ReInit() {
       m_wordData = new EV_WordData(m_enterInfo.nDes);
       m_strDes = m_wordData.m_strTalkText;
       // Looks up the battle config row that has the same id as this entry row.
       m_modeData = new BattleModeData(m_enterInfo.nID);
       // Must come after the mode data is built, since the icon is read from it.
       m_strIcon = ReturnBossIcon(m_modeData);
       m_nUnlockLv = m_enterInfo.nUnlockLv;
       //前期会配相同的 后期要保持掉落列表类型不要添加和后台沟通
       SetRewardTeam(m_enterInfo.nRewardItem1);
       // Both groups go into the same list in order, so group one [5, 0, 7] and group two [7, 9]
       // give [5, 7, 9].
       SetRewardTeam(m_enterInfo.nRewardItem2);
    }
    //添加掉落组中的物品，去掉空的和重复的
    private void SetRewardTeam(int nRewardTeam) {
        // A group id of 0, a missing stage reward table or a group absent from it leaves the list
        // unchanged.
        if (nRewardTeam == 0) {
            return;
        }
        if (RewardInfo.m_dicStageReward == null) {
            return;
        }
        if (!RewardInfo.m_dicStageReward.ContainsKey(nRewardTeam)) {
            return;
        }
        var rewardList = RewardInfo.m_dicStageReward[nRewardTeam];
        for (int i = 0; i < rewardList.Count; i++) {
            // Each entry is cast to int; a zero entry or one already listed is skipped.
            int nRewardId = (int)rewardList[i];
            if (nRewardId == 0 || m_listRewardId.Contains(nRewardId)) {
                continue;
            }
            m_listRewardId.Add(nRewardId);
        }
    }
    //获取敌方Boss头像
    private string ReturnBossIcon(BattleModeData modeData) {
        // Returns an empty name when the mode data or its battle row is missing.
        string strIconName = string.Empty;
        if (modeData == null || modeData.m_battleInfo == null) {
            return strIconName;
        }
        // When the battle row names a boss icon, the prefixed path from BattleModeData is used;
        // otherwise the icon comes from the hero that owns the boss's deck.
        if (!string.IsNullOrEmpty(modeData.m_battleInfo.strBossIcon)) {
            strIconName = modeData.m_strBossIcon;
        } else {
            if (modeData.m_battleInfo == null) {
                Debug.Log("关卡id找不到！！！");
                return string.Empty;
            }
            DeckInfo deckInfo = null;
            // TryGetValue leaves deckInfo null when the deck id is not in the table, which is
            // logged and gives an empty name.
            StaticData.ms_dicDeck.TryGetValue(modeData.m_battleInfo.nBossDeck, out deckInfo);
            if (deckInfo == null) {
                Debug.Log("敌方牌组找不到！！！");
                return string.Empty;
            }
            HeroSkinInfo heroInfo = null;
            // A hero id missing from the table leaves the name empty, with no log.
            StaticData.ms_heroDic.TryGetValue(deckInfo.nHeroID, out heroInfo);
            if (heroInfo != null) {
                strIconName = heroInfo.ICON;
            }
        }
        return strIconName;
    }
}
