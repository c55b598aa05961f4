/*
 * Keeps every on-board monster of both players in one list, creates entries from hand-card data or
 * server battle card data, finds them by grid, position, owner or fighter id, and removes them on
 * death or return to hand. Most battle replay and effect methods are coroutines. Each one starts
 * an animation or effect with a callback, or waits for a GameEvent registered in Init, then yields
 * every frame until a flag or counter owned by this class changes. Attackers are identified by a
 * "userId_position" string that GetAttackerInfo parses. ProcessEffect stores the current event,
 * the effect SE row and the attacker in fields that the trigger, cast, track and hit steps read in
 * that order; OnEffectCall reads the same stored event. Init must run before anything else, and
 * OnDestroy removes its event registrations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static GameDefine;
using teltaRix;

public class MonsterManager
{
    //init info
    const int POS_MAX = 6;  
    /// <summary>
    /// Giant monster config rows loaded in Init; OnGiantMonProcess picks the row whose nID equals
    /// the attacker's card id.
    /// </summary>
    List<GiantMonInfo> m_listGiantMonInfo = null;

    /// <summary>
    /// Every monster object of both sides. CreateMon appends, while KillMonObjData and
    /// OnCallBackStep1Over remove. The lookups scan it in order and return the first hit, so list
    /// order decides ties. Some filters test hero ownership with m_bIsBelongToHero and others by
    /// comparing m_nUserID with the hero's net id.
    /// </summary>
    public List<MonsterObjData> m_listObjMon = null;

    //about effectUsing at one time
    public List<MonsterAttackData> m_listLastAttackerInfo = null;
    /// <summary>
    /// Parent event of the effect being played, set by ProcessEffect. PlayTriggerEffect falls back
    /// to its buff id when the small event carries buff id 0.
    /// </summary>
    CliBattleEventData               m_curProBattleEvent = null;
    /// <summary>
    /// Effect SE row chosen by PlayTriggerEffect from the buff id and effect type. The cast, track
    /// and hit steps read its SE ids and end strings, and each of them plays nothing when it is
    /// null.
    /// </summary>
    EffectSEInfo                    m_curEffectSEInfo = null;
    /// <summary>
    /// Small event being played, set by ProcessEffect and read by every later effect step and by
    /// OnEffectCall, so those must run after ProcessEffect has stored it.
    /// </summary>
    CliBatSmallEventData          m_curSmallEventInfo = null;
    /// <summary>
    /// Attacker position and user id parsed from m_curSmallEventInfo by PlayTriggerEffect. The
    /// cast, track and hit steps compare this user id with the hero's net id to pick the hero-side
    /// flag.
    /// </summary>
    BATTLE_FIGHT_POS                m_bfPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
    int                             m_nCurUserID = 0;
    /// <summary>
    /// Attacker monster found by PlayTriggerEffect, and possibly null. When it is null, the cast
    /// and track effects use a default position, no follow object and render queues 5001/5000.
    /// </summary>
    MonsterObjData                  m_objCurMonData = null;
    /// <summary>
    /// Monster id that last played its trigger sound. PlayTriggerEffect plays the sound only when
    /// the triggering monster differs, so back-to-back triggers by one monster sound once. Starts
    /// at 0.
    /// </summary>
    int                             m_nLastTriggerMonID = 0;

    /// <summary>
    /// Must run before the other methods. It creates the monster and attacker lists, which most
    /// methods use without a null check, and registers the three handlers that release the
    /// coroutines waiting on open, death and revival.
    /// </summary>
    public void Init()
    {
        m_listGiantMonInfo = StaticData.GetDataList<GiantMonInfo>(StaticData.DataType.DT_GiantMon_Config);

        this.m_listObjMon = new List<MonsterObjData>();
        m_listLastAttackerInfo = new List<MonsterAttackData>();

        // OnOpenCardEnd sets m_bIsOpenCardAniOver and lowers m_nOpenNum, OnMonsterDeadOver lowers
        // m_nDeadCount, and OnMonsterReliveOver sets m_bIsReliveOver.
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_EVENT_OPEN_CARD_OVER, this.OnOpenCardEnd);
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_EVENT_MONSTER_DEAD_OVER, this.OnMonsterDeadOver);

        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_EVENT_MONSTER_RELIVE_OVER, this.OnMonsterReliveOver);
    }

    /// <summary>
    /// Removes exactly the three handlers that Init registered.
    /// </summary>
    public void OnDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_EVENT_OPEN_CARD_OVER, this.OnOpenCardEnd);
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_EVENT_MONSTER_DEAD_OVER, this.OnMonsterDeadOver);

        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_EVENT_MONSTER_RELIVE_OVER, this.OnMonsterReliveOver); 
    }

    /// <summary>
    /// Each row of the side tables below has this many entries, one per side 1..4 at column side-1.
    /// m_arrSidePos is indexed by grid 0..5 and holds 1-based neighbouring positions, with -1 where
    /// none exists. Grid 0's side 2 is position 4 and grid 3's side 1 is position 1, so sides 1 and
    /// 2 link the two rows and sides 3 and 4 link neighbours within a row. m_arrThreeSidePos is the
    /// same for a three-grid board, where only sides 3 and 4 are filled.
    /// </summary>
    const int SIDE_MAX = 4;

    //x side 
    int[][] m_arrSidePos = new int[][]{                       
                                  new int[]{-1, 4, -1, 2},
                                  new int[]{-1, 5, 1,  3},
                                  new int[]{-1, 6, 2, -1},                        
                                  new int[]{ 1,-1, -1, 5},
                                  new int[]{ 2,-1,  4, 6},
                                  new int[]{ 3,-1,  5, -1}
                                        };
    //side for 3 grids
    int[][] m_arrThreeSidePos = new int[][]{                       
                                  new int[]{-1, -1, -1, 2},
                                  new int[]{-1, -1, 1, 3},
                                  new int[]{-1, -1, 2, -1}
                                        };

    /// <summary>
    /// Search order for CheckSide: row nSide-1 lists sides 1..4 in the order they are tried, so
    /// nSide must be 1..6. For example, nSide 3 tries sides 3, 1, 2, 4.
    /// </summary>
    int[][] m_arrSideArea = new int[][]{   
                                    new int[]{2,4,3,1},
                                    new int[]{2,3,4,1},
                                    new int[]{3,1,2,4},
                                    new int[]{4,1,2,3},
                                    new int[]{1,4,3,2},
                                    new int[]{1,3,4,2}
                                        };

    /// <summary>
    /// Creates a monster from a hand card at grid 0..5 and appends it to the list. A grid outside
    /// 0..5 or a card id of 0 or less returns null without creating anything. The owner net id
    /// comes from the hero or the enemy according to bIsBelongToMy.
    /// </summary>
    public MonsterObjData CreateMon(int nGrid, CardDataVo cardDataVo, bool bIsBelongToMy, MONSTER_SHOW_STATE showState)
    {
        if (nGrid < 0 || nGrid > 5 || cardDataVo.m_nCardId <= 0)
        {
            return null;
        }

        MonsterObjData newMonData = new MonsterObjData(nGrid,
                                                       cardDataVo.m_nCardId,
                                                       bIsBelongToMy,
                                                       cardDataVo.m_nCurAtk,
                                                       cardDataVo.m_nCurDef);
        // The hero-card flag and equipment list come from the hand card; the equipment list
        // reference is shared, not copied.
        newMonData.m_cardMonDataVo.m_bIsHeroCard = cardDataVo.m_bIsHeroCard;
        newMonData.m_cardMonDataVo.m_listEquip = cardDataVo.m_listEquip;
        newMonData.ChangeShowState(showState, GameEvent.EventType.None);

        if (bIsBelongToMy)
        {
            newMonData.m_nUserID = BattleData.Instance.m_heroData.m_nNetId;
        }
        else
        {
            newMonData.m_nUserID = BattleData.Instance.m_enemyData.m_nNetId;
        }

        this.m_listObjMon.Add(newMonData);

        return newMonData;
    }

    /// <summary>
    /// Creates a monster from server card data. Positions are 1-based, and only
    /// FIGHT_POS_1..FIGHT_POS_7 are accepted; anything else returns without creating. The grid
    /// index is position minus 1, so position 7, where OnEventOpen places a summoned giant, gets
    /// grid 6, outside the range the other CreateMon overload accepts.
    /// </summary>
    public void CreateMon(CliBatMonCardData data, MONSTER_SHOW_STATE showState, GameEvent.EventType eventType = GameEvent.EventType.None)
    {
        if (data.m_nPosition < (int)BATTLE_FIGHT_POS.FIGHT_POS_1 || data.m_nPosition > (int)BATTLE_FIGHT_POS.FIGHT_POS_7)
        {
            return;
        }
            
        // The local bIsHeroCard means owned by the hero and is decided by user id. It is passed as
        // the ownership flag and is not the m_bIsHeroCard field set further down.
        bool bIsHeroCard = false;
        if (data.m_nUserID == BattleData.Instance.m_heroData.m_nNetId)
        {
            bIsHeroCard = true;
        }

        MonsterObjData newMonData = new MonsterObjData( data.m_nPosition-1,
                                                        data.m_nCardId,
                                                        bIsHeroCard,
                                                        data.m_nAtk,
                                                        data.m_nHp);
        
        //init battle newMonData
        newMonData.ChangeShowState(showState, eventType);

        if (bIsHeroCard)
        {
            newMonData.m_nUserID = BattleData.Instance.m_heroData.m_nNetId;
        }
        else
        {
            newMonData.m_nUserID = BattleData.Instance.m_enemyData.m_nNetId;
        }

        // Overwrites the stats with server values clamped at zero, so hp -3 becomes 0; m_nCurDef
        // holds the current hp.
        newMonData.m_cardMonDataVo.m_nMaxHp = data.m_nMaxHp <= 0 ? 0 : data.m_nMaxHp;
        // m_nMonsterId is the server fighter id that the fighter-id lookups and the death list
        // match against.
        newMonData.m_cardMonDataVo.m_nMonsterId = data.m_nFighterId;
        newMonData.m_cardMonDataVo.m_nCurDef = data.m_nHp <= 0 ? 0 : data.m_nHp;
        newMonData.m_cardMonDataVo.m_nCurAtk = data.m_nAtk <= 0 ? 0 : data.m_nAtk;
        newMonData.m_cardMonDataVo.m_bIsHeroCard = data.m_bIsHeroCard;
        newMonData.m_cardMonDataVo.m_listEquip = data.m_listEquip;

        // The server buff list is applied before the monster joins the list.
        newMonData.UpdateBuffList(data.m_listBuff);
        

        this.m_listObjMon.Add(newMonData);

    }

    /// <summary>
    /// Counts monsters. nType 0 counts both sides, 1 only the hero's and 2 only the enemy's. An
    /// nRaceID above 0 also requires a match with either race field. Monsters without a card
    /// object, or whose back object is active and enabled, are not counted, and a null list gives
    /// 0. Example: nType 1 with nRaceID 3 counts a hero monster with races 2 and 3 but no enemy
    /// monster.
    /// </summary>
    public int GetMonsterNum(int nType, int nRaceID = 0)
    { 
        int nNum = 0;

        if (this.m_listObjMon == null)
        {
            return nNum;
        }

        for (int i = 0; i < m_listObjMon.Count; i++)
        {
            MonsterObjData TempMonData = m_listObjMon[i];
            if (TempMonData == null)
            {
                continue;
            }

            if (TempMonData.m_objCardMon == null)
            {
                continue;
            }

            if (TempMonData.m_objCardMonBack.isActiveAndEnabled == true)
            {
                continue;
            }

            if (nType != 0)
            {
                if (TempMonData.m_bIsBelongToHero == true)
                {
                    if (nType == 2)
                    {
                        continue;
                    }
                }
                else
                {
                    if (nType == 1)
                    {
                        continue;
                    }
                }
            }

            if (nRaceID > 0 && (nRaceID != TempMonData.m_cardMonDataVo.m_cardInfo.nRace1) && (nRaceID != TempMonData.m_cardMonDataVo.m_cardInfo.nRace2))
            {
                continue;
            }

            nNum += 1;

        }

        return nNum;
    }

    /// <summary>
    /// Sets the alpha of the chosen side's monsters, using the same 0/1/2 side filter as
    /// GetMonsterNum. Giant monsters are left alone unless bIsContainGiantMon is true. Monsters
    /// without a card object or with an active back object are skipped. ProcessDead calls this with
    /// show after a giant monster dies.
    /// </summary>
    public void ShowOrHide(int nType, bool bIsShow = true, bool bIsContainGiantMon = false)
    {
        for (int i = 0; i < m_listObjMon.Count; i++)
        {
            MonsterObjData TempMonData = m_listObjMon[i];
            if (TempMonData == null)
            {
                continue;
            }

            if (TempMonData.m_objCardMon == null)
            {
                continue;
            }

            //controlled by player
            if (nType != 0)
            {
                if (TempMonData.m_bIsBelongToHero == true)
                {
                    if (nType == 2)
                    {
                        continue;
                    }
                }
                else
                {
                    if (nType == 1)
                    {
                        continue;
                    }
                }
            }

            //containe gaint mon
            if (bIsContainGiantMon == false &&  TempMonData.m_bIsGiantMon == true )
            {
                continue;
            }

            if (TempMonData.m_objCardMonBack.isActiveAndEnabled == true)
            {
                continue;
            }

            if (bIsShow)
            {
                // Target alpha is 1.0 when showing and 0.0 when hiding; the other two arguments
                // are the same in both cases.
                TempMonData.m_objCardMon.ChangeAlpha(-1.0f, 1.0f, 1.0f);
            }
            else
            {
                TempMonData.m_objCardMon.ChangeAlpha(-1.0f, 0.0f, 1.0f);
            }
        }
    }

    /// <summary>
    /// Returns the first monster on the given side at the given grid index that has a card object,
    /// or null. The side defaults to the hero's, which GRID_INDEXTYPE and CheckSide rely on, so
    /// their occupancy checks see only hero monsters.
    /// </summary>
    public MonsterObjData GetMonData(GRID_INDEX gridIndex, bool bIsBelongToMe = true)
    {       
        for (int i = 0; i < m_listObjMon.Count; i++)
        {
            MonsterObjData TempMonData = m_listObjMon[i];
            if (TempMonData == null)
            {
                continue;
            }

            if (TempMonData.m_objCardMon == null)
            {
                continue;
            }

            if (TempMonData.m_bIsBelongToHero != bIsBelongToMe)
            {
                continue;
            }

            if ((int)gridIndex != TempMonData.m_nGridIndex)
            {
                continue;
            }

            return TempMonData;
        }

        return null;
    }

    /// <summary>
    /// Maps a grid and a 1-based side to the neighbouring position from m_arrSidePos. It returns
    /// FIGHT_POS_NONE when the grid or side is out of range. A -1 table entry is returned cast to
    /// BATTLE_FIGHT_POS as it is. Example: grid 1, side 3 reads row {-1,5,1,3} at column 2 and
    /// returns position 1.
    /// </summary>
    public BATTLE_FIGHT_POS GetPosByGridSide(GRID_INDEX gridIndex, int nSide)
    {
        if (m_arrSidePos == null)
        {
            return BATTLE_FIGHT_POS.FIGHT_POS_NONE;
        }

        if ((int)gridIndex < 0 || (int)gridIndex >= m_arrSidePos.Length)
        {
            return BATTLE_FIGHT_POS.FIGHT_POS_NONE;
        }

        int[] arrInfo = m_arrSidePos[(int)gridIndex];
        if (arrInfo == null)
        {
            return BATTLE_FIGHT_POS.FIGHT_POS_NONE;
        }
 
        if (nSide-1 < 0 || nSide-1 >= arrInfo.Length)
        {
            return BATTLE_FIGHT_POS.FIGHT_POS_NONE;
        }

        return (BATTLE_FIGHT_POS)arrInfo[nSide-1];

    }

    /// <summary>
    /// Returns, boxed in an ArrayList, the 1-based neighbouring positions of a grid that hold no
    /// hero monster. The grid index is used without a range check, so it must be 0..5. Example:
    /// grid 0 reads row {-1,4,-1,2}, so grids 3 and 1 are checked; if grid 1 is taken, the result
    /// is [4].
    /// </summary>
    public ArrayList GRID_INDEXTYPE(GRID_INDEX gridIndex)
    {
        ArrayList newMonArray = new ArrayList();

        int[] arrInfo = m_arrSidePos[(int)gridIndex];
        if (arrInfo == null)
        {
            return null;
        }
               
        for (int i = 0; i < arrInfo.Length; i++)
        {
            // -1 marks a missing neighbour.
            if (arrInfo[i] < 0)
            {
                continue;
            }

            // Table entries are 1-based positions, hence minus 1 for the grid index.
            MonsterObjData monData = GetMonData((GRID_INDEX)(arrInfo[i] - 1));

            //skip grids that already have a mon obj
            if (monData != null)
            {
                continue;
            }

            newMonArray.Add(arrInfo[i]);
        }

        return newMonArray;
    }

    //find a empty grid
    public bool CheckSide(BattleInfo batInfo, GRID_INDEX gridIndex, int nSide, ref GRID_INDEX newGridIndex, ref int nOutSide)
    {
        // Looks for the first free neighbour of gridIndex, trying sides in the order of
        // m_arrSideArea row nSide-1. On success it writes the grid to newGridIndex and the side to
        // nOutSide. newGridIndex is reset to GRID_NONE first, while nOutSide is written only on
        // success, and occupancy counts only hero monsters. Example: nSide 1 orders sides 2,4,3,1.
        // For grid 1 (row {-1,5,1,3}), side 2 gives position 5, so an empty grid 4 gives grid 4,
        // side 2; otherwise side 4 gives position 3 and grid 2 is tried.
        newGridIndex = GRID_INDEX.GRID_NONE;

        // There is no search-order row for nSide 0 (rows are nSide-1), so it fails at once.
        if (nSide == 0)
        {
            return false;
        }
  
        int[] arrInfoSide = m_arrSideArea[nSide -1];

        int[] arrInfoGrid = m_arrSidePos[(int)gridIndex];
        // A three-grid board uses m_arrThreeSidePos instead. That table has only three rows, so
        // grids 3..5 fail there.
        if (batInfo != null && batInfo.eGridType == BattleInfo.GRID_TYPE.GRID_OPEN_3)
        {
            if ((int)gridIndex >= 0 && (int)gridIndex < m_arrThreeSidePos.Length)
            {
                arrInfoGrid = m_arrThreeSidePos[(int)gridIndex];
            }
            else
            {
                return false;
            }
        }

        //empty array
        if (arrInfoSide == null || arrInfoSide.Length < 0
            || arrInfoGrid == null || arrInfoGrid.Length < 0)
        {
            return false;
        }

        for (int i = 0; i < arrInfoSide.Length; i++)
        {
            // For a -1 entry this asks for grid -2, which matches no monster; the next check skips
            // that entry anyway.
            MonsterObjData monData = GetMonData((GRID_INDEX)(arrInfoGrid[arrInfoSide[i]-1] - 1));

            if (arrInfoGrid[arrInfoSide[i] - 1] < 0)
            {
                continue;
            }

            //have obj
            if (monData != null)
            {
                continue;
            }
        
            newGridIndex = (GRID_INDEX)(arrInfoGrid[arrInfoSide[i]-1] - 1);
            nOutSide = arrInfoSide[i];

            return true;
        }

        return false;
    }

    /// <summary>
    /// Calls OnRestore on monsters. A pos in FIGHT_POS_1..FIGHT_POS_6 restores only monsters at
    /// that position; any other value, including the default FIGHT_POS_NONE, restores every
    /// monster.
    /// </summary>
    public void OnRestore(BATTLE_FIGHT_POS pos = BATTLE_FIGHT_POS.FIGHT_POS_NONE)
    {
        for (int i = 0; i < m_listObjMon.Count; i++)
        {
            MonsterObjData TempMonData = m_listObjMon[i];
            if (TempMonData == null)
            {
                continue;
            }

            if ((int)pos >= (int)BATTLE_FIGHT_POS.FIGHT_POS_1 &&
                (int)pos <= (int)BATTLE_FIGHT_POS.FIGHT_POS_6)
            {
                if (TempMonData.m_bfPos != pos)
                {
                    continue;
                }
            }

            TempMonData.OnRestore(GameEvent.EventType.None);
        }
    }

    #region battle record
    //step1
    //before any
    //checkcurCloseBFPos
    public bool PlayNewCardCloseRecord(BATTLE_FIGHT_POS curCloseBFPos)
    {
        // Finds the first hero monster with a card object that is in OPEN_STATE_CLOSE at
        // curCloseBFPos, applies OPEN_STATE_CLOSE to it again and returns true. At most one
        // monster is changed, and false means none matched.
        bool bHaveChanged = false;
        for (int i = 0; i < m_listObjMon.Count; i++)
        {
            MonsterObjData validMon = m_listObjMon[i];
            if (validMon == null)
            {
                continue;
            }

            if (validMon.m_objCardMon == null)
            {
                continue;
            }

            if (validMon.m_bIsBelongToHero == false)
            {
                continue;
            }

            if (validMon.m_nShowState != MONSTER_SHOW_STATE.OPEN_STATE_CLOSE)
            {
                continue;
            }

            if (curCloseBFPos != validMon.m_bfPos)
            {
                continue;
            }

            bHaveChanged = true;
            validMon.ChangeShowState(MONSTER_SHOW_STATE.OPEN_STATE_CLOSE, GameEvent.EventType.None);
            break;
        }

        return bHaveChanged;
    }

    /// <summary>
    /// Replays one queued layout record for the enemy. It returns false only when the queue is
    /// missing or empty; any dequeued record, even a null one, returns true, so a caller can loop
    /// until false. The record either creates a new enemy monster from the hand or moves an
    /// existing one. It may first push the monster at the target position to a neighbouring
    /// position.
    /// </summary>
    public bool PlayEnemyEmbattleRecord()
    {
        if (BattleData.Instance.m_queBattleEnemyEmbattleRecord == null ||
            BattleData.Instance.m_queBattleEnemyEmbattleRecord.Count == 0)
        {
            return false;
        }

        // The record is removed from the queue here whatever happens below.
        LayoutEventInfo layout = BattleData.Instance.m_queBattleEnemyEmbattleRecord.Dequeue();

        if (layout == null)
        {
            return true;
        }

        string str = "EnemyEmbattleRecord Debug =================="
            + " Start : Round = " + BattleData.Instance.m_nBigRound;
        str += "\n   cardid = " + layout.cardId;
        str += "\n   finghtId = " + layout.fighterId;
        str += "\n   pos = " + layout.position;
        str += "\n   side = " + layout.side;
        str += "\n   targetId = " + layout.targetId;
        str += "\n   index = " + layout.cardIndex;
        LogMgr.Log(str, UnityEngine.LogType.Log);   

        MonsterObjData tempMonData = null;
        MonsterObjData targetMonData = null;

        bool bIsFightIdFind = false;
        bool bIsTargetIdFind = false;

        // One pass over enemy monsters finds the mover by fighter id and the occupant of
        // layout.position. A fighterId of 0 or less marks the mover search as done at once and
        // leaves tempMonData null, which later means a new monster is created. The loop stops once
        // both searches are done.
        for (int i = 0; i < m_listObjMon.Count; i++)
        {
            MonsterObjData monObjData = m_listObjMon[i];

            if (monObjData.m_bIsBelongToHero == true)
            {
                continue;
            }

            //not need to find
            if (layout.fighterId > 0 && bIsFightIdFind == false)
            { 
                if (layout.fighterId == monObjData.m_cardMonDataVo.m_nMonsterId)
                {
                    tempMonData = monObjData;
                    bIsFightIdFind = true;
                }
            }
            else
            {
                bIsFightIdFind = true;
            }

            if (bIsTargetIdFind == false &&
                    layout.position == (int)monObjData.m_bfPos)
            {
                targetMonData = monObjData;
                bIsTargetIdFind = true;
            }

            if(bIsFightIdFind && bIsTargetIdFind)
            {
                break;
            }
        }

        // When a side is given, the occupant of the target position moves to its neighbour on that
        // side. Example: an occupant at position 2 with side 3 reads row 1 {-1,5,1,3} at column 2
        // and moves to position 1.
        if( 
            layout.side > 0 &&
            targetMonData != null &&
            targetMonData.m_bfPos >= BATTLE_FIGHT_POS.FIGHT_POS_1 &&
            targetMonData.m_bfPos <= BATTLE_FIGHT_POS.FIGHT_POS_6 &&
            ((int)targetMonData.m_bfPos-1) >= 0 && ((int)targetMonData.m_bfPos - 1) < m_arrSidePos.Length )
        {
            int[] isArray = m_arrSidePos[(int)targetMonData.m_bfPos - 1];

            if( isArray != null &&
                (layout.side-1) >= 0 && (layout.side - 1) < isArray.Length )
            {
                int nIsValue = isArray[layout.side - 1];

                targetMonData.ChangeMonPos(nIsValue);
                Singleton<SoundManager>.Instance.PlaySFX("CardMove");
            }
        }

        //create new
        if (tempMonData == null)
        {
            // When no mover was found, a new enemy monster is built from the card id in DROP state
            // at grid position-1. A position of 0 gives grid -1, which CreateMon rejects.
            CardDataVo newVo = new CardDataVo(layout.cardId);

            CreateMon(layout.position-1, newVo, false, MONSTER_SHOW_STATE.OPEN_STATE_DROP);

            // The enemy hand count drops by one but never below 0.
            BattleData.Instance.m_enemyData.m_nCardNum = BattleData.Instance.m_enemyData.m_nCardNum - 1 < 0 ? 0 : BattleData.Instance.m_enemyData.m_nCardNum - 1;

            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_UPDATE_ENEMY_CARDNUM);

            // In record mode, RECORD_DELETE_HANDCARD is sent for every enemy hand card whose index
            // equals layout.cardIndex, with false as the side argument; the hero path sends true.
            if (Globals.Instance.m_isRecord == true)
            {
                for (int i = 0; i < BattleData.Instance.m_enemyData.m_listHandCards.Count; i++)
                {
                    CardDataVo tempVo = BattleData.Instance.m_enemyData.m_listHandCards[i];

                    str = "m_enemyData Debug ==================";
                    str += "\n   cardid = " + tempVo.m_nCardId;
                    str += "\n   m_nCardIndex = " + tempVo.m_nCardIndex;
                    str += "\n   pos = " + tempVo;
                    LogMgr.Log(str, UnityEngine.LogType.Log);

                    //delete from hand		 
                    if (layout.cardIndex == tempVo.m_nCardIndex)
                    {
                        EventManager.SendEvent(GameEvent.EventType.RECORD_DELETE_HANDCARD, false, tempVo);
                    }
                }
            }
        }
        else
        {  
            // For an existing mover, a non-zero position is used directly. Position 0 means the
            // move is given by side, resolved from the mover's own grid through GetPosByGridSide.
            if(layout.position != 0)
            {
                tempMonData.ChangeMonPos(layout.position);
            }
            else
            {
                BATTLE_FIGHT_POS nIsPos = GetPosByGridSide((GRID_INDEX)tempMonData.m_nGridIndex,layout.side);
                tempMonData.ChangeMonPos((int)nIsPos);
            }
            Singleton<SoundManager>.Instance.PlaySFX("CardMove");
        }


        return true;
    }

    /// <summary>
    /// Hero counterpart of PlayEnemyEmbattleRecord, with the same return rules, search and push
    /// step. It dequeues from the same m_queBattleEnemyEmbattleRecord queue, searches only hero
    /// monsters, creates new monsters as hero-owned and leaves the hero card count untouched.
    /// </summary>
    public bool PlayHerobattleRecord()
    {
        if (BattleData.Instance.m_queBattleEnemyEmbattleRecord == null ||
            BattleData.Instance.m_queBattleEnemyEmbattleRecord.Count == 0)
        {
            return false;
        }

        LayoutEventInfo layout = BattleData.Instance.m_queBattleEnemyEmbattleRecord.Dequeue();

        if (layout == null)
        {
            return true;
        }

        string str = "HerobattleRecord Debug =================="
            + " Start : Round = " + BattleData.Instance.m_nBigRound;
        str += "\n   cardid = " + layout.cardId;
        str += "\n   finghtId = " + layout.fighterId;
        str += "\n   pos = " + layout.position;
        str += "\n   side = " + layout.side;
        str += "\n   targetId = " + layout.targetId;
        str += "\n   index = " + layout.cardIndex;
        LogMgr.Log(str, UnityEngine.LogType.Log);   

        MonsterObjData tempMonData = null;
        MonsterObjData targetMonData = null;

        bool bIsFightIdFind = false;
        bool bIsTargetIdFind = false;

        // Same mover and occupant search as the enemy version, over hero monsters only.
        for (int i = 0; i < m_listObjMon.Count; i++)
        {
            MonsterObjData monObjData = m_listObjMon[i];

            if (monObjData.m_bIsBelongToHero == false)
            {
                continue;
            }

            //not need to find
            if (layout.fighterId > 0 && bIsFightIdFind == false)
            { 
                if (layout.fighterId == monObjData.m_cardMonDataVo.m_nMonsterId)
                {
                    tempMonData = monObjData;
                    bIsFightIdFind = true;
                }
            }
            else
            {
                bIsFightIdFind = true;
            }

            if (bIsTargetIdFind == false &&
                    layout.position == (int)monObjData.m_bfPos)
            {
                targetMonData = monObjData;
                bIsTargetIdFind = true;
            }

            if(bIsFightIdFind && bIsTargetIdFind)
            {
                break;
            }
        }

        if( 
            layout.side > 0 &&
            targetMonData != null &&
            targetMonData.m_bfPos >= BATTLE_FIGHT_POS.FIGHT_POS_1 &&
            targetMonData.m_bfPos <= BATTLE_FIGHT_POS.FIGHT_POS_6 &&
            ((int)targetMonData.m_bfPos - 1) >= 0 && ((int)targetMonData.m_bfPos - 1) < m_arrSidePos.Length )
        {
            int[] isArray = m_arrSidePos[(int)targetMonData.m_bfPos - 1];

            if( isArray != null &&
                (layout.side-1) >= 0 && (layout.side - 1) < isArray.Length )
            {
                int nIsValue = isArray[layout.side - 1];

                targetMonData.ChangeMonPos(nIsValue);
                Singleton<SoundManager>.Instance.PlaySFX("CardMove");
            }
        }

        //create new
        if (tempMonData == null)
        {
            CardDataVo newVo = new CardDataVo(layout.cardId);

            // A layout position of 0 gives grid -1 here too, so nothing is created.
            CreateMon(layout.position-1, newVo, true, MONSTER_SHOW_STATE.OPEN_STATE_DROP);

            if (Globals.Instance.m_isRecord == true)
            {
                for (int i = 0; i < BattleData.Instance.m_heroData.m_listHandCards.Count; i++)
                {
                    CardDataVo tempVo = BattleData.Instance.m_heroData.m_listHandCards[i];

                    str = "m_heroData Debug ==================";
                    str += "\n   cardid = " + tempVo.m_nCardId;
                    str += "\n   m_nCardIndex = " + tempVo.m_nCardIndex;
                    str += "\n   pos = " + tempVo;
                    LogMgr.Log(str, UnityEngine.LogType.Log);

                    //delete from hand		 
                    if (layout.cardIndex == tempVo.m_nCardIndex)
                    {
                        EventManager.SendEvent(GameEvent.EventType.RECORD_DELETE_HANDCARD, true, tempVo);
                    }
                }
            }
        }
        else
        {
            if(layout.position != 0)
            {
                tempMonData.ChangeMonPos(layout.position);
            }
            else
            {
                BATTLE_FIGHT_POS nIsPos = GetPosByGridSide((GRID_INDEX)tempMonData.m_nGridIndex,layout.side);
                tempMonData.ChangeMonPos((int)nIsPos);
            }
            Singleton<SoundManager>.Instance.PlaySFX("CardMove");
        }

        return true;
    }

    #endregion


    /// <summary>
    /// For each hero monster carrying an EFFECT_MOVE_CARD buff, attaches buff effect 100003 to its
    /// card and sets m_IsMoveCard on the card object. Enemy monsters are never marked.
    /// </summary>
    public void ShowMoveCardEffect()
    {
        for(int i = 0 ; i < m_listObjMon.Count ; i++)
        {
          
            MonsterObjData curMonData = m_listObjMon[i];

            //if not my monster
            if (curMonData.m_bIsBelongToHero != true)
            {
                continue;
            }

            //if not have effect
            if (!curMonData.HaveBuffEffectType(GameDefine.BATTLE_EFFECT_TYPE.EFFECT_MOVE_CARD))
            {
                continue;
            }

            //show his skin effect
            EffectManager.Inatance.AddBuffEffect(100003, 
                                                 curMonData.m_objCardMon.m_cardMonfab, 
                                                 curMonData.m_objCardMon.m_objEffectNode, 
                                                 curMonData.m_objCardMon.m_RQEffectFront,
                                                 null,
                                                 false,
                                                 string.Empty);

            curMonData.m_objCardMon.m_IsMoveCard = true;
        }
    }

    #region temp for common
    /// <summary>
    /// Parses an attacker string of the form userId_position, where part 0 is the user id and part
    /// 1 the position; "7_3" gives user 7 at position 3. Null, empty, or fewer than two parts give
    /// FIGHT_POS_PLAYER and user 0. Parts after the second are ignored, and a non-numeric part
    /// makes int.Parse throw.
    /// </summary>
    public void GetAttackerInfo(string strAttacker, ref BATTLE_FIGHT_POS bfPos, ref int nUserID)
    {
        if (strAttacker == null || strAttacker == string.Empty)
        {
            bfPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
            nUserID = 0;
            return;
        }

        string[] objStrInfo = strAttacker.Split('_');
        if (objStrInfo == null || objStrInfo.Length < 2)
        {
            bfPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
            nUserID = 0;
            return;
        }

        bfPos = (BATTLE_FIGHT_POS)int.Parse(objStrInfo[1]);
        nUserID = int.Parse(objStrInfo[0]);
    }

    /// <summary>
    /// Plays death on a monster and removes it from the list, so later lookups no longer find it.
    /// Giant monsters always die without the effect, while others use bIsShowEff. eventType is
    /// passed to OnDead; ProcessDead passes BATTLE_EVENT_MONSTER_DEAD_OVER, whose handler lowers
    /// m_nDeadCount.
    /// </summary>
    public void KillMonObjData(MonsterObjData objData, GameEvent.EventType eventType = GameEvent.EventType.None, bool bIsShowEff = true)
    {          
        if (objData == null)
        {
            return;
        }

        if (objData.m_bIsGiantMon == true)
        {
            objData.OnDead(eventType, false);
        }
        else
        {
            objData.OnDead(eventType, bIsShowEff);
        }

        if (this.m_listObjMon != null)
        {
            this.m_listObjMon.Remove(objData);
        }
    }

    /// <summary>
    /// Set by OnCallBackStep1Over when a return-to-hand animation finishes, and reset by
    /// OnCallBackToHand.
    /// </summary>
    bool m_bIsMonCallBackStep1Over = false;
    /// <summary>
    /// Starts the return to hand and yields each frame until the animation callback has removed the
    /// monster. A null monster ends at once.
    /// </summary>
    public IEnumerator CallBackMonObjData(MonsterObjData objData)
    {
        if (objData == null)
        {
            yield break;
        }

        OnCallBackToHand(objData);

        while (m_bIsMonCallBackStep1Over == false)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Resets the step flag, then starts the return animation on whichever of the front and back
    /// card objects is active. If both are active both get the callback, and the first to finish
    /// sets the flag.
    /// </summary>
    public void OnCallBackToHand(MonsterObjData objData)
    {
        m_bIsMonCallBackStep1Over = false;
        if (objData.m_objCardMon.gameObject.activeSelf)
        {
            objData.m_objCardMon.OnCallBackToHand(OnCallBackStep1Over);
        }
        if (objData.m_objCardMonBack.gameObject.activeSelf)
        {
            objData.m_objCardMonBack.OnCallBackToHand(OnCallBackStep1Over);
        }
    }

    /// <summary>
    /// Callback for the return animation, where args[0] must be the monster. The monster dies
    /// without an effect and is removed from the list. The flag is set first, but the waiting
    /// coroutine checks it only on its next frame, after the removal.
    /// </summary>
    private void OnCallBackStep1Over(params object[] args)
    {
        m_bIsMonCallBackStep1Over = true;
        MonsterObjData objData = args[0] as MonsterObjData;
        if (objData != null)
        {
            objData.OnDead(GameEvent.EventType.None, false);

            if (this.m_listObjMon != null)
            {
                this.m_listObjMon.Remove(objData);
            }
        }
    }

    /// <summary>
    /// Returns the first monster owned by the hero (bIsSelf) or by anyone else, matched by owner
    /// net id, that has card id nCardID (0 accepts any) and no active back object. Returns null if
    /// none matches.
    /// </summary>
    public MonsterObjData GetMonsterObjData(bool bIsSelf, int nCardID)
    {
        for (int i = 0; i < m_listObjMon.Count; i++)
        {
            MonsterObjData temp = m_listObjMon[i];
            if (temp == null)
            {
                continue;
            }

            if ((bIsSelf && BattleData.Instance.m_heroData.m_nNetId != temp.m_nUserID)
                || (!bIsSelf && BattleData.Instance.m_heroData.m_nNetId == temp.m_nUserID))
            {
                continue;
            }

            if (nCardID != 0 && temp.m_cardMonDataVo.m_nCardId != nCardID)
            {
                continue;
            }

            if (temp.m_objCardMonBack.isActiveAndEnabled == true)
            {
                continue;
            }

            return temp;
        }

        return null;
    }

    /// <summary>
    /// Finds a monster by position or fighter id on one side. If nUserID is the hero's net id, only
    /// hero monsters qualify; any other value, including 0, selects every monster not owned by the
    /// hero. It returns the first qualifying monster whose position equals bfPos or whose monster
    /// id equals a non-zero nFightID, whichever comes first in the list. FIGHT_POS_NONE returns
    /// null.
    /// </summary>
    public MonsterObjData GetMonsterObjData(BATTLE_FIGHT_POS bfPos, int nUserID, int nFightID = 0)
    {
        if (bfPos == BATTLE_FIGHT_POS.FIGHT_POS_NONE)
        {
            return null;
        }

        for (int i = 0; i < m_listObjMon.Count; i++)
        {
            MonsterObjData temp = m_listObjMon[i];
            if (temp == null)
            {
                continue;
            }

            if (nUserID == BattleData.Instance.m_heroData.m_nNetId)
            {
                if (nUserID != temp.m_nUserID)
                {
                    continue;
                }
            }
            else
            {
                if (BattleData.Instance.m_heroData.m_nNetId == temp.m_nUserID)
                {
                    continue;
                }
            }

            if (temp.m_bfPos == bfPos)
            {
                return temp;
            }

            if (temp.m_cardMonDataVo.m_nMonsterId == nFightID && nFightID != 0)
            {
                return temp;
            }
        }

        return null;
    }

    /// <summary>
    /// Finds a monster on the other side: every monster whose owner id differs from nUserID
    /// qualifies, then the same position or fighter-id match as GetMonsterObjData applies.
    /// OnCheckSneak2 and OnCheckSneak3 use it for the monsters facing the attacker.
    /// </summary>
    public MonsterObjData GetOppMonsterObjData(BATTLE_FIGHT_POS bfPos, int nUserID, int nFightID = 0)
    {
        if (bfPos == BATTLE_FIGHT_POS.FIGHT_POS_NONE)
        {
            return null;
        }

        for (int i = 0; i < m_listObjMon.Count; i++)
        {
            MonsterObjData temp = m_listObjMon[i];
            if (temp == null)
            {
                continue;
            }

            if (nUserID == temp.m_nUserID)
            {
                continue;
            }

            if (temp.m_bfPos == bfPos)
            {
                return temp;
            }

            if (temp.m_cardMonDataVo.m_nMonsterId == nFightID && nFightID != 0)
            {
                return temp;
            }
        }

        return null;
    }

    /// <summary>
    /// Finds a monster by server fighter id on either side. An id of 0 returns null without a
    /// search.
    /// </summary>
    public MonsterObjData GetMonsterObjData(int nFightID)
    {
        if (nFightID == 0)
        {
            return null;
        }

        for (int i = 0; i < m_listObjMon.Count; i++)
        {
            MonsterObjData temp = m_listObjMon[i];
            if (temp == null)
            {
                continue;
            }

            if (temp.m_cardMonDataVo.m_nMonsterId != nFightID)
            {
                continue;
            }

            return temp;
        }

        return null;
    }

    /// <summary>
    /// Applies server stats to every monster with the card's fighter id that has a card object. Max
    /// hp is always overwritten. Attack and hp are passed on only when above 0, so a 0 leaves the
    /// shown value as it was.
    /// </summary>
    public void ChangeCardAtt(BattleCard cardData)
    {
        for (int i = 0; i < m_listObjMon.Count; i++)
        {
            MonsterObjData temp = m_listObjMon[i];
            if (temp == null)
            {
                continue;
            }

            if (temp.m_cardMonDataVo.m_nMonsterId != cardData.fighterId)
            {
                continue;
            }

            if (temp.m_objCardMon == null)
            {
                continue;
            }

            temp.m_cardMonDataVo.m_nMaxHp = cardData.maxHp;

            if (cardData.Atk > 0)
            {
                temp.m_objCardMon.ChangeAtk(cardData.Atk);
            }
            if (cardData.hp > 0)
            {
                temp.m_objCardMon.ChangeDef(cardData.hp, cardData.maxHp);
            }
        }
    }

    /// <summary>
    /// Resolves the effect SE row for a buff from the first effect entry whose effect id matches,
    /// then looks up that entry's SE id. Returns null for an unknown buff or when the SE dictionary
    /// has no row for the resolved id.
    /// </summary>
    private EffectSEInfo GetEffectSEInfo(int nBuffId, int nEffectID)
    {
        BuffInfo buffInfo = null;
        StaticData.ms_dicBuffInfo.TryGetValue(nBuffId, out buffInfo);
        if (buffInfo == null)
        {
            return null;
        }

        // Stays 0 when no entry of the buff has the requested effect id.
        int nEffectSEID = 0;
        for (int i = 0; i < buffInfo.arrListBuffEffect.Count; i++)
        {
            BuffEffectStruct effectInfo = (BuffEffectStruct)buffInfo.arrListBuffEffect[i];
            if (effectInfo.nBuffEffectID != nEffectID)
            {
                continue;
            }

            nEffectSEID = effectInfo.nEffectSEID;

            break;
        }

        EffectSEInfo effectSE = null;
        StaticData.ms_dicEffectSE.TryGetValue(nEffectSEID, out effectSE);

        return effectSE;
    }
    #endregion

    #region SkillEffect

    /// <summary>
    /// Plays summons from the small event stored by ProcessEffect. Each card whose fighter id
    /// matches no monster is created open, and a card-cost check event is sent with argument 2.
    /// Cards of existing monsters only refresh attributes and buffs. A null or empty card list does
    /// nothing.
    /// </summary>
    public void OnEffectCall()
    {
        List<CliBatMonCardData> callCards = m_curSmallEventInfo.m_listBatMonCards;
        if (callCards == null)
        {
            return;
        }

        if (callCards.Count == 0)
        {
            return;
        }

        for (int nIndex = 0; nIndex < callCards.Count; nIndex++)
        {
            CliBatMonCardData TempCard = callCards[nIndex];
            MonsterObjData monster = GetMonsterObjData(TempCard.m_nFighterId);
            if (monster == null)
            {
                CreateMon(TempCard, MONSTER_SHOW_STATE.OPEN_STATE_OPEN);
                EventManager.SendEvent(GameEvent.EventType.BATTLE_EVENT_CHECK_CARDCOST_CHANGE, 2);
            }
            else
            {
                monster.m_objCardMon.OnUpdateAttr(TempCard);
                monster.UpdateBuffList(TempCard.m_listBuff);
            }
        }
    }

    /// <summary>
    /// Cleared before each revived monster is created and set by OnMonsterReliveOver.
    /// </summary>
    bool m_bIsReliveOver = false;

    /// <summary>
    /// Revives monsters one at a time. Each card without an existing monster is created in RELIVE
    /// state, and the coroutine yields until BATTLE_EVENT_MONSTER_RELIVE_OVER arrives before
    /// handling the next card. Cards whose monster still exists are refreshed without waiting.
    /// </summary>
    public IEnumerator OnEffectRelive(CliBatSmallEventData curSmallBattleEvent)
    {
        List<CliBatMonCardData> battleCards = curSmallBattleEvent.m_listBatMonCards;

        if (battleCards == null)
        {
            yield break;
        }

        if (battleCards.Count == 0)
        {
            yield break;
        }

        for (int i = 0; i < battleCards.Count; i++)
        {
            CliBatMonCardData hitBCard = battleCards[i];
            MonsterObjData monObjData = GetMonsterObjData(hitBCard.m_nFighterId);
            if (monObjData == null)
            {
                m_bIsReliveOver = false;
                CreateMon(hitBCard, MONSTER_SHOW_STATE.OPEN_STATE_RELIVE);
                EventManager.SendEvent(GameEvent.EventType.BATTLE_EVENT_CHECK_CARDCOST_CHANGE, 2);

                while (m_bIsReliveOver == false)
                {
                    yield return null;
                }
            }
            else
            {
                monObjData.m_objCardMon.OnUpdateAttr(hitBCard);
                monObjData.UpdateBuffList(hitBCard.m_listBuff);
            }

        }
    }

    /// <summary>
    /// Handler registered in Init that releases the wait in OnEffectRelive.
    /// </summary>
    void OnMonsterReliveOver(params object[] args)
    {
        m_bIsReliveOver = true;
    }

    /// <summary>
    /// Callback passed to OnAttack as its hit-number step; sets m_bIsAttackShowHit.
    /// </summary>
    void AttackShowHitNum()
    {
        m_bIsAttackShowHit = true;
    }

    /// <summary>
    /// Completion callback passed to OnAttack; sets m_bIsAttackOver.
    /// </summary>
    void AttackAniComplete()
    {
        m_bIsAttackOver = true;
    }

    /// <summary>
    /// Finds the hit monster by position, owner and fighter id, stores the server hp and max hp in
    /// its data, then lets the card object show the hit. A missing monster is ignored.
    /// </summary>
    public void OnHit(CliBatMonCardData hitBCard)
    {
        MonsterObjData monObjData = GetMonsterObjData((BATTLE_FIGHT_POS)hitBCard.m_nPosition, hitBCard.m_nUserID, hitBCard.m_nFighterId);
        if (monObjData != null)
        {
            monObjData.m_cardMonDataVo.m_nCurDef = hitBCard.m_nHp;
            monObjData.m_cardMonDataVo.m_nMaxHp = hitBCard.m_nMaxHp;
            if (monObjData.m_objCardMon != null)
            {
                monObjData.m_objCardMon.OnHit(hitBCard);
            }
        }
    }

    /// <summary>
    /// Attack flags. Within this class they are only set to true: by the OnAttack callbacks, or at
    /// once by OnEventAtack when there is nothing to animate.
    /// </summary>
    public bool m_bIsAttackOver = false;
    public bool m_bIsAttackShowHit = false;

    /// <summary>
    /// Shared wait flag of OnEventOpen, set by OnOpenCardEnd and PlayCallGiantMonEffectOver.
    /// OnEventOpen clears it before each step it waits on.
    /// </summary>
    private bool m_bIsOpenCardAniOver = false;
    /// <summary>
    /// Raised once for each OnEventOpen call that has cards, and lowered by every
    /// BATTLE_EVENT_OPEN_CARD_OVER.
    /// </summary>
    public int m_nOpenNum = 0;

    //all effect over
    public bool m_bTriggerEffectOver = false;
    /// <summary>
    /// Step flags of ProcessEffect. Each first holds the Play step's return value, which is true
    /// when nothing started; otherwise that step's completion callback sets it.
    /// </summary>
    public bool m_bCastEffectOver = false;
    public bool m_bTrackEffectOver = false;
    public bool m_bHitEffectOver = false;

    //all check ture
    bool PlayTriggerEffect(bool bIsPlayTriggerEffect = true)
    {
        // First step of ProcessEffect. It stores the attacker's position, user id and monster in
        // the shared fields for the later steps. It returns false only when trigger effect 100001
        // really started, so ProcessEffect waits for PlayTriggerEffectOver; otherwise it returns
        // true.
        GetAttackerInfo(m_curSmallEventInfo.m_strAttacker, ref m_bfPos, ref m_nCurUserID);
        m_objCurMonData = GetMonsterObjData(m_bfPos, m_nCurUserID);

        //fond effect SE
        bool bIsCanPlay = true;
        // Uses the buff id from the small event, or the parent event's when it is 0.
        int nBuffId = m_curSmallEventInfo.m_nBuffID;
        if (nBuffId == 0)
        {
            nBuffId = m_curProBattleEvent.m_nBuffID;
        }

        // Set even when bIsPlayTriggerEffect is false, so the cast, track and hit steps still play
        // when only the trigger is skipped.
        m_curEffectSEInfo = GetEffectSEInfo(nBuffId, (int)m_curSmallEventInfo.m_effectType);
        if (m_curEffectSEInfo != null && m_objCurMonData != null && bIsPlayTriggerEffect == true)
        {
            // The trigger sound is named after the card id and plays only for a new triggering
            // monster.
            if (m_nLastTriggerMonID != m_objCurMonData.m_cardMonDataVo.m_nMonsterId)
            {
                m_nLastTriggerMonID = m_objCurMonData.m_cardMonDataVo.m_nMonsterId;

                Singleton<SoundManager>.Instance.PlaySFX(m_objCurMonData.m_cardMonDataVo.m_nCardId + "_Trigger");  
            }
            bool bSuc = EffectManager.Inatance.AddCommonEffect(
                100001, 
                m_objCurMonData.m_objCardMon.m_objEffectNode.transform.position, 
                m_objCurMonData.m_objCardMon.m_RQEffectFront,
                PlayTriggerEffectOver,
                false,
                m_objCurMonData.m_objCardMon.m_cardMonfab,
                m_objCurMonData.m_objCardMon.m_objEffectNode,
                Vector3.zero,
                m_curEffectSEInfo.strTrigEnd);

            if (bSuc)
            {
                bIsCanPlay = false;
            }
        }

        return (bIsCanPlay);
    }

    void PlayTriggerEffectOver()
    {
        m_bTriggerEffectOver = true;
    }

    /// <summary>
    /// Second step. It plays nFirstSEID in front with PlayCaseEffectOver as callback, and
    /// nFirstLowSEID behind with no callback. Both play at the attacker, or, with no attacker
    /// object, at a zero position with queues 5001/5000. Only the front effect can make
    /// ProcessEffect wait.
    /// </summary>
    bool PlayCastEffect()
    {
        bool bIsCanPlay = true;
        if (m_curEffectSEInfo != null)
        {
            Vector3 vecPos = Vector3.zero;
            int nRqFront = 5001;
            int nRqBack = 5000;
            GameObject followObj = null;
            bool bIsSelf = false;

            if (m_objCurMonData != null && m_objCurMonData.m_objCardMon != null)
            {
                followObj = m_objCurMonData.m_objCardMon.m_cardMonfab;
                vecPos = m_objCurMonData.m_objCardMon.m_objEffectNode.transform.position;
                nRqFront = m_objCurMonData.m_objCardMon.m_RQEffectFront;
                nRqBack = m_objCurMonData.m_objCardMon.m_RQEffectBack;
            }

            // Hero side when the attacker's user id is the hero's net id.
            if (m_nCurUserID == BattleData.Instance.m_heroData.m_nNetId)
            {
                bIsSelf = true;
            }

            if (m_curEffectSEInfo.nFirstSEID > 0)
            {
                bool bSuc = EffectManager.Inatance.AddCastEffect(m_curEffectSEInfo.nFirstSEID,
                    vecPos,
                    nRqFront,
                    bIsSelf,
                    followObj,
                    PlayCaseEffectOver,
                    m_curEffectSEInfo.strFirstEnd);
                if (bSuc)
                {
                    bIsCanPlay = false;
                }
            }

            if (m_curEffectSEInfo.nFirstLowSEID > 0)
            {
                EffectManager.Inatance.AddCastEffect(m_curEffectSEInfo.nFirstLowSEID,
                    vecPos,
                    nRqBack,
                    bIsSelf,
                    followObj,
                    null,
                    string.Empty);
            }
        }

        return (bIsCanPlay);
    }

    void PlayCaseEffectOver()
    {
        m_bCastEffectOver = true;
    }

    /// <summary>
    /// Third step, played only when the event succeeded: a moving effect from the attacker to the
    /// first target card. The target comes from the monster at that card's position. For position 0
    /// it is the hero's or enemy's player effect point with FIGHT_POS_PLAYER. Only the first card
    /// is used, and only the nSecondSEID effect has a callback. With no target cards nothing plays
    /// and the step returns true.
    /// </summary>
    bool PlayTrackEffect()
    {
        bool beOver = true;

        if (m_curEffectSEInfo != null)
        {
            if (m_curEffectSEInfo.nSecondSEID > 0 || m_curEffectSEInfo.nSecondLowSEID > 0)
            {
                int nRqFront = 5001;
                int nRqBack = 5000;
                GameObject followObj = null;

                EffectPosData vecPosInfo = new EffectPosData();
                EffectPosData vecTargetInfo = new EffectPosData();
                vecPosInfo.m_targetPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER; 

                if (m_objCurMonData != null && m_objCurMonData.m_objCardMon != null)
                {
                    followObj = m_objCurMonData.m_objCardMon.m_cardMonfab;
                    vecPosInfo.m_vecPos = m_objCurMonData.m_objCardMon.m_objEffectNode.transform.position;

                    // add effect rq for monster
                    nRqFront = m_objCurMonData.m_objCardMon.m_RQEffectFront;
                    nRqBack = m_objCurMonData.m_objCardMon.m_RQEffectBack;
                }

                vecPosInfo.m_bIsBelongToHero = false;
                if (m_nCurUserID == BattleData.Instance.m_heroData.m_nNetId)
                {
                    vecPosInfo.m_bIsBelongToHero = true;
                }                               

                vecTargetInfo.m_bIsBelongToHero = false;

                if (m_curSmallEventInfo.m_listBatMonCards != null && m_curSmallEventInfo.m_listBatMonCards.Count > 0)
                {
                    // A card position of 0 targets the player instead of a monster.
                    if (m_curSmallEventInfo.m_listBatMonCards[0].m_nPosition != 0)
                    {
                        //must find target effect position
                        MonsterObjData targetMonData = GetMonsterObjData((BATTLE_FIGHT_POS)m_curSmallEventInfo.m_listBatMonCards[0].m_nPosition,
                                                                         m_curSmallEventInfo.m_listBatMonCards[0].m_nUserID,
                                                                         m_curSmallEventInfo.m_listBatMonCards[0].m_nFighterId);
                        if (targetMonData != null)
                        {
                            vecTargetInfo.m_vecPos = targetMonData.m_objCardMon.m_objEffectNode.transform.position;
                            vecTargetInfo.m_targetPos = targetMonData.m_bfPos;
                        }
                    }
                    else
                    {
                        if (m_curSmallEventInfo.m_listBatMonCards[0].m_nUserID == BattleData.Instance.m_heroData.m_nNetId)
                        {
                            vecTargetInfo.m_vecPos = EffectManager.DOWN_PLAYER_EFFECT_POS;
                        }
                        else
                        {
                            vecTargetInfo.m_vecPos = EffectManager.UP_PLAYER_EFFECT_POS;
                        }
                        vecTargetInfo.m_targetPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
                    }

                    //player ->player
                    if (m_curSmallEventInfo.m_listBatMonCards[0].m_nUserID == BattleData.Instance.m_heroData.m_nNetId)
                    {
                        vecTargetInfo.m_bIsBelongToHero = true;
                    }

                    if (m_curEffectSEInfo.nSecondSEID > 0)
                    {
                        bool bSuc = EffectManager.Inatance.AddTrackEffect(
                                                                            m_curEffectSEInfo.nSecondSEID,
                                                                            vecPosInfo,
                                                                            vecTargetInfo,
                                                                            nRqFront,
                                                                            followObj,
                                                                            PlayTrackEffectOver,
                                                                            m_curEffectSEInfo.strSecondEnd);
                        if (bSuc)
                        {
                            beOver = false;
                        }
                    }

                    //move along the ground
                    if (m_curEffectSEInfo.nSecondLowSEID > 0)
                    {
                        EffectManager.Inatance.AddTrackEffect(
                                                                m_curEffectSEInfo.nSecondLowSEID,
                                                                vecPosInfo,
                                                                vecTargetInfo,
                                                                nRqBack,
                                                                followObj,
                                                                null,
                                                                string.Empty);
                    }
                }
            }
        }

        return (beOver);
    }

    void PlayTrackEffectOver()
    {
        m_bTrackEffectOver = true;
    }

    /// <summary>
    /// Last step: plays nThirdSEID and nThirdLowSEID on each target card in order. Only the entry
    /// at the last list index registers PlayHitEffectOver and can make ProcessEffect wait. If that
    /// entry is skipped, or an AOE break ends the loop first, the step returns true. Example: three
    /// targets with nAOEType 0 play entries 0 and 1 without a callback and entry 2 with it. A
    /// non-zero nAOEType plays only entry 0 and, with three targets, does not wait.
    /// </summary>
    bool PlayHitEffect()
    {
        bool bIsCanPlay = true;
        if (m_curEffectSEInfo != null)
        {
            if (m_curEffectSEInfo.nThirdSEID > 0 || m_curEffectSEInfo.nSecondLowSEID > 0)
            {
                Vector3 vecPos = Vector3.zero;
                int nRqFront = 5001;
                int nRqBack = 5000;
                GameObject followObj = null;
                bool bIsSelf = false;

                if (m_nCurUserID == BattleData.Instance.m_heroData.m_nNetId)
                {
                    bIsSelf = true;
                }

                SEInfo seInfo = null;
                // The SE row of nThirdSEID must exist, because its nAOEType decides whether one
                // effect covers the whole list.
                StaticData.ms_dicSE.TryGetValue(m_curEffectSEInfo.nThirdSEID, out seInfo);

                if (seInfo != null)
                {
                    for (int i = 0; i < m_curSmallEventInfo.m_listBatMonCards.Count; i++)
                    {
                        // For these four effect types, only cards with fighter id 0 or less get a
                        // hit effect.
                        if ((m_curSmallEventInfo.m_effectType == GameDefine.BATTLE_EFFECT_TYPE.EFFECT_GAIN_RETURN
                             || m_curSmallEventInfo.m_effectType == GameDefine.BATTLE_EFFECT_TYPE.EFFECT_CARD_BACK
                             || m_curSmallEventInfo.m_effectType == GameDefine.BATTLE_EFFECT_TYPE.EFFECT_DEVOUR
                             || m_curSmallEventInfo.m_effectType == GameDefine.BATTLE_EFFECT_TYPE.EFFECT_RELIVE)   //name vapor == fightId =0 
                            && m_curSmallEventInfo.m_listBatMonCards[i].m_nFighterId > 0)
                        {
                            continue;
                        }
                                                        //only all list  same card
                        else if ((m_curSmallEventInfo.m_effectType == GameDefine.BATTLE_EFFECT_TYPE.EFFECT_CONTROL
                             || m_curSmallEventInfo.m_effectType == GameDefine.BATTLE_EFFECT_TYPE.EFFECT_CONTROL_OVER)
                            && i > 0 
                            && m_curSmallEventInfo.m_listBatMonCards[i].m_nFighterId != m_curSmallEventInfo.m_listBatMonCards[0].m_nFighterId )
                        {
                            // For control effects, entries after the first are skipped unless they
                            // carry the first entry's fighter id.
                            continue;
                        }


                        bool bIsSelfTarget = false;
                        BATTLE_FIGHT_POS bfPos = BATTLE_FIGHT_POS.FIGHT_POS_NONE;

                        if (m_curSmallEventInfo.m_listBatMonCards[i].m_nPosition != 0)
                        {
                            MonsterObjData targetMonData = GetMonsterObjData((BATTLE_FIGHT_POS)m_curSmallEventInfo.m_listBatMonCards[i].m_nPosition, m_curSmallEventInfo.m_listBatMonCards[i].m_nUserID, m_curSmallEventInfo.m_listBatMonCards[i].m_nFighterId);

                            if (targetMonData != null)
                            {
                                //these condition can belong to self
                                if (m_curSmallEventInfo.m_effectType == GameDefine.BATTLE_EFFECT_TYPE.EFFECT_DISTORTION &&
                                    targetMonData.m_cardMonDataVo.m_nMonsterId == m_curSmallEventInfo.m_listBatMonCards[i].m_nFighterId &&
                                        targetMonData.m_cardMonDataVo.m_nCardId == m_curSmallEventInfo.m_listBatMonCards[i].m_nCardId)
                                {
                                    // A distortion entry whose monster still has the same fighter
                                    // id and card id gets no hit effect.
                                    continue;
                                }

                                followObj = targetMonData.m_objCardMon.m_cardMonfab;
                                vecPos = targetMonData.m_objCardMon.m_objEffectNode.transform.position;
                                nRqFront = targetMonData.m_objCardMon.m_RQEffectFront;
                                nRqBack = targetMonData.m_objCardMon.m_RQEffectBack;
                                bfPos = targetMonData.m_bfPos;
                            }
                        }
                        else
                        {
                            // Position 0 targets the player: the hero's lower or the enemy's upper
                            // effect point.
                            if (m_curSmallEventInfo.m_listBatMonCards[i].m_nUserID == BattleData.Instance.m_heroData.m_nNetId)
                            {
                                vecPos = EffectManager.DOWN_PLAYER_EFFECT_POS;
                            }
                            else
                            {
                                vecPos = EffectManager.UP_PLAYER_EFFECT_POS;
                            }
                            bfPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
                        }

                        if (m_curSmallEventInfo.m_listBatMonCards[i].m_nUserID == BattleData.Instance.m_heroData.m_nNetId)
                        {
                            bIsSelfTarget = true;
                        }

                        if (i == m_curSmallEventInfo.m_listBatMonCards.Count - 1)
                        {
                            bool bSuc = EffectManager.Inatance.AddHitEffect(
                                m_curEffectSEInfo.nThirdSEID,
                                vecPos,
                                nRqFront,
                                bIsSelf,
                                followObj,
                                PlayHitEffectOver,
                                bfPos,
                                bIsSelfTarget,
                                m_curEffectSEInfo.strThirdEnd);
                            EffectManager.Inatance.AddHitEffect(
                                m_curEffectSEInfo.nThirdLowSEID,
                                vecPos,
                                nRqBack,
                                bIsSelf,
                                followObj,
                                null,
                                bfPos,
                                bIsSelfTarget,
                                m_curEffectSEInfo.strThirdEnd);
                            if (bSuc)
                            {
                                bIsCanPlay = false;
                            }
                        }
                        else
                        {
                            EffectManager.Inatance.AddHitEffect(
                                m_curEffectSEInfo.nThirdSEID,
                                vecPos,
                                nRqFront,
                                bIsSelf,
                                followObj,
                                null,
                                bfPos,
                                bIsSelfTarget,
                                m_curEffectSEInfo.strThirdEnd);
                            EffectManager.Inatance.AddHitEffect(
                                m_curEffectSEInfo.nThirdLowSEID,
                                vecPos,
                                nRqBack,
                                bIsSelf,
                                followObj,
                                null,
                                bfPos,
                                bIsSelfTarget,
                                m_curEffectSEInfo.strThirdEnd);
                        }

                        // A non-zero AOE type plays one effect for the whole list, so the loop
                        // stops after the first entry that played.
                        if (seInfo.nAOEType != 0)
                        {
                            break;
                        }
                    }

                }
            }
        }

        return (bIsCanPlay);
    }

    void PlayHitEffectOver()
    {
        m_bHitEffectOver = true;
    }

    /// <summary>
    /// Always returns false.
    /// </summary>
    bool PlayBuffEffect()
    {
        return (false);
    }

    /// <summary>
    /// Points listAttackBuffID at the buff list of the card entry that is the attacker itself,
    /// matched by position and user. Null or empty input leaves it untouched. Otherwise it is first
    /// replaced by a new empty list, so no match yields an empty list. A match shares the entry's
    /// list instead of copying it.
    /// </summary>
    void SetAttackerBuffList(BATTLE_FIGHT_POS attackerBFPos, int attackerUserID, List<CliBatMonCardData> listBatMonCards, ref List<int> listAttackBuffID)
    {
        if (listBatMonCards == null || listBatMonCards.Count == 0)
        {
            return;
        }

        listAttackBuffID = new List<int>();
        for (int i = 0; i < listBatMonCards.Count; i++)
        {
            CliBatMonCardData info = listBatMonCards[i];
            if (info == null)
            {
                continue;
            }

            if (info.m_nPosition != (int)attackerBFPos)
            {
                continue;
            }

            if (info.m_nUserID != attackerUserID)
            {
                continue;
            }

            listAttackBuffID = info.m_listBuff;
            break;
        }
    }

    /// <summary>
    /// Sneak check for a direct opponent. The attacker counts as sneaking when its CheckSneak
    /// coroutine yields at least once, and each of its steps is passed on here as one frame. A
    /// sneaking attacker then plays effect 100064 on the monster at the same position on the other
    /// side.
    /// </summary>
    public IEnumerator OnCheckSneak2(CliBatSmallEventData curSmallBattleEvent)
    {
        MonsterObjData AtkObjData = null;
        BATTLE_FIGHT_POS bfPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
        int nUserID = 0;

        GetAttackerInfo(curSmallBattleEvent.m_strAttacker, ref bfPos, ref nUserID);
        AtkObjData = GetMonsterObjData(bfPos, nUserID);

        IEnumerator coroutine = null;

        bool bIsSneakAtker = false;
        if (AtkObjData != null)
        {
            coroutine = AtkObjData.CheckSneak();
            while (coroutine.MoveNext())
            {
                bIsSneakAtker = true;
                yield return null;
            }
        }

        // AtkObjData2 is the opposing monster found by the attacker's position and user id.
        if (bIsSneakAtker)
        {
            MonsterObjData AtkObjData2 = GetOppMonsterObjData(bfPos, nUserID);
            if (AtkObjData2 != null)
            {
                m_bIsMaskEffectOver = false;
                bool bEffectSuc = EffectManager.Inatance.AddCommonEffect(
                        100064,
                        AtkObjData2.m_objCardMon.m_objEffectNode.transform.position,
                        AtkObjData2.m_objCardMon.m_RQEffectFront,
                        MaskEffectPlayOver,
                        false,
                        null,
                        null,
                        Vector3.zero,
                        string.Empty);
                // The wait lasts only while an effect that did start is still playing.
                while (m_bIsMaskEffectOver == false && bEffectSuc == true)
                {
                    yield return null;
                }
            }
        }
    }

    /// <summary>
    /// Sneak check against the opposing column. Positions above 3 map to the front position of
    /// their column, and the opposing monsters at that front position and three behind it are
    /// tested in order. A blocking monster ends the search; a passed one plays 100065 and the
    /// search moves on to the back one. Empty positions and monsters not in OPEN, RELIVE or CLOSE
    /// state are passed over.
    /// </summary>
    public IEnumerator OnCheckSneak3(CliBatSmallEventData curSmallBattleEvent)
    {
        MonsterObjData AtkObjData = null;
        BATTLE_FIGHT_POS bfPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
        int nUserID = 0;

        GetAttackerInfo(curSmallBattleEvent.m_strAttacker, ref bfPos, ref nUserID);
        AtkObjData = GetMonsterObjData(bfPos, nUserID);

        IEnumerator coroutine = null;

        bool bIsSneakAtker = false;
        if (AtkObjData != null)
        {
            coroutine = AtkObjData.CheckSneak();
            while (coroutine.MoveNext())
            {
                bIsSneakAtker = true;
                yield return null;
            }
        }


        // Example: an attacker at position 5 gives front position 2, so opposing positions 2 and 5
        // are checked.
        BATTLE_FIGHT_POS frontPos = bfPos;
        if (bfPos > BATTLE_FIGHT_POS.FIGHT_POS_3)
        {
            frontPos -= 3;
        }

        MonsterObjData AtkObjData2 = null;
        bool bIsSneakAtker2 = false;

        //atker sneak
        //express
        if (bIsSneakAtker)
        {
            // Sneaking attacker: it passes a defender that also sneaks, or one whose current hp is
            // at most the attacker's sneak level, playing 100065. Otherwise 100064 plays and the
            // search stops. Example: sneak level 3 passes a front defender with hp 2, then stops
            // at a back defender with hp 5.
            bool canPass = true;
            for (int i = 0; i < 2; i++)
            {
                if (canPass == false)
                {
                    break;
                }
                AtkObjData2 = GetOppMonsterObjData((BATTLE_FIGHT_POS)((int)frontPos + 3 * i), nUserID);
                bIsSneakAtker2 = false;
                if (AtkObjData2 != null)
                {
                    if (AtkObjData2.m_nShowState != MONSTER_SHOW_STATE.OPEN_STATE_OPEN
                        && AtkObjData2.m_nShowState != MONSTER_SHOW_STATE.OPEN_STATE_RELIVE
                        && AtkObjData2.m_nShowState != MONSTER_SHOW_STATE.OPEN_STATE_CLOSE)
                    {
                        continue;
                    }
                    coroutine = AtkObjData2.CheckSneak();
                    while (coroutine.MoveNext())
                    {
                        bIsSneakAtker2 = true;
                        yield return null;
                    }
                    if (bIsSneakAtker2 || AtkObjData.getSneakLv() >= AtkObjData2.m_cardMonDataVo.m_nCurDef)
                    {
                        m_bIsMaskEffectOver = false;
                        bool bEffectSuc = EffectManager.Inatance.AddCommonEffect(
                                100065,
                                AtkObjData2.m_objCardMon.m_objEffectNode.transform.position,
                                AtkObjData2.m_objCardMon.m_RQEffectFront,
                                MaskEffectPlayOver,
                                false,
                                null,
                                null,
                                Vector3.zero,
                                string.Empty);
                        while (m_bIsMaskEffectOver == false && bEffectSuc == true)
                        {
                            yield return null;
                        }
                    }
                    else
                    {
                        canPass = false;
                        m_bIsMaskEffectOver = false;
                        bool bEffectSuc = EffectManager.Inatance.AddCommonEffect(
                                100064,
                                AtkObjData2.m_objCardMon.m_objEffectNode.transform.position,
                                AtkObjData2.m_objCardMon.m_RQEffectFront,
                                MaskEffectPlayOver,
                                false,
                                null,
                                null,
                                Vector3.zero,
                                string.Empty);
                        while (m_bIsMaskEffectOver == false && bEffectSuc == true)
                        {
                            yield return null;
                        }
                    }

                }

            }
        }
        //atker not sneak
        else
        {
            // Attacker not sneaking: a non-sneaking defender stops the search with no effect. A
            // sneaking defender passes with 100065 when its sneak level reaches the attacker's
            // current hp; otherwise 100064 plays and the search stops. A missing attacker always
            // stops at a sneaking defender.
            bool canPass = true;
            for (int i = 0; i < 2; i++)
            {
                if (canPass == false)
                {
                    break;
                }
                AtkObjData2 = GetOppMonsterObjData((BATTLE_FIGHT_POS)((int)frontPos + i * 3), nUserID);
                if (AtkObjData2 != null)
                {
                    if (AtkObjData2.m_nShowState != MONSTER_SHOW_STATE.OPEN_STATE_OPEN
                        && AtkObjData2.m_nShowState != MONSTER_SHOW_STATE.OPEN_STATE_RELIVE
                        && AtkObjData2.m_nShowState != MONSTER_SHOW_STATE.OPEN_STATE_CLOSE)
                    {
                        continue;
                    }
                    bIsSneakAtker2 = false;
                    coroutine = AtkObjData2.CheckSneak();
                    while (coroutine.MoveNext())
                    {
                        bIsSneakAtker2 = true;
                        yield return null;
                    }
                    if (bIsSneakAtker2)
                    {
                        if (AtkObjData != null && AtkObjData2.getSneakLv() >= AtkObjData.m_cardMonDataVo.m_nCurDef)
                        {
                            m_bIsMaskEffectOver = false;
                            bool bEffectSuc = EffectManager.Inatance.AddCommonEffect(
                                    100065,
                                    AtkObjData2.m_objCardMon.m_objEffectNode.transform.position,
                                    AtkObjData2.m_objCardMon.m_RQEffectFront,
                                    MaskEffectPlayOver,
                                    false,
                                    null,
                                    null,
                                    Vector3.zero,
                                    string.Empty);
                            while (m_bIsMaskEffectOver == false && bEffectSuc == true)
                            {
                                yield return null;
                            }
                        }
                        else
                        {
                            canPass = false;

                            m_bIsMaskEffectOver = false;
                            bool bEffectSuc = EffectManager.Inatance.AddCommonEffect(
                                    100064,
                                    AtkObjData2.m_objCardMon.m_objEffectNode.transform.position,
                                    AtkObjData2.m_objCardMon.m_RQEffectFront,
                                    MaskEffectPlayOver,
                                    false,
                                    null,
                                    null,
                                    Vector3.zero,
                                    string.Empty);
                            while (m_bIsMaskEffectOver == false && bEffectSuc == true)
                            {
                                yield return null;
                            }
                        }
                    }
                    else
                    {
                        canPass = false;
                    }
                }
            }
        }

        
    }

    /// <summary>
    /// Sneak check with discovery. tempArr maps attacker positions 1..6 to the column pair {1,4},
    /// {2,5} or {3,6}, which is searched for opposing monsters. When the attacker sneaks, each
    /// non-sneaking opposing monster gets 100064 if the event lists its position among the targets,
    /// else 100065. When the attacker does not sneak, the opposing sneaking monster at the lowest
    /// position decides: 100064 plays on the attacker if the first non-attacker target card sits
    /// there, else 100065.
    /// </summary>
    public IEnumerator OnCheckSneak(CliBatSmallEventData curSmallBattleEvent)
    {
        MonsterObjData AtkObjData = null;
        BATTLE_FIGHT_POS bfPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
        int nUserID = 0;

        GetAttackerInfo(curSmallBattleEvent.m_strAttacker, ref bfPos, ref nUserID);
        AtkObjData = GetMonsterObjData(bfPos, nUserID);

        IEnumerator coroutine = null;

        bool bIsSneakAtker = false;

        if (AtkObjData != null)
        {        
            coroutine = AtkObjData.CheckSneak();
            while (coroutine.MoveNext())
            {
                bIsSneakAtker = true;
                yield return null;
            }
        }

        int[][] tempArr = new int[][] {                       
                                  new int[]{1, 4},
                                  new int[]{2, 5},
                                  new int[]{3, 6},
                                  new int[]{1, 4},
                                  new int[]{2, 5},
                                  new int[]{3, 6}                    
                                        };
        List<MonsterObjData> listEnemy = new List<MonsterObjData>();
        int[] posArr = null;
        // Attackers outside positions 1..6, such as FIGHT_POS_PLAYER, get no column pair and skip
        // the search.
        if ((int)bfPos - 1 >= 0 && (int)bfPos - 1 < tempArr.Length)
        {
            posArr = tempArr[(int)bfPos - 1];
        }

        bool bEffectSuc = false;

        int nIndex = 0;
        while (posArr != null && nIndex >= 0 && nIndex < posArr.Length)
        {
            MonsterObjData objData = null;
            // The scan does not break, so the last matching list entry at that position is used.
            for (int i = 0; i < m_listObjMon.Count; i++)
            {
                if (m_listObjMon[i] == null || m_listObjMon[i].m_objCardMon == null)
                {
                    continue;
                }

                if (m_listObjMon[i].m_nUserID == nUserID)
                {
                    continue;
                }

                if ((int)m_listObjMon[i].m_bfPos != posArr[nIndex])
                {
                    continue;
                }
                objData = m_listObjMon[i];
            }

            if (objData == null)
            {
                nIndex++;
                continue;
            }

            listEnemy.Add(objData);
                         
            
            bool bIsSneak = false;
            coroutine = objData.CheckSneak();
            while (coroutine.MoveNext())
            {
                bIsSneak = true;
                yield return null;
            }



            // Only a sneaking attacker facing a non-sneaking monster reaches the discovery effect.
            if (bIsSneak || bIsSneakAtker == false)
            {
                nIndex++;
                continue;
            }

            bool bIsDiscover = false;
            

            if (curSmallBattleEvent.m_listBatMonCards != null)
            {
                for (int i = 0; i < curSmallBattleEvent.m_listBatMonCards.Count; i++)
                {
                    if (objData.m_bfPos != (BATTLE_FIGHT_POS)curSmallBattleEvent.m_listBatMonCards[i].m_nPosition)
                    {
                        continue;
                    }

                    bIsDiscover = true;
                    break;
                }
            }

            // A monster with an active back object gets no effect, and the flags are set so the
            // wait below passes at once.
            if (objData.m_objCardMonBack.isActiveAndEnabled)
            {
                m_bIsMaskEffectOver = true;
                bEffectSuc = false;
            }
            else
            {
                m_bIsMaskEffectOver = false;
                bEffectSuc = false;
                if (bIsDiscover)
                {
                    bEffectSuc = EffectManager.Inatance.AddCommonEffect(
                                    100064,
                                    objData.m_objCardMon.m_objEffectNode.transform.position,
                                    objData.m_objCardMon.m_RQEffectFront,
                                    MaskEffectPlayOver,
                                    false,
                                    null,
                                    null,
                                    Vector3.zero,
                                    string.Empty);
                }
                else
                {
                    bEffectSuc = EffectManager.Inatance.AddCommonEffect(
                                    100065,
                                    objData.m_objCardMon.m_objEffectNode.transform.position,
                                    objData.m_objCardMon.m_RQEffectFront,
                                    MaskEffectPlayOver,
                                    false,
                                    null,
                                    null,
                                    Vector3.zero,
                                    string.Empty);
                }
            }
            while (m_bIsMaskEffectOver == false && bEffectSuc == true)
            {
                yield return null;
            }


            nIndex++;
        }

        // Non-sneaking attacker: the outcome is decided against the monsters collected above.
        if (bIsSneakAtker == false && listEnemy != null)
        {
            CliBatMonCardData beAtkData = null;

            if (curSmallBattleEvent.m_listBatMonCards != null)
            {
                // The first target card that is not the attacker itself counts as the one
                // attacked.
                for (int i = 0; i < curSmallBattleEvent.m_listBatMonCards.Count; i++)
                {
                    if ( bfPos == (BATTLE_FIGHT_POS)curSmallBattleEvent.m_listBatMonCards[i].m_nPosition && 
                        nUserID == curSmallBattleEvent.m_listBatMonCards[i].m_nUserID)
                    {
                        continue;
                    } 
                    
                    beAtkData = curSmallBattleEvent.m_listBatMonCards[i];
                    break;

                }
            }

            bool bIsHaveSneak = false;
            // Starts at FIGHT_POS_MAX so that any sneaking monster lowers it.
            BATTLE_FIGHT_POS bfMinPos = BATTLE_FIGHT_POS.FIGHT_POS_MAX;
            foreach (MonsterObjData obj in listEnemy)
            {
                if(obj == null)
                {
                    continue;
                }
                if (obj.HaveBuffEffectType(GameDefine.BATTLE_EFFECT_TYPE.EFFECT_SNEAK))
                {
                    bIsHaveSneak = true;
                    if (obj.m_bfPos < bfMinPos)
                    {
                        bfMinPos = obj.m_bfPos;
                    }
                }
            }

            if (bIsHaveSneak == false)
            {
                yield break;
            }

            bool bIsDiscover = false;
            if (beAtkData != null && (BATTLE_FIGHT_POS)beAtkData.m_nPosition == bfMinPos)
            {
                bIsDiscover = true;
            }

            /////present way
            if (AtkObjData == null || AtkObjData.m_objCardMonBack.isActiveAndEnabled)
            {
                m_bIsMaskEffectOver = true;
                bEffectSuc = false;
            }
            else
            {
                m_bIsMaskEffectOver = false;
                if (bIsDiscover)
                {
                    bEffectSuc = EffectManager.Inatance.AddCommonEffect(
                                    100064,
                                    AtkObjData.m_objCardMon.m_objEffectNode.transform.position,
                                    AtkObjData.m_objCardMon.m_RQEffectFront,
                                    MaskEffectPlayOver,
                                    false,
                                    null,
                                    null,
                                    Vector3.zero,
                                    string.Empty);
                }
                else
                {
                    bEffectSuc = EffectManager.Inatance.AddCommonEffect(
                                    100065,
                                    AtkObjData.m_objCardMon.m_objEffectNode.transform.position,
                                    AtkObjData.m_objCardMon.m_RQEffectFront,
                                    MaskEffectPlayOver,
                                    false,
                                    null,
                                    null,
                                    Vector3.zero,
                                    string.Empty);
                }
            }            
            while (m_bIsMaskEffectOver == false && bEffectSuc == true)
            {
                yield return null;
            }
        }
    }

    /// <summary>
    /// Shared by the three sneak checks; cleared before each mask effect and set by
    /// MaskEffectPlayOver.
    /// </summary>
    bool m_bIsMaskEffectOver = false;

    void MaskEffectPlayOver()
    {
        m_bIsMaskEffectOver = true;
    }

    /// <summary>
    /// Cleared before each trigger effect in OnSuckBlood and set by OnSuckBloodTrigOver.
    /// </summary>
    bool m_bIsSuckBloodTrigEffectOver = false;

    /// <summary>
    /// Shows life steal in two passes. Pass 0 uses m_nSuckBlood and m_nPlayerHP; pass 1 uses
    /// m_nSuckBlood2 and m_nPlayerHP2. A pass whose amount is 0 or less is skipped, so nothing
    /// happens if both are. Each played pass shows trigger effect 100001 on a monster and waits for
    /// it. It then shows hit effect 100013 and a cure number at that side's player point, and
    /// stores the new hp if it is above 0.
    /// </summary>
    public IEnumerator OnSuckBlood(CliBatSmallEventData info, bool bIsEffectTrigger = false)
    {
        if (info == null)
        {
            yield break;
        }

        if (info.m_nSuckBlood <= 0 && info.m_nSuckBlood2 <= 0)
        {
            yield break;
        }

        int nUserID = 0;
        BATTLE_FIGHT_POS bfPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;

        GetAttackerInfo(info.m_strAttacker, ref bfPos, ref nUserID);

        // Example: a hero attacker with m_nSuckBlood 3 and m_nSuckBlood2 0 plays only pass 0,
        // which heals the hero's side by 3 at the lower point.
        bool bAttackerIsBelongSelf = nUserID == BattleData.Instance.m_heroData.m_nNetId;


        int nIndex = 0;
        while (nIndex < 2)
        {
            MonsterObjData attackerObjData = null;

            int nBlood = 0;
            int nHp = 0;
            bool bIsAttackerSuckBlood = false;
            if (nIndex == 0)
            {
                nBlood = info.m_nSuckBlood;
                nHp = info.m_nPlayerHP;
                bIsAttackerSuckBlood = true;
            }
            else
            {
                nBlood = info.m_nSuckBlood2;
                nHp = info.m_nPlayerHP2;
                bIsAttackerSuckBlood = false;
            }

            if (nBlood <= 0)
            {
                nIndex++;
                continue;
            }

            //my is normal
            if ((bAttackerIsBelongSelf == true && bIsAttackerSuckBlood == true) || (bAttackerIsBelongSelf == false && bIsAttackerSuckBlood == false))
            {
                // This branch runs exactly when the pass heals the hero's side: a hero attacker in
                // pass 0 or an enemy attacker in pass 1. The trigger then shows on the attacker's
                // monster.
                attackerObjData = GetMonsterObjData(bfPos, nUserID);
            }
            else if (bIsEffectTrigger == true)
            {
                // An enemy-side heal caused by an effect trigger also shows on the attacker's
                // monster.
                BATTLE_FIGHT_POS _bfPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
                int _nUserID = 0;
                GetAttackerInfo(info.m_strAttacker, ref _bfPos, ref _nUserID);

                attackerObjData = GetMonsterObjData(_bfPos, _nUserID);
            }
            else
            {
                // Otherwise the trigger shows on the monster of the first target card. A card at
                // position 0 has no monster, so the pass is skipped.
                if (info.m_listBatMonCards != null && info.m_listBatMonCards.Count > 0)
                {
                    CliBatMonCardData hitBCard = info.m_listBatMonCards[0];
                    if (hitBCard.m_nPosition != 0)
                    {
                        attackerObjData = GetMonsterObjData((BATTLE_FIGHT_POS)hitBCard.m_nPosition, hitBCard.m_nUserID, hitBCard.m_nFighterId);
                    }
                }
            }

            // Without a monster the whole pass is skipped, including the hp update.
            if (attackerObjData == null)
            {
                nIndex++;
                continue;
            }

            m_bIsSuckBloodTrigEffectOver = false;
            bool bSuc = EffectManager.Inatance.AddCommonEffect(
                100001,
                attackerObjData.m_objCardMon.m_objEffectNode.transform.position,
                attackerObjData.m_objCardMon.m_RQEffectFront,
                OnSuckBloodTrigOver);

            if (bSuc)
            {
                while (m_bIsSuckBloodTrigEffectOver == false)
                {
                    yield return null;
                }
            }

            // Same test as above: the hero's side heals at the lower player point, the enemy's at
            // the upper one.
            if ((bAttackerIsBelongSelf == true && bIsAttackerSuckBlood == true) || (bAttackerIsBelongSelf == false && bIsAttackerSuckBlood == false))
            {
                EffectManager.Inatance.AddHitEffect(100013, EffectManager.DOWN_PLAYER_EFFECT_POS, 5001, true, null, null, BATTLE_FIGHT_POS.FIGHT_POS_PLAYER, true, string.Empty);
                FightNumManager.Inatance.AddFightNum(nBlood, FightNumManager.NUM_TYPE.NUM_TYPE_CURE, EffectManager.DOWN_PLAYER_EFFECT_POS, 6.0f);
                if (nHp > 0)
                {
                    BattleData.Instance.m_heroData.m_nCurHp = nHp;
                }
            }
            else
            {
                EffectManager.Inatance.AddHitEffect(100013, EffectManager.UP_PLAYER_EFFECT_POS, 5001, false, null, null, BATTLE_FIGHT_POS.FIGHT_POS_PLAYER, false, string.Empty);
                FightNumManager.Inatance.AddFightNum(nBlood, FightNumManager.NUM_TYPE.NUM_TYPE_CURE, EffectManager.UP_PLAYER_EFFECT_POS, 6.0f);
                if (nHp > 0)
                {
                    BattleData.Instance.m_enemyData.m_nCurHp = nHp;
                }
            }

            nIndex++;

            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_REFRESHALLATT);

        }
    }

    void OnSuckBloodTrigOver()
    {
        m_bIsSuckBloodTrigEffectOver = true;
    }

    /// <summary>
    /// Starts an attack animation. With no event, an event that cannot attack, or no attacker
    /// monster, both attack flags are set at once so the caller does not wait. Otherwise the attack
    /// is recorded for CheckBloodthirstyCondition and the attacker's buff list is taken from its
    /// own entry among the target cards. OnAttack then runs against the first target card's
    /// monster, or against FIGHT_POS_PLAYER when that card is at position 0 or its monster is
    /// missing.
    /// </summary>
    public void OnEventAtack(CliBatSmallEventData curSmallBattleEvent, bool bIsSameTime = false)
    {
        if (curSmallBattleEvent == null || curSmallBattleEvent.m_bIsCanAtk == false)
        {
            m_bIsAttackShowHit = true;
            m_bIsAttackOver = true;
            return;
        }

        // MonsterAttackData is a struct, since its fields are assigned on an unassigned local, so
        // Add stores a copy; the target list inside it is shared with the event.
        MonsterAttackData monData;

        monData.m_strAttacker = curSmallBattleEvent.m_strAttacker;
        monData.m_listBeAttackData = curSmallBattleEvent.m_listBatMonCards;
        this.m_listLastAttackerInfo.Add(monData);

        BATTLE_FIGHT_POS bfPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
        int nUserID = 0;
        MonsterObjData atkMonObjData = null;
        MonsterObjData beAtkMonObjData = null;

        GetAttackerInfo(curSmallBattleEvent.m_strAttacker, ref bfPos, ref nUserID);
        atkMonObjData = GetMonsterObjData(bfPos, nUserID);
        if (atkMonObjData == null)
        {
            m_bIsAttackShowHit = true;
            m_bIsAttackOver = true;
            return;
        }

        // With no target cards, nothing plays and the flags are left as they are.
        if (curSmallBattleEvent.m_listBatMonCards != null && curSmallBattleEvent.m_listBatMonCards.Count > 0)
        {
            atkMonObjData.m_listAttackBuffID = new List<int>();
            SetAttackerBuffList(bfPos, nUserID, curSmallBattleEvent.m_listBatMonCards, ref atkMonObjData.m_listAttackBuffID);
            CliBatMonCardData hitBCard = curSmallBattleEvent.m_listBatMonCards[0];
            if (hitBCard.m_nPosition != 0)
            {
                beAtkMonObjData = GetMonsterObjData((BATTLE_FIGHT_POS)hitBCard.m_nPosition, hitBCard.m_nUserID, hitBCard.m_nFighterId);
            }
            BATTLE_FIGHT_POS beAtkBFPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
            if (beAtkMonObjData != null)
            {
                beAtkBFPos = beAtkMonObjData.m_bfPos;
            }
            atkMonObjData.m_objCardMon.OnAttack(beAtkBFPos, AttackAniComplete, AttackShowHitNum, beAtkMonObjData, bIsSameTime);
        }
    }

    /// <summary>
    /// Plays the opening of a card. The last card entry describes the opened card, and the others
    /// are monsters to refresh. If that entry is the attacker itself, a skill card is shown and
    /// removed, while other card types flip open with server stats. If it is at position 7, the
    /// source is shown as a skill card and removed, a giant summon effect plays and the giant is
    /// created there. Each animation shown is waited for through m_bIsOpenCardAniOver.
    /// </summary>
    public IEnumerator OnEventOpen(CliBatSmallEventData smallEventInfo)
    {
        if (smallEventInfo.m_listBatMonCards == null || smallEventInfo.m_listBatMonCards.Count == 0)
        {
            yield break;
        }

        if (smallEventInfo.m_listBatMonCards.Count <= 0)
        {
            LogMgr.Log("Open Card Num Error : Num = " + smallEventInfo.m_listBatMonCards.Count, UnityEngine.LogType.Log);
            yield break;
        }

        // Lowered again by OnOpenCardEnd when an open animation reports completion.
        m_nOpenNum++;

        CliBatMonCardData BCard = null;
        int nIndex = smallEventInfo.m_listBatMonCards.Count - 1;
        if (nIndex >= 0 && nIndex < smallEventInfo.m_listBatMonCards.Count)
        {
            BCard = smallEventInfo.m_listBatMonCards[nIndex];
        }

        if (BCard == null)
        {
            yield break;
        }

        BATTLE_FIGHT_POS bfPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
        int nUserID = 0;

        GetAttackerInfo(smallEventInfo.m_strAttacker, ref bfPos, ref nUserID);

        MonsterObjData monObjSourceData = GetMonsterObjData(bfPos, nUserID);
        if (monObjSourceData == null)
        {
            LogMgr.Log("Position Error : Position = " + bfPos + "; nUserID = " + nUserID, UnityEngine.LogType.Log);
            yield break;
        }

        // The owner id is rewritten from the attacker string.
        monObjSourceData.m_nUserID = nUserID;

        //source mon open a skill card
        m_bIsOpenCardAniOver = true;
        if (BCard.m_nPosition == (int)bfPos && BCard.m_nUserID == nUserID)
        {
            m_bIsOpenCardAniOver = false;

            //special process for 2 card
            if (monObjSourceData.m_cardMonDataVo.m_cardInfo.nCardType == (int)GameDefine.CARD_TYPE.SKILL)
            {
                // bIsByHero is false only when the opener's user id is the enemy's net id.
                bool bIsByHero = true;
                if (BattleData.Instance.m_enemyData.m_nNetId == nUserID)
                {
                    bIsByHero = false;
                }

                EventManager.SendEvent(GameEvent.EventType.BATTLE_EVENT_OPEN_SKILLCARD,
                    monObjSourceData.m_cardMonDataVo.m_nCardId,
                    GameEvent.EventType.BATTLE_EVENT_OPEN_CARD_OVER,
                    bIsByHero);
                // The monster leaves the board right away; the wait below ends when
                // BATTLE_EVENT_OPEN_CARD_OVER reaches OnOpenCardEnd.
                KillMonObjData(monObjSourceData, GameEvent.EventType.None, true);

                while (m_bIsOpenCardAniOver == false)
                {
                    yield return null;
                }
            }
            else
            {
                // Non-skill cards flip in place without a wait here. Their server buffs are held
                // in m_listTempBuffID and applied by OnOpenCardEnd when the flip finishes.
                monObjSourceData.ChangeShowState(MONSTER_SHOW_STATE.OPEN_STATE_OPEN, GameEvent.EventType.BATTLE_EVENT_OPEN_CARD_OVER);

                monObjSourceData.m_cardMonDataVo.m_nMaxHp = BCard.m_nMaxHp <= 0 ? 0 : BCard.m_nMaxHp;
                monObjSourceData.m_cardMonDataVo.m_nMonsterId = BCard.m_nFighterId;
                monObjSourceData.m_cardMonDataVo.m_nCurDef = BCard.m_nHp <= 0 ? 0 : BCard.m_nHp;
                monObjSourceData.m_cardMonDataVo.m_nCurAtk = BCard.m_nAtk <= 0 ? 0 : BCard.m_nAtk;
                monObjSourceData.m_cardMonDataVo.m_listEquip = BCard.m_listEquip;
                monObjSourceData.m_objCardMon.ChangeAtt(monObjSourceData.m_cardMonDataVo);
                monObjSourceData.m_listTempBuffID = BCard.m_listBuff;
            }
        }
        else
        {
            m_bIsOpenCardAniOver = false;

            // Position 7 is the giant slot. Three waits run in a row: for the skill card display,
            // for the summon effect through PlayCallGiantMonEffectOver, and for the new monster's
            // open through OnOpenCardEnd.
            if (BCard.m_nPosition == (int)BATTLE_FIGHT_POS.FIGHT_POS_7)
            {
                EventManager.SendEvent(GameEvent.EventType.BATTLE_EVENT_OPEN_SKILLCARD,
                    monObjSourceData.m_cardMonDataVo.m_nCardId,
                    GameEvent.EventType.BATTLE_EVENT_OPEN_CARD_OVER);
                KillMonObjData(monObjSourceData, GameEvent.EventType.None, true);

                while (m_bIsOpenCardAniOver == false)
                {
                    yield return null;
                }

                //summon giant
                Vector3 vecPos = EffectManager.Inatance.UP_AOE_HALF_COURT_POS[0];
                if (BCard.m_nUserID == BattleData.Instance.m_heroData.m_nNetId)
                {
                    vecPos = EffectManager.Inatance.DOWN_AOE_HALF_COURT_POS[0];
                }
                m_bIsOpenCardAniOver = false;
                EffectManager.Inatance.AddCommonEffect(
                    100080,
                    vecPos,
                    5001,
                    PlayCallGiantMonEffectOver);

                while (m_bIsOpenCardAniOver == false)
                {
                    yield return null;
                }

                m_bIsOpenCardAniOver = false;
                CreateMon(BCard, MONSTER_SHOW_STATE.OPEN_STATE_OPEN, GameEvent.EventType.BATTLE_EVENT_OPEN_CARD_OVER);                  
                while (m_bIsOpenCardAniOver == false)
                {
                    yield return null;
                }
                
                // Records for that side that a giant monster is now in battle.
                if (BCard.m_nUserID == BattleData.Instance.m_heroData.m_nNetId)
                {
                    BattleData.Instance.m_bIsHaveHeroGiantMonInBat = true;
                }
                else
                {
                    BattleData.Instance.m_bIsHaveEnemyGiantMonInBat = true;
                }
            }
        }
        // Every entry except the last is a monster affected by the open, and each one found is
        // refreshed in attributes and buffs.
        for (int i = 0; i < smallEventInfo.m_listBatMonCards.Count - 1; i++)
        {
            CliBatMonCardData OtherBCard = null;
            if (i >= 0 && i < smallEventInfo.m_listBatMonCards.Count)
            {
                OtherBCard = smallEventInfo.m_listBatMonCards[i];
            }
            if (OtherBCard == null)
            {
                continue;
            }

            //find out the allay
            MonsterObjData objData = GetMonsterObjData((BATTLE_FIGHT_POS)OtherBCard.m_nPosition, OtherBCard.m_nUserID, OtherBCard.m_nFighterId);
            if (objData == null || objData.m_objCardMon == null)
            {
                continue;
            }

            objData.m_objCardMon.OnUpdateAttr(OtherBCard);
            objData.UpdateBuffList(OtherBCard.m_listBuff);
        }

    }

    /// <summary>
    /// Handler for BATTLE_EVENT_OPEN_CARD_OVER. It releases OnEventOpen and lowers the open count.
    /// For a monster passed as args[0], it applies the buffs saved at open and updates its sleep
    /// state, then informs teaching when teaching is active.
    /// </summary>
    void OnOpenCardEnd(params object[] args)
    {
        m_bIsOpenCardAniOver = true;
        m_nOpenNum--;

        if (args != null && args.Length > 0)
        {
            MonsterObjData objData = args[0] as MonsterObjData;
            if (objData != null)
            {
                objData.UpdateBuffList(objData.m_listTempBuffID);
                objData.UpdateSleepState();

                if (BattleMain.m_bIsHaveTeach)
                {
                    EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA,
                        TeachManager.BATTLE_STATE_TYPE.CALL_MONSTER,
                        objData.m_cardMonDataVo.m_nCardId,
                        objData.m_objCardMon.gameObject);
                }
            }
        }
    }

    void PlayCallGiantMonEffectOver()
    {
        m_bIsOpenCardAniOver = true;
    }

    /// <summary>
    /// Tests whether the parent event's buff is a pre-attack trigger. The buff must exist with
    /// nTriggerCondition 11, and the attacker must stand at position 1..6. On true, bfPos and
    /// nUserID hold the attacker; they may already be written when the attacker position check
    /// returns false.
    /// </summary>
    public bool IsCanPreAttack(CliBattleEventData curProBattleEvent, CliBatSmallEventData curSmallBattleEvent, 
                               ref BATTLE_FIGHT_POS bfPos, ref int nUserID)
    {
        if (curProBattleEvent.m_nBuffID == 0)
        {
            return false;
        }

        BuffInfo buffInfo = null;        
        StaticData.ms_dicBuffInfo.TryGetValue(curProBattleEvent.m_nBuffID, out buffInfo);
        if (buffInfo == null)
        {
            return false;
        }

        if (buffInfo.nTriggerCondition != 11)
        {
            return false;
        }

        GetAttackerInfo(curSmallBattleEvent.m_strAttacker, ref bfPos, ref nUserID);
        if ( bfPos < BATTLE_FIGHT_POS.FIGHT_POS_1 || bfPos > BATTLE_FIGHT_POS.FIGHT_POS_6)
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// Plays the attacker's pre-attack animation and yields until OnPreAttackOver. Ends at once
    /// when IsCanPreAttack fails or the monster is missing.
    /// </summary>
    public IEnumerator ProcessPreAttackEffect(CliBattleEventData curProBattleEvent, CliBatSmallEventData curSmallBattleEvent)
    {
        BATTLE_FIGHT_POS bfPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
        int nUserID = 0;
        if (!IsCanPreAttack(curProBattleEvent, curSmallBattleEvent, ref bfPos, ref nUserID))
        {
            yield break;
        }

        MonsterObjData objData = GetMonsterObjData(bfPos, nUserID);
        if (objData == null)
        {
            yield break;
        }

        m_bIsPreAttackOver = false;
        objData.m_objCardMon.OnPreAttack(OnPreAttackOver);        

        while (m_bIsPreAttackOver == false)
        {
            yield return null;
        }
    }

    private void OnPreAttackOver()
    {
        m_bIsPreAttackOver = true;
    }

    /// <summary>
    /// Plays one skill effect in ordered steps: trigger, cast, and, only when the event's effect
    /// succeeded, track and hit. Each step returns true when nothing needs waiting; otherwise the
    /// loop yields until its callback sets the flag. The events are stored first because every step
    /// reads the shared fields.
    /// </summary>
    public IEnumerator ProcessEffect(CliBattleEventData curProBattleEvent, CliBatSmallEventData curSmallBattleEvent, bool bIsPlayTriggerEffect = true)
    {
        this.m_curProBattleEvent = curProBattleEvent;
        this.m_curSmallEventInfo = curSmallBattleEvent;

        BATTLE_FIGHT_POS bfPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
        int nUserID = 0;

        GetAttackerInfo(curSmallBattleEvent.m_strAttacker, ref bfPos, ref nUserID);
        this.m_curSmallEventInfo = curSmallBattleEvent;

        // PlayTriggerEffect must come first, because it fills m_curEffectSEInfo and the attacker
        // fields that the other steps read.
        m_bTriggerEffectOver = PlayTriggerEffect(bIsPlayTriggerEffect);
        while (m_bTriggerEffectOver == false)
        {
            yield return null;
        }

        m_bCastEffectOver = PlayCastEffect();
        while (m_bCastEffectOver == false)
        {
            yield return null;
        }

        if (m_curSmallEventInfo.m_bIsEffectSuc == true)
        {
            m_bTrackEffectOver = PlayTrackEffect();
            while (m_bTrackEffectOver == false)
            {
                yield return null;
            }

            m_bHitEffectOver = PlayHitEffect();
            while (m_bHitEffectOver == false)
            {
                yield return null;
            }
        }
    }

    #region 处理死亡
    /// <summary>
    /// Deaths played but not yet reported back by BATTLE_EVENT_MONSTER_DEAD_OVER; ProcessDead waits
    /// until this falls to 0.
    /// </summary>
    public int m_nDeadCount = 0;
    bool m_bIsPlayDeadEffectOver = false;
    /// <summary>
    /// Plays the deaths listed in the event, last id first, removing each id from m_listDead, so
    /// the list is empty afterwards. For each id the first matching monster with a card object
    /// dies. A poison death first plays effect 100093 and waits. One randomly chosen entry plays
    /// its death sound, the monster is killed, teaching checks run, and a dead giant shows its
    /// side's monsters again. Finally the coroutine yields until every death has reported back.
    /// </summary>
    public IEnumerator ProcessDead(CliBattleEventData curProBattleEvent)
    {
        if (curProBattleEvent != null && curProBattleEvent.m_listDead != null)
        {
            // Unity's integer Random.Range excludes the maximum, so the index is one of the list
            // positions. Example: three deaths with index 1 give a sound only for the middle
            // entry, which is processed second.
            int nSoundIndex = UnityEngine.Random.Range(0, curProBattleEvent.m_listDead.Count);

            m_nDeadCount = 0;
            for (int i = curProBattleEvent.m_listDead.Count - 1; i >= 0; i--)
            {
                int nMonsterID = -1;
                nMonsterID = curProBattleEvent.m_listDead[i];
                curProBattleEvent.m_listDead.RemoveAt(i);
                LogMgr.Log("nMonsterID : " + nMonsterID, UnityEngine.LogType.Log);
                for (int nIndex = 0; nIndex < m_listObjMon.Count; nIndex++)
                {
                    MonsterObjData objData = m_listObjMon[nIndex];
                    LogMgr.Log("m_cardMonDataVo.m_nMonsterId : " + objData.m_cardMonDataVo.m_nMonsterId, UnityEngine.LogType.Log);
                    if (objData == null)
                    {
                        continue;
                    }

                    if (objData.m_cardMonDataVo.m_nMonsterId != nMonsterID)
                    {
                        continue;
                    }

                    if (objData.m_objCardMon == null)
                    {
                        continue;
                    }

                    // Set true so the wait below passes unless a poison effect starts.
                    m_bIsPlayDeadEffectOver = true;

                    //poison
                    if (curProBattleEvent.m_nDeadReason > 0)
                    {
                        GameDefine.BATTLE_EFFECT_TYPE effectType = BattleMain.GetBuffEffectType(curProBattleEvent.m_nDeadReason);
                        if (effectType == GameDefine.BATTLE_EFFECT_TYPE.EFFECT_POISON)
                        {
                            m_bIsPlayDeadEffectOver = false;
                            EffectManager.Inatance.AddHitEffect(100093,
                                objData.m_objCardMon.m_objEffectNode.transform.position,
                                objData.m_objCardMon.m_RQEffectFront,
                                objData.m_bIsBelongToHero,
                                null,
                                OnPlayDeadEffectOver,
                                BATTLE_FIGHT_POS.FIGHT_POS_NONE,
                                false,
                                string.Empty
                                );
                        }
                    }

                    while (m_bIsPlayDeadEffectOver == false)
                    {
                        yield return null;
                    }

                    if (i == nSoundIndex)
                    {
                        Singleton<SoundManager>.Instance.PlaySFX(objData.m_cardMonDataVo.m_nCardId + "_Dead");
                    }

                    // Counted before KillMonObjData, so a completion event that arrives during
                    // that call finds the count already raised.
                    m_nDeadCount++;

                    KillMonObjData(objData, GameEvent.EventType.BATTLE_EVENT_MONSTER_DEAD_OVER);

                    //触发教学检测
                    if(BattleMain.m_bIsHaveTeach)
                    {
                        // The teaching check coroutine is stepped inline, one frame per step.
                        IEnumerator coroutine = Singleton<TeachManager>.Instance.ICheckTriggerBattleTeach();
                        while(coroutine.MoveNext())
                        {
                            yield return null;
                        }
                    }

                    //chen li gui mechanism
                    if (objData.m_bIsGiantMon == true)
                    {
                        // A hero giant passes 1 (hero side) to ShowOrHide, an enemy giant passes
                        // 2.
                        if (objData.m_bIsBelongToHero == true)
                        {
                            ShowOrHide(1, true);
                        }
                        else
                        {
                            ShowOrHide(2, true);
                        }
                    }

                    // Only the first matching monster dies for each id.
                    break;
                }
            }

            while (m_nDeadCount > 0)
            {
                yield return null;
            }
        }
    }

    /// <summary>
    /// Handler for BATTLE_EVENT_MONSTER_DEAD_OVER, registered in Init.
    /// </summary>
    void OnMonsterDeadOver(params object[] args)
    {
        m_nDeadCount--;
    }

    void OnPlayDeadEffectOver()
    {
        m_bIsPlayDeadEffectOver = true;
    }

    /// <summary>
    /// Refreshes the sleep state of every monster in the list.
    /// </summary>
    public void UpdateMonSleepState()
    {
        if (this.m_listObjMon == null)
        {
            return;
        }


        for (int nIndex = 0; nIndex < m_listObjMon.Count; nIndex++)
        {
            MonsterObjData TempMonData = m_listObjMon[nIndex];
            if (TempMonData == null)
            {
                continue;
            }

            TempMonData.UpdateSleepState();

        }
    }

    bool m_bIsPlaySpecialEffectOver = false;
    /// <summary>
    /// For each small event that has an attacker monster, looks at that monster's first blood-type
    /// buff. If CheckBloodthirstyCondition finds that this attacker killed a target, effect 100014
    /// plays on the monster and the coroutine waits. Other events pass without waiting, and one
    /// frame is yielded at the end.
    /// </summary>
    public IEnumerator PlaySpecialEffect(CliBattleEventData curProBattleEvent)
    {
        if (curProBattleEvent == null)
        {
            yield break;
        }

        BATTLE_FIGHT_POS bfPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
        int nUserID = 0;
        for (int i = 0; i < curProBattleEvent.m_listBatSmallEventInfo.Count; i++)
        {
            CliBatSmallEventData info = curProBattleEvent.m_listBatSmallEventInfo[i];
            if (info == null)
            {
                continue;
            }

            GetAttackerInfo(info.m_strAttacker, ref bfPos, ref nUserID);

            MonsterObjData objData = GetMonsterObjData(bfPos, nUserID);
            if (objData == null)
            {
                continue;
            }

            // Reset per event so that only a started effect makes the loop wait.
            m_bIsPlaySpecialEffectOver = true;
            for (int j = 0; j < objData.m_listBuffID.Count; j++)
            {
                int nBuffID = objData.m_listBuffID[j];
                GameDefine.BATTLE_EFFECT_TYPE effectType = BattleMain.GetBuffEffectType(nBuffID);
                
                //目前blood(血欲)只考虑自身             
                if (effectType == GameDefine.BATTLE_EFFECT_TYPE.EFFECT_BLOOD)
                {
                    if (CheckBloodthirstyCondition(bfPos, nUserID))
                    {
                        m_bIsPlaySpecialEffectOver = false;
                        EffectManager.Inatance.AddCommonEffect(100014,
                            objData.m_objCardMon.m_objEffectNode.transform.position,
                            objData.m_objCardMon.m_RQEffectFront,
                            PlaySpecialEffectOver,
                            false,
                            objData.m_objCardMon.m_cardMonfab,
                            objData.m_objCardMon.m_objEffectNode);
                    }
                    // Only the first blood buff is considered.
                    break;
                }
            }

            while (m_bIsPlaySpecialEffectOver == false)
            {
                yield return null;
            }
        }
        yield return null;
    }

    private void PlaySpecialEffectOver()
    {
        m_bIsPlaySpecialEffectOver = true;
    }

    /// <summary>
    /// True when any recorded attack from this position and user hit a target card with hp 0 or
    /// less.
    /// </summary>
    private bool CheckBloodthirstyCondition(BATTLE_FIGHT_POS bfPos, int nUserID)
    {
        bool bIsBloodthirsty = false;
        foreach (MonsterAttackData data in this.m_listLastAttackerInfo)
        {
            BATTLE_FIGHT_POS attackerPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
            int nAttackerUserID = 0;
            GetAttackerInfo(data.m_strAttacker, ref attackerPos, ref nAttackerUserID);
            if (attackerPos != bfPos)
            {
                continue;
            }
            if (nAttackerUserID != nUserID)
            {
                continue;
            }

            bool bIsMonsterDead = false;
            foreach (CliBatMonCardData BCardData in data.m_listBeAttackData)
            {
                if (BCardData == null)
                {
                    continue;
                }

                if (BCardData.m_nHp > 0)
                {
                    continue;
                }

                bIsMonsterDead = true;
                break;
            }

            if (bIsMonsterDead)
            {
                bIsBloodthirsty = true;
                break;
            }
        }

        return bIsBloodthirsty;
    }


    //this for detect destiany giant monster
    public IEnumerator OnGiantMonProcess(CliBatSmallEventData curSmallBattleEvent, int nBuffID)
    {
        //only consider last bfPos
        BATTLE_FIGHT_POS bfPos = BATTLE_FIGHT_POS.FIGHT_POS_PLAYER;
        // Giant monster ability. Only attackers at position 7 that have a config row for their
        // card id run it. The card object plays the ability with nBuffID and the event, and the
        // coroutine waits for OnGiantMonProcessComplete.
        int nUserID = 0;

        GetAttackerInfo(curSmallBattleEvent.m_strAttacker, ref bfPos, ref nUserID);

        if (bfPos != BATTLE_FIGHT_POS.FIGHT_POS_7)
        {
            yield break;
        }

        MonsterObjData attackerObj = GetMonsterObjData(bfPos, nUserID);
        if (attackerObj == null)
        {
            yield break;
        }

        if (this.m_listGiantMonInfo == null)
        {
            yield break;
        }

        // List.Find returns the first row whose nID equals the attacker's card id, or null.
        GiantMonInfo data = this.m_listGiantMonInfo.Find(delegate(GiantMonInfo giantMonInfo)
        {
            return giantMonInfo.nID == attackerObj.m_cardMonDataVo.m_nCardId;
        });

        if (data == null)
        {
            yield break;
        }

        m_bIsGiantMonProcessOver = false;
        attackerObj.m_objCardMon.OnGiantMonProcess(nBuffID, curSmallBattleEvent, data, OnGiantMonProcessComplete);
        while (m_bIsGiantMonProcessOver == false)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Cleared by OnGiantMonProcess and set by OnGiantMonProcessComplete.
    /// </summary>
    bool m_bIsGiantMonProcessOver = false;
    private void OnGiantMonProcessComplete()
    {
        m_bIsGiantMonProcessOver = true;
    }
    #endregion
    #endregion

    /// <summary>
    /// Cleared by ProcessPreAttackEffect and set by OnPreAttackOver.
    /// </summary>
    bool m_bIsPreAttackOver = false;
}
