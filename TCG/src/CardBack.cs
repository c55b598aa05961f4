/*
 * Drives a card back in the scene: it drops onto the board with a tween, a landing effect and a
 * sound, can move to a grid position or back to its origin, and plays queued Animator states one
 * at a time. OnCallBackToHand enqueues a state with a completion action. Update starts each queued
 * state and runs its action once the state has played through, so actions run in enqueue order.
 * The recall action starts a shared effect whose callbacks hide the card back and hand the card's
 * data to the caller's function.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Pairs an Animator state with the action to run after it finishes; the ERROR state marks an empty
/// slot.
/// </summary>
public struct CardBackAniQueueData
{
    public CardBack.CARD_BACK_ANI_STATE monAniState;
    public Action callBack;

    public void Clear()
    {
        monAniState = CardBack.CARD_BACK_ANI_STATE.CARD_BACK_ANI_STATE_ERROR;
        callBack = null;
    }
}

public class CardBack : MonoBehaviour
{

    [HideInInspector]
    public GameObject cardBackfab;
    // card-back data
    [HideInInspector]
    public MonsterObjData m_cardMonObjData;

    /// <summary>
    /// Spacing between the render queues of card backs; see SetRQOffset.
    /// </summary>
    private const int RQ_OFFSET = 10;
    private const string ANIMATOR_KEY = "State";

    [HideInInspector]
    public int m_nRenderqueueOffset;

    private SkeletonAnimation m_spineSkeAni;

    #region 动画资源
    private Animator m_animator;
    #endregion

    #region 动画队列
    private Queue<CardBackAniQueueData> m_queueAni;
    /// <summary>
    /// Animation currently playing; its state is ERROR when none is.
    /// </summary>
    private CardBackAniQueueData m_curAniData;
    /// <summary>
    /// Kept until recall step 2 starts; each OnCallBackToHand call replaces it, so the latest
    /// caller's function is the one invoked.
    /// </summary>
    private Action<object[]> m_onCallBackFun;
    #endregion

    public enum CARD_BACK_ANI_STATE
    {
        CARD_BACK_ANI_STATE_ERROR = -1,
        CARD_BACK_ANI_STATE_IDLE = 0,
        // 召回
        CARD_BACK_ANI_STATE_ON_BACK_TO_HAND = 1,
    }

    private void Awake()
    {
        cardBackfab = gameObject;

        // 卡背落地特效
        GameObject obj = Instantiate(GameDataManager.Instance.LoadObject<GameObject>("Prefab/Effect/KaPaiLuoDi"),
            cardBackfab.transform.position, new Quaternion(0f, 0f, 0f, 0f)) as GameObject;
        // Draws the landing effect one queue above the offset; OnDropDownEnd later resets it
        // relative to the card back's actual queue.
        obj.renderer.material.renderQueue = m_nRenderqueueOffset + 1;
        m_spineSkeAni = obj.GetComponent<SkeletonAnimation>();
        obj.SetActive(false);

        // 卡牌特效
        m_animator = cardBackfab.GetComponent<Animator>();
        SoundManager.Instance.PlaySFXWithAnim(m_animator, ANIMATOR_KEY, (int)CARD_BACK_ANI_STATE.CARD_BACK_ANI_STATE_IDLE, true);
        // Sets up IDLE through the sound manager, then disables the Animator so nothing plays
        // until Update takes a queued state.
        m_animator.enabled = false;

        m_queueAni = new Queue<CardBackAniQueueData>();

        // A default struct holds IDLE (0), not ERROR, so without this Update would treat it as a
        // playing animation instead of reading the queue.
        m_curAniData.Clear();
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (m_animator != null)
        {
            if (m_curAniData.monAniState != CARD_BACK_ANI_STATE.CARD_BACK_ANI_STATE_ERROR)
            {
                // A normalizedTime above 1 means the state has run past one full length, e.g. 1.02
                // for a 1 s clip after slightly over a second.
                if (m_animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1)
                {
                    if (m_curAniData.callBack != null)
                    {
                        m_curAniData.callBack();
                    }
                    // Clearing lets the next frame dequeue the following entry, so at most one
                    // queued animation runs at a time.
                    m_curAniData.Clear();
                }
            }
            else
            {
                if (m_queueAni != null && m_queueAni.Count > 0)
                {
                    m_curAniData = m_queueAni.Dequeue();
                    m_animator.enabled = true;
                    SoundManager.Instance.PlaySFXWithAnim(m_animator, ANIMATOR_KEY, (int)m_curAniData.monAniState, true);
                }
            }
        }
    }

    /// <summary>
    /// 设置卡牌数据
    /// </summary>
    /// <param name="_dataVo"></param>
    public void SetCardData(MonsterObjData _dataVo)
    {
        m_cardMonObjData = _dataVo;

        if (m_cardMonObjData == null)
        {
            return;
        }
    }

    public void OnDropDown()
    {
        // Snaps to the drop position first so the tween below always starts there;
        // m_cardMonObjData must already be set through SetCardData.
        cardBackfab.transform.position = m_cardMonObjData.m_vecCardBackDropPos;

        Hashtable ht = new Hashtable();
        ht.Add("time", 0.3f);
        // iTween calls this method by name on cardBackfab when the 0.3 s move ends, so renaming
        // OnDropDownEnd stops the landing effect.
        ht.Add("oncomplete", "OnDropDownEnd");
        ht.Add("position", m_cardMonObjData.m_vecCardBackOriginPos);

        iTween.MoveTo(cardBackfab, ht);
    }


    public void OnDropDownEnd()
    {
        if (m_spineSkeAni)
        {
            m_spineSkeAni.gameObject.SetActive(true);
            // One above the card back's queue so the effect draws over it.
            m_spineSkeAni.SetRenderQueue(cardBackfab.renderer.material.renderQueue + 1, true);

            m_spineSkeAni.state.SetAnimation(0, "kld2", false);
        }

        //播放音效
        SoundManager.Instance.PlaySFX("KaPaiLuoDi");

    }


    public void OnRestore()
    {
        // Position tweens over 0.5 s while the rotation below snaps at once.
        iTween.MoveTo(this.gameObject, m_cardMonObjData.m_vecCardBackOriginPos, 0.5f);
        this.gameObject.transform.rotation = m_cardMonObjData.m_QuatCardBackRot;
    }

    public void PushMove(GRID_INDEX gridIndex)
    {
        Hashtable ht = new Hashtable();
        ht.Add("time", 0.5f);

        // The grid index, cast to int, selects the born transform and must lie within that array.
        Vector3 vecPos = MonsterObjData.HERO_MON_BORN_TRANSFORM[(int)gridIndex].m_VecPos;
        ht.Add("position", vecPos);
        iTween.MoveTo(this.gameObject, ht);
    }

    /// <summary>
    /// 设置渲染队列偏移
    /// </summary>
    public void SetRQOffset(int nOffIndex)
    {
        // Example: index 2 gives offset 20 and queue 3020; 3000 is Unity's transparent queue, so
        // higher indexes sort above lower ones.
        m_nRenderqueueOffset = RQ_OFFSET * nOffIndex;

        cardBackfab.renderer.material.renderQueue = 3000 + m_nRenderqueueOffset;
    }

    /// <summary>
    /// 召回
    /// </summary>
    /// <param name="onCallBackFun">二次动画开始</param>
    public void OnCallBackToHand(Action<object[]> onCallBackFun)
    {
        m_onCallBackFun = onCallBackFun;

        CardBackAniQueueData data;
        data.monAniState = CARD_BACK_ANI_STATE.CARD_BACK_ANI_STATE_ON_BACK_TO_HAND;
        // Runs from Update once the recall state has played through.
        data.callBack = OnCallBackToHandAniOver;


        // 加入动画队列
        m_queueAni.Enqueue(data);
    }

    // 召回全部动效结束(同时也是一阶段动效结束)
    private void OnCallBackToHandAniOver()
    {
        // Spawns the recall effect at the card back, one queue above it, with the step 2 start and
        // step 1 end handlers as its callbacks.
        EffectManager.Inatance.AddCommonEffect((int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_CALLBACK_STEP1,
            cardBackfab.transform.position, cardBackfab.renderer.material.renderQueue + 1,
            OnCallBackToHandStep2Start, false, null, null, new Vector3(), EffectManager.COMMON_EVENT_KILL, OnCallBackToHandStep1Over);
    }

    // 召回动效一阶段结束
    private void OnCallBackToHandStep1Over()
    {
        cardBackfab.SetActive(false);
    }

    // 召回动画二阶段开始
    private void OnCallBackToHandStep2Start()
    {
        if (m_onCallBackFun != null)
        {
            object[] param = new object[1];
            param[0] = m_cardMonObjData;
            // Passes the card's data as the single array element.
            m_onCallBackFun(param);
        }
    }

    public void OnDead()
    {
        // The landing effect is a separate object, so it is destroyed along with the card back.
        Destroy(m_spineSkeAni.gameObject);
        Destroy(cardBackfab);
    }

}
