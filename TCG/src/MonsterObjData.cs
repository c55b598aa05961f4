/*
 * Holds the battle state of one monster card on the field and drives its two scene objects, the
 * face card and the card back. Static tables of per-slot positions, rotations and scales are
 * filled by one of the InitTransformData overloads, from prefabs or from skeleton bones. They must
 * be ready before any instance is built, because the constructor and ReSetTransform copy them into
 * instance fields. The constructor then instantiates both objects at those positions. Later calls
 * move them between slots, switch which object is shown, react to death and restore, and keep
 * buff, frozen, sleep and sneak visuals in step with the buff ID list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonsterObjData
{
    /// <summary>
    /// Six is both the number of card-back slots and the grid index of the seventh monster slot,
    /// which the constructor uses to mark a monster as giant.
    /// </summary>
    private const int CONST_NUM_SIX = 6;
    /// <summary>
    /// Seven monster slots per side: grid indices 0 to 5 plus slot 6.
    /// </summary>
    private const int CONST_NUM_SEVEN = 7;

    /// <summary>
    /// Set only by ReSetTransform, as the grid index plus one cast to the enum.
    /// </summary>
    public BATTLE_FIGHT_POS m_bfPos;
    public int m_nGridIndex;  // m_bfPos = m_nGridIndex + 1
    /// <summary>
    /// Built from the card ID in the constructor, which may then override its current attack and
    /// defence.
    /// </summary>
    public CardMonsterDataVo m_cardMonDataVo;

    //显示部分位置信息
    public Vector3 m_vecOriginPos;
    /// <summary>
    /// These face-card values are copied from the side's monster table by ReSetTransform, and keep
    /// their previous values when the index is outside that table.
    /// </summary>
    public Quaternion m_QuatRot;
    public Vector3 m_vecScale;

    //弃牌堆
    public Vector3 m_vecCardBackOriginPos;
    /// <summary>
    /// The drop position is the back slot position raised on y by CARD_MON_BACK_DROP_POSY_DIS. For
    /// grid 6 these four back-card fields are not set, because the back tables hold only six
    /// entries.
    /// </summary>
    public Vector3 m_vecCardBackDropPos;
    public Vector3 m_vecCardBackScale;
    public Quaternion m_QuatCardBackRot;

    // 卡牌ICON
    public CardMonster m_objCardMon;
    // 卡牌ICON底牌
    public CardBack m_objCardMonBack;

    // 卡牌展示状态
    public MONSTER_SHOW_STATE m_nShowState;

    // 是否属于玩家
    public bool m_bIsBelongToHero;
    public int m_nUserID;

    // Buff列表
    public List<int> m_listTempBuffID;  // 临时加入buff列表，幻化出buff用
    public List<int> m_listBuffID;      // Buff加入的时候要根据Buff表现播放对应特效

    public List<int> m_listAttackBuffID;  // 攻击力Buff列表

    // 层级偏移
    public int m_nRQOffset;

    // 是否带有巨大连携标签
    public bool m_bIsGiantMon;

    //出战后的回合数
    public int m_nOpenRound;

    /// <summary>
    /// An nAtk or nDef of -1, the default, keeps the card data's value; zero or more replaces it.
    /// ReSetTransform must run before instantiation, since it fills the positions, scales,
    /// rotations and render-queue offset that both objects use.
    /// </summary>
    public MonsterObjData(int nGrid, int nCardId, bool bIsBelongToMy, int nAtk = -1, int nDef = -1)
    {
        m_bIsBelongToHero = bIsBelongToMy;

        m_bIsGiantMon = false;
        // Only grid index 6 marks a giant; OnDead later clears BattleData's giant flag for this
        // side.
        if (nGrid == CONST_NUM_SIX)
        {
            m_bIsGiantMon = true;
        }

        m_listBuffID = new List<int>();
        m_listBuffID.Clear();

        m_listTempBuffID = new List<int>();
        m_listTempBuffID.Clear();

        m_listAttackBuffID = new List<int>();
        m_listAttackBuffID.Clear();

        m_cardMonDataVo = new CardMonsterDataVo(nCardId);

        if (nAtk > -1)
        {
            m_cardMonDataVo.m_nCurAtk = nAtk;
        }

        if (nDef > -1)
        {
            m_cardMonDataVo.m_nCurDef = nDef;
        }

        // 1 for the own side and 2 for the enemy, added with the grid to both object names; an own
        // monster in grid 3 gets the suffix "_1_3".
        int memo = (bIsBelongToMy == true) ? 1 : 2;

        // Records the round the monster entered; UpdateSleepState compares it with the current
        // round.
        m_nOpenRound = BattleData.Instance.m_nBigRound;

        ReSetTransform(nGrid);

        // Used only as the spawn rotation; each object gets its rotation assigned right after it
        // is instantiated.
        Quaternion quat = new Quaternion(0, 0, 0, 0);

        //初始化卡牌ICON
        GameObject objCardMon =
            Object.Instantiate(
                Singleton<GameDataManager>.Instance.
                    LoadObject<GameObject>(
                        "Prefab/Card/CardMonster"),m_vecOriginPos,quat) as
            GameObject;

        objCardMon.name = objCardMon.name + "_" + memo + "_" + nGrid;
        // Both objects start inactive; ChangeShowState decides which one becomes visible.
        objCardMon.SetActive(false);

        m_objCardMon = objCardMon.GetComponent<CardMonster>();
        m_objCardMon.gameObject.transform.rotation = m_QuatRot;
        m_objCardMon.gameObject.transform.localScale = m_vecScale;
        m_objCardMon.CardProperty(this);
        m_objCardMon.SetRQOffset(m_nRQOffset);
        m_objCardMon.BakeTex();

        //初始化卡牌ICON底牌
        GameObject objCardMonBack =
            Object.Instantiate(
                Singleton<GameDataManager>.Instance.
                    LoadObject<GameObject>(
                        "Prefab/Card/CardBack"), m_vecOriginPos,quat) as
            GameObject;

        objCardMonBack.name = objCardMonBack.name + "_" + memo + "_" + nGrid;
        objCardMonBack.SetActive(false);

        m_objCardMonBack = objCardMonBack.GetComponent<CardBack>();
        m_objCardMonBack.gameObject.transform.localScale = m_vecCardBackScale;
        m_objCardMonBack.gameObject.transform.rotation = m_QuatCardBackRot;
        // The back card is moved from the face card's spawn point to its own slot position. For
        // grid 6 this field was never set by ReSetTransform, so it holds its default value.
        m_objCardMonBack.gameObject.transform.position = m_vecCardBackOriginPos;
        m_objCardMonBack.SetCardData(this);
        m_objCardMonBack.SetRQOffset(m_nRQOffset);
    }



    /// <summary>
    /// Added to the back slot's y to get m_vecCardBackDropPos; a slot at y 2 gives a drop position
    /// at y 7.
    /// </summary>
    private int CARD_MON_BACK_DROP_POSY_DIS = 5;

    // 层级偏移
    private int[][] ARR_RQ_OFFSET_MODULUS =
    {
        // 我方
        new int[] { 4, 4, 4, 5, 5, 5, 6 },
        // 敌方
        new int[] { 2, 2, 2, 1, 1, 1, 6 },
    };

    // 缓存所有怪兽出现坐标信息
    public static TransformData[] ENEMY_MON_BORN_TRANSFORM = new TransformData[CONST_NUM_SEVEN];
    /// <summary>
    /// Indexed by grid index: the monster tables have seven entries and the back tables six. They
    /// are static, so every instance of either side reads the same tables. Entries never filled
    /// stay default structs, and a later InitTransformData call overwrites only the slots it finds.
    /// </summary>
    public static TransformData[] HERO_MON_BORN_TRANSFORM = new TransformData[CONST_NUM_SEVEN];
    public static TransformData[] ENEMY_MON_BACK_BORN_TRANSFORM = new TransformData[CONST_NUM_SIX];
    public static TransformData[] HERO_MON_BACK_BORN_TRANSFORM = new TransformData[CONST_NUM_SIX];

    // 缓存返回手牌区怪兽的位置信息
    public static Transform[] HERO_RETURN_HAND_TRANSFORM = new Transform[CONST_NUM_SEVEN];
    /// <summary>
    /// These hold references to the loaded prefab's Transform rather than copied values.
    /// </summary>
    public static Transform[] ENEMY_RETURN_HAND_TRANSFORM = new Transform[CONST_NUM_SEVEN];



    // 读取GameObject数据
    public static void InitTransformData()
    {
        // 我方怪兽出场点 ///////////////////         
        for (int i = 0; i < CONST_NUM_SEVEN; i++)
        {
            // 获取指定PVP实例
            string strName = "Prefab/BattleArea/CardMonPos/S0" + i;
            // Own monster slots are loaded by index, so grid 3 reads S03. The loops below use S1,
            // CardBack0, CardBack1, BackToHand0 and BackToHand1 the same way.
            GameObject objArea = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strName);
            if (objArea == null)
            {
                // A missing prefab is logged and skipped, leaving that table entry at its previous
                // value.
                LogMgr.Log("Can not find : " + strName);
                continue;
            }

            // The values come from the loaded prefab's own transform, not from an object placed in
            // the scene.
            TransformData transfromData;
            transfromData.m_VecPos = objArea.transform.position;
            transfromData.m_QuatRot = objArea.transform.rotation;
            transfromData.m_VecScale = objArea.transform.localScale;
            HERO_MON_BORN_TRANSFORM[i] = transfromData;
        }

        // 敌方怪兽出场点 ////////////////
        for (int i = 0; i < CONST_NUM_SEVEN; i++)
        {
            // 获取指定PVP实例
            string strName = "Prefab/BattleArea/CardMonPos/S1" + i;
            GameObject objArea = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strName);
            if (objArea == null)
            {
                LogMgr.Log("Can not find : " + strName);
                continue;
            }

            TransformData transfromData;
            transfromData.m_VecPos = objArea.transform.position;
            transfromData.m_QuatRot = objArea.transform.rotation;
            transfromData.m_VecScale = objArea.transform.localScale;
            ENEMY_MON_BORN_TRANSFORM[i] = transfromData;
        }

        // 我方怪兽弃牌堆 ////////////////
        for (int i = 0; i < CONST_NUM_SIX; i++)
        {
            // 获取指定PVP实例
            string strName = "Prefab/BattleArea/CardBackPos/CardBack0" + i;
            GameObject objArea = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strName);
            if (objArea == null)
            {
                LogMgr.Log("Can not find : " + strName);
                continue;
            }

            TransformData transfromData;
            transfromData.m_VecPos = objArea.transform.position;
            transfromData.m_QuatRot = objArea.transform.rotation;
            transfromData.m_VecScale = objArea.transform.localScale;
            
            HERO_MON_BACK_BORN_TRANSFORM[i] = transfromData;
        }

        // 敌方怪兽弃牌堆 ////////////////
        for (int i = 0; i < CONST_NUM_SIX; i++)
        {
            // 获取指定PVP实例
            string strName = "Prefab/BattleArea/CardBackPos/CardBack1" + i;
            GameObject objArea = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strName);
            if (objArea == null)
            {
                LogMgr.Log("Can not find : " + strName);
                continue;
            }

            TransformData transfromData;
            transfromData.m_VecPos = objArea.transform.position;
            transfromData.m_QuatRot = objArea.transform.rotation;
            transfromData.m_VecScale = objArea.transform.localScale;

            ENEMY_MON_BACK_BORN_TRANSFORM[i] = transfromData;
        }

        // 返回手牌区怪兽出现坐标信息 ///////////////////////////////////
        for (int i = 0; i < CONST_NUM_SEVEN; i++)
        {
            // 获取指定PVP实例
            string strName = "Prefab/BattleArea/BackToHandPos/BackToHand0" + i;
            GameObject objArea = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strName);
            if (objArea == null)
            {
                LogMgr.Log("Can not find : " + strName);
                continue;
            }

            // Stores the Transform reference itself, unlike the loops above that copy its values.
            HERO_RETURN_HAND_TRANSFORM[i] = objArea.transform;
        }

        for (int i = 0; i < CONST_NUM_SEVEN; i++)
        {
            // 获取指定PVP实例
            string strName = "Prefab/BattleArea/BackToHandPos/BackToHand1" + i;
            GameObject objArea = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strName);
            if (objArea == null)
            {
                LogMgr.Log("Can not find : " + strName);
                continue;
            }

            ENEMY_RETURN_HAND_TRANSFORM[i] = objArea.transform;
        }
    }




    // 运行时，调用 
    public static void InitTransformData(SkeletonAnimation objArea)
    {
        // Without a SkeletonUtility component the method does nothing, and the tables keep what
        // they held.
        SkeletonUtility skUtility = objArea.GetComponent<SkeletonUtility>();
        if (skUtility != null)
        {
            SkeletonUtilityBone[] pAllSKBone = skUtility.boneRoot.GetComponentsInChildren<SkeletonUtilityBone>();
            if (pAllSKBone != null)
            {
                for (int i = 0; i < pAllSKBone.Length; ++i)
                {
                    if (pAllSKBone[i] == null)
                    {
                        continue;
                    }

                    // The root bone stands for no slot and is skipped.
                    if (pAllSKBone[i].boneName == "root")
                    {
                        continue;
                    }
                    
                    string CAMP = "";
                    string GridID = "";
                    // Bones whose name contains "kp" describe card-back slots, with the camp as
                    // the third character and the grid as the fourth; a bone named "kp03" fills
                    // HERO_MON_BACK_BORN_TRANSFORM[3].
                    if (pAllSKBone[i].boneName.Contains("kp"))
                    {
                        // Positions are fixed, so every non-root bone name must be long enough and
                        // hold digits there; otherwise Substring or Convert.ToInt32 throws.
                        CAMP = pAllSKBone[i].boneName.Substring(2, 1);
                        GridID = pAllSKBone[i].boneName.Substring(3, 1);

                        if (CAMP != "")
                        {
                            int nCAMP = System.Convert.ToInt32(CAMP);
                            int nGridID = System.Convert.ToInt32(GridID);
                            TransformData[] arrTransformData;
                            // Camp 0 selects the own tables; any other number selects the enemy
                            // tables.
                            if (nCAMP == 0)
                            {
                                arrTransformData = MonsterObjData.HERO_MON_BACK_BORN_TRANSFORM;
                            }
                            else
                            {
                                arrTransformData = MonsterObjData.ENEMY_MON_BACK_BORN_TRANSFORM;
                            }

                            // Grid numbers outside the table are ignored; the back tables accept 0
                            // to 5 only.
                            if (nGridID >= 0 && nGridID < arrTransformData.Length)
                            {
                                TransformData transfromData;
                                transfromData.m_VecPos = pAllSKBone[i].transform.position;
                                // Bone slots get a fixed half scale on x and y and a default
                                // all-zero quaternion, not the bone's rotation.
                                transfromData.m_VecScale = new Vector3(0.5f, 0.5f, 1.0f);
                                transfromData.m_QuatRot = new Quaternion();

                                arrTransformData[nGridID] = transfromData;
                            }
                        }
                    }
                    else
                    {
                        // Other bones use the second character as camp and the third as grid, so a
                        // bone named "x14" fills ENEMY_MON_BORN_TRANSFORM[4].
                        CAMP = pAllSKBone[i].boneName.Substring(1, 1);
                        GridID = pAllSKBone[i].boneName.Substring(2, 1);

                        if (CAMP != "")
                        {
                            int nCAMP = System.Convert.ToInt32(CAMP);
                            int nGridID = System.Convert.ToInt32(GridID);
                            TransformData[] arrTransformData;
                            if (nCAMP == 0)
                            {
                                arrTransformData = MonsterObjData.HERO_MON_BORN_TRANSFORM;
                            }
                            else
                            {
                                arrTransformData = MonsterObjData.ENEMY_MON_BORN_TRANSFORM;
                            }

                            // The monster tables accept 0 to 6, so slot 6 can be set from a bone.
                            if (nGridID >= 0 && nGridID < arrTransformData.Length)
                            {
                                TransformData transfromData;
                                transfromData.m_VecPos = pAllSKBone[i].transform.position;
                                // Face-card slots from bones get a fixed scale of 1.5 on x and y.
                                transfromData.m_VecScale = new Vector3(1.5f, 1.5f, 1.0f);
                                transfromData.m_QuatRot = new Quaternion();

                                arrTransformData[nGridID] = transfromData;
                            }
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Copies grid nIndex's slot values from the static tables of this monster's side into the
    /// instance. No scene object moves here; callers move the objects themselves, as ChangeMonPos
    /// does.
    /// </summary>
    public void ReSetTransform(int nIndex)
    {
        m_nGridIndex = nIndex;
        // Grid 0 gives enum value 1, grid 5 gives 6.
        m_bfPos = (BATTLE_FIGHT_POS)(nIndex + 1);

        TransformData[] arrMonTransformData;
        TransformData[] arrMonBackTransformData;

        if (m_bIsBelongToHero)
        {
            arrMonTransformData = HERO_MON_BORN_TRANSFORM;
            arrMonBackTransformData = HERO_MON_BACK_BORN_TRANSFORM;

            // The row is chosen by side and the column by grid: own grid 3 gives offset 5, enemy
            // grid 3 gives 1, and grid 6 gives 6 on both sides. An out-of-range index keeps the
            // previous offset.
            if (nIndex >= 0 && nIndex < ARR_RQ_OFFSET_MODULUS[0].Length)
            {
                m_nRQOffset = ARR_RQ_OFFSET_MODULUS[0][nIndex];
            }
        }
        else
        {
            arrMonTransformData = ENEMY_MON_BORN_TRANSFORM;
            arrMonBackTransformData = ENEMY_MON_BACK_BORN_TRANSFORM;

            if (nIndex >= 0 && nIndex < ARR_RQ_OFFSET_MODULUS[1].Length)
            {
                m_nRQOffset = ARR_RQ_OFFSET_MODULUS[1][nIndex];
            }
        }

        // Each block checks its own table's length, so grid 6 updates the face-card values but
        // leaves the back-card values untouched.
        if (nIndex >= 0 && nIndex < arrMonTransformData.Length)
        {
            m_vecOriginPos = arrMonTransformData[nIndex].m_VecPos;
            m_QuatRot = arrMonTransformData[nIndex].m_QuatRot;
            m_vecScale = arrMonTransformData[nIndex].m_VecScale;
        }

        if (nIndex >= 0 && nIndex < arrMonBackTransformData.Length)
        {
            m_vecCardBackOriginPos = arrMonBackTransformData[nIndex].m_VecPos;
            // The drop position starts as a copy of the origin and is then raised by the fixed
            // height.
            m_vecCardBackDropPos = arrMonBackTransformData[nIndex].m_VecPos;
            m_vecCardBackDropPos.y += CARD_MON_BACK_DROP_POSY_DIS;

            m_vecCardBackScale = arrMonBackTransformData[nIndex].m_VecScale;
            m_QuatCardBackRot = arrMonBackTransformData[nIndex].m_QuatRot;
        }
    }

    //换位置 
    public void ChangeMonPos(int nPos)
    {
        // Positions are 1-based: 1 to 6 map to grid 0 to 5, and every other value, including 7 for
        // slot 6, is ignored.
        if (nPos < 1 || nPos > 6)
        {
            return;
        }

        // Positions and offset are recomputed first, so the tweens below move both objects to the
        // new slot over 0.5 seconds.
        ReSetTransform(nPos - 1);

        if (m_objCardMon != null && m_objCardMon.gameObject != null)
        {
            m_objCardMon.SetRQOffset(m_nRQOffset);

            iTween.MoveTo(m_objCardMon.gameObject, m_vecOriginPos, 0.5f);
        }

        if (m_objCardMonBack != null && m_objCardMonBack.gameObject != null)
        {
            m_objCardMonBack.SetRQOffset(m_nRQOffset);

            iTween.MoveTo(m_objCardMonBack.gameObject, m_vecCardBackOriginPos, 0.5f);
        }
    }

    // -------------------------------------------------
    public void ChangeShowState(MONSTER_SHOW_STATE showState, GameEvent.EventType eventType = 0)
    {
        // The state is stored before the switch; states without a case leave both objects as they
        // were.
        m_nShowState = showState;

        switch (showState)
        {
            case MONSTER_SHOW_STATE.OPEN_STATE_SHOW:
                m_objCardMon.gameObject.SetActive(true);
                m_objCardMonBack.gameObject.SetActive(false);
                break;

            // Shows only the back and starts its drop.
            case MONSTER_SHOW_STATE.OPEN_STATE_DROP:        // 怪兽落下提示                
                m_objCardMon.gameObject.SetActive(false);
                m_objCardMonBack.gameObject.SetActive(true);

                m_objCardMonBack.OnDropDown();
                break;

            case MONSTER_SHOW_STATE.OPEN_STATE_OPEN:
                // The sound name is built from the card ID plus "_Born", so the entry sound
                // depends on the card.
                Singleton<SoundManager>.Instance.PlaySFX(m_cardMonDataVo.m_nCardId + "_Born");

                m_objCardMonBack.gameObject.SetActive(false);
                m_objCardMon.gameObject.SetActive(true);
                // The face card is placed at its slot position before OnOpen runs.
                m_objCardMon.transform.position = m_vecOriginPos;

                m_objCardMon.OnOpen(eventType);
                break;

            case MONSTER_SHOW_STATE.OPEN_STATE_CLOSE:       //收回Icon 打开底牌
                m_objCardMon.gameObject.SetActive(false);
                m_objCardMonBack.gameObject.SetActive(true);
                // The back is placed at its slot origin, not at the raised drop position, before
                // the landing sound and OnDropDownEnd.
                m_objCardMonBack.transform.position = m_vecCardBackOriginPos;
                Singleton<SoundManager>.Instance.PlaySFX("KaPaiLuoDiPre");
                m_objCardMonBack.OnDropDownEnd();
                break;

            case MONSTER_SHOW_STATE.OPEN_STATE_RELIVE:      // 复活 随机怪兽出战                
                // Both objects are hidden, and OnRelive on the face card plays the revive display.
                m_objCardMon.gameObject.SetActive(false);
                m_objCardMonBack.gameObject.SetActive(false);
                // 展示复活播放的动画
                m_objCardMon.OnRelive();
                break;
        }
    }

    //------------------
    public void OnDead(GameEvent.EventType eventType = 0, bool bIsShowEff = true)
    {
        // A giant leaving the field clears BattleData's giant flag for its own side.
        if (m_bIsGiantMon)
        {
            if (m_bIsBelongToHero)
            {
                BattleData.Instance.m_bIsHaveHeroGiantMonInBat = false;
            }
            else
            {
                BattleData.Instance.m_bIsHaveEnemyGiantMonInBat = false;
            }
        }
        // A card that is a move clone runs OnDead without its effect, whatever the caller passed.
        if (m_objCardMon.m_IsMoveCardClone == true)
        {
             bIsShowEff = false; 
        }
        // The face card's death runs first, then the back's.
        m_objCardMon.OnDead(eventType, bIsShowEff);

        m_objCardMonBack.OnDead();
    }

    public void OnRestore(GameEvent.EventType eventType = 0)
    {
        // Unlike ChangeShowState and OnDead, each object is checked for null before its restore
        // call.
        if (m_objCardMon != null)
        {
            m_objCardMon.OnRestore(eventType);
        }

        if (m_objCardMonBack != null)
        {
            m_objCardMonBack.OnRestore();
        }
    }

    // 怪兽Buff
    //-----------------------------------
    public void UpdateBuffList(List<int> listBuff)
    {
        // A null or empty list clears every effect owned by the card prefab at once and empties
        // the list without per-buff calls. No removal effects play and no cost-change events are
        // sent in that case.
        if (listBuff == null || listBuff.Count == 0)
        {
            EffectManager.Inatance.DeleteEffectByOwnObj(m_objCardMon.m_cardMonfab);
            m_listBuffID.Clear();
        }
        else
        {
            for (int i = 0; i < listBuff.Count; ++i)
            {
                int nBuffID = listBuff[i];
                // Find returns the matching ID, or 0 when none matches, so 0 here is read as a
                // buff not yet in the list.
                int nOldStateIndex = m_listBuffID.Find(_nBuffID => nBuffID == _nBuffID);
                if (nOldStateIndex == 0)
                {
                    // An added buff first plays its effects, then joins the list.
                    AddOrDelBuffEff(0, nBuffID);
                    m_listBuffID.Add(nBuffID);

                    //所有的复活 限制 隐密的变化要会被手牌的怪物 重新刷新
                    if (m_bIsBelongToHero == true)
                    {    
                        // Only own-side monsters report changes; the payload is 0 for an added
                        // buff or 1 for a removed one, followed by the buff ID.
                        EventManager.SendEvent(GameEvent.EventType.BATTLE_EVENT_CHECK_CARDCOST_CHANGE, new object[] { 0, nBuffID });
                    }
                }
            }

            // The walk goes backwards so that removing an entry does not shift entries not yet
            // visited. With [A, B] held and [B, C] passed in, C is added above, A is removed here,
            // and the list ends as [B, C].
            for (int i = m_listBuffID.Count - 1; i >= 0; --i)
            {
                int _nBuffID = m_listBuffID[i];
                bool bIsHaveState = false;

                for (int j = 0; j < listBuff.Count; ++j)
                {
                    if (listBuff[j] == _nBuffID)
                    {
                        bIsHaveState = true;
                        break;
                    }
                }

                if (bIsHaveState == false)
                {
                    AddOrDelBuffEff(1, _nBuffID);
                    // Remove drops the first entry equal to this ID.
                    m_listBuffID.Remove(_nBuffID);

                    //所有的复活 限制 隐密的变化要会被手牌的怪物 重新刷新
                    if (m_bIsBelongToHero == true)
                    {
                        EventManager.SendEvent(GameEvent.EventType.BATTLE_EVENT_CHECK_CARDCOST_CHANGE, new object[] { 1, _nBuffID });
                    }
                }
            }
        }

        // Giant monsters skip the check, so their Frozen flag is not changed here.
        if (m_bIsGiantMon == false)
        {
            CheckFrozenState();
        }
    }

    //检查Frozen相关状态
    void CheckFrozenState()
    {
        // Recomputed from the whole list each time: any frozen buff sets Frozen, and none clears
        // it.
        bool bIsHaveFrozen = false;

        foreach (int nBuffID in m_listBuffID)
        {
            GameDefine.BATTLE_EFFECT_TYPE nEffect = BattleMain.GetBuffEffectType(nBuffID);

            if (nEffect == GameDefine.BATTLE_EFFECT_TYPE.EFFECT_FROZEN )
            {
                bIsHaveFrozen = true;
                break;
            }
        }

        //有停止buff
        if (bIsHaveFrozen == true)
        {
            m_objCardMon.Frozen = true;
        }
        // 没有停止状态, 恢复移动
        else
        {
            m_objCardMon.Frozen = false;            
        }
    }

    /// <summary>
    /// nState 0 adds the buff's effects; any other value removes them.
    /// </summary>
    void AddOrDelBuffEff(int nState, int nBuffID)
    {
        BuffInfo pBuffInfo = null;
        // An ID missing from the buff table does nothing.
        StaticData.ms_dicBuffInfo.TryGetValue(nBuffID, out pBuffInfo);

        if (pBuffInfo == null)
        {
            return;
        }

        foreach (BuffEffectStruct buffEff in pBuffInfo.arrListBuffEffect)
        {
            int nEffectSEID = buffEff.nEffectSEID;

            EffectSEInfo pEffectSE = null;
            StaticData.ms_dicEffectSE.TryGetValue(nEffectSEID, out pEffectSE);
            if (pEffectSE == null)
            {
                // A missing effect entry returns from the whole method, so the buff's later
                // effects are skipped.
                return;
            }

            if (nState == 0)
            {
                if (pEffectSE.nBeneficiary > 0)
                {
                    // nBeneficiary goes on the front render layer and nBeneficiaryLow on the back
                    // layer, both attached to the card's effect node.
                    EffectManager.Inatance.AddBuffEffect(pEffectSE.nBeneficiary, this.m_objCardMon.m_cardMonfab,this.m_objCardMon.m_objEffectNode,m_objCardMon.m_RQEffectFront);
                }

                if (pEffectSE.nBeneficiaryLow > 0)
                {
                    EffectManager.Inatance.AddBuffEffect(pEffectSE.nBeneficiaryLow, this.m_objCardMon.m_cardMonfab, this.m_objCardMon.m_objEffectNode, m_objCardMon.m_RQEffectBack);
                }
            }
            else
            {
                if (pEffectSE.nBeneficiary > 0)
                {
                    EffectManager.Inatance.DeleteEffectByID(this.m_objCardMon.m_cardMonfab, pEffectSE.nBeneficiary);
                }

                if (pEffectSE.nBeneficiaryLow > 0)
                {
                    EffectManager.Inatance.DeleteEffectByID(this.m_objCardMon.m_cardMonfab, pEffectSE.nBeneficiaryLow);
                }

                // Removal also plays the nBeneficiaryDie effect on the front layer.
                if (pEffectSE.nBeneficiaryDie > 0)
                {
                    EffectManager.Inatance.AddBuffEffect(pEffectSE.nBeneficiaryDie, this.m_objCardMon.m_cardMonfab, this.m_objCardMon.m_objEffectNode, m_objCardMon.m_RQEffectFront);
                }
            }
        }
    }

    //更新休眠状态
    public void UpdateSleepState()
    {
        // A monster is asleep by default only in the round it entered; then the first sleep or
        // quick buff in list order decides. Entered this round with no buffs: asleep. Entered
        // earlier with a sleep buff: asleep. Entered this round with a quick buff listed first:
        // awake.
        bool bIsHaveSleep = true;
        
        if (m_nOpenRound != BattleData.Instance.m_nBigRound)
        {
            bIsHaveSleep = false;
        }

        foreach (int nBuffID in m_listBuffID)
        {
            GameDefine.BATTLE_EFFECT_TYPE nEffect = BattleMain.GetBuffEffectType(nBuffID);
            if (nEffect == GameDefine.BATTLE_EFFECT_TYPE.EFFECT_SLEEP)
            {
                bIsHaveSleep = true;
                break;
            }
            //当优先级高的播放 优先停止优先级低的
            else if (nEffect == GameDefine.BATTLE_EFFECT_TYPE.EFFECT_QUICK)
            {
                bIsHaveSleep = false;
                break;  
            }
        }

        // Effect 100012 is added while asleep and removed otherwise.
        if (m_objCardMon != null)
        {
            if (bIsHaveSleep)
            {
                EffectManager.Inatance.AddBuffEffect(100012, m_objCardMon.m_cardMonfab, m_objCardMon.m_objEffectNode, m_objCardMon.m_RQEffectFront);
            }
            else
            {
                EffectManager.Inatance.DeleteEffectByID(m_objCardMon.m_cardMonfab, 100012);
            }
        }
    }

    /// <summary>
    /// Scans the buff list in order and stops at the first buff whose effect type matches; returns
    /// false for a null list or when nothing matches.
    /// </summary>
    public bool HaveBuffEffectType(GameDefine.BATTLE_EFFECT_TYPE buffEffectType)
    {
        if (m_listBuffID == null)
        {
            return false;
        }

        bool bIsHaveBuffType = false;

        for ( int i = 0; i < m_listBuffID.Count; ++i)
        {
            int buffId = m_listBuffID[i];
            GameDefine.BATTLE_EFFECT_TYPE BuffType = BattleMain.GetBuffEffectType(buffId);
            if (BuffType == buffEffectType )
            {
                bIsHaveBuffType = true;
                break;
            }
        }

        return bIsHaveBuffType;
    }

    //获取隐密Buff的等级
    public int getSneakLv()
    {
        // The result is the largest count among sneak buffs, or 0 when there are none.
        if (m_listBuffID == null)
        {
            return 0;
        }

        int sneakLv = 0;

        for (int i = 0; i < m_listBuffID.Count; ++i)
        {
            int buffId = m_listBuffID[i];
            int CountID;
            // CountID is the second value from GetBuffEffectType, and only sneak buffs compare it;
            // sneak buffs with counts 1 and 3 give 3.
            GameDefine.BATTLE_EFFECT_TYPE BuffType = BattleMain.GetBuffEffectType(buffId, out CountID);
            if (BuffType == GameDefine.BATTLE_EFFECT_TYPE.EFFECT_SNEAK )
            {
                if (CountID > sneakLv)
                {
                    sneakLv = CountID;
                }
            }
        }

        return sneakLv;
    }

    // 默认隐密特效
    bool m_bSneakEffectOver = true;
    /// <summary>
    /// A coroutine that ends in the same step when there is no sneak buff. With one, it plays
    /// effect 100028, fades the card and waits until the effect's callback fires.
    /// </summary>
    public IEnumerator CheckSneak()
    {   
        // The flag is reset on each start, so an earlier call's state is discarded.
        m_bSneakEffectOver = true;

        // 优秀隐蔽特效        
        if (this.HaveBuffEffectType(GameDefine.BATTLE_EFFECT_TYPE.EFFECT_SNEAK) == true)
        {
            m_bSneakEffectOver = false;

            // SneakEffectOver is handed to the effect as its callback; the wait below ends only
            // when it runs.
            EffectManager.Inatance.AddCastEffect(100028, m_objCardMon.m_objEffectNode.transform.position, m_objCardMon.m_RQEffectFront, m_bIsBelongToHero , m_objCardMon.m_cardMonfab, SneakEffectOver, EffectManager.COMMON_EVENT_END);
            m_objCardMon.ChangeAlpha(0.0f,0.6f,1.0f);
        }

        // Yields one frame per pass until the callback sets the flag.
        while (m_bSneakEffectOver == false)
        {
            yield return null;
        }

        
    }

    /// <summary>
    /// Sets the flag that CheckSneak polls; it is shared by all running CheckSneak calls on this
    /// instance.
    /// </summary>
    void SneakEffectOver()
    {
        m_bSneakEffectOver = true;
    }
}
