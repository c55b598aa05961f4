/*
 * Spawns, places, drives and removes skill effects in battle, each made of Spine skeleton
 * animations and, if present, an Animator. Every Add method goes through LoadEffectRes, which
 * looks up the effect's static record, plays its sound, instantiates the prefab and collects its
 * skeletons; the Add method then picks a world position, which for area effects comes from anchor
 * tables built once in the constructor. Each live effect is wrapped in an EffectData and kept in
 * one shared list. Update must be called every frame to move effects, fire their callbacks and
 * destroy finished ones, while the Delete and Clean methods remove entries early.
 */
using UnityEngine;
using System.Collections.Generic;
using tcg;

/// <summary>
/// 特效显示管理器
/// </summary>
public class EffectManager
{
	/// <summary>
	/// Created on the first read of Inatance; until then the anchor points below have not been read
	/// from the prefabs.
	/// </summary>
	private static EffectManager sInstance;

    /// <summary>
    /// 通用事件名称 Kill
    /// </summary>
    public static string COMMON_EVENT_KILL = "E-KILL";
    /// <summary>
    /// Default end event name that AddHitEffect passes to EffectData when the caller gives none.
    /// </summary>
    public static string COMMON_EVENT_END = "E-END0";
    public static string COMMON_EVENT_SHAKE = "E-SHAKE";

    /// <summary>
    /// Static, but filled by InitTransform, so it stays the zero vector until the singleton is
    /// first created; the track, cast and common effect paths use it for effects on the side where
    /// m_bIsBelongToHero or bIsBelongHero is false.
    /// </summary>
    public static Vector3 UP_PLAYER_EFFECT_POS = new Vector3();
    /// <summary>
    /// Counterpart of UP_PLAYER_EFFECT_POS for the side where the belong-to-hero flag is true.
    /// </summary>
    public static Vector3 DOWN_PLAYER_EFFECT_POS = new Vector3();
    /// <summary>
    /// Each area table holds six anchors indexed by (int)targetPos - 1; several slots share one
    /// point, as InitTransform assigns.
    /// </summary>
    private Vector3[] UP_AOE_HORIZONTAL_POS = new Vector3[6];
    private Vector3[] UP_AOE_VERTICAL_POS = new Vector3[6];
    public Vector3[] UP_AOE_HALF_COURT_POS=new Vector3[6];
    private Vector3[] DOWN_AOE_HORIZONTAL_POS=new Vector3[6];
    private Vector3[] DOWN_AOE_VERTICAL_POS=new Vector3[6];
    public Vector3[] DOWN_AOE_HALF_COURT_POS=new Vector3[6];
    /// <summary>
    /// Used for both sides: the constructor puts this same array into both dictionaries.
    /// </summary>
    private Vector3[] AOE_FULL_COURT_POS=new Vector3[6];
    /// <summary>
    /// Only the four area types horizontal, vertical, half court and full court are keys; every
    /// lookup in this class first checks that the type is one of these, so the indexer never
    /// misses.
    /// </summary>
    Dictionary<EFFECT_AOE_TYPE, Vector3[]> m_dicUpAOEPos = new Dictionary<EFFECT_AOE_TYPE, Vector3[]>();
    Dictionary<EFFECT_AOE_TYPE, Vector3[]> m_dicDownAOEPos = new Dictionary<EFFECT_AOE_TYPE, Vector3[]>();
    

    /// <summary>
    /// Values are compared with the int field SEInfo.nAOEType, so their order and numbers must
    /// match the effect data.
    /// </summary>
    public enum EFFECT_AOE_TYPE
    {
        AOE_TYPE_NONE = 0,            //无范围
        AOE_TYPE_HORIZONTAL,          //横向
        AOE_TYPE_VERTICAL,            //竖向
        AOE_TYPE_HALF_COURT,          //半场
        AOE_TYPE_FULL_COURT,          //全场
        AOE_TYPE_MONSTER,             //敌方
        AOE_TYPE_HERO,                //我方
    }

    /// <summary>
    /// Every effect that is alive, in the order it was added; Update, the Delete methods and the
    /// Clean methods each walk it backwards so removing an entry does not skip the next one.
    /// </summary>
    List<EffectData> m_listEffectData = new List<EffectData>();

    /// <summary>
    /// The anchor tables must be filled before they go into the dictionaries; the dictionaries hold
    /// references to the same arrays, so filling them later would show through too.
    /// </summary>
    private EffectManager()
    {
        InitTransform();
        m_dicUpAOEPos[EFFECT_AOE_TYPE.AOE_TYPE_HORIZONTAL]=UP_AOE_HORIZONTAL_POS;
        m_dicUpAOEPos[EFFECT_AOE_TYPE.AOE_TYPE_VERTICAL] = UP_AOE_VERTICAL_POS;
        m_dicUpAOEPos[EFFECT_AOE_TYPE.AOE_TYPE_HALF_COURT] = UP_AOE_HALF_COURT_POS;
        m_dicUpAOEPos[EFFECT_AOE_TYPE.AOE_TYPE_FULL_COURT] = AOE_FULL_COURT_POS;

        m_dicDownAOEPos[EFFECT_AOE_TYPE.AOE_TYPE_HORIZONTAL] = DOWN_AOE_HORIZONTAL_POS;
        m_dicDownAOEPos[EFFECT_AOE_TYPE.AOE_TYPE_VERTICAL] = DOWN_AOE_VERTICAL_POS;
        m_dicDownAOEPos[EFFECT_AOE_TYPE.AOE_TYPE_HALF_COURT] = DOWN_AOE_HALF_COURT_POS;
        m_dicDownAOEPos[EFFECT_AOE_TYPE.AOE_TYPE_FULL_COURT] = AOE_FULL_COURT_POS;
    }

    /// <summary>
    /// Lazy singleton; the first read runs the constructor, which loads every anchor prefab, so
    /// resource loading must already work at that point.
    /// </summary>
    public static EffectManager Inatance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new EffectManager();
            }
            return sInstance;
        }
    }

    /// <summary>
    /// Reads each anchor prefab's position and spreads it over the slots that share it. The
    /// horizontal tables give slots 0–2 one point and slots 3–5 another, and the vertical tables
    /// pair slot k with slot k+3. For example, the A05 position lands in UP_AOE_VERTICAL_POS[1] and
    /// [4]. The half court and full court tables repeat one point in all six slots.
    /// </summary>
    void InitTransform()
    {
        string stringName = string.Empty;
        Vector3 vecPos;
        vecPos = new Vector3();
        stringName = "Prefab/BattleArea/EffectPos/A00";
        SetAOEEffectPos(stringName, ref UP_PLAYER_EFFECT_POS);

        stringName = "Prefab/BattleArea/EffectPos/A01";
        SetAOEEffectPos(stringName, ref DOWN_PLAYER_EFFECT_POS);

        stringName = "Prefab/BattleArea/EffectPos/A02";
        // SetAOEEffectPos writes slot 3 through the ref and returns the same value, which is then
        // copied into slots 4 and 5.
        vecPos = SetAOEEffectPos(stringName, ref UP_AOE_HORIZONTAL_POS[3]);
        UP_AOE_HORIZONTAL_POS[4] = vecPos;
        UP_AOE_HORIZONTAL_POS[5] = vecPos;

        stringName = "Prefab/BattleArea/EffectPos/A03";
        vecPos = SetAOEEffectPos(stringName, ref UP_AOE_HORIZONTAL_POS[0]);
        UP_AOE_HORIZONTAL_POS[1] = vecPos;
        UP_AOE_HORIZONTAL_POS[2] = vecPos;

        stringName = "Prefab/BattleArea/EffectPos/A09";
        vecPos = SetAOEEffectPos(stringName, ref DOWN_AOE_HORIZONTAL_POS[0]);
        DOWN_AOE_HORIZONTAL_POS[1] = vecPos;
        DOWN_AOE_HORIZONTAL_POS[2] = vecPos;

        stringName = "Prefab/BattleArea/EffectPos/A10";
        vecPos = SetAOEEffectPos(stringName, ref DOWN_AOE_HORIZONTAL_POS[3]);
        DOWN_AOE_HORIZONTAL_POS[4] = vecPos;
        DOWN_AOE_HORIZONTAL_POS[5] = vecPos;
  
        stringName = "Prefab/BattleArea/EffectPos/A04";
        vecPos = SetAOEEffectPos(stringName, ref UP_AOE_VERTICAL_POS[0]);   
        UP_AOE_VERTICAL_POS[3] = vecPos;

        stringName = "Prefab/BattleArea/EffectPos/A05";
        vecPos = SetAOEEffectPos(stringName, ref UP_AOE_VERTICAL_POS[1]);
        UP_AOE_VERTICAL_POS[4] = vecPos;

        stringName = "Prefab/BattleArea/EffectPos/A06";
        vecPos = SetAOEEffectPos(stringName, ref UP_AOE_VERTICAL_POS[2]);
        UP_AOE_VERTICAL_POS[5] = vecPos;

        stringName = "Prefab/BattleArea/EffectPos/A11";
        vecPos = SetAOEEffectPos(stringName, ref DOWN_AOE_VERTICAL_POS[0]);
        DOWN_AOE_VERTICAL_POS[3] = vecPos;

        stringName = "Prefab/BattleArea/EffectPos/A12";
        vecPos = SetAOEEffectPos(stringName, ref DOWN_AOE_VERTICAL_POS[1]);
        DOWN_AOE_VERTICAL_POS[4] = vecPos;

        stringName = "Prefab/BattleArea/EffectPos/A13";
        vecPos = SetAOEEffectPos(stringName, ref DOWN_AOE_VERTICAL_POS[2]);
        DOWN_AOE_VERTICAL_POS[5] = vecPos;

        stringName = "Prefab/BattleArea/EffectPos/A07";
        vecPos = SetAOEEffectPos(stringName, ref UP_AOE_HALF_COURT_POS[0]);
        // Starts at 1 because slot 0 was already written through the ref.
        for (int i = 1; i < UP_AOE_HALF_COURT_POS.Length; i++)
        {
            UP_AOE_HALF_COURT_POS[i] = vecPos;
        }

        stringName = "Prefab/BattleArea/EffectPos/A14";
        vecPos = SetAOEEffectPos(stringName, ref DOWN_AOE_HALF_COURT_POS[0]);
        for (int i = 1; i < DOWN_AOE_HALF_COURT_POS.Length; i++)
        {
            DOWN_AOE_HALF_COURT_POS[i] = vecPos;
        }

        stringName = "Prefab/BattleArea/EffectPos/A08";
        vecPos = SetAOEEffectPos(stringName, ref AOE_FULL_COURT_POS[0]);
        for (int i = 1; i < AOE_FULL_COURT_POS.Length; i++)
        {
            AOE_FULL_COURT_POS[i] = vecPos;
        }
    }

    /// <summary>
    /// Loads the prefab asset without instantiating it and reads its transform position. When the
    /// asset is missing it logs an error, leaves the ref target unchanged and returns the zero
    /// vector, so the copied slots become zero while the ref slot keeps whatever it held before.
    /// </summary>
    Vector3 SetAOEEffectPos(string strPath, ref Vector3 vecPos)
    {
        Vector3 ret = new Vector3();
        GameObject objInstance = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strPath);
        if (objInstance == null)
        {
            LogMgr.Log("Can not find : "+strPath, LogType.Error);
        }
        else
        {
            vecPos = objInstance.transform.position;
            ret = vecPos;
        }
        return ret;
    }

    /// <summary>
    /// Shared loader for every Add method. It returns false with all outs null, or true with the
    /// record, the new instance, at least one skeleton and the first Animator found, if there is
    /// one. The sound plays before the prefab is instantiated, so a sound has already started when
    /// a later step fails.
    /// </summary>
    bool LoadEffectRes(int nID,ref SEInfo infoOut,ref SkeletonAnimation[] arrSkeOut,ref GameObject objOut,ref Animator u3dAniOut)
    {
        // Outs are cleared first so a caller never sees values left from an earlier call when this
        // returns false.
        arrSkeOut = null;
        infoOut = null;
        objOut = null;
        u3dAniOut = null;
        
        SEInfo info = null;
        StaticData.ms_dicSE.TryGetValue(nID, out info);
        
        if (info == null)
        {
            LogMgr.Log("LoadEffectRes Error : ID = " + nID + " is not found",LogType.Log);
            return false;
        }
		
		if(! string.IsNullOrEmpty(info.strSound))
		{
			Singleton<SoundManager>.Instance.PlaySFX(info.strSound);
		}

        GameObject objInstance = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(info.strResPath)) as GameObject;
        if (objInstance == null)
        {
            LogMgr.Log("LoadEffectRes Error : Prefab Path = " + info.strResPath + " is not found", LogType.Log);
            return false;
        }
        // The root's Animator wins; otherwise the first one among the children is used. Its
        // presence later decides that Spine does not start the "animation" clip and that the
        // Animator state decides when the effect ends.
        u3dAniOut = objInstance.GetComponent<Animator>();
        if (u3dAniOut == null)
        {
            //查找子节点
            Animator[] arrAnimator = objInstance.GetComponentsInChildren<Animator>();
            if (arrAnimator != null && arrAnimator.Length > 0)
            {
                u3dAniOut = arrAnimator[0];
            }
        }

        SkeletonAnimation aniSke = objInstance.GetComponent<SkeletonAnimation>();
        SkeletonAnimation[] arrAniSke;
        if (aniSke == null)           //显示特效是一个由多个部分组成，创建的时候是有一个根节点，而这个节点上没有SpineAnimation，所以内部其他节点都是null
        {
            // A composite effect has a root without a skeleton, so all skeletons are gathered from
            // the children, and each one gets a LightEffect component.
            arrAniSke = objInstance.GetComponentsInChildren<SkeletonAnimation>();
            if (arrAniSke == null || arrAniSke.Length==0)
            {
                LogMgr.Log("LoadEffectRes Error : ID = " + nID + ", the arrSkeAnimation is null",LogType.Log);
                return false;
            }
            foreach (var arrAniSkeTemp in arrAniSke)
            {
                if (arrAniSkeTemp == null)
                {
                    continue;
                }
                arrAniSkeTemp.gameObject.AddComponent<LightEffect>();
            }
        }
        else
        {
            // Single-skeleton effect: it is wrapped in a one-element array so callers can loop the
            // same way in both cases.
            arrAniSke = new SkeletonAnimation[1];
            aniSke.gameObject.AddComponent<LightEffect>();
            arrAniSke[0] = aniSke;
        }

        objOut = objInstance;
        infoOut = info;
        arrSkeOut = arrAniSke;
        return true;
    }

    /// <summary>
    /// Places a hit effect and registers it. Area types snap to an anchor chosen by target side and
    /// slot; other types stay at vecPosition. bIsBelongHero and ownObj are not read here, and the
    /// EffectData gets no owner.
    /// </summary>
    public bool AddHitEffect(int nID,Vector3 vecPosition, int nRenderQueue,bool bIsBelongHero,GameObject ownObj,System.Action callBack,BATTLE_FIGHT_POS targetPos,bool bIsTargetBelongToHero,string strEventEndName="")
    {
        SEInfo info = null;
        SkeletonAnimation[] arrAniSke = null;
        GameObject objInstance = null;
        Animator u3dAni = null;

        if (false == LoadEffectRes(nID, ref info, ref arrAniSke, ref objInstance,ref u3dAni))
        {
            return false;
        }

        if (info == null || arrAniSke == null || arrAniSke.Length == 0)
        {
            return false;
        }


        Vector3 resultPos = vecPosition;   //结果坐标
        //处理移动点
        if (info.nAOEType == (int)EFFECT_AOE_TYPE.AOE_TYPE_HORIZONTAL ||
            info.nAOEType == (int)EFFECT_AOE_TYPE.AOE_TYPE_VERTICAL ||
            info.nAOEType == (int)EFFECT_AOE_TYPE.AOE_TYPE_HALF_COURT ||
            info.nAOEType == (int)EFFECT_AOE_TYPE.AOE_TYPE_FULL_COURT)
        {
            Vector3[] arrPos = null;

            // A hero-side target uses the down tables, an enemy target the up tables.
            if (bIsTargetBelongToHero)  //目标是自己人
            {
                arrPos = m_dicDownAOEPos[(EFFECT_AOE_TYPE)info.nAOEType];
            }
            else  //目标是对方人
            {
                arrPos = m_dicUpAOEPos[(EFFECT_AOE_TYPE)info.nAOEType];
            }
            // Slots are 1-based in targetPos. If (int)targetPos is 3, it reads index 2. If the
            // value is 0 or above 6, the position stays at vecPosition.
            if (arrPos != null && (int)targetPos - 1 >= 0 && (int)targetPos-1 < arrPos.Length)
            {
                resultPos = arrPos[(int)targetPos - 1];
            }
        }

        
        // A darkening effect asks the battle to dim the screen; Update sends the matching event
        // with 0 when an effect finishes.
        if (info.bIsBlack)
        {
            EventManager.SendEvent(GameEvent.EventType.BATTLE_UPDATE_DARK, (int)GameDefine.HEROCARTON_TYPE.HT_OPEN);
        }

        objInstance.transform.position = resultPos;

        // Only enemy-side targets are flipped. Rotating 180° about X and then Y works out to a
        // half turn about Z, which turns the effect upside down in the screen plane.
        if (info.bIsTurn == true && bIsTargetBelongToHero == false)
        {
            objInstance.transform.Rotate(new Vector3(180, 180, 0));
        }

        //更新动作
        for (int i = 0; i < arrAniSke.Length; i++)
        {
            SkeletonAnimation aniTmp = arrAniSke[i];
            if (aniTmp == null)
            {
                continue;
            }

            aniTmp.enabled = true;
            // Looping effects pass false and one-shot effects pass true as the overwrite flag to
            // SetRenderQueue.
            bool bOverwriteSameRQ = !info.bIsLoop;
            aniTmp.SetRenderQueue(nRenderQueue, bOverwriteSameRQ);
            // With no Animator, Spine track 0 plays the clip named "animation", looping if the
            // record says so; with an Animator, the Animator drives the effect instead.
            if (u3dAni == null)
            {
                aniTmp.state.SetAnimation(0, "animation", info.bIsLoop);
            }

            // A target position of FIGHT_POS_NONE or the hero area type puts the skeleton on the
            // ScreenEffect layer instead of Default.
            if (info.nAOEType == (int)EFFECT_AOE_TYPE.AOE_TYPE_HERO || targetPos == BATTLE_FIGHT_POS.FIGHT_POS_NONE)
            {
                aniTmp.gameObject.layer = LayerMask.NameToLayer("ScreenEffect");
            }
            else
            {
                aniTmp.gameObject.layer = LayerMask.NameToLayer("Default");
            }
        }

        EffectData effectData = new EffectData();
        string eventName = COMMON_EVENT_END;
        // Null and empty both fall back to COMMON_EVENT_END.
        if (strEventEndName != null && strEventEndName != string.Empty)
        {
            eventName = strEventEndName;
        }
        effectData.SetData(nID, arrAniSke, objInstance, null, info.bIsLoop, callBack, eventName, null, new Vector3(), new Vector3());
        effectData.m_animator = u3dAni;
        m_listEffectData.Add(effectData);
        // Stored after the entry is added, so it is set before the next Update reads this entry.
        effectData.m_AniTriggeLev = info.arrShakePoint;
        return true;
    }

    /// <summary>
    /// Spawns an effect that moves from a start point toward an end point. It sets the start
    /// position and faces each skeleton along the path, then hands both points to EffectData so
    /// Update can move it along.
    /// </summary>
    public bool AddTrackEffect(int nID, EffectPosData startData, EffectPosData endData, int nRenderQueue, GameObject ownObj, System.Action callBack,string strEventEndName)
    { 
        SEInfo info = null;
        SkeletonAnimation[] arrAniSke = null;
        GameObject objInstance = null;
        Animator u3dAni = null;

        if (false == LoadEffectRes(nID, ref info, ref arrAniSke, ref objInstance,ref u3dAni))
        {
            return false;
        }

        if (info == null || arrAniSke == null || arrAniSke.Length == 0)
        {
            return false;
        }

        Vector3 resultStartPos = startData.m_vecPos;   //结果起点坐标
        Vector3 resultEndPos = endData.m_vecPos;       //结果终点坐标
        //处理动作起点与终点的坐标
        if (info.nAOEType == (int)EFFECT_AOE_TYPE.AOE_TYPE_HORIZONTAL ||
            info.nAOEType == (int)EFFECT_AOE_TYPE.AOE_TYPE_VERTICAL ||
            info.nAOEType == (int)EFFECT_AOE_TYPE.AOE_TYPE_HALF_COURT ||
            info.nAOEType == (int)EFFECT_AOE_TYPE.AOE_TYPE_FULL_COURT)  // 移动起点到终点的位置 中有相应规则
        {
            Vector3[] arrPos = null;
			// The side and slot come from the end data, the target, and not from the start data.
			if(endData.m_bIsBelongToHero)  //目标是自己人
			{
                arrPos = m_dicDownAOEPos[(EFFECT_AOE_TYPE)info.nAOEType];				
			}
			else  //目标是对方人
			{
                arrPos = m_dicUpAOEPos[(EFFECT_AOE_TYPE)info.nAOEType];				
			}
            // Area types start at the target's anchor and get a zero end point, which this class
            // treats as no end point: the skeletons are not turned, and the zero vector is what
            // Update checks for when deciding whether to move.
            if (arrPos != null)
            {
                if ((int)endData.m_targetPos - 1 >= 0 && (int)endData.m_targetPos - 1 < arrPos.Length)
                {
                    resultStartPos = arrPos[(int)endData.m_targetPos - 1];
                }
                else
                {
                    // An out-of-range slot falls back to index 1, not to the given position as in
                    // AddHitEffect.
                    resultStartPos = arrPos[1];
                }
                resultEndPos = new Vector3();
            }
        }
        else if (info.nAOEType == (int)EFFECT_AOE_TYPE.AOE_TYPE_HERO || resultStartPos == new Vector3())
        {
            if (startData.m_bIsBelongToHero)
            {
                resultStartPos = DOWN_PLAYER_EFFECT_POS;
            }
            else
            {
                resultStartPos = UP_PLAYER_EFFECT_POS;
            }
        }
        else  //第一种情况在 AS_SpecialCast中  已经处理
        {
        }


        if (info.bIsBlack)
        {
            EventManager.SendEvent(GameEvent.EventType.BATTLE_UPDATE_DARK, (int)GameDefine.HEROCARTON_TYPE.HT_OPEN);
        }

        objInstance.transform.position = resultStartPos;

		// Here the flip follows the caster side, the start data.
		if(info.bIsTurn == true && startData.m_bIsBelongToHero == false)
		{
			objInstance.transform.Rotate(new Vector3(180, 180, 0));
		}

        //更新动作
        for (int i = 0; i < arrAniSke.Length; i++)
        {
            SkeletonAnimation aniTmp = arrAniSke[i];
            if (aniTmp == null)
            {
                continue;
            }
            
            aniTmp.enabled = true;
            // LookRotation with forward kept on Z turns the skeleton's up axis along the path. For
            // example, a start of (0,0,0) and an end of (3,0,0) give the direction (1,0,0), so up
            // points along +X, a quarter turn clockwise about Z.
            if (resultEndPos != new Vector3())
            {
                Vector3 vecDir = (resultEndPos - resultStartPos).normalized;
                aniTmp.transform.rotation = Quaternion.LookRotation(Vector3.forward, vecDir);
            }
            bool bOverwriteSameRQ = !info.bIsLoop;
            aniTmp.SetRenderQueue(nRenderQueue, bOverwriteSameRQ);
            if (u3dAni == null)
            {
                aniTmp.state.SetAnimation(0, "animation", info.bIsLoop);
            }
			// The ScreenEffect layer is used if either end has no fight position or the type is
			// hero.
			if(info.nAOEType == (int)EFFECT_AOE_TYPE.AOE_TYPE_HERO ||
				startData.m_targetPos == BATTLE_FIGHT_POS.FIGHT_POS_NONE || 
				endData.m_targetPos == BATTLE_FIGHT_POS.FIGHT_POS_NONE)
			{
                aniTmp.gameObject.layer = LayerMask.NameToLayer("ScreenEffect");
			}
            else
            {
                aniTmp.gameObject.layer = LayerMask.NameToLayer("Default");
            }
        }

        EffectData effectData = new EffectData();
        effectData.SetData(nID, arrAniSke, objInstance, ownObj, info.bIsLoop, callBack, strEventEndName, null, resultStartPos, resultEndPos);
        effectData.m_animator = u3dAni;
        m_listEffectData.Add(effectData);
        return true;
    }

    /// <summary>
    /// Spawns a cast effect at vecPosition with no area snapping; the caster side only drives the
    /// flip and the fallback anchor.
    /// </summary>
    public bool AddCastEffect(int nID, Vector3 vecPosition, int nRenderQueue,bool bIsBelongHero,GameObject ownObj, System.Action callBack, string strEventEndName)
    {
        SEInfo info = null;
        SkeletonAnimation[] arrAniSke = null;
        GameObject objInstance = null;
        Animator u3dAni = null;

        if (false == LoadEffectRes(nID, ref info, ref arrAniSke, ref objInstance,ref u3dAni))
        {
            return false;
        }

        if (info == null || arrAniSke == null || arrAniSke.Length == 0)
        {
            return false;
        }

        if (info.bIsBlack)
        {
            EventManager.SendEvent(GameEvent.EventType.BATTLE_UPDATE_DARK, (int)GameDefine.HEROCARTON_TYPE.HT_OPEN);
        }

        objInstance.transform.position = vecPosition;

        if (info.bIsTurn == true && bIsBelongHero == false)
        {
            objInstance.transform.Rotate(new Vector3(180, 180, 0));
        }

        //更新动作
        for (int i = 0; i < arrAniSke.Length; i++)
        {
            SkeletonAnimation aniTmp = arrAniSke[i];
            if (aniTmp == null)
            {
                continue;
            }

            aniTmp.enabled = true;
            bool bOverwriteSameRQ = !info.bIsLoop;
            aniTmp.SetRenderQueue(nRenderQueue, bOverwriteSameRQ);
            if (u3dAni == null)
            {
                aniTmp.state.SetAnimation(0, "animation", info.bIsLoop);
            }
            // The check is made per skeleton after the root has been placed. A skeleton whose
            // world position is exactly zero, or any skeleton of a hero-type effect, moves to the
            // caster side's player anchor on the ScreenEffect layer. The skeleton's own transform
            // moves, not the root.
            if (info.nAOEType == (int)EFFECT_AOE_TYPE.AOE_TYPE_HERO || aniTmp.transform.position == new Vector3())
            {
                aniTmp.gameObject.layer = LayerMask.NameToLayer("ScreenEffect");
                if (bIsBelongHero)
                {
                    aniTmp.transform.position = DOWN_PLAYER_EFFECT_POS;
                }
                else
                {
                    aniTmp.transform.position = UP_PLAYER_EFFECT_POS;
                }
            }
            else
            {
                aniTmp.gameObject.layer = LayerMask.NameToLayer("Default");              
            }
        }

        EffectData effectData = new EffectData();
        effectData.SetData(nID, arrAniSke, objInstance, ownObj, info.bIsLoop, callBack, strEventEndName, null, new Vector3(), new Vector3());
        effectData.m_animator = u3dAni;
        m_listEffectData.Add(effectData);
        return true;
    }

    /// <summary>
    /// Places a common effect from EffectPosData, snapping area types to anchors. The layer depends
    /// only on bIsShowFrontUI, not on the area type.
    /// </summary>
    public bool AddCommonEffect(int nID, EffectPosData effectPosData, int nRenderQueue, bool bIsShowFrontUI = false, System.Action callBack = null, string strEventEndName = "")
    {
        SEInfo info = null;
        SkeletonAnimation[] arrAniSke = null;
        GameObject objInstance = null;
        Animator u3dAni = null;

        if (false == LoadEffectRes(nID, ref info, ref arrAniSke, ref objInstance,ref u3dAni))
        {
            return false;
        }

        if (info == null || objInstance == null || arrAniSke == null || arrAniSke.Length == 0)
        {
            return false;
        }

		// The flip happens before the position is set; rotation and position do not depend on each
		// other here.
		if(info.bIsTurn == true && effectPosData.m_bIsBelongToHero == false)
		{
			objInstance.transform.Rotate(new Vector3(180, 180, 0));
		}

        Vector3 resultPos = effectPosData.m_vecPos;   //结果坐标
        if (info.nAOEType == (int)EFFECT_AOE_TYPE.AOE_TYPE_HORIZONTAL ||
            info.nAOEType == (int)EFFECT_AOE_TYPE.AOE_TYPE_VERTICAL ||
            info.nAOEType == (int)EFFECT_AOE_TYPE.AOE_TYPE_HALF_COURT ||
            info.nAOEType == (int)EFFECT_AOE_TYPE.AOE_TYPE_FULL_COURT)
        {
            Vector3[] posArr = null;
            // The side test is the reverse of AddHitEffect: a position data not belonging to the
            // hero reads the down tables.
            if (!effectPosData.m_bIsBelongToHero)
            {
                posArr = m_dicDownAOEPos[(EFFECT_AOE_TYPE)info.nAOEType];
            }
            else
            {
                posArr = m_dicUpAOEPos[(EFFECT_AOE_TYPE)info.nAOEType];
            }
            if (posArr != null)
            {
                if ((int)effectPosData.m_targetPos - 1 >= 0 && (int)effectPosData.m_targetPos - 1 < posArr.Length)
                {
                    resultPos = posArr[(int)effectPosData.m_targetPos - 1];
                }
                else
                {
                    // As in AddTrackEffect, an out-of-range slot uses index 1.
                    resultPos = posArr[1];
                }
            }
            
        }
        else if (info.nAOEType == (int)EFFECT_AOE_TYPE.AOE_TYPE_HERO)
        {
            if (effectPosData.m_bIsBelongToHero)
            {
                resultPos = DOWN_PLAYER_EFFECT_POS;
            }
            else
            {
                resultPos = UP_PLAYER_EFFECT_POS;
            }
        }
        else
        {
        }
		
        if (info.bIsBlack)
        {
            EventManager.SendEvent(GameEvent.EventType.BATTLE_UPDATE_DARK, (int)GameDefine.HEROCARTON_TYPE.HT_OPEN);
        }

        objInstance.transform.position = resultPos;

        //更新动作
        for(int i =0; i < arrAniSke.Length; i ++)
        {
            SkeletonAnimation aniTmp = arrAniSke[i];

            if (aniTmp == null)
            {
                continue;
            }

            aniTmp.enabled = true;
            bool bOverwriteSameRQ = !info.bIsLoop;
            aniTmp.SetRenderQueue(nRenderQueue, bOverwriteSameRQ);
            if (u3dAni == null)
            {
                aniTmp.state.SetAnimation(0, "animation", info.bIsLoop);
            }
            if (bIsShowFrontUI)
            {
                aniTmp.gameObject.layer = LayerMask.NameToLayer("ScreenEffect");
            }
            else
            {
                aniTmp.gameObject.layer = LayerMask.NameToLayer("Default");
            }
        }

        EffectData effectData = new EffectData();
        effectData.SetData(nID, arrAniSke, objInstance, null, info.bIsLoop, callBack,strEventEndName, null, new Vector3(), new Vector3());
        effectData.m_animator = u3dAni;
        m_listEffectData.Add(effectData);
        return true;
    }

    /// <summary>
    /// Places an effect at a given position, can attach it to a parent, and refuses to add a second
    /// effect with the same ID and owner. The caller's endPosition is not used here; the EffectData
    /// gets zero start and end points, and callBack2 goes to SetData with the other callbacks.
    /// </summary>
    public bool AddCommonEffect(int nID, Vector3 vecPosition, int nRenderQueue = 3000, System.Action callBack = null, bool bIsShowFrontUI = false, GameObject ownObj = null, GameObject objParent = null, Vector3 endPosition = new Vector3(), string strEventEndName = "",System.Action callBack2=null)
    {
        // The duplicate check runs only when an owner is given, so effects without an owner can
        // stack without limit.
        if (ownObj != null && true == IsEffectHaveByOwn(nID, ownObj))       //执行特效时，发现状态图标已经存在  则不再执行
        {
            return false;
        }

        SEInfo info = null;
        SkeletonAnimation[] arrAniSke = null;
        GameObject objInstance = null;
        Animator u3dAni = null;

        if (false == LoadEffectRes(nID, ref info, ref arrAniSke, ref objInstance,ref u3dAni))
        {
            return false;
        }

        if (info == null || objInstance == null || arrAniSke == null || arrAniSke.Length == 0)
        {
            return false;
        }

        objInstance.transform.position = vecPosition;

        //更新动作
        for (int i = 0; i < arrAniSke.Length; i++)
        {
            SkeletonAnimation aniTmp = arrAniSke[i];

            if (aniTmp == null)
            {
                continue;
            }

            aniTmp.enabled = true;
            bool bOverwriteSameRQ = !info.bIsLoop;
            aniTmp.SetRenderQueue(nRenderQueue, bOverwriteSameRQ);
            if (u3dAni == null)
            {
                aniTmp.state.SetAnimation(0, "animation", info.bIsLoop);
            }
            if (bIsShowFrontUI)
            {
                aniTmp.gameObject.layer = LayerMask.NameToLayer("ScreenEffect");
            }
            else
            {
                aniTmp.gameObject.layer = LayerMask.NameToLayer("Default");
            }
        }

        // Assigning transform.parent keeps the world scale by changing localScale, so the prefab's
        // localScale is restored afterwards to make the effect scale with its parent.
        Vector3 vecScaleTmp = objInstance.transform.localScale;
        if (objParent != null)
        {
            objInstance.transform.parent = objParent.transform;
            objInstance.transform.localScale = vecScaleTmp;
        }

        EffectData effectData = new EffectData();
        effectData.SetData(nID, arrAniSke, objInstance, ownObj, info.bIsLoop, callBack, strEventEndName, callBack2, new Vector3(), new Vector3());
        effectData.m_animator = u3dAni;
        m_listEffectData.Add(effectData);
        return true;
    }

    /// <summary>
    /// Attaches a status effect to objParent, at most once per ID and owner. The same duplicate
    /// rule applies as in the positional AddCommonEffect.
    /// </summary>
    public bool AddBuffEffect(int nID, GameObject ownObj, GameObject objParent, int nRenderQueue, System.Action callBack = null, bool bIsShowFrontUI = false, string strEventEndName = "")
    {
        if (ownObj != null && true == IsEffectHaveByOwn(nID, ownObj))       //执行特效时，发现状态图标已经存在  则不再执行
        {
            return false;
        }

        SEInfo info = null;
        SkeletonAnimation[] arrAniSke = null;
        GameObject objInstance = null;
        Animator u3dAni = null;

        if (false == LoadEffectRes(nID, ref info, ref arrAniSke, ref objInstance,ref u3dAni))
        {
            return false;
        }

        if (info == null || objInstance == null || arrAniSke == null || arrAniSke.Length == 0)
        {
            return false;
        }

        // The position is set before parenting, so the effect ends up at the parent's origin; with
        // no parent it stays where the prefab puts it.
        if (objParent != null)
        {
            objInstance.transform.position = objParent.transform.position;
        }

        //更新动作
        for (int i = 0; i < arrAniSke.Length; i++)
        {
            SkeletonAnimation aniTmp = arrAniSke[i];

            if (aniTmp == null)
            {
                continue;
            }

            aniTmp.enabled = true;
            bool bOverwriteSameRQ = !info.bIsLoop;
            aniTmp.SetRenderQueue(nRenderQueue, bOverwriteSameRQ);
            if (u3dAni == null)
            {
                aniTmp.state.SetAnimation(0, "animation", info.bIsLoop);
            }
            if (bIsShowFrontUI)
            {
                aniTmp.gameObject.layer = LayerMask.NameToLayer("ScreenEffect");
            }
            else
            {
                aniTmp.gameObject.layer = LayerMask.NameToLayer("Default");
            }
        }

        // Restores the prefab's local scale after parenting, as in AddCommonEffect.
        Vector3 vecScaleTmp = objInstance.transform.localScale;
        if (objParent != null)
        {
            objInstance.transform.parent = objParent.transform;
            objInstance.transform.localScale = vecScaleTmp;
        }

        EffectData effectData = new EffectData();
        effectData.SetData(nID, arrAniSke, objInstance, ownObj, info.bIsLoop, callBack, strEventEndName, null, new Vector3(), new Vector3());
        effectData.m_animator = u3dAni;
        m_listEffectData.Add(effectData);
        return true;
    }
    /// <summary>
    /// 判断某个ID的特效是否已经存在与该物体上
    /// </summary>
    /// <param name="nID"></param>
    /// <param name="ownObj"></param>
    /// <returns></returns>
    bool IsEffectHaveByOwn(int nID, GameObject ownObj)
    {
        if (m_listEffectData == null || m_listEffectData.Count == 0)
        {
            return false;
        }
        for (int i = 0; i < m_listEffectData.Count; i++)
        {
            EffectData effectData = m_listEffectData[i];
            if (effectData == null)
            {
                continue;
            }

            if (effectData.m_objOwn != ownObj)
            { 
                continue;
            }

            if (effectData.m_nID != nID)
            {
                continue;
            }

            return true;
        }
        return false;
    }

    /// <summary>
    /// 删除某个指定物体上的所有特效 （角色死亡时，播放特效角色身上的状态图标在随角色删除）
    /// </summary>
    /// <param name="ownObj"></param>
    public void DeleteEffectByOwnObj(GameObject ownObj)
    {
        if (ownObj == null)
        {
            return;
        }
        if (m_listEffectData == null || m_listEffectData.Count == 0)
        {
            return;
        }
        for (int  i = m_listEffectData.Count - 1; i >=0; i--)
        {
            EffectData effectData = m_listEffectData[i];
            if (effectData == null)
            {
                continue;
            }

            if (effectData.m_objOwn != ownObj)
            {
                continue;
            }

            // Destroy runs before the entry leaves the list. End callbacks are not called here, so
            // removing an effect early skips them.
            effectData.Destroy();
            m_listEffectData.RemoveAt(i);
            effectData = null;
        }
    }

    /// <summary>
    /// Removes all entries with this ID across all owners, including effects that have no owner.
    /// </summary>
    public void DeleteEffectByID(int nID)
    {
        if (m_listEffectData == null || m_listEffectData.Count == 0)
        {
            return;
        }
        for (int i = m_listEffectData.Count - 1; i >= 0; i--)
        {
            EffectData effectData = m_listEffectData[i];
            if (effectData == null)
            {
                continue;
            }

            if (effectData.m_nID !=nID)
            {
                continue;
            }

            effectData.Destroy();
            m_listEffectData.RemoveAt(i);
            effectData = null;
        }
    }

    /// <summary>
    /// Removes only the entries that match both owner and ID; a null owner does nothing.
    /// </summary>
    public void DeleteEffectByID(GameObject ownObj, int nID)
    {
        if (ownObj == null)
        {
            return;
        }
        if (m_listEffectData == null || m_listEffectData.Count == 0)
        {
            return;
        }
        for (int i = m_listEffectData.Count - 1; i >= 0; i--)
        {
            EffectData effectData = m_listEffectData[i];
            if (effectData == null)
            {
                continue;
            }

            if (effectData.m_objOwn != ownObj)
            {
                continue;
            }

            if (effectData.m_nID != nID)
            {
                continue;
            }
            effectData.Destroy();
            m_listEffectData.RemoveAt(i);
            effectData = null;
        }
    }

    /// <summary>
    /// Destroys and removes every entry without firing callbacks or sending the undarken event.
    /// </summary>
    public void CleanAll()
    {
        for (int i = m_listEffectData.Count - 1; i >= 0; i--)
        {
            EffectData effectData = m_listEffectData[i];
            if (effectData == null)
            {
                continue;
            }
            effectData.Destroy();
            m_listEffectData.RemoveAt(i);
            effectData = null;
        }
    }

    /// <summary>
    /// Same as CleanAll, but limited to the move-card common effect ID.
    /// </summary>
    public void CleanAllMoveCard()
    {
        for (int i = m_listEffectData.Count - 1; i >= 0; i--)
        {
            EffectData effectData = m_listEffectData[i];
            if (effectData == null)
            {
                continue;
            }

            if (effectData.m_nID != (int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_MOVE_CARD)
            {
                continue;
            }

            effectData.Destroy();
            m_listEffectData.RemoveAt(i);
            effectData = null;
        }
    }

    /// <summary>
    /// Per-frame driver for every effect in the list. Effects without skeletons are dropped at
    /// once. Looping effects are never finished here and last until a Delete or Clean call. A
    /// one-shot effect first finishes its movement, then may fire its trigger callback, and is
    /// removed once its animation has ended.
    /// </summary>
    public void Update()
    {
        if (m_listEffectData == null || m_listEffectData.Count == 0)
        {
            return;
        }
        for (int i = m_listEffectData.Count - 1; i >= 0; i--)
        {
			// Callbacks fired inside this loop can remove entries from the list, possibly several
			// at once, so the index may already be past the end and is skipped.
			if(i >= m_listEffectData.Count)
			{
				continue;
			}
            EffectData effectData = m_listEffectData[i];
            if (effectData == null)
            {
                continue;
            }

            // An entry with no skeletons can never finish, so it is removed right away.
            if (effectData.m_listSkeAnimation == null || effectData.m_listSkeAnimation.Count == 0)
            {
                effectData.Destroy();
                m_listEffectData.Remove(effectData);
                effectData = null;
            }
            else
            {
                //使用该脚本的enabled属性控制该二维动画的运行状态
                foreach (SkeletonAnimation aniTmp in effectData.m_listSkeAnimation)
                {
                    if (aniTmp != null)
                    {
                        aniTmp.enabled = true;
                    }
                }

                //判断是否有使用队形坐标移动的情况发生
                bool bIsMoveEnd = true;
                // A zero end position means no movement; otherwise every skeleton has to reach the
                // end point before the effect can finish.
                if (effectData.m_endPosition != new Vector3())
                {
                    foreach (SkeletonAnimation aniTmp in effectData.m_listSkeAnimation)
                    {
                        // Movement advances from the current position every frame by the frame
                        // time times the speed, so the effect travels toward the end point over
                        // several frames.
                        aniTmp.transform.position = Vector3.MoveTowards(aniTmp.transform.position, effectData.m_endPosition, effectData.m_moveSpeed * Time.deltaTime);
                        if (aniTmp.transform.position != effectData.m_endPosition)
                        {
                            bIsMoveEnd = false;
                        }
                    }
                }

                if (bIsMoveEnd && !effectData.m_bLoop)      ///判断是否可以结束
                {
                    // The special callback takes precedence; whichever fires is cleared, so it
                    // runs at most once even though this check repeats every frame.
                    if (effectData.m_bIsAniEventTrigger)       //下落完成时触发回调
                    {
                        //调用回调函数
                        if (effectData.m_specialCallBack != null)
                        {
                            effectData.m_specialCallBack();
                            effectData.m_specialCallBack = null;
                        }
                        else if (effectData.m_endCallBack != null)
                        {
                            effectData.m_endCallBack();
                            effectData.m_endCallBack = null;
                        }
                    }
                    bool bIsAniEnd = false;
                    if (effectData.m_animator != null)
                    {
                        // Checks layer 0 only. normalizedTime counts completed plays, so a value
                        // of 1.3 means the clip has passed its end. The test is strictly greater
                        // than 1.0, so an effect at exactly 1.0 waits one more frame.
                        AnimatorStateInfo info = effectData.m_animator.GetCurrentAnimatorStateInfo(0);
                        if (info.normalizedTime > 1.0f)
                        {
                            bIsAniEnd = true;
                        }
                    }
                    else if (effectData.m_bIsAniEnd == true)
                    {
                        bIsAniEnd = true;
                    }

                    if (bIsAniEnd == true)
                    {
                        if (effectData.m_endCallBack != null)
                        {
                            // Fires unless the trigger step above already used and cleared it, so
                            // an effect never calls its end callback twice.
                            effectData.m_endCallBack();
                        }
                        effectData.m_endCallBack = null;
                        //队列全部执行完毕后 发送消息 取消屏幕显示
                        EventManager.SendEvent(GameEvent.EventType.BATTLE_UPDATE_DARK, 0);
                        effectData.Destroy();
                        // Removed by reference instead of by index, because the callback above may
                        // have changed the list and shifted i.
                        m_listEffectData.Remove(effectData);
                        effectData = null;
                    }
                }
            }
        }
    }
}
