/*
 * Holds the state of one playing effect: its Spine skeletons, owner and root objects, callbacks,
 * positions, and flags that record animation progress. SetData fills the fields and subscribes
 * OnEvent to every non-null skeleton. When no Animator is set, it also subscribes OnEnd to one of
 * them. The Spine callbacks only set flags, except the shake event, which also plays a camera
 * shake. Destroy removes the skeleton objects and schedules the root for destruction.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine;

public class EffectData
{
    public int m_nID;
    public List<SkeletonAnimation> m_listSkeAnimation;
    public GameObject m_objOwn;
    public GameObject m_objRoot;
    public Animator m_animator;
    public System.Action m_endCallBack;
    public System.Action m_specialCallBack;
    public Vector3 m_startPosition;
    public Vector3 m_endPosition;
    public float m_moveSpeed;

    public bool m_bLoop;

    public bool m_bIsAniEnd;
    public bool m_bIsAniEventTrigger;

    public bool m_bIsAniEventTrigger_SHAKE;

    public ArrayList m_AniTriggeLev;
    public string m_strEventEndName;
    /// <summary>
    /// Starts at -1 because OnEvent increments it before use, so the first shake event reads entry
    /// 0 of m_AniTriggeLev.
    /// </summary>
    public int m_iAniTriggeIdx_SHAKE = -1;

    public EffectData()
    {
        m_nID = 0;
        m_listSkeAnimation = new List<SkeletonAnimation>();
        m_bLoop = false;
        m_startPosition = default(Vector3);
        m_endPosition = default(Vector3);
        m_moveSpeed = 1;

        m_bIsAniEnd = false;
        m_bIsAniEventTrigger = false;
        m_bIsAniEventTrigger_SHAKE = false;

        m_strEventEndName = string.Empty;

        m_animator = null;
    }

    /// <summary>
    /// Clears and refills m_listSkeAnimation but does not reset the progress flags or the shake
    /// index.
    /// </summary>
    public void SetData(int _nID, SkeletonAnimation[] _arrSke, GameObject _objRoot, GameObject _objOwn, bool _loop, 
        System.Action _endCallBack, string _strEventEndName, System.Action _specialCallBack = null, 
        Vector3 _startPos = default(Vector3), Vector3 _endPos = default(Vector3))
    {
        m_nID = _nID;
        m_objRoot = _objRoot;
        m_objOwn = _objOwn;
        m_endCallBack = _endCallBack;
        m_specialCallBack = _specialCallBack;
        m_bLoop = _loop;
        m_strEventEndName = _strEventEndName;

        m_startPosition = _startPos;
        m_endPosition = _endPos;

        m_listSkeAnimation.Clear();

        SkeletonAnimation skeAnimation = null;

        // Among non-null skeletons, the one with the largest Skeleton.Time is kept, and on a tie
        // the earlier one stays. Null entries are skipped and never added to the list.
        for (int i = 0; i < _arrSke.Length; i++)
        {
            SkeletonAnimation ske = _arrSke[i];
            if (ske == null)
            {
                continue;
            }
            else
            {
                if (skeAnimation != null)
                {
                    if (ske.Skeleton.Time > skeAnimation.Skeleton.Time)
                    {
                        skeAnimation = ske;
                    }
                }
                else
                {
                    skeAnimation = ske;
                }
            }
            

            ske.state.Event += OnEvent;

            m_listSkeAnimation.Add(ske);
        }

        // End is subscribed only on that chosen skeleton and only when m_animator is null, so
        // m_bIsAniEnd follows that one skeleton. In this case the array must hold at least one
        // non-null skeleton.
        if (m_animator == null)
        {
            skeAnimation.state.End += OnEnd;
        }

    }

    void OnEvent(Spine.AnimationState state, int trackIndex, Spine.Event eve)
    {
        // An event named m_strEventEndName sets m_bIsAniEventTrigger; the shake event is checked
        // only for other names.
        if (eve.Data.Name == m_strEventEndName)
        {
            m_bIsAniEventTrigger = true;
        }
        else
        {
            if (eve.Data.name == EffectManager.COMMON_EVENT_SHAKE)
            {
                m_bIsAniEventTrigger_SHAKE = true;

                m_iAniTriggeIdx_SHAKE++;
                // Every shake event advances the index. Once the index passes the end of
                // m_AniTriggeLev, or the list is null, no shake plays and the flag stays true.
                if (m_bIsAniEventTrigger_SHAKE && m_AniTriggeLev != null && m_AniTriggeLev.Count > m_iAniTriggeIdx_SHAKE)
                {
                    int _shakeLev = (int)m_AniTriggeLev[m_iAniTriggeIdx_SHAKE];

                    // The main camera gets an Animator with the shake controller the first time
                    // one is needed; later shakes reuse it.
                    Animator camAnim = Camera.main.GetComponent<Animator>();
                    if (camAnim == null)
                    {
                        camAnim = Camera.main.gameObject.AddComponent<Animator>();
                        camAnim.runtimeAnimatorController = Singleton<GameDataManager>.Instance.LoadObject<RuntimeAnimatorController>("Animation/CameraAnimation/Main_Camera");
                    }

                    // Levels 0, 1 and 2 map to slow, mid and heavy shakes; any other level plays
                    // nothing.
                    if (_shakeLev == 0)
                        Singleton<SoundManager>.Instance.PlaySFXWithAnim(camAnim, "ShakeSlow");
                    else if (_shakeLev == 1)
                        Singleton<SoundManager>.Instance.PlaySFXWithAnim(camAnim, "ShakeMid");
                    else if (_shakeLev == 2)
                        Singleton<SoundManager>.Instance.PlaySFXWithAnim(camAnim, "ShakeHeavy");

                    m_bIsAniEventTrigger_SHAKE = false;
                }
            }
        }
    }

    void OnEnd(Spine.AnimationState state, int trackIndex)
    {
        m_bIsAniEnd = true;
    }

    public void Destroy()
    {
        // Walking backwards keeps RemoveAt from shifting entries not yet visited. Null entries are
        // skipped here and dropped by the Clear that follows.
        for (int i = m_listSkeAnimation.Count - 1; i >= 0; i-- )
        {
            SkeletonAnimation ske = m_listSkeAnimation[i];
            if (ske == null)
            {
                continue;
            }
            else
            {
                Object.Destroy(ske.gameObject);
                m_listSkeAnimation.RemoveAt(i);
            }
        }

        m_listSkeAnimation.Clear();

        if (m_objRoot != null)
        {
            if (m_animator != null)
            {
                NGUITools.SetActive(m_animator.gameObject, false);
            }

            // The root is destroyed after 0.1 seconds, after the animator's object has been
            // deactivated; m_objOwn is not destroyed here.
            Object.Destroy(m_objRoot, 0.1f);
        }
    }
}
