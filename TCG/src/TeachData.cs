/*
 * Defines tutorial step records built from config rows, plus the static registries that index
 * them. MainTeachInfo copies a TeachConfig row: it casts integer codes to its nested enums and
 * turns each 0/non-zero flag into a bool. SetMainTeachInfo files every step under its group in
 * DicMainTeachGroup and creates the group the first time its id appears. BattleTeachInfo reuses
 * the same fields for per-battle steps read from BattleTeachConfig, and AddData appends each one
 * to a list keyed by battle id. Both registries are static, and nothing in these types removes
 * entries.
 */
using System.Collections.Generic;
using tcgData;

/// <summary>
/// 试练组信息
/// </summary>
public class TeachGroupInfo
{
    /// <summary>
    /// Also the key under which the group is stored in DicMainTeachGroup.
    /// </summary>
    public int m_nGroupID;                                      // 试练组ID 索引
    /// <summary>
    /// Taken from the first step registered for the group; later steps with a different player type
    /// do not change it.
    /// </summary>
    public MainTeachInfo.PLAYER_TYPE m_playerType;
    /// <summary>
    /// Keyed by step index; a later step with the same index replaces the earlier one.
    /// </summary>
    public Dictionary<int, MainTeachInfo> m_dicMainTeach;       // <试练ID 索引，试练信息>

    /// <summary>
    /// This constructor leaves m_dicMainTeach null, so only groups built with the two-argument
    /// constructor can accept steps.
    /// </summary>
    public TeachGroupInfo() { }

    public TeachGroupInfo(int nGroupID, MainTeachInfo.PLAYER_TYPE playerType)
    {
        m_nGroupID = nGroupID;                              
        m_playerType = playerType;
        m_dicMainTeach = new Dictionary<int, MainTeachInfo>();
    }

    /// <summary>
    /// Shared by all instances for the life of the process and keyed by group id.
    /// </summary>
    private static readonly Dictionary<int, TeachGroupInfo> m_dicMainTeachGroup = new Dictionary<int, TeachGroupInfo>();
    public static Dictionary<int, TeachGroupInfo> DicMainTeachGroup
    {
        get { return m_dicMainTeachGroup; }
    }

    /// <summary>
    /// 设置主试练信息
    /// </summary>
    /// <param name="info"></param>
    public static void SetMainTeachInfo(MainTeachInfo info)
    {
        // Null input is ignored without any log.
        if (info == null)
            return;

        TeachGroupInfo group = null;
        // TryGetValue leaves group null when the id is missing, which triggers creation below.
        m_dicMainTeachGroup.TryGetValue(info.m_nGroupID, out group);
        if (group == null)
        {
            group = new TeachGroupInfo(info.m_nGroupID, info.m_PlayerType);
            m_dicMainTeachGroup[group.m_nGroupID] = group;
        }
        // Example: steps (group 3, index 1) and (group 3, index 2) land in the same group
        // dictionary; registering (3, 1) again overwrites the first.
        group.m_dicMainTeach[info.m_nIndexID] = info;
    }
}

/// <summary>
/// 主试练信息
/// </summary>
public partial class MainTeachInfo
{
    public int m_nGroupID;                                          // 试练组ID 索引
    public int m_nIndexID;                                          // 试练ID 索引
    public PLAYER_TYPE m_PlayerType;                                //游戏模式
    public bool m_bIsMask;                                          // 遮罩类型( false:半透明遮罩，true:镂空透明遮罩)
    public bool m_bIsLoopCheck;                                     // 是否循环检测
    public bool m_bIsActiveTag;                                     // 是否为试练组开启标志
    public bool m_bIsOverTag;                                       // 是否为试练组结束标志
    public bool m_bIsCompleteRecordTag;                             // 是否为试练完成记录标志( 默认为false， 0不需要记录，1需要记录 )
    public TRIGGER_TYPE m_triggerType1;                             // 触发类型触发类型，0无，1试练组结束，2战斗回合开始，3按钮点击，4英雄放牌，5英雄手牌点击,6怪物召唤,7英雄攻击,8怪物攻击,9怪物死亡,10战斗结束,      
    public int m_nTriggerParam1;                                    // 触发类型1对应的参数
    public TRIGGER_TYPE m_triggerType2;                             // 触发类型触发类型，0无，1试练组结束，2战斗回合开始，3按钮点击，4英雄放牌，5英雄手牌点击
    public int m_nTriggerParam2;                                    // 触发类型2对应的参数
    public GUIDE_TYPE m_guideType;                                  // 引导类型    0无功能，1指示箭头提示，2指示箭头（带箭头方向）， 3简易对话，4复杂对话，5图文窗口，6地形介绍，
    public int m_nGuideParam;                                       // 引导类型对应的参数
    public int m_nGuideAniParam;                                    // 引导类型引导文本的动画参数
    public TARGET_TYPE m_targetType;                                // 指定目标类型0无，1手牌区卡牌， 2可上阵卡牌，3ui控件，4怪物，5怪物攻防，6敌方怪物
    public string m_strTargetParam;                                 // 指定目标类型对应的参数
    /// <summary>
    /// Holds a language key, not display text; m_strContent resolves it on every read.
    /// </summary>
    protected string _strContent;                                   // 试练的提示文本
    /// <summary>
    /// Uses the same TRIGGER_TYPE codes as the two triggers and is paired with m_cancelParam.
    /// </summary>
    public TRIGGER_TYPE m_cancelType;                               // 解除类型                                     
    public int m_cancelParam;                                       // 解除类型对应的参数

    public MainTeachInfo() { }
    /// <summary>
    /// Every int flag in the row becomes true when non-zero, so a value of 2 also counts as set.
    /// The enum casts accept numbers with no named member without raising an error.
    /// </summary>
    public MainTeachInfo(TeachConfig sData)
    {
        m_nGroupID = sData.groupID;
        m_nIndexID = sData.IndexID;
        m_PlayerType = (PLAYER_TYPE)sData.PlayerType;
        m_triggerType1 = (TRIGGER_TYPE)sData.Trigger1Type;
        m_nTriggerParam1 = sData.Trigger1Param;
        m_triggerType2 = (TRIGGER_TYPE)sData.Trigger2Type;
        m_nTriggerParam2 = sData.Trigger2Param;
        m_guideType = (GUIDE_TYPE)sData.GuideType;
        m_nGuideParam = sData.GuideParam;
        m_nGuideAniParam = sData.GuideAniParam;
        m_targetType = (TARGET_TYPE)sData.GuideTarget;
        m_strTargetParam = sData.GuideTargetParam;
        _strContent = sData.Content;
        m_bIsMask = sData.IsMask == 0 ? false : true;
        m_bIsLoopCheck = sData.IsLoopCheck == 0 ? false : true;
        m_bIsActiveTag = sData.GroupStartTag == 0 ? false : true;
        m_bIsOverTag = sData.GroupOverTag == 0 ? false : true;
        m_bIsCompleteRecordTag = sData.GroupOverRecord == 0 ? false : true;
        m_cancelType = (TRIGGER_TYPE)sData.CancelType;
        m_cancelParam = sData.CancelParam;
    }

    /// <summary>
    /// 提示语
    /// </summary>
    public string m_strContent
    {
        // Nothing is cached; every read goes through MultiLanguageMgr.
        get { return MultiLanguageMgr.Instance.GetStr(_strContent);  }
    }

    public enum GUIDE_TYPE
    {
        NONE = 0,                               // 无功能
        ARROW_TIPS = 1,                         // 指示箭头提示
        ARROW = 2,                              // 指示箭头（带箭头方向）
        SIMPLE_TALK = 3,                        // 简易对话
        COMPLEX_TALK = 4,                       // 复杂对话
        CONTENT_WINDOWS = 5,                    // 图文窗口
        TERRAIN_INTRODUCE = 6,                  // 地形介绍
        TO_LAYOUT = 7,                          // 跳转到布阵界面
        LIGHT = 8,                              // 高亮
        TO_CARD_PAGE = 9,                       // 跳转到卡牌亲密度的界面
        SHOW_OR_HIDE_UI_COMPONENT = 10,         // 显示或隐藏UI组件（配置Json格式）
        SHOW_OR_HIDE_BAT_GRID = 11,             // 显示或隐藏战场格子
        /// <summary>
        /// From here on, members have no explicit number and continue the count: this one is 12 and
        /// HIGHTLIGHT is 17. Inserting a member above them renumbers every later one and changes
        /// which config codes map to them.
        /// </summary>
        CHANGE_UI_COLLIDER_STATUS,              // 改变界面组件可用状态
        CHANGE_PVP_STATE,                       // 修改PVP状态 0--正常回合  1--对手回合
        CHANGE_UI_LABEL_CONTENT,                // 设置UILabel的内容
        UI_ANIMATION,                           // UI节点播放动画
        DESTROY_UI,                             // 销毁UI对象
        HIGHTLIGHT,                             // 高亮
    }

    public enum PLAYER_TYPE
    {
        ALL = 0,                                //全部
        NEW_PLAYER = 1,                         // 新手                     
        OLD_PLAYER = 2,                         // 老玩家
    }

    public enum TARGET_TYPE
    {
        NONE = 0,                               // 无目标
        HANDS_CARD = 1,                         // 手牌区卡牌
        CAN_MOVE_CARD = 2,                      // 可上阵卡牌
        UI_WIDGET = 3,                          // UI控件
        MONSTER = 4,                            // 怪物
        MONSTER_ATK_DEF = 5,                    // 怪物攻防
        ENEMY_MONSTER = 6,                      // 敌方怪物
        UI_CARD = 7,                            // UI卡牌
        BATTLE_GRID = 8,                        // 战场格子
    }

    /// <summary>
    /// The codes fall into three bands: battle events 1 to 14, touch handling 101 and 102, and
    /// general game events from 201. 210 is skipped, so a config value of 210 casts to an unnamed
    /// value.
    /// </summary>
    public enum TRIGGER_TYPE
    {
        NONE = 0,                               // 无
        //触发类型是战场相关，X取值 [0-2]。
        ON_OTHER_TEACH_OVER = 1,                // 试练组终止
        ON_ROUND_START = 2,                     // 战斗回合开始
        //触发类型是UI相关，X取值 [102-3]。
        ON_BTN_CLICK = 3,                       // 按钮点击
        ON_HERO_PUT_DOWN_CARD = 4,              // 英雄放牌（暂没用）
        ON_HERO_HAND_CARD_CLICK = 5,            // 英雄手牌点击
        ON_MONSTER_CALL = 6,                    // 怪物召唤
        ON_HERO_HIT = 7,                        // 英雄攻击
        ON_MONSTER_HIT = 8,                     // 怪物攻击
        ON_MONSTER_DEAD = 9,                    // 怪物死亡
        ON_BATTLE_END = 10,                     // 战斗结束
        ON_FIGHT_ROUND = 11,                    // 战斗回合,（同 ON_ROUND_START -- 没用了）
        ON_EMBATTLE_FIXED_POS = 12,             // 布阵固定位置
        ON_EMBATTLE_FIXED_POS_REVERSE = 13,     // 布阵固定位置反选
        ON_EMBATTLE_SELECT_TARGET_SUC = 14,     // 布阵选中指定对象
        
        /// <summary>
        /// Starts a separate band, which leaves 15 to 100 unused.
        /// </summary>
        ON_AUTO_HIDE = 101,                     // 自动隐藏
        ON_TOUCH = 102,                         // 触点判断
        //触发类型是其他，X取值 [200-x]。          
        ON_UPLEVEL = 201,                       // 升级
        ON_OPEN_LAYOUT = 202,                   // 打开布陣戒面
        ON_PASS_PVE_BAT = 203,                  // 通过 PVE 试练战场
        ON_GET_CARD = 204,                      // 获得卡牌
        ON_CLICK_UICARD = 205,                  // 点击UI卡牌
        ON_CLICK_UICARD_REVERSE = 206,          // 点击UI卡牌反选
        ON_DRAG_UICARD = 207,                   // 拖动UI卡牌
        ON_DRAG_UICARD_REVERSE = 208,           // 拖动UI卡牌反选
        ON_COMPLETE_TEACH_GROUP = 209,          // 完成试练组
        ON_ADD_FAVOR_TO_HERO = 211,             // 增加亲密度
        ON_ACTIVE_HERO_STORY = 212,             // 激活故事对白事件
        ON_TEACH_UNACTIVE = 213,                // 前置试炼组标示为未触发时候触发
        ON_UI_CLICK_SUC = 214,                  // 成功点击某UI
        ON_GET_NEW_CHEST = 215,                 // 获得不同的宝箱
        ON_CHEST_CD_OVER = 216,                 // 宝箱领取cd完成
        ON_GET_CHEST_REWARD_OVER = 217,         // 宝箱领取获得奖励
        ON_HAVE_CARD = 218,                     // 拥有卡牌
        ON_HAVE_NOT_CARD = 219,                 // 不拥有卡牌
        ON_HAVE_HERO = 220,                     // 拥有英雄
        ON_HAVE_NOT_HERO = 221,                 // 不拥有英雄
    }
}

/// <summary>
/// 对战试练信息
/// </summary>
public class BattleTeachInfo : MainTeachInfo
{
    /// <summary>
    /// The key for DicBattleTeach; several steps may share one battle id.
    /// </summary>
    public int m_nBattleID;                                         // 作用于战场的ID
    public bool m_bIsPauseFight;                                    // 是否长久暂停战斗

    /// <summary>
    /// Sets neither the group id, the player type nor the group start, over and record tags, so
    /// they keep their defaults: 0, ALL and false.
    /// </summary>
    public BattleTeachInfo(BattleTeachConfig sData)
    {
        m_nIndexID = sData.IndexID;
        m_nBattleID = sData.BattleID;
        m_triggerType1 = (TRIGGER_TYPE)sData.Trigger1Type;
        m_nTriggerParam1 = sData.Trigger1Param;
        m_triggerType2 = (TRIGGER_TYPE)sData.Trigger2Type;
        m_nTriggerParam2 = sData.Trigger2Param;
        m_guideType = (GUIDE_TYPE)sData.GuideType;
        m_nGuideParam = sData.GuideParam;
        m_nGuideAniParam = sData.GuideAniParam;
        m_targetType = (TARGET_TYPE)sData.GuideTarget;
        m_strTargetParam = sData.GuideTargetParam;
        _strContent = sData.Content;
        m_bIsLoopCheck = sData.IsLoopCheck == 0 ? false : true;
        m_bIsMask = sData.IsMask == 0 ? false : true;
        m_bIsPauseFight = sData.IsPauseFight == 0 ? false : true;
        m_cancelType = (TRIGGER_TYPE)sData.CancelType;
        m_cancelParam = sData.CancelParam;
    }

    /// <summary>
    /// Steps per battle id in registration order; entries are appended rather than replaced, so
    /// duplicates are kept.
    /// </summary>
    private static readonly Dictionary<int, List<BattleTeachInfo>> m_dicBattleTeach = new Dictionary<int, List<BattleTeachInfo>>();
    public static Dictionary<int, List<BattleTeachInfo>> DicBattleTeach
    {
        get { return m_dicBattleTeach; }
    }

    /// <summary>
    /// 添加战场试练信息
    /// </summary>
    /// <param name="info"></param>
    public static void AddData(BattleTeachInfo info)
    {
        if (info == null)
            return;

        if (m_dicBattleTeach.ContainsKey(info.m_nBattleID))
        {
            List<BattleTeachInfo> list = m_dicBattleTeach[info.m_nBattleID];
            // If a key maps to a null list, the list is left as it is and this step is not stored.
            if (list != null)
                list.Add(info);

        }
        else
        {
            // The first step for this battle id starts a new list.
            List<BattleTeachInfo> list = new List<BattleTeachInfo>();
            list.Add(info);
            m_dicBattleTeach[info.m_nBattleID] = list;
        }
    }
}
