/*
 * Holds the client's battle state in a single lazily created BattleData object and turns server
 * packets into client-side card, monster and event records. ReInit replaces the fighter data and
 * every collection with fresh objects. StartPlayLayoutInfo and StartPlayLayoutEnemyInfo take a
 * layout packet, update both fighters' magic and card counts, sort hand cards into new or surplus
 * queues, apply damage for empty draws and raise UI events. The Cli* classes each copy one server
 * structure through SetData. CliBattleEventData builds CliBatSmallEventData items, which in turn
 * build CliBatMonCardData and CliBatHandCardData records.
 */
using UnityEngine;
using System.Collections.Generic;
using static GameDefine;
using teltaRix;
using System;

/// <summary>
/// 战斗数据类
/// 负责管理战斗相关的数据和状态
/// </summary>
public class BattleData
{
    // 常量定义
    public const int HAND_CARD_MAX = 8;  // 手牌上限
    
    // 基本战斗信息
    public BATTLE_TYPE m_battleType;      // 战斗类型
    public PVE_BATTLE_TYPE m_pveBattleType; // PVE战斗类型
    public BattleInfo m_battleInfo;        // 战斗信息
    public BattleEnterInfo m_battleEnterInfo; // 战斗进入信息
    /// <summary>
    /// Raised once per call to StartPlayLayoutInfo. During record playback it is raised only when
    /// BattleRecord's ORDER_BATTLE_LAYOUT is off. From 2 upward it alone triggers
    /// BATTLE_START_EMBATTLE.
    /// </summary>
    public int m_nBigRound;                // 大回合数
    public int m_nBatResult;               // 战斗结果
    
    // 战斗双方数据
    public BattleFighterData m_heroData;   // 己方数据
    public BattleFighterData m_enemyData;  // 敌方数据
    
    // 战斗状态数据
    public Queue<CliBatMonCardData> m_queueSyncBatMon; // 同步战斗卡牌队列
    /// <summary>
    /// Read by StartPlayLayoutInfo to decide whether the first round starts embattle. ReInit does
    /// not reset it, nor the other hand-change flags below.
    /// </summary>
    public bool m_bIsCanChangeHandCard;    // 是否可以更换手牌
    public bool m_bIsReqChangeHandCard;    // 是否请求更换手牌
    public bool m_bIsChangeHandCardOver;   // 是否完成更换手牌
    /// <summary>
    /// Set true by both layout methods and not cleared by ReInit, so it stays true across battles
    /// unless reset elsewhere.
    /// </summary>
    public bool m_bIsRecEmbattlePac;       // 是否收到布局包
    public BATTLE_STATUS m_battleStatus;   // 战斗状态
    public bool m_bIsHaveHeroGiantMonInBat; // 己方是否有巨型怪物
    public bool m_bIsHaveEnemyGiantMonInBat; // 敌方是否有巨型怪物
    
    // 卡牌管理
    public List<CardDataVo> m_listKickCards; // 被移除的卡牌列表
    public List<CardDataVo> m_listChangeNewCards; // 新换入的卡牌列表
    
    // 战斗布局记录
    public Stack<CaradEmbbattleRecord> m_stackCardEmbattleRecord; // 卡牌布局记录栈
    public List<ReconnectCardEmbbattleRecord> m_listReCoCardEmbattleRecord; // 重连卡牌布局记录
    public Queue<BattleCard> m_queEmbattleReturnCardAttChange; // 布局返回卡牌属性变化队列
    public Queue<LayoutEventInfo> m_queBattleEnemyEmbattleRecord; // 敌方战斗布局记录队列
    
    // 战斗过程数据
    public List<CliBatMonCardData> m_listBattleEnemyMon; // 当前敌方战场怪物列表
    public Queue<CliBattleEventData> m_queBattleEventShow; // 战斗事件展示队列
    public S2C_StartLayout startLayoutInfo;  // 开始布局信息
    public Queue<CliBatMonCardData> m_queBattleIniEnemyMonData; // 敌方初始战场怪物队列
    public Queue<CliBatMonCardData> m_queBattleIniHeroMonData; // 己方初始战场怪物队列
    
    // 时间相关
    public int m_nStartLayoutTime;         // 开始布局时间
    public int m_nBattleStageTime;         // 战斗阶段时间
    
    // 标志位
    public bool m_bIsReConnect;            // 是否重连
    public bool m_bInitLoad;               // 初始加载完成
    public bool m_bIsLayoutEnd;
    
    /// <summary>
    /// 构造函数
    /// </summary>
    public BattleData()
    {
        // Running ReInit here means every queue, list and fighter object is non-null before the
        // first packet arrives.
        ReInit();
    }
    
    // 静态实例
    private static BattleData _ins;
    
    /// <summary>
    /// 获取BattleData单例实例
    /// </summary>
    public static BattleData Instance
    {
        get
        {
            // The instance is created on first access, and the same object is returned after that.
            if (_ins == null)
            {
                _ins = new BattleData();
            }
            return _ins;
        }
    }
    
    /// <summary>
    /// 重置战斗数据
    /// </summary>
    public void ReInit()
    {
        // Each collection and fighter object is replaced, not cleared, so code that still holds a
        // reference to an old queue will not see later data. m_bIsCanChangeHandCard,
        // m_bIsReqChangeHandCard, m_bIsChangeHandCardOver, m_bIsRecEmbattlePac,
        // m_nStartLayoutTime, startLayoutInfo and m_bIsLayoutEnd keep their previous values.
        m_battleType = BATTLE_TYPE.BATTLE_NONE;
        m_pveBattleType = PVE_BATTLE_TYPE.PVE_BATTLE_NONE;
        m_battleInfo = null;
        m_battleEnterInfo = null;
        m_nBatResult = 0;
        m_nBigRound = 0;
        m_battleStatus = BATTLE_STATUS.BAT_STA_NONE;
        m_bIsHaveHeroGiantMonInBat = false;
        m_bIsHaveEnemyGiantMonInBat = false;
        
        m_heroData = new BattleFighterData();
        m_enemyData = new BattleFighterData();
        
        m_queueSyncBatMon = new Queue<CliBatMonCardData>();
        m_listKickCards = new List<CardDataVo>();
        m_listChangeNewCards = new List<CardDataVo>();
        m_stackCardEmbattleRecord = new Stack<CaradEmbbattleRecord>();
        m_listReCoCardEmbattleRecord = new List<ReconnectCardEmbbattleRecord>();
        m_queEmbattleReturnCardAttChange = new Queue<BattleCard>();
        m_queBattleEnemyEmbattleRecord = new Queue<LayoutEventInfo>();
        m_queBattleEventShow = new Queue<CliBattleEventData>();
        m_listBattleEnemyMon = new List<CliBatMonCardData>();
        m_queBattleIniEnemyMonData = new Queue<CliBatMonCardData>();
        m_queBattleIniHeroMonData = new Queue<CliBatMonCardData>();
        
        m_nBattleStageTime = 0;
        m_bIsReConnect = false;
        m_bInitLoad = false;
    }
    
    /// <summary>
    /// 开始播放布局信息
    /// </summary>
    /// <param name="info">布局信息</param>
    public void StartPlayLayoutInfo(S2C_StartLayout info)
    {
        // 设置战斗状态为发牌结束
        BattleData.Instance.m_battleStatus = BATTLE_STATUS.BAT_STA_DEAL_END;
        // The status is written through Instance, not this, and both events are sent before the
        // fighter data below is updated from the packet.
        EventManager.SendEvent(GameEvent.EventType.BATTLE_ENEMY_CHANGE_CARD);
        EventManager.SendEvent(GameEvent.EventType.BATTLE_SHOW_CARDMOSTERDISPLAY, false, null);
        
        // 标记已收到布局包
        m_bIsRecEmbattlePac = true;
        m_nStartLayoutTime = info.serverTime;
        
        // 设置我方与对方的战斗数据
        m_heroData.SetData(info.magic, info.maxMagic, info.cardNum);
        m_enemyData.SetData(info.oppMagic, info.maxOppMagic, info.oppCardNum);

        // 处理手牌信息 - 分为新进入的牌和剩余牌
        for (int i = 0; i < info.handCards.Count; i++)
        {
            // A positive cardId is a real card. A positive cardIndex sends it to the new-card
            // queue; otherwise it goes to the surplus queue. For example, cardId 5 with cardIndex
            // 0 goes to surplus. An entry with cardId 0 and damage 3 only lowers m_nCurHp by 3.
            // The queues are appended to, not cleared.
            if (info.handCards[i].cardId > 0)
            {
                // 正常情况 - 创建卡牌对象并加入相应队列
                CardDataVo card = Singleton<NetManager>.Instance.CreateCardDVByServerData(info.handCards[i]);
                if (info.handCards[i].cardIndex > 0)
                {
                    // 新抽到的牌
                    m_heroData.m_queueNewHandCards.Enqueue(card);
                }
                else
                {
                    // 剩余的牌
                    m_heroData.m_queueSurplusHandCards.Enqueue(card);
                }
            }
            else
            {
                // 如果牌id不大于0，表示没牌了，根据扣血量设置英雄卡牌生命值
                m_heroData.m_nCurHp -= info.handCards[i].damage;
            }
        }

        // 处理敌方卡牌数量
        for (int i = 0; i < info.oppHandCards.Count; i++)
        {
            // 敌方手牌数量+1，不超过上限
            m_enemyData.m_nCardNum = Instance.m_enemyData.m_nCardNum + 1 > HAND_CARD_MAX ? HAND_CARD_MAX : Instance.m_enemyData.m_nCardNum + 1;
            if (info.oppHandCards[i].cardId < 0)
            {
                // 如果牌id小于0，表示没牌了，根据扣血量设置敌方卡牌生命值
                m_enemyData.m_nCurHp -= info.oppHandCards[i].damage;
            }
        }
        
        // 处理场上已有的战斗卡牌
        if (info.battleCards != null)
        {
            for (int i = 0; i < info.battleCards.Count; i++)
            {
                CliBatMonCardData batCardData = new CliBatMonCardData();
                batCardData.SetData(info.battleCards[i]);
                m_queueSyncBatMon.Enqueue(batCardData); // 加入同步队列
            }
        }

        // 更新战斗大回合计数
        if (Globals.Instance.m_isRecord)
        {
            // 如果是录像且不是按顺序战斗布局
            if (!BattleRecord.Instance.ORDER_BATTLE_LAYOUT)
            {
                m_nBigRound++;
            }
        }
        else
        {
            m_nBigRound++;
        }
        
        // 如果可以换牌、不是第一回合或是重连，开始布局
        if (m_bIsCanChangeHandCard || m_nBigRound > 1 || m_bIsReConnect)
        {
            EventManager.SendEvent(GameEvent.EventType.BATTLE_START_EMBATTLE);
        }
    }
    
    /// <summary>
    /// 开始播放敌方布局信息
    /// </summary>
    /// <param name="info">敌方布局信息</param>
    public void StartPlayLayoutEnemyInfo(S2C_StartLayout info)
    {
        // 设置战斗状态为发牌结束
        BattleData.Instance.m_battleStatus = BATTLE_STATUS.BAT_STA_DEAL_END;
        // Same opening steps as StartPlayLayoutInfo, but the hand cards go to the enemy's queues.
        // There is no opponent-hand loop, no battle-card sync, no round increment and no embattle
        // event. The hero's data is still set from the packet's unprefixed fields.
        EventManager.SendEvent(GameEvent.EventType.BATTLE_ENEMY_CHANGE_CARD);
        EventManager.SendEvent(GameEvent.EventType.BATTLE_SHOW_CARDMOSTERDISPLAY, false, null);
        
        // 标记已收到布局包
        m_bIsRecEmbattlePac = true;
        m_nStartLayoutTime = info.serverTime;
        
        // 设置我方与对方的战斗数据
        m_heroData.SetData(info.magic, info.maxMagic, info.cardNum);
        m_enemyData.SetData(info.oppMagic, info.maxOppMagic, info.oppCardNum);

        // 处理手牌信息 - 分为新进入的牌和剩余牌
        for (int i = 0; i < info.handCards.Count; i++)
        {
            // Same split as the hero version: a positive cardIndex is a new card and any other
            // index is surplus. A cardId of 0 or below subtracts its damage from the enemy's HP,
            // with no floor.
            if (info.handCards[i].cardId > 0)
            {
                // 正常情况 - 创建卡牌对象并加入相应队列
                CardDataVo card = Singleton<NetManager>.Instance.CreateCardDVByServerData(info.handCards[i]);
                if (info.handCards[i].cardIndex > 0)
                {
                    // 新抽到的牌
                    m_enemyData.m_queueNewHandCards.Enqueue(card);
                }
                else
                {
                    // 剩余的牌
                    m_enemyData.m_queueSurplusHandCards.Enqueue(card);
                }
            }
            else
            {
                // 如果牌id不大于0，表示没牌了，根据扣血量设置敌方卡牌生命值
                m_enemyData.m_nCurHp -= info.handCards[i].damage;
            }
        }
        
        // Sent only after both enemy queues and the enemy HP have been updated from the packet.
        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_PLAY_ROUND_END2);
    }
}

/// <summary>
/// 战斗手牌数据类
/// </summary>
public class CliBatHandCardData
{
    public int m_nAtk;          // 攻击力
    public int m_nCardId;       // 卡牌ID
    public int m_nCardIndex;    // 卡牌索引
    public int m_nCost;         // 消耗
    public int m_nDamage;       // 伤害
    public int m_nDef;          // 防御力
    public int m_nUserID;       // 玩家ID
    public bool m_bIsHeroCard;  // 是否英雄卡
    public List<int> m_listEquip; // 装备列表
    
    public CliBatHandCardData()
    {
        m_nAtk = 0;
        m_nCardId = 0;
        m_nCardIndex = 0;
        m_nCost = 0;
        m_nDamage = 0;
        m_nDef = 0;
        m_nUserID = 0;
        m_bIsHeroCard = false;
        m_listEquip = new List<int>();
    }
    
    /// <summary>
    /// 设置战斗手牌数据
    /// </summary>
    /// <param name="handCard">手牌数据</param>
    public void SetData(HandCard handCard)
    {
        // Negative attack is stored as 0; for example, Atk -2 becomes 0. Def is clamped the same
        // way.
        m_nAtk = handCard.Atk <= 0 ? 0 : handCard.Atk;
        m_nCardId = handCard.cardId;
        m_nCardIndex = handCard.cardIndex;
        m_nCost = handCard.cost;
        m_nDamage = handCard.damage;
        m_nDef = handCard.Def <= 0 ? 0 : handCard.Def;
        m_nUserID = handCard.uid;
        // Only a value of exactly 1 marks a hero card; any other value gives false.
        m_bIsHeroCard = handCard.bHero == 1 ? true : false;
        // The packet's list object is assigned directly, replacing the empty list made in the
        // constructor, so both objects share one list.
        m_listEquip = handCard.equipList;
    }
}

/// <summary>
/// 战斗怪物卡牌数据类
/// </summary>
public class CliBatMonCardData
{
    public int m_nAtk;                    // 攻击力
    public List<int> m_listBuff;          // 增益效果列表
    public int m_nCardId;                 // 卡牌ID
    public int m_nDamage;                 // 伤害
    public int m_nFighterId;              // 战斗单位ID
    public int m_nHp;                     // 当前生命值
    public int m_nMaxHp;                  // 最大生命值
    public int m_nPosition;               // 位置
    public int m_nUserID;                 // 玩家ID
    public int m_nAuraId;                 // 气场ID
    public int m_nCurMp;                  // 当前魔法值
    public int m_nMaxMp;                  // 最大魔法值
    public bool m_bIsHeroCard;            // 是否英雄卡
    public List<int> m_listEquip;         // 装备列表
    
    public CliBatMonCardData()
    {
        m_nAtk = 0;
        m_listBuff = new List<int>();
        m_nCardId = 0;
        m_nDamage = 0;
        m_nFighterId = 0;
        m_nHp = 0;
        m_nMaxHp = 0;
        m_nPosition = 0;
        m_nUserID = 0;
        m_nCurMp = 0;
        m_nMaxMp = 0;
        m_nAuraId = 0;
        m_bIsHeroCard = false;
        m_listEquip = new List<int>();
    }
    
    /// <summary>
    /// 从战斗卡牌数据设置怪物卡数据
    /// </summary>
    /// <param name="battleCard">战斗卡牌数据</param>
    public void SetData(BattleCard battleCard)
    {
        // Attack, hp and maxHp are clamped at 0, but magic and maxMagic are copied unclamped.
        m_nAtk = battleCard.Atk <= 0 ? 0 : battleCard.Atk;
        
        // 处理增益效果列表
        if (battleCard.buffList_Count > 0)
        {
            for (int i = 0; i < battleCard.buffList.Count; i++)
            {
                m_listBuff.Add(battleCard.buffList[i]);
            }
        }
        
        m_nCardId = battleCard.cardId;
        m_nDamage = battleCard.damage;
        m_nFighterId = battleCard.fighterId;
        m_nHp = battleCard.hp <= 0 ? 0 : battleCard.hp;
        m_nMaxHp = battleCard.maxHp <= 0 ? 0 : battleCard.maxHp;
        m_nPosition = battleCard.position;
        m_nUserID = battleCard.uid;
        m_nCurMp = battleCard.magic;
        m_nMaxMp = battleCard.maxMagic;
        m_nAuraId = battleCard.auraId;
        m_bIsHeroCard = battleCard.bHero == 1 ? true : false;
        // This shares the packet's equip list object rather than filling the constructor's list.
        m_listEquip = battleCard.equipList;
    }
}

/// <summary>
/// 战斗小事件数据类
/// </summary>
public class CliBatSmallEventData
{
    public int m_nSmallIndex;                        // 小事件索引
    public string m_strAttacker;                     // 攻击者
    public List<int> m_addBuffs;                     // 添加的增益效果
    public List<int> m_bossEvents;                   // BOSS事件
    public bool m_bIsCanAtk;                         // 是否可以攻击
    public BATTLE_EFFECT_TYPE m_effectType;          // 效果类型
    public bool m_bIsEffectSuc;                      // 效果是否成功
    public List<CliBatMonCardData> m_listBatMonCards; // 战斗怪物卡牌列表
    public List<CliBatHandCardData> m_listBatHandCards; // 战斗手牌列表
    public List<int> m_listRemoveHandCard;           // 移除的手牌列表
    public List<string> m_listImmTarget;             // 免疫目标列表
    public int m_nSuckBlood;                         // 吸血量
    public int m_nSuckBlood2;                        // 吸血量2
    public int m_nPlayerHP;                          // 玩家HP
    public int m_nPlayerHP2;                         // 玩家HP2
    public int m_nBuffID;                            // BuffID

    public CliBatSmallEventData()
    {
        m_nSmallIndex = 0;
        m_strAttacker = string.Empty;
        m_addBuffs = new List<int>();
        m_bossEvents = new List<int>();
        m_bIsCanAtk = false;
        m_effectType = BATTLE_EFFECT_TYPE.EFFECT_NONE;
        m_bIsEffectSuc = false;
        m_listBatMonCards = new List<CliBatMonCardData>();
        m_listBatHandCards = new List<CliBatHandCardData>();
        m_listRemoveHandCard = new List<int>();
        m_listImmTarget = new List<string>();
        m_nSuckBlood = 0;
        m_nSuckBlood2 = 0;
        m_nPlayerHP = 0;
        m_nPlayerHP2 = 0;
        m_nBuffID = 0;
    }

    /// <summary>
    /// 从小事件信息设置战斗小事件数据
    /// </summary>
    /// <param name="smallEventInfo">小事件信息</param>
    public void SetData(SmallEventInfo smallEventInfo)
    {
        // Every list below is appended to, so reusing one object for two SetData calls accumulates
        // entries from both. m_nSmallIndex is not set here; CliBattleEventData.SetData assigns it.
        m_strAttacker = smallEventInfo.attacker;

        // 处理添加的增益效果
        int i = 0;
        if (smallEventInfo.addBuffs.Count > 0)
        {
            for (i = 0; i < smallEventInfo.addBuffs.Count; i++)
            {
                m_addBuffs.Add(smallEventInfo.addBuffs[i]);
            }
        }

        // 处理BOSS事件
        if (smallEventInfo.bossEvents.Count > 0)
        {
            for (i = 0; i < smallEventInfo.bossEvents.Count; i++)
            {
                m_bossEvents.Add(smallEventInfo.bossEvents[i]);
            }
        }

        // 设置基本属性
        m_bIsCanAtk = smallEventInfo.canAtk == 1 ? true : false;
        // The raw int is cast directly, so a value with no named enum member is kept as its
        // number.
        m_effectType = (BATTLE_EFFECT_TYPE)smallEventInfo.effect;
        // Success means failed is exactly 0; any nonzero value gives false.
        m_bIsEffectSuc = smallEventInfo.failed == 0 ? true : false;

        // 处理战斗卡牌
        if (smallEventInfo.battleCards.Count > 0)
        {
            for (i = 0; i < smallEventInfo.battleCards.Count; i++)
            {
                BattleCard card = smallEventInfo.battleCards[i];
                CliBatMonCardData batCard = new CliBatMonCardData();
                batCard.SetData(card);
                m_listBatMonCards.Add(batCard);
            }
        }

        // 处理战斗手牌
        if (smallEventInfo.handCards_Count > 0)
        {
            for (i = 0; i < smallEventInfo.handCards.Count; i++)
            {
                HandCard hand = smallEventInfo.handCards[i];
                CliBatHandCardData batHand = new CliBatHandCardData();
                batHand.SetData(hand);
                m_listBatHandCards.Add(batHand);
            }
        }

        // 处理移除的手牌
        if (smallEventInfo.removeHandCardList_Count > 0)
        {
            for (i = 0; i < smallEventInfo.removeHandCardList.Count; i++)
            {
                m_listRemoveHandCard.Add(smallEventInfo.removeHandCardList[i]);
            }
        }

        // 处理免疫目标
        if (smallEventInfo.ImmTargetList_Count > 0)
        {
            for (i = 0; i < smallEventInfo.ImmTargetList.Count; i++)
            {
                m_listImmTarget.Add(smallEventInfo.ImmTargetList[i]);
            }
        }

        // 设置其他数据
        m_nSuckBlood = smallEventInfo.suckBlood;
        m_nSuckBlood2 = smallEventInfo.suckBlood2;
        m_nPlayerHP = smallEventInfo.playerHp;
        m_nPlayerHP2 = smallEventInfo.playerHp2;
        m_nBuffID = smallEventInfo.buffId;
    }
}

/// <summary>
/// 战斗事件数据类
/// </summary>
public class CliBattleEventData
{
    public int m_nIndex;                     // 事件索引
    public int m_nBuffID;                    // BuffID
    public List<int> m_listDead;             // 死亡列表
    public int m_nDeadReason;                // 死亡原因
    public List<CliBatSmallEventData> m_listBatSmallEventInfo; // 战斗小事件列表
    public BATTLE_EVENT_TYPE m_battleEventType; // 战斗事件类型
    public List<int> m_listBeforeAtk;        // 攻击前列表
    /// <summary>
    /// Copied from the packet's knock in SetData. The constructor does not set it, so it starts at
    /// the default 0.
    /// </summary>
    public int m_nknock;                     // 击飞

    public CliBattleEventData()
    {
        m_nIndex = 0;
        m_nBuffID = 0;
        m_listDead = new List<int>();
        m_nDeadReason = 0;
        m_listBatSmallEventInfo = new List<CliBatSmallEventData>();
        m_listBeforeAtk = new List<int>();
        m_battleEventType = BATTLE_EVENT_TYPE.BATTLE_EVENT_NONE;
    }
    
    /// <summary>
    /// 从事件信息设置战斗事件数据
    /// </summary>
    /// <param name="index">事件索引</param>
    /// <param name="eventInfo">事件信息</param>
    public void SetData(int index, EventInfo eventInfo)
    {
        // m_listDead is rebuilt on each call, but m_listBatSmallEventInfo and m_listBeforeAtk are
        // appended to.
        m_nIndex = index;
        m_nBuffID = eventInfo.buffId;
        m_battleEventType = (BATTLE_EVENT_TYPE)eventInfo.eventType;
        m_nknock = eventInfo.knock;

        // 处理死亡列表
        m_listDead = new List<int>();
        if (eventInfo.deadList_Count > 0)
        {
            for (int i = 0; i < eventInfo.deadList.Count; i++)
            {
                m_listDead.Add(eventInfo.deadList[i]);
            }
        }
        m_nDeadReason = eventInfo.deadReason;

        // 处理小事件列表
        if (eventInfo.events_Count > 0)
        {
            for (int i = 0; i < eventInfo.events.Count; i++)
            {
                SmallEventInfo smallEvent = eventInfo.events[i];
                // Null entries are skipped, but the index keeps the loop position. For events [a,
                // null, b], the stored items get indices 0 and 2.
                if (smallEvent == null)
                {
                    continue;
                }
                CliBatSmallEventData battleSmallEvent = new CliBatSmallEventData();
                battleSmallEvent.m_nSmallIndex = i;
                battleSmallEvent.SetData(smallEvent);
                m_listBatSmallEventInfo.Add(battleSmallEvent);
            }
        }

        // 处理攻击前列表
        if (eventInfo.canAtkFightId_Count > 0)
        {
            for (int i = 0; i < eventInfo.canAtkFightId.Count; i++)
            {
                m_listBeforeAtk.Add(eventInfo.canAtkFightId[i]);
            }
        }
    }
}

/// <summary>
/// 卡牌动画队列数据
/// </summary>
public struct CardAniQueueData
{
    /// <summary>
    /// Clear sets AIN_STATE_ERROR as the reset value rather than a normal state.
    /// </summary>
    public BaseCard.CARD_ANI_STATE aniState;  // 动画状态
    public Action callBack;                   // 回调函数
    
    /// <summary>
    /// 清除卡牌动画数据
    /// </summary>
    public void Clear()
    {
        // This is a struct, so calling Clear on a copy, such as one read from a List indexer,
        // leaves the stored element unchanged.
        aniState = BaseCard.CARD_ANI_STATE.AIN_STATE_ERROR;
        callBack = null;
    }
}
