/*
 * Drives one battlefield card's on-screen monster. Awake caches child objects and builds the
 * attack-position tables, CardProperty binds the card to a MonsterObjData and loads its art and
 * stats, and the public On* methods react to battle steps such as summon, attack, hit, death,
 * relive and return to hand. Ordinary cards animate through an Animator whose integer parameter is
 * fed from m_queueAni one entry at a time, and each entry's callback starts the next step. Giant
 * cards play Spine animations fed from m_queueGiantAni and are advanced through Spine End
 * handlers. An attack chains OnAttack, OnPreAttack, OnAttackPath, OnAttackComplete,
 * BackToOriginPos, BackToOriginPosOver and PlayNextEvent through queue callbacks and iTween
 * oncomplete messages, while Update also steps alpha fades.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TCGTimer;

/// <summary>
/// Expects its GameObject to carry an Animator and children named CarMonObj, CarGiantMonObj and
/// GiantMonRoot, because Awake looks them up and uses the results without null checks.
/// </summary>
public class CardMonster : MonoBehaviour
{
    /// <summary>
    /// Render Queue 整理，偏移值
    /// </summary>
    [HideInInspector]
    public const int RQ_OFFSET = 10;

    /// <summary>
    /// Name of the Animator integer parameter. Update writes each dequeued MON_ANI_STATE into it
    /// and compares its current value to detect whether the animation changes.
    /// </summary>
    private const string ANIMATOR_KEY = "AniState";

    /// <summary>
    /// Equals the seven GIANT_MON_ANI_TYPE members and the seven names in GIANT_MON_ANI.
    /// </summary>
    private const int MAX_ANI_NUM = 7;

    /// <summary>
    /// 巨鬼怪类型
    /// </summary>
    private enum GIANT_MON_ANI_TYPE
    {
        /// <summary>
        /// 攻击 向下
        /// </summary>
        GIANT_MON_ANI_TYPE_ATK_DOWNWARD = 0,
        /// <summary>
        /// 攻击 向上
        /// </summary>
        GIANT_MON_ANI_TYPE_ATK_UPWARD,
        /// <summary>
        /// Idle动作
        /// </summary>
        GIANT_MON_ANI_TYPE_IDLE,
        /// <summary>
        /// 大吼 （随机技能）
        /// </summary>
        GIANT_MON_ANI_TYPE_ROAR,
        /// <summary>
        /// 进场
        /// </summary>
        GIANT_MON_ANI_TYPE_ENTER,
        /// <summary>
        /// 挨打
        /// </summary>
        GIANT_MON_ANI_TYPE_BEHIT,
        /// <summary>
        /// 退场
        /// </summary>
        GIANT_MON_ANI_TYPE_OUT
    }

    /// <summary>
    /// These integer values are written into the Animator's AniState parameter, so the Animator's
    /// transitions must use the same numbers and the members must not be renumbered.
    /// </summary>
    public enum MON_ANI_STATE
    {
        /// <summary>
        /// In m_curAniData this value marks that no animator entry is playing, which is what lets
        /// Update dequeue the next one.
        /// </summary>
        MON_ANI_STATE_ERROR = -1,
        MON_ANI_STATE_NONE,
        MON_ANI_STATE_ON_CURE_useless,         //被治疗  useless
        MON_ANI_STATE_ON_DAMAGE_useless,       //受伤  useless
        MON_ANI_STATE_ON_CALL,       //召唤
        MON_ANI_STATE_ON_DEAD,       //死亡
        MON_ANI_STATE_ON_FLYIDLE,       //飞行待机
        MON_ANI_STATE_ON_ATTACK_SHAKE_UP,       //向前（前一排）攻击抖动
        MON_ANI_STATE_ON_ATTACK_SHAKE_DOWN,       //向后（后一排）攻击抖动
        MON_ANI_STATE_ON_FLY_ATTACK_SHAKE_UP,       //飞行向前（前一排）攻击抖动
        MON_ANI_STATE_ON_FLY_ATTACK_SHAKE_DOWN,       //飞行向后（后一排）攻击抖动

        /// <summary>
        /// UP1–UP6 are 10–15 and DOWN1–DOWN6 are 16–21. Update plays the card's '_Attack' sound
        /// only for states from 10 to 21, so these explicit numbers set that range.
        /// </summary>
        MON_ANI_STATE_FLY_AND_READY_UP1 = 10,       //飞到地方位置,并且1格攻击准备
        MON_ANI_STATE_FLY_AND_READY_UP2,                                                  //飞到地方位置,并且2格攻击准备
        MON_ANI_STATE_FLY_AND_READY_UP3,                                                  //飞到地方位置,并且3格攻击准备
        MON_ANI_STATE_FLY_AND_READY_UP4,                                                  //飞到地方位置,并且4格攻击准备
        MON_ANI_STATE_FLY_AND_READY_UP5,                                                  //飞到地方位置,并且5格攻击准备
        MON_ANI_STATE_FLY_AND_READY_UP6,                                                  //飞到地方位置,并且6格攻击准备

        MON_ANI_STATE_FLY_AND_READY_DOWN1 = 16,       //飞到地方位置,并且1格攻击准备
        MON_ANI_STATE_FLY_AND_READY_DOWN2,                                                  //飞到地方位置,并且2格攻击准备
        MON_ANI_STATE_FLY_AND_READY_DOWN3,                                                  //飞到地方位置,并且3格攻击准备
        MON_ANI_STATE_FLY_AND_READY_DOWN4,                                                  //飞到地方位置,并且4格攻击准备
        MON_ANI_STATE_FLY_AND_READY_DOWN5,                                                  //飞到地方位置,并且5格攻击准备
        MON_ANI_STATE_FLY_AND_READY_DOWN6,                                                  //飞到地方位置,并且6格攻击准备

        /// <summary>
        /// Follows DOWN6 and so has the value 22, which is outside the attack-sound range.
        /// </summary>
        MON_ANI_STATE_ON_BACK_TO_HAND,           //回手牌
    }

    /// <summary>
    /// OnAttackPath passes animNearCurve when attacker and target share slot 1, 2 or 3, and
    /// animFarCurve for every other attack.
    /// </summary>
    public AnimationCurve animNearCurve;
    public AnimationCurve animFarCurve;

    /// <summary>
    /// Vertical travel speed in units per second. Attack and return times are the y distance
    /// divided by this value, so larger values move the card faster.
    /// </summary>
    [Range(1.0f, 100.0f)]
    public float fSpeed;

    [HideInInspector]
    public MonsterObjData m_cardMonObjData = null;

    /// <summary>
    /// Set to this component's own GameObject in Awake. Moves, activation, fades and destruction
    /// all act on it.
    /// </summary>
    [HideInInspector]
    public GameObject m_cardMonfab = null;
    [HideInInspector]
    private GameObject m_objCarMon;
    private GameObject m_objGiantCarMon;
    /// <summary>
    /// Holds whichever of m_objCarMon or m_objGiantCarMon CardProperty selected. Showing, hiding,
    /// fading and transform resets act on this object.
    /// </summary>
    private GameObject m_objCurCarMon;
    private GameObject m_objGiantMonRoot;
    [HideInInspector]
    public GameObject m_objAtkPointUp;
    [HideInInspector]
    public GameObject m_objAtkPointDown;
    [HideInInspector]
    public GameObject m_objEffectNode;
    [HideInInspector]
    public MeshRenderer m_mesFrameBg;
    [HideInInspector]
    public MeshRenderer m_mesFrozenFrameBg;
    [HideInInspector]
    public MeshRenderer m_mesIcon;
    [HideInInspector]
    public MeshRenderer m_mesIconBg;
    [HideInInspector]
    public MeshRenderer m_mesAtkAndDefBg;
    [HideInInspector]
    public MeshRenderer m_mesGiantAtkBg;
    [HideInInspector]
    public MeshRenderer m_mesGiantDefBg;
    [HideInInspector]
    public MMeshText m_texAtt;
    [HideInInspector]
    public MMeshText m_texDef;


    /// <summary>
    /// Fade state: UpdateAlpha moves m_fCurAlpha from m_fStartAlpha to m_fEndAlpha over m_fEndTime
    /// seconds, with elapsed time kept in m_fCurTime. Update keeps calling it while the current and
    /// end values differ.
    /// </summary>
    float m_fCurTime;
    float m_fCurAlpha = 1.0f;
    float m_fStartAlpha = 1.0f;
    float m_fEndAlpha = 1.0f;
    float m_fEndTime = 0.5f;

    [HideInInspector]
    public int m_nRenderqueueOffset = 0;

    /// <summary>
    /// Every MeshFilter under the card, captured in Awake. Call ReBindMeshFilter after children
    /// change so that SetRQ sees the new set.
    /// </summary>
    [HideInInspector]
    public MeshFilter[] arrMeshFilter;


    /// <summary>
    /// Attack destinations for hero-side attackers. The row is the attacker's slot minus one;
    /// column 0 is for hiter attacks, column 1 for targets in slots 1–3, and column 2 for the
    /// others. Awake overwrites all eighteen entries, so the literal values here only give the 6×3
    /// shape.
    /// </summary>
    private Vector3[][] POS_DOWN_ATTACK_UP = {
                                                 new Vector3[]{new Vector3(-2.55f, -0.72f, 13f),new Vector3(-2.48f, -0.2f, 13f), new Vector3(-2.34f, 1.2f, 13f)},
                                                 new Vector3[]{new Vector3( 0f, -0.72f, 13f),new Vector3(0f, -0.2f, 13f), new Vector3(0f, 1.2f, 13f)},
                                                 new Vector3[]{new Vector3(2.65f, -0.72f, 13f),new Vector3(2.65f, -0.2f, 13f), new Vector3(2.5f, 1.2f, 13f)},

                                                 new Vector3[]{new Vector3(-2.36f, -0.8f, 12f),new Vector3(-2.33f, -1f, 12f), new Vector3(-2.19f, 0.5f, 12f)},
                                                 new Vector3[]{new Vector3(0f, -0.8f, 12f),new Vector3(0f, -1f, 12f), new Vector3(0f, 0.5f, 12f)},
                                                 new Vector3[]{new Vector3(2.44f, -0.8f, 12f),new Vector3(2.44f, -2f, 12f), new Vector3(2.44f, 0.5f, 12f)}
                                             };

    /// <summary>
    /// Same layout for enemy-side attackers. Awake also rewrites every entry, using the enemy and
    /// hero spawn positions.
    /// </summary>
    private Vector3[][] POS_UP_ATTACK_DOWN =     {
                                                     new Vector3[]{new Vector3(-2.55f, 0.5f, 14f),new Vector3(-2.55f, 0.5f, 14f), new Vector3(-2.78f, -1.3f, 14f)},
                                                     new Vector3[]{new Vector3(0f, 0.75f, 14f),new Vector3(0f, 0.75f, 14f), new Vector3(0f, -1f, 14f)},
                                                     new Vector3[]{new Vector3(2.6f, 0.5f, 14f),new Vector3(2.6f, 0.5f, 14f), new Vector3(2.74f, -1.5f, 14f)},

                                                     new Vector3[]{new Vector3(-2.72f, 0.46f, 14f),new Vector3(-2.72f, 0.46f, 14f), new Vector3(-2.89f, -1.27f, 14f)},
                                                     new Vector3[]{new Vector3(0f, 0.55f, 14f),new Vector3(0f, 0.55f, 14f), new Vector3(0f, -1.27f, 14f)},
                                                     new Vector3[]{new Vector3(2.6f, 0.5f, 14f),new Vector3(2.6f, 0.5f, 14f), new Vector3(2.74f, -1.5f, 14f)}
                                                 };

    /// <summary>
    /// Row 0 (DOWN1–6) is used for hero-side cards and row 1 (UP1–6) for enemy cards. OnPreAttack
    /// indexes the row by m_nGridIndex, which must lie in 0–5.
    /// </summary>
    private MON_ANI_STATE[][] POS_FLY_AND_READY_ANI = {
                                                       new MON_ANI_STATE[]{   MON_ANI_STATE.MON_ANI_STATE_FLY_AND_READY_DOWN1,MON_ANI_STATE.MON_ANI_STATE_FLY_AND_READY_DOWN2,MON_ANI_STATE.MON_ANI_STATE_FLY_AND_READY_DOWN3,MON_ANI_STATE.MON_ANI_STATE_FLY_AND_READY_DOWN4,MON_ANI_STATE.MON_ANI_STATE_FLY_AND_READY_DOWN5,MON_ANI_STATE.MON_ANI_STATE_FLY_AND_READY_DOWN6 },
                                                       new MON_ANI_STATE[]{   MON_ANI_STATE.MON_ANI_STATE_FLY_AND_READY_UP1,MON_ANI_STATE.MON_ANI_STATE_FLY_AND_READY_UP2,MON_ANI_STATE.MON_ANI_STATE_FLY_AND_READY_UP3,  MON_ANI_STATE.MON_ANI_STATE_FLY_AND_READY_UP4,MON_ANI_STATE.MON_ANI_STATE_FLY_AND_READY_UP5,MON_ANI_STATE.MON_ANI_STATE_FLY_AND_READY_UP6    }
                                                   };

    private Animator m_animator;

    /// <summary>
    /// Pending animator steps for ordinary cards. Update starts one only after the current entry
    /// has finished and run its callback.
    /// </summary>
    private Queue<AniQueueData> m_queueAni;

    /// <summary>
    /// Entry currently playing on the Animator. A monAniState of MON_ANI_STATE_ERROR means no entry
    /// is playing.
    /// </summary>
    private AniQueueData m_curAniData;

    /// <summary>
    /// Render queues given to effects this card spawns. SetRQ recomputes them from the same offset
    /// as the card's meshes, so the effects layer together with the card.
    /// </summary>
    [HideInInspector]
    public int m_RQEffectFront;
    [HideInInspector]
    public int m_RQEffectBack;

    [HideInInspector]
    public bool m_IsMoveCard = false;
    /// <summary>
    /// Checked in OnDeadEffectOver: a clone card sends no cost-check event when it dies.
    /// </summary>
    [HideInInspector]
    public bool m_IsMoveCardClone = false;

    /// <summary>
    /// Last shown stats. ChangeAtk, ChangeDef and OnUpdateAttr compare against them so the number
    /// animation plays only on a change, and ChangeTextColor colours the labels from them.
    /// </summary>
    int m_nCurAtk = 0;
    int m_nCurHp = 0;
    int m_nMaxHp = 0;

    /// <summary>
    /// Indexed by (int)GIANT_MON_ANI_TYPE, so the entries must stay in the enum's order. OnDead and
    /// the idle check in Update compare m_strLastGiantAni against the two attack entries at indices
    /// 0 and 1.
    /// </summary>
    private string[] GIANT_MON_ANI = { "ak1", "ak2", "animation", "attack1", "chuchang", "shouchuang", "tuichang" };        // ak1 ak2 animation attack1 chuchang shouchuang tuichang

    /// <summary>
    /// Spine steps for giant cards. Update starts the next step only when m_bIsGiantAniPlayEnd is
    /// set, either by the previous step's End handler or by an effect-only step.
    /// </summary>
    private Queue<GiantMonAniData> m_queueGiantAni;

    private SkeletonAnimation m_skeSpine;

    /// <summary>
    /// Name of the Spine animation most recently started from the queue. If it is one of the attack
    /// entries, Update does not start the idle loop and OnDead skips the exit animation.
    /// </summary>
    private string m_strLastGiantAni;

    /// <summary>
    /// m_bIsGiantAniPlayEnd and m_bIsGiantIdle both start true in Awake. Dequeueing a step clears
    /// both. When the queue is empty and the last step has ended, Update sets idle once, so
    /// GiantMonOnIdle runs at most once per idle period.
    /// </summary>
    private bool m_bIsGiantAniPlayEnd = false;

    private bool m_bIsGiantIdle = false;

    /// <summary>
    /// Builds the attack tables, creates the queues and caches child objects, then hides the card
    /// and disables its Animator. The card stays invisible until SetOpenState, ChangeAlpha or
    /// OnReliveEffectOver activates it.
    /// </summary>
    void Awake()
    {
        m_cardMonfab = gameObject;

        float fZeroScale = 0.7f;
        // For slot i, the index i>2?i:i+3 always falls in 3–5 and i>2?i-3:i in 0–2, both in column
        // i%3. Example i=1: hero column 1 lies 70% of the way from hero spawn 4 toward enemy spawn
        // 1, column 2 from hero spawn 1 toward enemy spawn 4, and column 0 lies 40% of the way
        // from hero spawn 1 toward enemy spawn 1.
        for (int i = 0; i < 6; i++)
        {
            POS_DOWN_ATTACK_UP[i][1] = Vector3.Lerp(MonsterObjData.HERO_MON_BORN_TRANSFORM[i > 2 ? i : i + 3].m_VecPos,
                MonsterObjData.ENEMY_MON_BORN_TRANSFORM[i > 2 ? i - 3 : i].m_VecPos, fZeroScale);
            POS_DOWN_ATTACK_UP[i][2] = Vector3.Lerp(MonsterObjData.HERO_MON_BORN_TRANSFORM[i > 2 ? i - 3 : i].m_VecPos,
                MonsterObjData.ENEMY_MON_BORN_TRANSFORM[i > 2 ? i : i + 3].m_VecPos, fZeroScale);

            // The enemy table mirrors the hero table with the two spawn arrays swapped. Each point
            // lies 70% of the way (40% for column 0) from an enemy spawn toward a hero spawn.
            POS_UP_ATTACK_DOWN[i][1] = Vector3.Lerp(MonsterObjData.ENEMY_MON_BORN_TRANSFORM[i > 2 ? i : i + 3].m_VecPos,
                MonsterObjData.HERO_MON_BORN_TRANSFORM[i > 2 ? i - 3 : i].m_VecPos, fZeroScale);
            POS_UP_ATTACK_DOWN[i][2] = Vector3.Lerp(MonsterObjData.ENEMY_MON_BORN_TRANSFORM[i > 2 ? i - 3 : i].m_VecPos,
                MonsterObjData.HERO_MON_BORN_TRANSFORM[i > 2 ? i : i + 3].m_VecPos, fZeroScale);

            POS_DOWN_ATTACK_UP[i][0] = Vector3.Lerp(MonsterObjData.HERO_MON_BORN_TRANSFORM[i > 2 ? i - 3 : i].m_VecPos,
                MonsterObjData.ENEMY_MON_BORN_TRANSFORM[i > 2 ? i - 3 : i].m_VecPos, 0.4f);

            POS_UP_ATTACK_DOWN[i][0] = Vector3.Lerp(MonsterObjData.ENEMY_MON_BORN_TRANSFORM[i > 2 ? i - 3 : i].m_VecPos,
                MonsterObjData.HERO_MON_BORN_TRANSFORM[i > 2 ? i - 3 : i].m_VecPos, 0.4f);
        }

        m_queueAni = new Queue<AniQueueData>();
        // Update reads m_curAniData.monAniState from the first frame, so it is cleared here before
        // any entry is queued.
        m_curAniData.Clear();

        m_queueGiantAni = new Queue<GiantMonAniData>();
        m_queueGiantAni.Clear();

        m_bIsGiantAniPlayEnd = true;
        m_bIsGiantIdle = true;

        // Collected before the SetActive(false) calls below, because GetComponentsInChildren
        // without includeInactive skips inactive objects.
        arrMeshFilter = m_cardMonfab.GetComponentsInChildren<MeshFilter>();
        m_objCarMon = m_cardMonfab.transform.FindChild("CarMonObj").gameObject;

        m_objGiantCarMon = m_cardMonfab.transform.FindChild("CarGiantMonObj").gameObject;
        m_objGiantMonRoot = m_cardMonfab.transform.FindChild("GiantMonRoot").gameObject;

        // Both visual variants and the root start hidden. CardProperty shows the ordinary object;
        // the giant stats object is shown later by animation steps or SetIdleAni.
        m_objCarMon.SetActive(false);
        m_objGiantCarMon.SetActive(false);
        m_cardMonfab.SetActive(false);
        m_animator = m_cardMonfab.GetComponent<Animator>();
        // The Animator stays off until Update dequeues the first entry. OnRestore turns it off
        // again.
        m_animator.enabled = false;
    }

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Refreshes the list that SetRQ iterates. Needed when meshes are added under the card after
    /// Awake.
    /// </summary>
    public void ReBindMeshFilter()
    {
        arrMeshFilter = m_cardMonfab.GetComponentsInChildren<MeshFilter>();
    }

    private bool _frozen;
    private bool _gray;
    /// <summary>
    /// 冰冻
    /// </summary>
    public bool Frozen
    {
        // Swaps the normal frame for the frozen frame and switches the icon shader. When freezing,
        // it copies _ColorBlend from the blendColor material into the icon's material. Unfreezing
        // leaves that colour set but returns the shader to the non-blend one.
        set
        {
            _frozen = value;
            m_mesFrameBg.enabled = !value;
            m_mesIcon.material.shader = value ? GameDefine.SHADER_DEFAULT_BLENDCOLOR_ALPHA_SPLIT : GameDefine.SHADER_SPRITES_DEFAULT_ALPHA_SPLIT;
            m_mesFrozenFrameBg.enabled = value;
            if(value)
            {   //变蓝
                var mat = Singleton<GameDataManager>.Instance.LoadObject<Material>("Card/CardIcon/Materials/blendColor");
                m_mesIcon.material.SetColor("_ColorBlend", mat.GetColor("_ColorBlend"));
            }
            BakeTex();
        }
        get
        {
            return _frozen;
        }
    }

    /// <summary>
    /// Toggles the grey look on the ordinary card object (m_objCarMon) and its effect node. The
    /// giant object is not touched.
    /// </summary>
    public bool Gray
    {
        get { return _gray; }
        set
        {
            _gray = value;

            // Only enabled renderers are changed. sharedMaterial is the asset shared by every
            // renderer that uses it, so other cards with the same material switch as well.
            Renderer[] rends = m_objCarMon.GetComponentsInChildren<Renderer>();
            foreach (Renderer rend in rends)
            {
                if (rend.enabled)
                {
                    var mat = rend.sharedMaterial;
                    // Matching by substring makes the toggle reversible: 'UI/Default Gray'
                    // contains 'UI/Default', so a greyed material is recognised and set back to
                    // 'Sprites/Default'. Materials with other shaders are left alone.
                    if (mat.shader.name.Contains("UI/Default") || mat.shader.name.Contains("Sprites/Default"))
                        mat.shader = Shader.Find(_gray ? "UI/Default Gray" : "Sprites/Default");
                }
            }

            // Effects under EffectNode switch between the two Spine skeleton shaders. Only the
            // node's children and grandchildren are covered, and an EffectNode child must exist
            // under m_objCarMon.
            Transform effectNode = m_objCarMon.transform.FindChild("EffectNode");
            foreach (Transform obj in effectNode)
            {   //特效 变灰
                Renderer rend = obj.GetComponent<Renderer>();
                if (rend != null)
                {
                    rend.sharedMaterial.shader = Shader.Find(_gray ? "Spine/Skeleton Gray" : "Spine/Skeleton");
                }
                foreach (Transform o in obj)
                {
                    Renderer rd = o.GetComponent<Renderer>();
                    if (rd != null)
                    {
                        rd.sharedMaterial.shader = Shader.Find(_gray ? "Spine/Skeleton Gray" : "Spine/Skeleton");
                    }
                }
            }
        }
    }

    public void BakeTex()
    {
    }


    /// <summary>
    ///  设置Render Queue
    /// </summary>
    /// <param name="nOffIndex">从数据拿</param>
    public void SetRQOffset(int nOffIndex)
    {
        // Example: index 3 gives an offset of 30, so every layer of this card draws 30 queue slots
        // above the matching layer of a card at index 0.
        m_nRenderqueueOffset = RQ_OFFSET * nOffIndex;
        SetRQ(m_nRenderqueueOffset);
    }

    /// <summary>
    /// Assigns each mesh a render queue chosen by its object name plus _offset, then sets the Spine
    /// queue and the effect queues. The card's layers keep their relative order while the whole
    /// card shifts.
    /// </summary>
    private void SetRQ(int _offset)
    {
        if (arrMeshFilter == null)
        {
            return;
        }

        // rq is declared outside the loop, so a mesh whose name matches none of the cases receives
        // the value set for the previous mesh, or 0 if no mesh has matched yet.
        int rq = 0;

        for (int i = 0; i < arrMeshFilter.Length; i++)
        {
            if (arrMeshFilter[i] && arrMeshFilter[i].name == "FrameBg")
                rq = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_MONSTER_FRAME + _offset;
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "Icon")
                rq = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_MONSTER_ICON + _offset;
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "MonBg")
                rq = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_MONSTER_BG + _offset;
            else if ((arrMeshFilter[i] && arrMeshFilter[i].name == "AtkDefBg") || (arrMeshFilter[i] && arrMeshFilter[i].name == "AtkBg") || (arrMeshFilter[i] && arrMeshFilter[i].name == "DefBg"))
                rq = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_MONSTER_ATK_DEF_ATTLR + _offset;//力量、防御
            else if ((arrMeshFilter[i] && arrMeshFilter[i].name == "AtkLab") || (arrMeshFilter[i] && arrMeshFilter[i].name == "DefLab"))
                rq = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_MONSTER_ATTSING_TXT + _offset;
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "Frozen")//冻结背景
                rq = 3003 + _offset;
            else if (arrMeshFilter[i] != null && arrMeshFilter[i].name == "bakedMesh")
                rq = 3003 + _offset; //怪烤屏背景
            // renderer.material returns a per-renderer instance, so the queue change stays on this
            // card.
            arrMeshFilter[i].renderer.material.renderQueue = rq;
        }

        // Only giant cards have m_skeSpine, which CardProperty assigns.
        if (m_skeSpine)
        {
            m_skeSpine.SetRenderQueue(3005 + _offset, true);
        }
        m_RQEffectFront = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_MONSTER_EFFECT_FRONT + _offset;
        m_RQEffectBack = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_MONSTER_EFFECT_BACK + _offset;
    }

    // Update is called once per frame
    void Update()
    {
        // Comparing floats exactly works here because UpdateAlpha lands exactly on m_fEndAlpha
        // once the time runs out.
        if (m_fCurAlpha != m_fEndAlpha)
        {
            UpdateAlpha();
        }

        #region 早期的队列动作，为什么不用Spine?
        {
            if (m_animator != null)
            {
                // An entry is playing: wait until it reaches the finish point, run its callback,
                // then clear it so a later frame can dequeue the next entry.
                if (m_curAniData.monAniState != MON_ANI_STATE.MON_ANI_STATE_ERROR)
                {
                    var aniInfo = m_animator.GetCurrentAnimatorStateInfo(0);
                    // The threshold is the smaller of the clip length in seconds and 1. A 2 s clip
                    // finishes at normalizedTime 1, and a 0.5 s clip at 0.5.
                    if (aniInfo.normalizedTime >= Mathf.Min(aniInfo.length, 1))
                    {
                        if (m_curAniData.callBack != null)
                        {
                            // Callbacks such as OnAttackPath or BackToOriginPos may enqueue
                            // further work. Any entries they add start on a later frame.
                            m_curAniData.callBack();
                        }
                        m_curAniData.Clear();
                    }
                }
                else if (m_queueAni != null && m_queueAni.Count > 0)
                {
                    // The Animator is enabled here because Awake and OnRestore disable it.
                    m_curAniData = m_queueAni.Dequeue();
                    m_animator.enabled = true;
                    // newAni is true only when the parameter is about to change, so re-queueing
                    // the state that is already set does not replay the attack sound.
                    var newAni = m_animator.GetInteger(ANIMATOR_KEY) != (int)m_curAniData.monAniState;
                    // States 10–21 are the fly-and-ready attack moves. The sound name is the card
                    // id followed by '_Attack'.
                    if (newAni && m_curAniData.monAniState >= MON_ANI_STATE.MON_ANI_STATE_FLY_AND_READY_UP1 && MON_ANI_STATE.MON_ANI_STATE_FLY_AND_READY_DOWN6 >= m_curAniData.monAniState)
                    {   //播放各个怪物物种的特有攻击音效
                        Singleton<SoundManager>.Instance.PlaySFX(m_cardMonObjData.m_cardMonDataVo.m_nCardId + "_Attack");
                    }
                    Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_animator, ANIMATOR_KEY, (int)m_curAniData.monAniState, newAni);
                }
            }
        }
        #endregion


        // Giant step pump: while entries are waiting, start one only after the previous step has
        // reported its end.
        if (m_queueGiantAni == null || m_queueGiantAni.Count > 0)
        {
            if (m_bIsGiantAniPlayEnd)
            {
                m_bIsGiantIdle = false;
                m_bIsGiantAniPlayEnd = false;
                GiantMonAniData data = m_queueGiantAni.Dequeue();
                GiantAniInfo infoAni = data.m_infoAni;
                // Name1 and effect1 are used for hero-side cards; name2 and effect2 for enemy
                // cards.
                string strAniName = infoAni.m_strAniName1;
                int nEffectID = infoAni.m_nAniEffectID1;
                if (!m_cardMonObjData.m_bIsBelongToHero)
                {
                    strAniName = infoAni.m_strAniName2;
                    nEffectID = infoAni.m_nAniEffectID2;
                }
                // Effect-only step. No Spine animation plays, so the effect, event, end flag and
                // callback all happen in this frame, and the next step can start on the following
                // frame.
                if (strAniName == null || strAniName == string.Empty)
                {
                    if (nEffectID > 0)//播放特效
                    {
                        if (!bIsPlayGiantAniEffect && nEffectID > 0)
                        {
                            EffectPosData epd1 = new EffectPosData();
                            epd1.m_vecPos = new Vector3();
                            epd1.m_targetPos = BATTLE_FIGHT_POS.FIGHT_POS_1;
                            epd1.m_bIsBelongToHero = m_cardMonObjData.m_bIsBelongToHero;
                            EffectManager.Inatance.AddCommonEffect(nEffectID, epd1, m_RQEffectFront, true);
                            m_skeSpine.state.ClearEventDelegate();
                        }
                    }

                        // The event carries m_cardMonObjData. OnOpen relies on this to report a
                        // giant's entrance once the entrance step ends.
                        if (data.m_eventType != GameEvent.EventType.ERROR)
                        {
                            EventManager.SendEvent(data.m_eventType, m_cardMonObjData);
                        }

                        m_bIsGiantAniPlayEnd = true;

                        if (data.m_callBack != null)
                        {
                            data.m_callBack();
                        }
                }
                else
                {
                    // The stats object is shown or hidden for each step according to
                    // m_bIsShowAtkDef.
                    if (infoAni.m_bIsShowAtkDef)
                    {
                        m_objCurCarMon.SetActive(true);
                    }
                    else
                    {
                        m_objCurCarMon.SetActive(false);
                    }

                    m_strLastGiantAni = strAniName;
                    // End handlers are added with +=, so the previous step's handler is removed
                    // first. Otherwise one End would also run every earlier step's handler.
                    m_skeSpine.state.ClearEndDelegate();
                    m_skeSpine.state.SetAnimation(0, m_strLastGiantAni, false);
                    // The sound name is the card id, an underscore and the animation name. For
                    // example, id 1001 with 'attack1' gives '1001_attack1'.
                    Singleton<SoundManager>.Instance.PlaySFX(m_cardMonObjData.m_cardMonDataVo.m_nCardId + "_" + m_strLastGiantAni);
                    if (infoAni.m_bIsBlur)
                    {
                        PostEffectMgr.TryAttachPostEff(m_skeSpine, PostEffectMgr.PostEffectType.Radial);
                    }
                    else
                    {
                        PostEffectMgr.TryAttachPostEff(m_skeSpine, PostEffectMgr.PostEffectType.Radial, true);
                    }

                    // Reset for each step so the End handler can tell whether the Spine event
                    // already spawned the effect.
                    bIsPlayGiantAniEffect = false;

                    if (nEffectID > 0)
                    {

                        // The effect spawns on the first Spine event of the animation. Clearing
                        // the event delegates stops later events from spawning it again.
                        m_skeSpine.state.Event += (state, trackIndex, eve) =>
                        {
                            bIsPlayGiantAniEffect = true;
                            EffectPosData epd1 = new EffectPosData();
                            epd1.m_vecPos = new Vector3();
                            epd1.m_targetPos = BATTLE_FIGHT_POS.FIGHT_POS_1;
                            epd1.m_bIsBelongToHero = m_cardMonObjData.m_bIsBelongToHero;
                            EffectManager.Inatance.AddCommonEffect(nEffectID, epd1, m_RQEffectFront, true);
                            m_skeSpine.state.ClearEventDelegate();
                        };
                    }

                    // If the animation ended without any Spine event, the effect is spawned here
                    // instead, so a step with an effect id spawns it once.
                    m_skeSpine.state.End += (state, trackIndex) =>
                        {

                            if (!bIsPlayGiantAniEffect && nEffectID > 0)
                            {
                                EffectPosData epd1 = new EffectPosData();
                                epd1.m_vecPos = new Vector3();
                                epd1.m_targetPos = BATTLE_FIGHT_POS.FIGHT_POS_1;
                                epd1.m_bIsBelongToHero = m_cardMonObjData.m_bIsBelongToHero;
                                EffectManager.Inatance.AddCommonEffect(nEffectID, epd1, m_RQEffectFront, true);
                                m_skeSpine.state.ClearEventDelegate();
                            }

                            if (data.m_eventType != GameEvent.EventType.ERROR)
                            {
                                EventManager.SendEvent(data.m_eventType, m_cardMonObjData);
                            }

                            // Lets Update start the next queued step on a later frame.
                            m_bIsGiantAniPlayEnd = true;

                            if (data.m_callBack != null)
                            {
                                data.m_callBack();
                            }
                        };
                }
            }
        }
        else
        {
            // The queue is empty and the last step has ended: enter idle once. m_bIsGiantIdle
            // stops this branch from re-running every frame.
            if (!m_bIsGiantIdle && m_bIsGiantAniPlayEnd)
            {
                m_bIsGiantIdle = true;

                // After an attack animation (indices 0 and 1), the idle loop is not started here.
                if (m_strLastGiantAni != GIANT_MON_ANI[(int)GIANT_MON_ANI_TYPE.GIANT_MON_ANI_TYPE_ATK_DOWNWARD] && m_strLastGiantAni != GIANT_MON_ANI[(int)GIANT_MON_ANI_TYPE.GIANT_MON_ANI_TYPE_ATK_UPWARD])
                {
                    GiantMonOnIdle();
                }
            }
        }
    }

    public void SetOpenState(bool bIsOpen)
    {
        if (bIsOpen)
        {
            m_cardMonfab.SetActive(true);
        }
        else
        {
            m_cardMonfab.SetActive(false);
        }
    }

    /// <summary>
    /// Binds battle data and builds the visuals for it. For a giant, the box collider is enlarged
    /// to 5×5×5. A null argument is stored, and the method returns before any lookup.
    /// </summary>
    public void CardProperty(MonsterObjData _dataVo)
    {
        m_cardMonObjData = _dataVo;

        if (m_cardMonObjData != null && m_cardMonObjData.m_bIsGiantMon)
        {
            BoxCollider coll = GetComponent<BoxCollider>();
            if (coll != null)
            {
                coll.size = new Vector3(5,5,5);
            }
        }

        if (m_cardMonObjData == null)
        {
            return;
        }

        // Giant branch: fetches stat labels and attack points from CarGiantMonObj and hides that
        // object until an animation step shows it. It then instantiates the Spine prefab named by
        // m_strGiantMonResName under GiantMonRoot.
        if (m_cardMonObjData.m_bIsGiantMon)
        {
            m_objCurCarMon = m_objGiantCarMon;

            if (m_objCurCarMon != null)
            {
                m_mesGiantAtkBg = MGUtility.GetCompt<MeshRenderer>(m_objCurCarMon, "AtkBg");
                m_mesGiantDefBg = MGUtility.GetCompt<MeshRenderer>(m_objCurCarMon, "DefBg");
                m_texAtt = MGUtility.GetCompt<MMeshText>(m_objCurCarMon, "AtkLab");
                m_texDef = MGUtility.GetCompt<MMeshText>(m_objCurCarMon, "DefLab");
                m_objAtkPointUp = MGUtility.GetObj(m_objCurCarMon, "AtkPointUp");
                m_objAtkPointDown = MGUtility.GetObj(m_objCurCarMon, "AtkPointDown");
                m_objEffectNode = MGUtility.GetObj(m_objCurCarMon, "EffectNode");
                m_objCurCarMon.SetActive(false);

                string strResPath = "Prefab/Card/GiantMonster/" + m_cardMonObjData.m_cardMonDataVo.m_cardInfo.m_strGiantMonResName;
                GameObject obj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strResPath);
                // Spawned at the card's origin pose, then reparented, zeroed in local position and
                // given unit scale, so it sits exactly at GiantMonRoot.
                GameObject spineObj = Instantiate(obj, m_cardMonObjData.m_vecOriginPos, m_cardMonObjData.m_QuatRot) as GameObject;
                spineObj.transform.parent = m_objGiantMonRoot.transform;
                spineObj.transform.localPosition = new Vector3();
                spineObj.transform.localScale = new Vector3(1,1,1);

                m_skeSpine = spineObj.GetComponent<SkeletonAnimation>();
                if (m_skeSpine)
                {
                    // The 180° turn about Y is applied to the spawned skeleton's transform after
                    // it is parented.
                    m_skeSpine.transform.Rotate(new Vector3(0,-180,0));
                }
            }
        }
        else
        {
            // Ordinary branch: looks up the frame, frozen frame, icon, background and stat parts
            // under CarMonObj and shows it. The Frozen setter and SetRQ depend on these names.
            m_objCurCarMon = m_objCarMon;

            if (m_objCurCarMon != null)
            {
                m_mesFrameBg = MGUtility.GetCompt<MeshRenderer>(m_objCurCarMon, "FrameBg");
                m_mesFrozenFrameBg = MGUtility.GetCompt<MeshRenderer>(m_objCurCarMon, "Frozen");
                m_mesIcon = MGUtility.GetCompt<MeshRenderer>(m_objCurCarMon, "Icon");
                m_mesIconBg = MGUtility.GetCompt<MeshRenderer>(m_objCurCarMon, "MonBg");
                m_mesAtkAndDefBg = MGUtility.GetCompt<MeshRenderer>(m_objCurCarMon, "AtkDefBg");
                m_texAtt = MGUtility.GetCompt<MMeshText>(m_objCurCarMon, "AtkLab");
                m_texDef = MGUtility.GetCompt<MMeshText>(m_objCurCarMon, "DefLab");
                m_objAtkPointUp = MGUtility.GetObj(m_objCurCarMon, "AtkPointUp");
                m_objAtkPointDown = MGUtility.GetObj(m_objCurCarMon, "AtkPointDown");
                m_objEffectNode = MGUtility.GetObj(m_objCurCarMon, "EffectNode");
                m_objCurCarMon.SetActive(true);

                // The YellowRed and Hero styles enable the Flower child, each with its own frame
                // material. Other styles leave Flower as it is in the prefab.
                if (m_cardMonObjData.m_cardMonDataVo.m_cardInfo.eCardStyle == CardInfo.CardStyle.YellowRed)
                {//魂卡闪小金花
                    GameObject obj = MGUtility.GetObj(m_objCurCarMon, "Flower");
                    obj.renderer.sharedMaterial = Singleton<GameDataManager>.Instance.LoadObject<Material>("Card/MonsterCard/FrameBg/Materials/Frame_2");
                    obj.SetActive(true);
                }
                else if (m_cardMonObjData.m_cardMonDataVo.m_cardInfo.eCardStyle == CardInfo.CardStyle.Hero)
                {//英雄闪小金花
                    GameObject obj = m_objCurCarMon.transform.FindChild("Flower").gameObject;
                    obj.renderer.sharedMaterial = Singleton<GameDataManager>.Instance.LoadObject<Material>("Card/MonsterCard/FrameBg/Materials/Frame_3");
                    obj.SetActive(true);
                }
            }
        }
        // The giant branch does not assign m_mesFrameBg, m_mesIcon, m_mesIconBg or
        // m_mesAtkAndDefBg, so for a giant these keep whatever value they already held.
        if (m_mesFrameBg != null)
        {
            m_mesFrameBg.material = Singleton<GameDataManager>.Instance.LoadObject<Material>(m_cardMonObjData.m_cardMonDataVo.m_strMonFrameBg);
        }
        if (m_mesIcon != null)
        {
            m_mesIcon.material = Singleton<GameDataManager>.Instance.LoadObject<Material>(m_cardMonObjData.m_cardMonDataVo.m_strMonIcon);
            // A failed load is logged with its path and falls back to the material at
            // Card/CardIcon/Materials/0.
            if (m_mesIcon.material == null)
            {
                LogMgr.Log("CardMonster Icon Load Error ; icon path = " + m_cardMonObjData.m_cardMonDataVo.m_strMonIcon, LogType.Log);
                m_mesIcon.material = Singleton<GameDataManager>.Instance.LoadObject<Material>("Card/CardIcon/Materials/0");
            }

            // 适配不同宽高的图片
            Mesh mesh = m_mesIcon.GetComponent<MeshFilter>().mesh;
            // The icon's UVs are reshaped according to texture size. Sizes other than 256×256,
            // 256×512 and 512×256 keep the mesh's UVs. MeshFilter.mesh on the line above returns
            // this card's own mesh copy, so other icons are unaffected.
            Texture2D texture = m_mesIcon.sharedMaterial.mainTexture as Texture2D;

            if (texture != null)
            {
                int x = texture.width;
                int y = texture.height;

                // For 256×256, u spans -0.5 to 1.5 and v spans 0 to 2, doubling both ranges.
                // Vertices 0 and 1 take the top v, and vertices 2 and 3 the bottom.
                if (x == 256 && y == 256)
                {
                    // 头图
                    {
                        Mesh mesh1 = mesh;
                        Vector2[] uv1 = mesh1.uv;
                        uv1[0] = new Vector2(-0.5f, 2);
                        uv1[1] = new Vector2(1.5f, 2);
                        uv1[2] = new Vector2(-0.5f, 0);
                        uv1[3] = new Vector2(1.5f, 0);
                        mesh1.uv = uv1;
                    }
                }
                else if (x == 256 && y == 512)
                {
                    // 头图
                    {
                        Mesh mesh1 = mesh;
                        Vector2[] uv1 = mesh1.uv;
                        // For 256×512, u again spans -0.5 to 1.5 and v spans 0 to 1, so only the
                        // width range is doubled.
                        uv1[0] = new Vector2(-0.5f, 1);
                        uv1[1] = new Vector2(1.5f, 1);
                        uv1[2] = new Vector2(-0.5f, 0);
                        uv1[3] = new Vector2(1.5f, 0);
                        mesh1.uv = uv1;
                    }
                }
                else if (x == 512 && y == 256)
                {
                    // 头图
                    {
                        Mesh mesh1 = mesh;
                        Vector2[] uv1 = mesh1.uv;
                        // For 512×256, u spans 0 to 1 and v spans 0 to 2, so only the height range
                        // is doubled.
                        uv1[0] = new Vector2(0, 2);
                        uv1[1] = new Vector2(1, 2);
                        uv1[2] = new Vector2(0, 0);
                        uv1[3] = new Vector2(1, 0);
                        mesh1.uv = uv1;
                    }
                }
            }
        }

        if (m_mesIconBg != null)
        {
            m_mesIconBg.material = Singleton<GameDataManager>.Instance.LoadObject<Material>(m_cardMonObjData.m_cardMonDataVo.m_strMonIconBg);
        }
        if (m_mesAtkAndDefBg != null)
        {
            m_mesAtkAndDefBg.material = Singleton<GameDataManager>.Instance.LoadObject<Material>(m_cardMonObjData.m_cardMonDataVo.m_strMontkAndDefBg);
        }

        // The card's current defence is kept as current hp. These values seed the comparisons in
        // ChangeAtk, ChangeDef, OnUpdateAttr and ChangeTextColor.
        m_nCurAtk = m_cardMonObjData.m_cardMonDataVo.m_nCurAtk;
        m_nCurHp = m_cardMonObjData.m_cardMonDataVo.m_nCurDef;
        m_nMaxHp = m_cardMonObjData.m_cardMonDataVo.m_nMaxHp;

        // Enables the number-change animations on both labels so PlayNumChangeAni can play them.
        // Labels without an Animation are skipped.
        Animation anim = MGUtility.GetCompt<Animation>(m_objCurCarMon, "AtkLab");
        if (!!anim)
        {
            anim.enabled = true;
        }
        anim = MGUtility.GetCompt<Animation>(m_objCurCarMon, "DefLab");
        if (!!anim)
        {
            anim.enabled = true;
        }

        if (m_texAtt != null)
        {
            m_texAtt.text = m_nCurAtk.ToString();
        }
        if (m_texDef != null)
        {
            m_texDef.text = m_nCurHp.ToString();
        }


        // Both are set to 1 so that Update sees no pending fade for a freshly bound card.
        m_fCurAlpha = 1.0f;
        m_fEndAlpha = 1.0f;
    }

    public void ChangeBuff(int nBuffState)
    {
        switch (nBuffState)
        {
            case 0:
                break;
        }
    }

    private void PlayNumChangeAni(string strLabel)
    {
        // Plays the Animation on the named child of the current visual object, if it has one.
        Animation anim = MGUtility.GetCompt<Animation>(m_objCurCarMon, strLabel);
        if (!!anim)
        {
            anim.Play();
        }
    }

    public void ChangeAtt(CardMonsterDataVo _dataVo)
    {
        ChangeAtk(_dataVo.m_nCurAtk);
        ChangeDef(_dataVo.m_nCurDef, _dataVo.m_nMaxHp);
    }

    /// <summary>
    /// The label text is always rewritten. The stored value, animation and colour change only when
    /// the number differs, and nothing is stored when m_texAtt is missing.
    /// </summary>
    public void ChangeAtk(int nAtk)
    {
        if (m_texAtt != null)
        {
            m_texAtt.text = nAtk.ToString();
            if (m_nCurAtk != nAtk)
            {
                m_nCurAtk = nAtk;
                PlayNumChangeAni("AtkLab");
                ChangeTextColor();
            }
        }
    }

    public void ChangeDef(int nCurHp, int nMaxHp)
    {
        if (m_texDef != null)
        {
            m_texDef.text = nCurHp.ToString();
            // Max hp is stored only when current hp changes. For example, going from 5/5 to 5/7
            // rewrites the text '5' but keeps the old max and the old colour.
            if (m_nCurHp != nCurHp)
            {
                m_nCurHp = nCurHp;
                m_nMaxHp = nMaxHp;
                PlayNumChangeAni("DefLab");
                ChangeTextColor();
            }
        }
    }

    private GameEvent.EventType openEventType = GameEvent.EventType.ERROR;

    /// <summary>
    /// Stores eventType for OnOpenEffectOver; OnReliveEffectOver later reuses it. Giants queue the
    /// entrance animation and send the event from that step's End handler. Ordinary cards play the
    /// summon effect and send the event when it completes.
    /// </summary>
    public void OnOpen(GameEvent.EventType eventType)
    {
        openEventType = eventType;

        if(m_cardMonObjData.m_bIsGiantMon)
        {
            GiantMonAniData data = new GiantMonAniData(true);
            data.m_infoAni.m_strAniName1 = GIANT_MON_ANI[(int)GIANT_MON_ANI_TYPE.GIANT_MON_ANI_TYPE_ENTER];
            data.m_infoAni.m_strAniName2 = GIANT_MON_ANI[(int)GIANT_MON_ANI_TYPE.GIANT_MON_ANI_TYPE_ENTER];
            data.m_eventType = eventType;
            m_queueGiantAni.Enqueue(data);
        }
        else
        {

            EffectManager.Inatance.AddCommonEffect((int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_CALL_MON
                , m_objCurCarMon.transform.position
                , m_RQEffectFront
                , OnOpenEffectOver
                , false
                , null
                , null
                , new Vector3()
                , string.Empty
                );
        }

        ChangeTextColor();

        // Hero-side cards also send a cost-check event with 2 and the buff list. OnRelive sends
        // the same event, and OnDeadEffectOver sends it with 3.
        if (m_cardMonObjData.m_bIsBelongToHero)
        {
            EventManager.SendEvent(GameEvent.EventType.BATTLE_EVENT_CHECK_CARDCOST_CHANGE, 2, m_cardMonObjData.m_listBuffID);
        }
    }

    void OnOpenEffectOver()
    {
        if (openEventType != GameEvent.EventType.ERROR)
        {
            EventManager.SendEvent(openEventType, m_cardMonObjData);
        }
    }

    /// <summary>
    /// Drops pending End handlers and sets the looping idle animation through a zero-delay TCGTimer
    /// listener rather than directly.
    /// </summary>
    void GiantMonOnIdle()
    {
        m_skeSpine.state.ClearEndDelegate();
        TCGTimer.Timer.AddTimeListener(() =>
        {
            SetIdleAni();
        }, 0f, TCGTimer.TimerListerType.NULL);
    }

    /// <summary>
    /// Shows the stats object again and loops the idle clip on track 0, replacing whatever was
    /// playing on that track.
    /// </summary>
    void SetIdleAni()
    {
        if (m_objCurCarMon != null)
        {
            m_objCurCarMon.SetActive(true);
        }
        if (m_skeSpine != null)
        {
            m_skeSpine.state.SetAnimation(0, GIANT_MON_ANI[(int)GIANT_MON_ANI_TYPE.GIANT_MON_ANI_TYPE_IDLE], true);
        }
    }

    /// <summary>
    /// Plays the relive effect at the effect node. The card root is reactivated only in
    /// OnReliveEffectOver, when that effect completes.
    /// </summary>
    public void OnRelive()
    {
        EffectManager.Inatance.AddCommonEffect((int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_RELIVE
                , m_objEffectNode.transform.position
                , m_RQEffectFront
                , OnReliveEffectOver
                , false
                , null
                , null
                , new Vector3()
                , string.Empty
                );

        ChangeTextColor();

        if (m_cardMonObjData.m_bIsBelongToHero)          //我方卡牌进行属性更新
        {
            EventManager.SendEvent(GameEvent.EventType.BATTLE_EVENT_CHECK_CARDCOST_CHANGE, 2, m_cardMonObjData.m_listBuffID);
        }

    }

    void OnReliveEffectOver()
    {
        m_cardMonfab.SetActive(true);
        // Plays the summon effect again. When it finishes, OnOpenEffectOver reports the
        // openEventType stored by the last OnOpen.
        EffectManager.Inatance.AddCommonEffect((int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_CALL_MON
                , m_objCurCarMon.transform.position
                , m_RQEffectFront
                , OnOpenEffectOver
                , false
                , null
                , null
                , new Vector3()
                , string.Empty
                );
        // Sent right away, without waiting for the summon effect above.
        EventManager.SendEvent(GameEvent.EventType.BATTLE_EVENT_MONSTER_RELIVE_OVER);
    }

    GameEvent.EventType onDeadEventType = GameEvent.EventType.ERROR;

    /// <summary>
    /// Records eventType for OnDeadEffectOver and removes the card, through the exit animation or
    /// death effect unless these are skipped. Every path ends in OnDeadEffectOver, which destroys
    /// the card.
    /// </summary>
    public void OnDead(GameEvent.EventType eventType = GameEvent.EventType.ERROR, bool bIsShowEff = true)
    {
        onDeadEventType = eventType;


        if (m_cardMonObjData.m_bIsGiantMon)
        {
            // A giant whose last animation was an attack clip is removed at once. Otherwise its
            // exit clip is queued with stats hidden and OnDeadEffectOver as its callback.
            if (m_strLastGiantAni != GIANT_MON_ANI[(int)GIANT_MON_ANI_TYPE.GIANT_MON_ANI_TYPE_ATK_DOWNWARD] && m_strLastGiantAni != GIANT_MON_ANI[(int)GIANT_MON_ANI_TYPE.GIANT_MON_ANI_TYPE_ATK_UPWARD])
            {
                GiantMonAniData data = new GiantMonAniData(true);
                data.m_infoAni.m_strAniName1 = GIANT_MON_ANI[(int)GIANT_MON_ANI_TYPE.GIANT_MON_ANI_TYPE_OUT];
                data.m_infoAni.m_strAniName2 = GIANT_MON_ANI[(int)GIANT_MON_ANI_TYPE.GIANT_MON_ANI_TYPE_OUT];
                data.m_infoAni.m_bIsShowAtkDef = false;
                data.m_callBack = OnDeadEffectOver;
                m_queueGiantAni.Enqueue(data);
            }
            else
            {
                OnDeadEffectOver();
            }
        }
        else
        {
            // When bIsShowEff is false, the card is removed within this call and no effect plays.
            if (bIsShowEff)
            {
                EffectManager.Inatance.AddCommonEffect((int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_MON_DIE
                    , m_objEffectNode.transform.position
                    , m_RQEffectFront
                    , OnDeadEffectOver
                    , false
                    , null
                    , null
                    , new Vector3()
                    , EffectManager.COMMON_EVENT_KILL
                    );
            }
            else
            {
                OnDeadEffectOver();
            }
        }

        // The tutorial state update is sent within this call, before the removal finishes on the
        // effect and animation paths.
        if (BattleMain.m_bIsHaveTeach)
        {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA,
                TeachManager.BATTLE_STATE_TYPE.MONSTER_DEAD,
                m_cardMonObjData.m_cardMonDataVo.m_nCardId,
                m_objCarMon);
        }
    }

    private void OnDeadEffectOver()
    {
        if (m_cardMonObjData.m_bIsBelongToHero)          //我方卡牌进行属性更新
        {
            // The cost-check with 3 is sent only for hero cards in the open, relive or error show
            // state that are not move clones.
            if (m_cardMonObjData.m_nShowState == MONSTER_SHOW_STATE.OPEN_STATE_OPEN || 
                m_cardMonObjData.m_nShowState == MONSTER_SHOW_STATE.OPEN_STATE_RELIVE ||
                m_cardMonObjData.m_nShowState == MONSTER_SHOW_STATE.OPEN_STATE_ERROR)
            {
                if (!m_IsMoveCardClone)
                {
                    EventManager.SendEvent(GameEvent.EventType.BATTLE_EVENT_CHECK_CARDCOST_CHANGE, 3, m_cardMonObjData.m_listBuffID);
                }
            }
        }
        // Sent without data, unlike the open and restore events.
        if (onDeadEventType != GameEvent.EventType.ERROR)
        {
            EventManager.SendEvent(onDeadEventType);
        }

        // Effects owned by the root are removed first, then both visual objects and the root
        // itself.
        EffectManager.Inatance.DeleteEffectByOwnObj(m_cardMonfab);

        Destroy(m_objCarMon);
        Destroy(m_objGiantCarMon);
        Destroy(m_cardMonfab);
    }

    /// <summary>
    /// Slot FIGHT_POS_7 skips the animation and runs the callback at once. Otherwise the
    /// fly-and-ready state for this side and grid index is queued, and callBack runs when it
    /// finishes.
    /// </summary>
    public void OnPreAttack(System.Action callBack)//已经准备好攻击，播放攻击动画
    {
        if (m_cardMonObjData.m_bfPos == BATTLE_FIGHT_POS.FIGHT_POS_7)
        {
            if (callBack != null)
            {
                callBack();
            }
            return;
        }
        MON_ANI_STATE[] tempAniStateArray;
        if (m_cardMonObjData.m_bIsBelongToHero)
        {
            tempAniStateArray = POS_FLY_AND_READY_ANI[0];
        }
        else
        {
            tempAniStateArray = POS_FLY_AND_READY_ANI[1];
        }
        // Example: a hero card at grid index 2 queues FLY_AND_READY_DOWN3 (18); an enemy card at
        // the same index queues UP3 (12).
        MON_ANI_STATE monAniState = tempAniStateArray[m_cardMonObjData.m_nGridIndex];
        AniQueueData aniData = new AniQueueData();
        aniData.monAniState = monAniState;
        aniData.callBack = callBack;
        m_queueAni.Enqueue(aniData);
        // Moving the layers from the monster range (3000) to the fighting one (4500) lifts every
        // layer of the attacking card above all resting cards while it moves, below the arrows and
        // the engine's maximum of 5000. BackToOriginPos restores the normal offset.
        SetRQ(m_nRenderqueueOffset + (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_MONSTER_FIGHT - (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_MONSTER);//让卡牌显示在前面
    }


    bool m_bIsShowFrontUI = false;
    BATTLE_FIGHT_POS m_bfTargetPos = BATTLE_FIGHT_POS.FIGHT_POS_NONE;

    Action m_atkCompleteHandler;
    Action m_atkShowHitHandler;

    private Vector3 m_vecAtkTargetPos = new Vector3();
    private MonsterObjData m_monObjDataBeAttack = null;
    private bool m_bIsHiterAtk = false;
    /// <summary>
    /// Stores the handlers and target for later steps, picks the point this card moves to, then
    /// enters the chain through OnPreAttack. Handler runs at the very end from PlayNextEvent;
    /// showHitHandler runs at impact in OnAttackComplete.
    /// </summary>
    public void OnAttack(BATTLE_FIGHT_POS bfPos, Action Handler = null, Action showHitHandler = null, MonsterObjData beAttack = null,bool bIsHiterAtk = false)
    {
        m_atkCompleteHandler = Handler;
        m_atkShowHitHandler = showHitHandler;
        m_monObjDataBeAttack = beAttack;
        m_bIsHiterAtk = bIsHiterAtk;

        m_bfTargetPos = bfPos;

        m_bIsShowFrontUI = false;

        if (m_cardMonObjData.m_bIsBelongToHero)
        {
            // FIGHT_POS_NONE sets the front UI flag and sends the card to y 3.5, z 14. x is -0.5
            // for slots 1 and 4, 0 for slots 2 and 5, and 0.5 otherwise.
            if (bfPos == BATTLE_FIGHT_POS.FIGHT_POS_NONE)//直接攻击
            {
                m_bIsShowFrontUI = true;
                if (m_cardMonObjData.m_bfPos == BATTLE_FIGHT_POS.FIGHT_POS_1 ||
                    m_cardMonObjData.m_bfPos == BATTLE_FIGHT_POS.FIGHT_POS_4)
                {
                    m_vecAtkTargetPos = new Vector3(-0.5f, 3.5f, 14);
                }
                else if (m_cardMonObjData.m_bfPos == BATTLE_FIGHT_POS.FIGHT_POS_2 ||
                   m_cardMonObjData.m_bfPos == BATTLE_FIGHT_POS.FIGHT_POS_5)
                {
                    m_vecAtkTargetPos = new Vector3(0f, 3.5f, 14);
                }
                else
                {
                    m_vecAtkTargetPos = new Vector3(0.5f, 3.5f, 14);
                }
            }
            else
            {
                // Against a card, the row is this attacker's slot minus one, so m_bfPos must cast
                // to 1–6 here. Example: an attacker in slot 5 hitting slot 2 uses
                // POS_DOWN_ATTACK_UP[4][1].
                if (bIsHiterAtk)
                {
                    m_vecAtkTargetPos = POS_DOWN_ATTACK_UP[(int)m_cardMonObjData.m_bfPos - 1][0];
                }
                else if (bfPos == BATTLE_FIGHT_POS.FIGHT_POS_1 || bfPos == BATTLE_FIGHT_POS.FIGHT_POS_2 || bfPos == BATTLE_FIGHT_POS.FIGHT_POS_3)
                {
                    m_vecAtkTargetPos = POS_DOWN_ATTACK_UP[(int)m_cardMonObjData.m_bfPos - 1][1];
                }
                else if (bfPos == BATTLE_FIGHT_POS.FIGHT_POS_7)
                {
                    // A FIGHT_POS_7 target means moving straight to beAttack's origin, so beAttack
                    // must be passed in that case.
                    m_vecAtkTargetPos = beAttack.m_vecOriginPos;
                }
                else
                {
                    m_vecAtkTargetPos = POS_DOWN_ATTACK_UP[(int)m_cardMonObjData.m_bfPos - 1][2];
                }
            }
        }
        else
        {
            // The enemy side mirrors the hero cases, using y -3.5.
            if (bfPos == BATTLE_FIGHT_POS.FIGHT_POS_NONE)//直接攻击
            {
                m_bIsShowFrontUI = true;
                if (m_cardMonObjData.m_bfPos == BATTLE_FIGHT_POS.FIGHT_POS_1 ||
                    m_cardMonObjData.m_bfPos == BATTLE_FIGHT_POS.FIGHT_POS_4)
                {
                    m_vecAtkTargetPos = new Vector3(-0.5f, -3.5f, 14);
                }
                else if (m_cardMonObjData.m_bfPos == BATTLE_FIGHT_POS.FIGHT_POS_2 ||
                   m_cardMonObjData.m_bfPos == BATTLE_FIGHT_POS.FIGHT_POS_5)
                {
                    m_vecAtkTargetPos = new Vector3(0f, -3.5f, 14);
                }
                else
                {
                    m_vecAtkTargetPos = new Vector3(0.5f, -3.5f, 14);
                }
            }
            else
            {
                if (bIsHiterAtk)
                {
                    // For enemy hiter attacks the row comes from bfPos, the target slot; the other
                    // cases use the attacker's own slot.
                    m_vecAtkTargetPos = POS_UP_ATTACK_DOWN[(int)bfPos - 1][0];
                }
                else if (bfPos == BATTLE_FIGHT_POS.FIGHT_POS_1 || bfPos == BATTLE_FIGHT_POS.FIGHT_POS_2 || bfPos == BATTLE_FIGHT_POS.FIGHT_POS_3)
                {
                    m_vecAtkTargetPos = POS_UP_ATTACK_DOWN[(int)m_cardMonObjData.m_bfPos - 1][1];
                }
                else if (bfPos == BATTLE_FIGHT_POS.FIGHT_POS_7)
                {
                    m_vecAtkTargetPos = beAttack.m_vecOriginPos;
                }
                else
                {
                    m_vecAtkTargetPos = POS_UP_ATTACK_DOWN[(int)m_cardMonObjData.m_bfPos - 1][2];
                }
            }
        }

        // OnAttackPath runs once the fly-and-ready animation has finished.
        OnPreAttack(OnAttackPath);
    }

    /// <summary>
    /// 攻击移动
    /// </summary>
    private void OnAttackPath()
    {
        // Unity's == treats destroyed objects as null, so a card destroyed before this callback
        // runs returns here.
        if (this == null)
        {
            return;
        }

        // iTween calls OnAttackComplete by name on the moving GameObject when the move ends, so
        // that method must stay on a component of m_cardMonfab.
        Hashtable ht = new Hashtable();
        ht.Add("oncomplete", "OnAttackComplete");
        ht.Add("easetype", iTween.EaseType.easeOutSine);

        if (m_monObjDataBeAttack != null)
        {
            // The near curve is used only when both cards share slot 1, 2 or 3, for example hero
            // slot 2 against enemy slot 2. Slot 1 against slot 2, or any slot 4–6, uses the far
            // curve.
            if ((m_cardMonObjData.m_bfPos == BATTLE_FIGHT_POS.FIGHT_POS_1 &&
                m_monObjDataBeAttack.m_bfPos == BATTLE_FIGHT_POS.FIGHT_POS_1) ||
                (m_cardMonObjData.m_bfPos == BATTLE_FIGHT_POS.FIGHT_POS_2 &&
                m_monObjDataBeAttack.m_bfPos == BATTLE_FIGHT_POS.FIGHT_POS_2) ||
                (m_cardMonObjData.m_bfPos == BATTLE_FIGHT_POS.FIGHT_POS_3 &&
                m_monObjDataBeAttack.m_bfPos == BATTLE_FIGHT_POS.FIGHT_POS_3))
            {
                ht.Add("curve", animNearCurve);
            }
            else
            {
                ht.Add("curve", animFarCurve);
            }
        }
        else
        {
            ht.Add("curve", animFarCurve);
        }


        // Example: moving from y -2.0 to y 1.2 at fSpeed 10 takes 0.32 s. Only the vertical
        // distance counts.
        var t = Mathf.Abs(m_cardMonfab.transform.position.y - m_vecAtkTargetPos.y) / fSpeed;
        ht.Add("time", t);//移动偏差设定
        ht.Add("position", m_vecAtkTargetPos);

        iTween.MoveTo(m_cardMonfab, ht);
    }

    /// <summary>
    /// 攻击完成
    /// </summary>
    private void OnAttackComplete()
    {
        // Each penetrate buff on the attacker spawns a perforation effect at the target's slot.
        // This reads m_monObjDataBeAttack, so an attack carrying such a buff needs a target.
        for (int i = 0; i < m_cardMonObjData.m_listAttackBuffID.Count; i++)
        {
            int nBuffID = m_cardMonObjData.m_listAttackBuffID[i];
            GameDefine.BATTLE_EFFECT_TYPE buffEffectType = BattleMain.GetBuffEffectType(nBuffID);
            if (buffEffectType == GameDefine.BATTLE_EFFECT_TYPE.EFFECT_PENETRATE)
            {
                EffectPosData epd = new EffectPosData();
                epd.m_vecPos = new Vector3();
                epd.m_targetPos = m_monObjDataBeAttack.m_bfPos;
                epd.m_bIsBelongToHero = m_cardMonObjData.m_bIsBelongToHero;
                EffectManager.Inatance.AddCommonEffect((int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_PERFORATION, epd, m_RQEffectFront, false);
            }
        }

        // The target shakes only for a non-hiter attack on a target with a card object. Its shake
        // entry ends with its own BackToOriginPos.
        if (m_monObjDataBeAttack != null && !m_bIsHiterAtk && m_monObjDataBeAttack.m_objCardMon != null)
        {
            m_monObjDataBeAttack.m_objCardMon.OnShake();
        }

        // The impact effect, hurt UI event and showHit callback happen only when a showHitHandler
        // was given. Hero cards use the upper attack point; enemy cards use the lower one.
        if (m_atkShowHitHandler != null)
        {
            if (m_cardMonObjData.m_bIsBelongToHero)
            {
                EffectManager.Inatance.AddCommonEffect((int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_NEAR_ATTACK
                    , m_objAtkPointUp.transform.position
                    , m_RQEffectFront
                    , null
                    , m_bIsShowFrontUI
                    , null
                    , null
                    , new Vector3()
                    , string.Empty
                    );

                if (m_bIsShowFrontUI)
                {
                    if (m_bfTargetPos == BATTLE_FIGHT_POS.FIGHT_POS_NONE)
                    {
                        // Direct attacks send the hurt display event with 1 for hero attackers and
                        // 0 for enemy attackers.
                        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_HURT_PERFORMANCE, 1);
                    }
                }
            }
            else
            {
                EffectManager.Inatance.AddCommonEffect((int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_NEAR_ATTACK
                    , m_objAtkPointDown.transform.position
                    , m_RQEffectFront
                    , null
                    , m_bIsShowFrontUI
                    , null
                    , null
                    , new Vector3()
                    , string.Empty
                    );
                if (m_bIsShowFrontUI)
                {
                    if (m_bfTargetPos == BATTLE_FIGHT_POS.FIGHT_POS_NONE)
                    {
                        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_HURT_PERFORMANCE, 0);
                    }
                }
            }

            m_atkShowHitHandler();
        }

        // The return trip always follows, whether or not a hit handler was given.
        BackToOriginPos();
    }

    /// <summary>
    /// 临时抖动动作
    /// </summary>
    void OnShake()
    {
        // Ordinary cards queue a shake state: DOWN for hero cards, UP for enemy cards. Giants
        // queue nothing here.
        if (!m_cardMonObjData.m_bIsGiantMon)
        {
            AniQueueData Ani = new AniQueueData();
            if (m_cardMonObjData.m_bIsBelongToHero)
            {
                Ani.monAniState = MON_ANI_STATE.MON_ANI_STATE_ON_ATTACK_SHAKE_DOWN;
            }
            else
            {
                Ani.monAniState = MON_ANI_STATE.MON_ANI_STATE_ON_ATTACK_SHAKE_UP;
            }
            // After shaking, the card runs BackToOriginPos, which leads to PlayNextEvent and to
            // this card's own m_atkCompleteHandler if one is set.
            Ani.callBack = BackToOriginPos;

            m_queueAni.Enqueue(Ani);
        }
    }

    /// <summary>
    /// Callback of the giant hit step. It removes End handlers and returns to idle through a
    /// zero-delay timer, like GiantMonOnIdle.
    /// </summary>
    private void GiantMonAniOnHitOver()
    {
        m_skeSpine.state.ClearEndDelegate();

        TCGTimer.Timer.AddTimeListener(() =>
        {
            SetIdleAni();
        }, 0f, TCGTimer.TimerListerType.NULL);
    }

    /// <summary>
    /// Moves the root back to its origin at fSpeed and restores the normal render queues at once,
    /// undoing the lift from OnPreAttack. iTween calls BackToOriginPosOver on arrival.
    /// </summary>
    public void BackToOriginPos()
    {
        if (this == null)
        {
            return;
        }

        Hashtable ht = new Hashtable();
        // Travel time is the vertical distance divided by fSpeed, as in OnAttackPath.
        var t = Mathf.Abs(m_cardMonfab.transform.position.y - m_cardMonObjData.m_vecOriginPos.y) / fSpeed;
        ht.Add("time", t);//移动偏差设定
        ht.Add("position", m_cardMonObjData.m_vecOriginPos);
        ht.Add("oncomplete", "BackToOriginPosOver");

        iTween.MoveTo(m_cardMonfab, ht);
        SetRQ(m_nRenderqueueOffset);
    }


    /// <summary>
    /// Queues a NONE state whose completion runs PlayNextEvent, so the follow-up waits until any
    /// animator entry still playing has finished.
    /// </summary>
    private void BackToOriginPosOver()
    {
        AniQueueData Ani = new AniQueueData();
        Ani.monAniState = MON_ANI_STATE.MON_ANI_STATE_NONE;
        Ani.callBack = PlayNextEvent;
        m_queueAni.Enqueue(Ani);
    }

    /// <summary>
    /// 触发下一动作
    /// </summary>
    void PlayNextEvent()
    {
        // Resets the visual child's local transform, including position only for the ordinary
        // object. It then runs and clears the attack completion handler.
        if ("CarMonObj" == m_objCurCarMon.gameObject.name)
        {
            m_objCurCarMon.transform.localPosition = new Vector3(0f, 0f, 0f);
        }
        m_objCurCarMon.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
        m_objCurCarMon.transform.localScale = new Vector3(1f, 1f, 1f);

        if (m_atkCompleteHandler != null)
        {
            m_atkCompleteHandler();
        }
        // Cleared after the call, so the handler fires once per OnAttack. A later shake-triggered
        // return on this card finds no handler.
        m_atkCompleteHandler = null;
    }

    private Action<object[]> m_onCallBackFun;

    /// <summary>
    /// Queues the back-to-hand state. When it finishes, the effect started in
    /// OnCallBackToHandAniOver hides the card and passes its data to onCallBackFun.
    /// </summary>
    public void OnCallBackToHand(Action<object[]> onCallBackFun)
    {
        m_onCallBackFun = onCallBackFun;
        AniQueueData Ani = new AniQueueData();
        Ani.monAniState = MON_ANI_STATE.MON_ANI_STATE_ON_BACK_TO_HAND;
        Ani.callBack = OnCallBackToHandAniOver;
        m_queueAni.Enqueue(Ani);
    }

    /// <summary>
    /// 回手动作 第一阶段 消失
    /// </summary>
    private void OnCallBackToHandAniOver()
    {
        // OnCallBackToHandStep2Start goes in the completion slot used by the other effect calls,
        // and OnCallBackToHandStep1Over is passed as the extra last argument.
        EffectManager.Inatance.AddCommonEffect((int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_CALLBACK_STEP1
            , m_objEffectNode.transform.position
            , m_RQEffectFront
            , OnCallBackToHandStep2Start
            , false
            , null
            , null
            , new Vector3()
            , EffectManager.COMMON_EVENT_KILL
            , OnCallBackToHandStep1Over
            );
    }

    /// <summary>
    /// 回收牌
    /// </summary>
    private void OnCallBackToHandStep1Over()
    {
        m_cardMonfab.SetActive(false);
    }

    /// <summary>
    /// 从场上飞到回收点
    /// </summary>
    private void OnCallBackToHandStep2Start()
    {
        // The callback receives an array holding only this card's MonsterObjData.
        if (m_onCallBackFun != null)
        {
            m_onCallBackFun(new object[] { m_cardMonObjData });
        }
    }

    /// <summary>
    /// 受攻击
    /// </summary>
    /// <param name="hitInfo"></param>
    public void OnHit(CliBatMonCardData hitInfo)
    {
        if (hitInfo == null)
        {
            return;
        }
        else
        {
            // The sign of m_nDamage picks the display. Positive shows a cure number; negative
            // shows a damage number and, for giants, queues the hit clip; zero shows nothing.
            // Stats are refreshed for every non-null hitInfo.
            if (hitInfo.m_nDamage != 0)
            {
                if (hitInfo.m_nDamage > 0)
                {
                    FightNumManager.Inatance.AddFightNum(hitInfo.m_nDamage, FightNumManager.NUM_TYPE.NUM_TYPE_CURE, m_objEffectNode);
                }
                else
                {
                    if (m_cardMonObjData.m_bIsGiantMon)
                    {
                        GiantMonAniData data = new GiantMonAniData(true);
                        data.m_infoAni.m_strAniName1 = GIANT_MON_ANI[(int)GIANT_MON_ANI_TYPE.GIANT_MON_ANI_TYPE_BEHIT];
                        data.m_infoAni.m_strAniName2 = GIANT_MON_ANI[(int)GIANT_MON_ANI_TYPE.GIANT_MON_ANI_TYPE_BEHIT];
                        data.m_callBack = GiantMonAniOnHitOver;
                        m_queueGiantAni.Enqueue(data);
                    }

                    FightNumManager.Inatance.AddFightNum(hitInfo.m_nDamage, FightNumManager.NUM_TYPE.NUM_TYPE_DAMAGE, m_objEffectNode);

                    if (BattleMain.m_bIsHaveTeach)
                    {
                        EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA,
                            TeachManager.BATTLE_STATE_TYPE.MONSTER_HIT,
                            m_cardMonObjData.m_cardMonDataVo.m_nCardId,
                            m_objCarMon);
                    }
                }
            }
            OnUpdateAttr(hitInfo);
        }
    }


    /// <summary>
    /// hp扣血属性数值刷新
    /// </summary>
    /// <param name="hitInfo"></param>
    public void OnUpdateAttr(CliBatMonCardData hitInfo)
    {
        if (hitInfo == null)
        {
            return;
        }

        // Negative values clamp to 0, so an m_nHp of -3 shows '0'. Unlike ChangeDef, max hp is
        // stored on every call, but only when m_texDef exists.
        int temp = 0;
        if (m_texAtt != null)
        {
            temp = hitInfo.m_nAtk <= 0 ? 0 : hitInfo.m_nAtk;
            m_texAtt.text = temp.ToString();
            if (m_nCurAtk != temp)
            {
                m_nCurAtk = temp;
                PlayNumChangeAni("AtkLab");
            }

        }
        if (m_texDef != null)
        {
            temp = hitInfo.m_nHp <= 0 ? 0 : hitInfo.m_nHp;
            m_texDef.text = temp.ToString();
            if (m_nCurHp != temp)
            {
                m_nCurHp = temp;
                PlayNumChangeAni("DefLab");
            }
            temp = hitInfo.m_nMaxHp <= 0 ? 0 : hitInfo.m_nMaxHp;
            m_nMaxHp = temp;
        }

        // Colours are reapplied on every call, even when nothing changed.
        ChangeTextColor();
    }

    /// <summary>
    /// 增益属性数值刷新
    /// </summary>
    /// <param name="hitInfo"></param>
    public void OnGainAttr(CliBatMonCardData hitInfo)
    {
        if (hitInfo == null)
        {
            return;
        }
        OnUpdateAttr(hitInfo);
    }

    /// <summary>
    /// 数值变色
    /// </summary>
    private void ChangeTextColor()
    {
        //攻击
        if (m_nCurAtk > m_cardMonObjData.m_cardMonDataVo.m_cardInfo.nAtk)    //高于原力量，变绿
        {
            // Attack turns green only when it is above the card's base nAtk; otherwise it is
            // white.
            m_texAtt.color = new Color(0f, 1f, 0f);
        }
        else                                                                //等于或低于原力量，原色
        {
            m_texAtt.color = new Color(1f, 1f, 1f);
        }
        //防御
        if (m_nCurHp < m_nMaxHp)                  //最大值大于当前值，变红
        {
            // Defence is red while current hp is below max. Example with base nDef 4: 3/6 is red,
            // 6/6 is green because the max of 6 exceeds 4, 4/4 is white, and 7/6 is green.
            m_texDef.color = new Color(1f, 0f, 0f);
        }
        else if (m_nCurHp == m_nMaxHp)          //最大值等于当前值
        {
            if (m_nMaxHp > m_cardMonObjData.m_cardMonDataVo.m_cardInfo.nDef) //大于原来血量变绿
            {
                m_texDef.color = new Color(0f, 1f, 0f);
            }
            else    //无任何变化，还原白色
            {
                m_texDef.color = new Color(1f, 1f, 1f);
            }
        }
        else                                    //当前值高于最大值，变绿
        {
            m_texDef.color = new Color(0f, 1f, 0f);
        }
    }

    private GameEvent.EventType onRestoreEventType = GameEvent.EventType.ERROR;

    /// <summary>
    /// Stops the Animator, snaps the rotation back to m_QuatRot, and moves the card to its origin
    /// over a fixed 0.5 s. On arrival, OnRestoreOver sends eventType with the card data.
    /// </summary>
    public void OnRestore(GameEvent.EventType eventType = GameEvent.EventType.ERROR)
    {
        onRestoreEventType = eventType;
        if (m_animator != null)
        {
            m_animator.enabled = false;
        }
        Hashtable ht = new Hashtable();
        ht.Add("time", 0.5f);//移动偏差设定
        ht.Add("position", m_cardMonObjData.m_vecOriginPos);
        ht.Add("oncomplete", "OnRestoreOver");

        iTween.MoveTo(m_cardMonfab, ht);
        m_cardMonfab.transform.rotation = m_cardMonObjData.m_QuatRot;
    }

    private void OnRestoreOver()
    {
        if (onRestoreEventType != GameEvent.EventType.ERROR)
        {
            EventManager.SendEvent(onRestoreEventType, m_cardMonObjData);
        }
    }

    public void PushMove(GRID_INDEX gridIndex)
    {
        Hashtable ht = new Hashtable();
        ht.Add("time", 0.5f);//移动偏差设定
        // Moves to the hero spawn position at gridIndex over 0.5 s, whichever side the card
        // belongs to, with no completion callback.
        Vector3 target = MonsterObjData.HERO_MON_BORN_TRANSFORM[(int)gridIndex].m_VecPos;
        ht.Add("position", target);

        iTween.MoveTo(m_cardMonfab, ht);
    }

    /// <summary>
    /// 改变透明度
    /// </summary>
    /// <param name="startAlpha"></param>
    /// <param name="endAlpha"></param>
    public void ChangeAlpha(float startAlpha, float endAlpha, float changeTime = 1.0f)
    {
        // Returns when the current alpha already equals the target, without restarting the timer.
        // A startAlpha of -1 continues from the current alpha; any other value jumps there first.
        if (m_fCurAlpha == endAlpha)
        {
            return;
        }
        m_fStartAlpha = startAlpha;
        if (startAlpha == -1)
        {
            m_fStartAlpha = m_fCurAlpha;
        }
        else
        {
            m_fCurAlpha = startAlpha;
        }

        m_fEndAlpha = endAlpha;
        m_fCurTime = 0.0f;
        m_fEndTime = changeTime;

        // The root is activated so a fade-in can become visible, and the first step runs at once.
        m_cardMonfab.SetActive(true);
        UpdateAlpha();
    }

    private void UpdateAlpha()
    {
        m_fCurTime = m_fCurTime + Time.deltaTime;
        // t is the remaining fraction of the fade, falling from 1 to 0. Example: fading 1 to 0
        // over 1 s, after 0.25 s t is 0.75 and Lerp(end, start, t) gives 0.75. A changeTime of 0
        // gives t = 0 at once, so the end alpha is applied without dividing by zero.
        float t = (m_fEndTime - m_fCurTime) < 0 ? 0 : (m_fEndTime - m_fCurTime);
        if (t > 0)
        {
            t = t / m_fEndTime;
        }

        float fNowAlpha = Mathf.Lerp(m_fEndAlpha, m_fStartAlpha, t);
        // Any value outside 0–1, such as a start above 1, snaps to the end alpha.
        if (fNowAlpha > 1 || fNowAlpha < 0)
        {
            fNowAlpha = m_fEndAlpha;
        }
        // Walks three levels below the visual object: children, grandchildren and
        // great-grandchildren.
        foreach (Transform childstep in m_objCurCarMon.transform)
        {
            ChangeChildAlpha(childstep, fNowAlpha);
            if (childstep.childCount == 0)
            {
                continue;
            }
            foreach (Transform t2 in childstep.transform)
            {
                ChangeChildAlpha(t2, fNowAlpha);
                if (t2.childCount == 0)
                {
                    continue;
                }
                foreach (Transform t3 in t2.transform)
                {
                    ChangeChildAlpha(t3, fNowAlpha);
                }
            }
        }

        m_fCurAlpha = fNowAlpha;
        // A fade that reaches 0 deactivates the root; ChangeAlpha reactivates it.
        if (m_fCurAlpha == 0)
        {
            m_cardMonfab.SetActive(false);
        }
    }

    /// <summary>
    /// 刷新Child透明度
    /// </summary>
    /// <param name="child"></param>
    /// <param name="fAlpha"></param>
    private void ChangeChildAlpha(Transform child, float fAlpha)
    {
        // Spine objects get the skeleton's alpha. Other renderers get material.color alpha, which
        // gives each renderer its own material instance. Objects without a renderer are skipped.
        if (child != null && child.renderer != null)
        {
            SkeletonAnimation skeAni = child.GetComponent<SkeletonAnimation>();
            if (skeAni != null)
            {
                skeAni.Skeleton.A = fAlpha;
                return;
            }
            Color color = child.renderer.material.color;
            color.a = fAlpha;
            child.renderer.material.color = color;
        }
    }

    /// <summary>
    /// Set once a giant step's effect has spawned, so its Spine event and End handlers spawn it
    /// only once.
    /// </summary>
    private bool bIsPlayGiantAniEffect = false;

    /// <summary>
    /// 巨鬼怪处理 按buff进行处理
    /// </summary>
    /// <param name="nBuffID"></param>
    /// <param name="curSmallBattleEvent"></param>
    /// <param name="data"></param>
    public void OnGiantMonProcess(int nBuffID, CliBatSmallEventData curSmallBattleEvent, GiantMonInfo data, Action Handler = null)
    {
        //巨鬼怪
        if (!m_cardMonObjData.m_bIsGiantMon || curSmallBattleEvent == null || data == null || data.GetGiantMonInfoDic == null)
        {
            if (Handler != null)
            {
                Handler();
            }
            return;
        }

        GiantAniInfo infoAni;
        // Giant steps come from the GiantMonInfo dictionary keyed by buff id. With no entry, a
        // non-giant card or missing data, Handler runs at once.
        bool bIsContain = data.GetGiantMonInfoDic.TryGetValue(nBuffID, out infoAni);
        if (bIsContain == false)
        {
            if (Handler != null)
            {
                Handler();
            }
        }
        else
        {
            // Handler becomes the step's callback and runs when the step ends, or in the same
            // frame for an effect-only step.
            GiantMonAniData Ani = new GiantMonAniData(true);
            Ani.m_infoAni = infoAni;
            Ani.m_callBack = Handler;
            m_queueGiantAni.Enqueue(Ani);
        }
    }
}
