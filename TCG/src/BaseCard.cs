/*
 * Drives one card object in the battle scene. SetCardData builds its visual children from a prefab
 * chosen by card style, fills materials and texts by child mesh name, and computes its shown cost.
 * SetRQ then layers every face in the render queue relative to a per-card offset. Card motion
 * comes in two kinds: Animator clips, which callers queue as CardAniQueueData entries that Update
 * plays one at a time before calling their callback, and iTween moves, whose completion methods
 * are named as strings. Several flows end in a burn or use effect whose callback sends an optional
 * GameEvent and calls CardDestroy, and static counters plus m_nState are shared by all cards so
 * that the last card of a replace group can announce the group's end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TCGTimer;

public class BaseCard : MonoBehaviour
{
    /// <summary>
    /// m_nRenderqueueOffset steps in units of this value. SetRQOffset(5) gives an offset of 80, so
    /// every face of the card shifts by 80 in the render queue.
    /// </summary>
    private const int RQ_OFFSET = 16; // RenderQueue offset between two card(16 = one card's full queue span)
    /// <summary>
    /// Key handed to SoundManager.PlaySFXWithAnim together with the integer value of a
    /// CARD_ANI_STATE, here and in Update.
    /// </summary>
    private const string ANIMATOR_KEY = "AniState";
    /// <summary>
    /// 动画状态
    /// </summary>
    public enum CARD_ANI_STATE
    { 
        /// <summary>
        /// AIN_STATE_ERROR marks the current animation slot as empty, and Update dequeues a new
        /// entry only while the slot holds it. MOVEIN_1..4 and MOVEOUT_1..4 must stay consecutive
        /// because callers compute them as MOVEIN_1 + index or MOVEOUT_1 + index. The integer
        /// values are sent to the Animator, so renumbering changes which clip plays.
        /// </summary>
        AIN_STATE_ERROR = -1,
        AIN_STATE_IDLE = 0,                 // 待机。没有选卡操作
        AIN_STATE_MOVEIN_1,                 // 选卡后牌上升-1
        AIN_STATE_MOVEIN_2,                 // 选卡后牌上升-2
        AIN_STATE_MOVEIN_3,                 // 选卡后牌上升-3
        AIN_STATE_MOVEIN_4,                 // 选卡后牌上升-4
        AIN_STATE_MOVEOUT_1,                // 选卡后牌放下-1
        AIN_STATE_MOVEOUT_2,                // 选卡后牌放下-2
        AIN_STATE_MOVEOUT_3,                // 选卡后牌放下-3
        AIN_STATE_MOVEOUT_4,                // 选卡后牌放下-4
        AIN_STATE_GET_CARD,                 // 进入手牌 
        AIN_STATE_USE_CARD,                 // 使用
        AIN_STATE_USE_CARD_ENEMY,           // 敌方使用
    }
    /// <summary>
    /// 卡牌选择状态
    /// </summary>
    public enum CARD_SEL_STATE
    {
        /// <summary>
        /// ChangeSelState maps NONE and INTO_GRID to no flare with the shadow shown. SEL_CHANGE
        /// maps to flare state 2 and CAN_MOVE to flare state 1, and both of those hide the shadow.
        /// </summary>
        NONE = 0,                           // 默认显示
        SEL_CHANGE,                         // 选择换牌显示
        CAN_MOVE,                           // 可移动
        INTO_GRID,                          // 禁止显示
    }

    /// <summary>
    /// Set to this GameObject in Awake. iTween moves, effect positions and CardDestroy all act on
    /// it, so iTween completion messages reach methods of this component.
    /// </summary>
    [HideInInspector]
    public GameObject cardfab;              // prefab读取到的场景实例    
    /// <summary>
    /// Filled in SetCardData and refreshed by ReBindMeshFilter. SetRQ walks this array and does
    /// nothing while it is null.
    /// </summary>
    private MeshFilter[] arrMeshFilter;

    /// <summary>
    /// Stored by SetCardData. UpdateCost, UpdateCost2 and UpdateAtkDef return early while it is
    /// null.
    /// </summary>
    [HideInInspector]
    public CardDataVo m_cardDataVo;         // 对应的卡牌数据
    /// <summary>
    /// Target of the BackToHand and OnRestore moves, and the point LateUpdate keeps the collider on
    /// while the card is displayed.
    /// </summary>
    [HideInInspector]
    public Vector3 m_vecRestorePos;         // 复原到的位置点
    /// <summary>
    /// Defaults to 80, five RQ_OFFSET steps. SetRQOffset replaces it, and OnRestore and the bake
    /// reapply it.
    /// </summary>
    [HideInInspector]
    public int m_nRenderqueueOffset = RQ_OFFSET * 5;
    // 手牌发光层级
    private int m_RQEffectFront;
    /// <summary>
    /// Like m_RQEffectFront above, this is recomputed by every SetRQ as the offset plus an effect
    /// base queue. The front value goes to the burn and use effects, and the back value goes to the
    /// flare object.
    /// </summary>
    private int m_RQEffectBack;
    
    /// <summary>
    /// Cleared when Update starts a queued clip and by OnLost. Set again by BackToHandOver, and by
    /// OnSelectCardMoveIn when hand changes are allowed.
    /// </summary>
    public bool bIsCanSel { get; private set; }

    private CARD_SEL_STATE m_selState;
    // 能否移动显示层对象
    private GameObject m_canMoveCard;
    /// <summary>
    /// True only while SetCardFlareState shows a flare, that is in states 1 and 2.
    /// </summary>
    public bool m_bIsCanMove;

    /// <summary>
    /// Found by name in SetCardData. ChangeSelState turns its renderer off in SEL_CHANGE and
    /// CAN_MOVE and back on in the other states.
    /// </summary>
    private GameObject m_shadowPlane;
    public GameObject m_shadowCaster;
    private Animator m_animator;
    private Queue<CardAniQueueData> m_queueAni;   // 卡牌动画播放队列
    /// <summary>
    /// A struct slot, since it is filled field by field without new. Its aniState equals
    /// AIN_STATE_ERROR whenever no clip is running.
    /// </summary>
    private CardAniQueueData m_curAniData;        // 当前执行的动画数据
    /// <summary>
    /// 费用数值变化动画
    /// </summary>
    private Animation m_aniNumChange;
    /// <summary>
    /// 上次费用值
    /// </summary>
    public int m_nLastCost = 0;
    /// <summary>
    /// 是否选择换牌 (保留牌)
    /// </summary>
    private bool m_bIsReplace = false;

    /// <summary>
    /// Stays null until SetCardData loads a prefab. Once it is set, later SetCardData calls skip
    /// loading and instantiating children again.
    /// </summary>
    private GameObject  cardPrefab = null;
    /// <summary>
    /// Set at the start of doBakeCardTex, so a card bakes at most once while this stays true.
    /// </summary>
    public bool m_bBakedMesh;

    /// <summary>
    /// Result of the bake. It is handed to OnBakeTexture and destroyed in CardDestroy.
    /// </summary>
    Texture2D m_tBakedTexture;
    public Action<Texture2D> OnBakeTexture;
    private MMeshText m_textMeshCost;       // 费用文本
    private MMeshText m_textMeshAtk;        // 攻击文本
    private MMeshText m_textMeshDef;        // 防御文本

    /// <summary>
    /// Shared by OnGain and OnBorn, so the most recent of those two calls decides whether the card
    /// burns after its clip.
    /// </summary>
    private bool m_bIsDieAtOnce;            // 立刻消亡
    // 选择展示顺序
    private int m_nSelShowIndex;
    // 1：回手牌 0：选择换牌
    private static int m_nState = 0;
    // 卡牌返回手牌时使用，完成时调用
    private int m_nHandCardTotal;
    private GameEvent.EventType m_eventBackToHand;
    // 替换完成总数
    private int nOnReplaceMoveOutTotal;
    /// <summary>
    /// These per-card totals, and nOnReplaceMoveOutTotal above, are compared against the static
    /// counters below.
    /// </summary>
    private int nOnReplaceMoveInTotal;
    // 替换总数量
    private static int m_nMoveInCount = 0;
    /// <summary>
    /// Static, so every card instance increments the same counters. The card whose increment
    /// reaches its total resets the counter to zero and sends the group-finished event.
    /// </summary>
    private static int m_nMoveOutCount = 0;
    // 立刻消亡回调事件
    private GameEvent.EventType m_eventOnBorn;
    private GameEvent.EventType m_eventOnGain;
    private GameEvent.EventType m_eventOnGainReturn;
    private bool needSelfChangeCost = false;//手牌费用会改变时设置为true，防止无用的计算
    /// <summary>
    /// Zero or negative: it drops by one per qualifying monster for each hand-cost buff and is
    /// added to the base cost in UpdateCost2.
    /// </summary>
    private int selfChangeCost = 0;
    private int aureChangeCost = 0;//场上怪物减费
    /// <summary>
    /// 放大显示中
    /// </summary>
    private bool _isDisplay;
    /// <summary>
    /// Set in OnDisplay and cleared in OnRestore, while _hasDisplay below stays true until the
    /// restore move has finished.
    /// </summary>
    public bool IsDisplay
    {
        get { return _isDisplay; }
        set { _isDisplay = value; }
    }

    /// <summary>
    /// 放大显示过
    /// </summary>
    private bool _hasDisplay;    

    private BoxCollider cardBoxCollider;
    // 弹出卡牌选择界面时，手牌设置为kinematic刚体，并开启射线检测，免除主角碰撞检测错误
    private Rigidbody cardRigidbody;

    public static readonly Vector3 BORN_POS = new Vector3(12f, 0, 30f);
    public static readonly Vector3 DETAILED_SHOW_POS = new Vector3(0f, 0f, 10f);
    public static readonly Vector3 BORN_ROTATE = new Vector3(15f, 110f, 30f);
    public static readonly Vector3 CARD_FACE_ROTATE = new Vector3(0, -180f, 0);

    private GameEvent.EventType useEventType;
    private GameEvent.EventType lostCardEventType;

    void Awake()
    {
        // Every iTween in this class targets cardfab, so the oncomplete names such as
        // OnDisplayComplete resolve to methods on this component.
        cardfab = gameObject;
        m_queueAni = new Queue<CardAniQueueData>();
        // Empties the current slot so that Update's first pass treats the card as idle and can
        // pull from the queue.
        m_curAniData.Clear();

        m_animator = cardfab.GetComponent<Animator>();
        if (m_animator != null)
        {
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_animator, ANIMATOR_KEY, (int)CARD_ANI_STATE.AIN_STATE_IDLE, true);
        }
    }

    // Use this for initialization
    void Start()
    {
        // The attack/defense layer plus the card offset: with the default offset 80 this is
        // RENDERQUEUE_CARD_ATK_DEF + 80. OnRestore sets it again.
        cachedRenderQueue = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_ATK_DEF + m_nRenderqueueOffset;
        m_bIsReplace = false;
        //初始化碰撞
        cardBoxCollider = gameObject.GetComponent<BoxCollider>();

        // Paired with the UnRegisterEvent in CardDestroy.
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_EVENT_CHECK_CARDCOST_CHANGE, this.OnChangeHandCardCost);        
    }

    /// <summary>
    /// 生成静态碰撞体，用于展示卡牌，鼠标点击穿越手牌
    /// </summary>
    public void GenStCollider()
    {
        // Adds a box only when none was found in Start or added earlier. Its zero depth makes it a
        // flat 3.12 by 4.6 rectangle centered on the card's origin.
        if (cardBoxCollider == null)
        {
            cardBoxCollider = gameObject.AddComponent<BoxCollider>();
            cardBoxCollider.center = Vector3.zero;
            cardBoxCollider.size = new Vector3(3.12f, 4.6f, 0f);
        }
    }

    /// <summary>
    /// 生成动态碰撞体，用于开启射线检测，避免优先碰撞到不需要的玩家
    /// </summary>
    private void GenDyCollider()
    {
        // Added once, and kinematic with gravity off so physics never moves the card.
        // detectCollisions false keeps it out of collision handling.
        if (cardRigidbody == null)
        {
            cardRigidbody = gameObject.AddComponent<Rigidbody>();
            cardRigidbody.mass = 0.01f;
            cardRigidbody.angularDrag = 0f;
            cardRigidbody.useGravity = false;
            cardRigidbody.isKinematic = true;
            cardRigidbody.detectCollisions = false;
        }
    }


    /// <summary>
    /// 需把 .prefab/.fbx/.png/.mat 放置 Assert/Resources/ 下讀取
    /// http://answers.unity3d.com/questions/162180/load-prefab-resources-asset-bundles.html
    /// </summary>
    void InstantiateChildrenFromPrefab(Transform parent, GameObject prefab)
    {
        // Instantiates a temporary copy of the prefab, moves its direct children under parent and
        // then destroys the emptied root.
        GameObject go = Instantiate(prefab) as GameObject;
        BetterList<Transform> children = new BetterList<Transform>();
        int childCount = go.transform.childCount;
        // Children are collected first because reparenting removes them from go, and that would
        // shift GetChild indexes in the middle of the loop.
        for(int i = 0; i < childCount; ++i)
            children.Add(go.transform.GetChild(i));
        for(int i = 0; i < childCount; ++i)
        {
            Transform trans = children[i];
            // Assigning Transform.parent keeps the world pose. The local pose from the prefab is
            // therefore saved and written back, which keeps the prefab's layout relative to the
            // new parent.
            var localPosition = trans.localPosition;
            var localRotation = trans.localRotation;
            var localScale = trans.localScale;
            trans.parent = parent;
            trans.localPosition = localPosition;
            trans.localRotation = localRotation;
            trans.localScale = localScale;
        }
        Destroy(go);
    }

    // 藉用composable render texture來得到平面化的卡牌
    public void BakeCardTex(int width = 512, bool excludeNoBaked = true, bool isBakeForUI = false)
    {
        // Caps the requested width at 1024 on devices with at least 1024 MB of memory and a screen
        // at least 720 pixels high, and at 512 otherwise. Smaller requests pass through unchanged:
        // for example, 2048 on an 800 MB device becomes 512, while 256 stays 256.
        if (SystemInfo.systemMemorySize >= 1024 && Screen.height >= 720)
        {
            width = Mathf.Min(1024, width);
        }
        else
        {
            width = Mathf.Min(512, width);
        }
        StartCoroutine(doBakeCardTex(width, excludeNoBaked, isBakeForUI));        
    }

    private IEnumerator doBakeCardTex(int width = 1024, bool excludeNoBaked = true, bool isBakeForUI = false)
    {
        // The flag is set before the first yield, so a second BakeCardTex started during the wait
        // finds it already set and bakes nothing.
        if (!m_bBakedMesh)
        {
            m_bBakedMesh = true;
            // Waits until the end of the frame so the card's meshes and texts have been rendered
            // once before baking.
            yield return new WaitForEndOfFrame();
            MMeshText.ParentPanel.Refresh();

            // Bakes at the fixed offset 80 (RQ_OFFSET * 5) whatever the card's hand position, then
            // reapplies the card's own offset afterwards.
            SetRQ(RQ_OFFSET * 5);
            
            Prerender.Instance.BaseCard = transform;
            m_tBakedTexture = Prerender.Instance.BakeCardTex(width, excludeNoBaked, isBakeForUI);
            // Re-reads the child MeshFilters after the bake, so the following SetRQ works on the
            // current set of children.
            ReBindMeshFilter();
            SetRQ(m_nRenderqueueOffset);        // focus back original render queue

            if (OnBakeTexture != null && m_tBakedTexture != null)
            {
                OnBakeTexture(m_tBakedTexture);
            }
        }
        yield break;
    }

    public void UpdateCost2(bool needRefresh = false)
    {
        if (m_cardDataVo == null)
            return;
        // The shown cost is the base current cost plus the two non-positive modifiers. For
        // example, m_nCurCost 5 with selfChangeCost -2 and aureChangeCost -1 shows 2. The text is
        // rewritten and the number animation replayed only when this value differs from
        // m_nLastCost, unless needRefresh forces it.
        int nShowCost = selfChangeCost + aureChangeCost + m_cardDataVo.m_nCurCost;
        if (needRefresh || (m_nLastCost != nShowCost))
        {
            m_nLastCost = nShowCost;
            m_textMeshCost.text = m_cardDataVo.getstrCurCost(nShowCost);
            if (m_textMeshCost)
                m_aniNumChange = m_textMeshCost.GetComponent<Animation>();
            if (m_aniNumChange)
            {
                m_aniNumChange.enabled = true;
                m_aniNumChange.Play();
            }
        }
    }

    // nCost : 改变后的值
    public void UpdateCost(int nCost, bool needRefresh = false)
    {
        if (m_cardDataVo == null)
            return;
        // Stores the new base cost only. The buff modifiers keep their last computed values and
        // UpdateCost2 adds them.
        m_cardDataVo.m_nCurCost = nCost;
        UpdateCost2(needRefresh);
    }

    // nType：0为攻击，1为防御   nValue：改变后的值
    public void UpdateAtkDef(int nType, int nValue)
    {
        if (m_cardDataVo == null)
            return;
        // Any nType other than 0 is treated as defense.
        if (nType == 0)
        {
            m_cardDataVo.m_nCurAtk = nValue;
            if (m_textMeshAtk)
                m_textMeshAtk.text = m_cardDataVo.m_strCurAtk;
        }
        else
        {
            m_cardDataVo.m_nCurDef = nValue;
            if (m_textMeshDef)
                m_textMeshDef.text = m_cardDataVo.m_strCurDef;
        }
    }

    public void SetCardData(CardDataVo _cardDataVo)
    {
        m_cardDataVo = _cardDataVo;
        if (m_cardDataVo == null)
            return;

        // 判断能否改变费用
        ArrayList arrBuff = m_cardDataVo.m_cardInfo.arrListBuff;
        // Flags the card if any of its own buffs has the hand-card cost effect. The flag is never
        // cleared here, so MayChangeCostBySelf keeps recounting for this card afterwards.
        for (int i = 0; i < arrBuff.Count; ++i)
        {
            int nBuffID = (int)arrBuff[i];
            int nParam = 0;
            GameDefine.BATTLE_EFFECT_TYPE eType = BattleMain.GetBuffEffectType(nBuffID, out nParam);
            if (eType == GameDefine.BATTLE_EFFECT_TYPE.EFFECT_HAND_CARD_COST)
            {
                needSelfChangeCost = true;
            }
        }

        CardInfo.CardStyle cardStyle = m_cardDataVo.m_cardInfo.eCardStyle;
        // Instantiating will take some time
        if (cardPrefab == null)
        {
            // Monster and YellowRed share the monster layout, with FlowerPlane active only for
            // YellowRed. Skill also swaps its frame material, and Hero hides RarePlane. A style
            // not listed loads no prefab and adds no children.
            if (cardStyle == CardInfo.CardStyle.Monster || cardStyle == CardInfo.CardStyle.YellowRed)
            {
                cardPrefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/Card/BaseCard_Monster");
                InstantiateChildrenFromPrefab(transform, cardPrefab);

                transform.FindChild("FlowerPlane").gameObject.SetActive(cardStyle == CardInfo.CardStyle.YellowRed);
            }
            else if (cardStyle == CardInfo.CardStyle.Skill)
            {
                cardPrefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/Card/BaseCard_Skill");
                InstantiateChildrenFromPrefab(transform, cardPrefab);

                transform.FindChild("FramePlane").GetComponent<MeshRenderer>().sharedMaterial =
                    Singleton<GameDataManager>.Instance.LoadObject<Material>(m_cardDataVo.m_cardInfo.FRAMEBG_MATERIALS);
            }
            else if (cardStyle == CardInfo.CardStyle.Hero)
            {
                cardPrefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/Card/BaseCard_Hero");
                InstantiateChildrenFromPrefab(transform, cardPrefab);

                transform.FindChild("RarePlane").gameObject.SetActive(false);
            }
            else if(cardStyle == CardInfo.CardStyle.GiantMonster)
            {
                cardPrefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/Card/BaseCard_BigMon");
                InstantiateChildrenFromPrefab(transform, cardPrefab);
            }
            else if (cardStyle == CardInfo.CardStyle.BigPic_Mon)    // BigPic_Mon 无投影
            {
                cardPrefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/Card/BaseCard_BigPicMon");
                InstantiateChildrenFromPrefab(transform, cardPrefab);
            }
            else if (cardStyle == CardInfo.CardStyle.BigPic_Skill) // BigPic_Skill 无投影
            {
                cardPrefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/Card/BaseCard_BigPicSkill");
                InstantiateChildrenFromPrefab(transform, cardPrefab);
            }
        }
        
        // The shadow children are optional. A prefab without them leaves these fields as they
        // were.
        Transform shadowPlane = transform.FindChild("ShadowPlane");
        if (shadowPlane != null)
        {
            m_shadowPlane = shadowPlane.gameObject;
        }

        Transform shadowCaster = transform.FindChild("ShadowCaster");
        if (shadowCaster != null)
        {
            m_shadowCaster = shadowCaster.gameObject;
        }

        // 获取cardfab下所有MeshRender组件
        arrMeshFilter = cardfab.GetComponentsInChildren<MeshFilter>();
        if (arrMeshFilter == null)
        {
            return;
        }

         
        // 可移动的光效
        m_canMoveCard = cardfab.transform.FindChild("CardFlareEffect").gameObject;

        // Each child mesh is matched by its GameObject name: the matching branch picks a material,
        // sets a text or toggles visibility, and any chosen material is assigned after the chain.
        // A child renamed in a prefab gets no setup here and no layer in SetRQ.
        for (int i = 0; i < arrMeshFilter.Length; i++)
        {
            Material material = null;

            // icon 面
            if (arrMeshFilter[i] && arrMeshFilter[i].name == "IconPlane")
            {
                int xx = i;

                material = Singleton<GameDataManager>.Instance.LoadObject<Material>(m_cardDataVo.m_cardInfo.ICON_MATERIALS);
                // MeshFilter.mesh gives this filter its own copy of the mesh, so the UV edits
                // below leave the shared asset unchanged.
                Mesh mesh = arrMeshFilter[xx].mesh;
                if (material == null)
                {
                    // When the icon material is missing, a fallback icon is loaded. It is assigned
                    // by the common step after the chain, because material is no longer null.
                    material = Singleton<GameDataManager>.Instance.LoadObject<Material>("Card/CardIcon/Materials/10049");
                    LogMgr.Log("### material " + m_cardDataVo.m_cardInfo.ICON_MATERIALS + " not found", LogType.Log);
                }
                else
                {
                    arrMeshFilter[xx].renderer.material = material;
                }

                /////////////////////////
                // 设置uv
                Texture2D texture = material.mainTexture as Texture2D;
                // Stretches UVs by texture size on the assumption of a four-vertex quad. For
                // 256x256, u runs from -0.5 to 1.5 and v from 0 to 2, so the image spans half the
                // width and half the height. 256x512 halves only the width and 512x256 only the
                // height, while 512x512 and any other size keep the mesh UVs.
                if (texture != null)
                {
                    int width = texture.width;
                    int height = texture.height;
                    // 很胖
                    if (width == 256 && height == 256)
                    {
                        Vector2[] uvs = mesh.uv;
                        uvs[0] = new Vector2(-0.5f, 2f);
                        uvs[1] = new Vector2(1.5f, 2f);
                        uvs[2] = new Vector2(-0.5f, 0f);
                        uvs[3] = new Vector2(1.5f, 0f);
                        mesh.uv = uvs;
                    }
                        // 又长又窄
                    else if (width == 256 && height == 512)
                    {
                        Vector2[] uvs = mesh.uv;
                        uvs[0] = new Vector2(-0.5f, 1f);
                        uvs[1] = new Vector2(1.5f, 1f);
                        uvs[2] = new Vector2(-0.5f, 0f);
                        uvs[3] = new Vector2(1.5f, 0f);
                        mesh.uv = uvs;
                    }
                        // 比较短比较宽
                    else if (width == 512 && height == 256)
                    {
                        Vector2[] uvs = mesh.uv;
                        uvs[0] = new Vector2(0f, 2f);
                        uvs[1] = new Vector2(1f, 2f);
                        uvs[2] = new Vector2(0f, 0f);
                        uvs[3] = new Vector2(1f, 0f);
                        mesh.uv = uvs;
                    }
                        // 512, 512 最正常
                    else if (width == 512 && height == 512)
                    {
                    }
                }
            }
            // 攻防面
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "AtkDefPlane" && !string.IsNullOrEmpty(m_cardDataVo.m_cardInfo.ATKANDDEF_MATERIALS))
            {
                material = Singleton<GameDataManager>.Instance.LoadObject<Material>(m_cardDataVo.m_cardInfo.ATKANDDEF_MATERIALS);
                // Skill cards hide the attack/defense plane, while its material is still loaded
                // and assigned below.
                if (_cardDataVo.m_cardInfo.nCardType == (int)GameDefine.CARD_TYPE.SKILL)
                {
                    arrMeshFilter[i].gameObject.SetActive(false);
                }
                else
                {
                    arrMeshFilter[i].gameObject.SetActive(true);
                }
            }
            // 卡底面
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "BaseCard(Clone)" || arrMeshFilter[i] && arrMeshFilter[i].name == "CardMosterDisPlay(Clone)")
            {
                material = Singleton<GameDataManager>.Instance.LoadObject<Material>(m_cardDataVo.m_cardInfo.CARDBG_MATERIALS);
            }
            // 卡框面
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "FramePlane" && !string.IsNullOrEmpty(m_cardDataVo.m_cardInfo.FRAMEBG_MATERIALS))
            {
                material = Singleton<GameDataManager>.Instance.LoadObject<Material>(m_cardDataVo.m_cardInfo.FRAMEBG_MATERIALS);
            }
            // 费用底面
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "CostPlane" && !string.IsNullOrEmpty(m_cardDataVo.m_cardInfo.COSTBG_MATERIALS))
            {
                material = Singleton<GameDataManager>.Instance.LoadObject<Material>(m_cardDataVo.m_cardInfo.COSTBG_MATERIALS);
            }
            // 名称面
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "NamePlane" && !string.IsNullOrEmpty(m_cardDataVo.m_cardInfo.NAMEBG_MATERIALS))
            {
                material = Singleton<GameDataManager>.Instance.LoadObject<Material>(m_cardDataVo.m_cardInfo.NAMEBG_MATERIALS);
            }
            // 稀有度标记
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "RarePlane" && !string.IsNullOrEmpty(m_cardDataVo.m_cardInfo.RAREBG_MATERIALS))
            {
                material = Singleton<GameDataManager>.Instance.LoadObject<Material>(m_cardDataVo.m_cardInfo.RAREBG_MATERIALS);
            }
            // 卡背面
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "CardBackPlane" && !string.IsNullOrEmpty(m_cardDataVo.m_cardInfo.CARDFRAMEBG_MATERIALS))
            {
                material = Singleton<GameDataManager>.Instance.LoadObject<Material>(m_cardDataVo.m_cardInfo.CARDFRAMEBG_MATERIALS);
            }
            // 描述文本
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "DescTxtPlane")
            {
                MMeshText mText = arrMeshFilter[i].GetComponent<MMeshText>();
                if (mText)
                {
                    mText.text = m_cardDataVo.m_cardInfo.strRuleText;
                }
            }
            // 卡牌价格
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "CostTxtPlane")
            {
                // Cost is first computed here, when the cost text is found: both modifiers are
                // refreshed, and UpdateCost2(true) writes the text even if m_nLastCost already
                // matches.
                m_textMeshCost = arrMeshFilter[i].GetComponent<MMeshText>();
                MayChangeCostBySelf();
                MayChangeCostByMon();
                UpdateCost2(true);
            }
            // 卡牌攻击
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "AtkTxtPlane")
            {
                m_textMeshAtk = arrMeshFilter[i].GetComponent<MMeshText>();
                if (m_textMeshAtk)
                {
                    m_textMeshAtk.text = m_cardDataVo.m_strCurAtk;
                }
                // Skill cards hide the attack number, and the defense branch below does the same
                // for the defense number.
                if (_cardDataVo.m_cardInfo.nCardType == (int)GameDefine.CARD_TYPE.SKILL)
                {
                    arrMeshFilter[i].gameObject.SetActive(false);
                }
                else
                {
                    arrMeshFilter[i].gameObject.SetActive(true);
                }
            }
            // 卡牌防御
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "DefTxtPlane")
            {
                m_textMeshDef = arrMeshFilter[i].GetComponent<MMeshText>();
                if (m_textMeshDef)
                {
                    m_textMeshDef.text = m_cardDataVo.m_strCurDef;
                }
                if (_cardDataVo.m_cardInfo.nCardType == (int)GameDefine.CARD_TYPE.SKILL)
                {
                    arrMeshFilter[i].gameObject.SetActive(false);
                }
                else
                {
                    arrMeshFilter[i].gameObject.SetActive(true);
                }
            }
            // 卡牌名称
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "NameTxtPlane")
            {
                MMeshText _mText = arrMeshFilter[i].GetComponent<MMeshText>();
                if (_mText)
                {
                    _mText.text = m_cardDataVo.m_cardInfo.strName;
                }
            }
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "RacePlane")
            {
                // The race plane follows the card's m_bDisplayRace flag, while RaceTxtPlane below
                // gets the race text.
                arrMeshFilter[i].gameObject.SetActive(m_cardDataVo.m_cardInfo.m_bDisplayRace);
            }
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "RaceTxtPlane")
            {
                MMeshText _mText = arrMeshFilter[i].GetComponent<MMeshText>();
                if (_mText)
                    _mText.text = m_cardDataVo.m_cardInfo.m_strRace;
            }

            // sure，set it
            if (material != null)
            {
                // Renderer.material gives this renderer its own material instance, so later
                // renderQueue changes in SetRQ stay on this card.
                arrMeshFilter[i].renderer.material = material;
            }
        }
        cardfab.SetActive(true);
    }

    public void ReBindMeshFilter()
    {
        arrMeshFilter = cardfab.GetComponentsInChildren<MeshFilter>();
    }

    /// <summary>
    /// Gives each named face its fixed base queue plus _offset. This keeps one card's faces in the
    /// same relative order while the whole card moves above or below other cards. For example,
    /// offset 80 puts the text faces at RENDERQUEUE_CARD_TXT + 80 and the card back at 4084.
    /// </summary>
    private void SetRQ(int _offset)
    {
        if (arrMeshFilter == null)
        {
            return;
        }
        int nRenderQueue = 0;
        for (int i = 0; i < arrMeshFilter.Length; i++)
        {
            // icon 面            
            if (arrMeshFilter[i] && arrMeshFilter[i].name == "IconPlane")
            {
                // Monster cards use the monster icon layer, and every other card type uses the
                // magic icon layer.
                if (m_cardDataVo.m_cardInfo.nCardType == (int)GameDefine.CARD_TYPE.MONSTER)     // monster
                    nRenderQueue = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_MONSTER_TYPE_ICON + _offset;
                else                                            // other
                    nRenderQueue = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_MAGIC_TYPE_ICON + _offset;
            }
            // 攻防面
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "AtkDefPlane")
            {
                nRenderQueue = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_ATK_DEF + _offset;
            }
            // 描述面
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "DescPlane")
            {
                nRenderQueue = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_FRAME_DESCBG + _offset;
            }
            // 卡底面
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "BaseCard(Clone)")
            {
                nRenderQueue = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_BG + _offset;
            }
            // 花纹面
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "FlowerPlane")
            {
                // Hero and big-picture styles draw the flower plane at 4005 plus the offset
                // instead of the flower layer.
                if (m_cardDataVo.m_cardInfo.eCardStyle == CardInfo.CardStyle.Hero || 
                    m_cardDataVo.m_cardInfo.eCardStyle == CardInfo.CardStyle.BigPic_Mon || 
                    m_cardDataVo.m_cardInfo.eCardStyle == CardInfo.CardStyle.BigPic_Skill)
                {
                    nRenderQueue = 4005 + _offset;
                }
                else
                {
                    nRenderQueue = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_FLOWER + _offset;
                }                
            }
            // 卡框面
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "FramePlane")
            {
                nRenderQueue = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_FRAME_DESCBG + _offset;
            }
            // 费用底面
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "CostPlane")
            {
                nRenderQueue = 4013 + _offset;
            }
            // 名称面
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "NamePlane")
            {
                nRenderQueue = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_NAMEBG_COST + _offset;
            }
            // 稀有度标记
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "RarePlane")
            {
                nRenderQueue = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_RARE + _offset;
            }
            // 卡背面
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "CardBackPlane")
            {
                nRenderQueue = 4004 + _offset;
            }
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "ShadowPlane")
            {
                nRenderQueue = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_SHADOW + _offset;
            }
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "BottomPlane")
            {
                nRenderQueue = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_BOTTOM + _offset;
            }
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "RacePlane")
            {
                nRenderQueue = 4013 + _offset;
            }
            //文字
            else if (arrMeshFilter[i] && (arrMeshFilter[i].name == "DescTxtPlane" || arrMeshFilter[i].name == "CostTxtPlane" || arrMeshFilter[i].name == "AtkTxtPlane" || arrMeshFilter[i].name == "DefTxtPlane" || arrMeshFilter[i].name == "NameTxtPlane" || arrMeshFilter[i].name == "RaceTxtPlane"))
                nRenderQueue = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_TXT + _offset;
            else if (arrMeshFilter[i] && arrMeshFilter[i].name == "bakedMesh")
            {
                nRenderQueue = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_CARDBAKED + _offset;
            }
            // Uses Renderer.material, so each call changes only this card's own material
            // instances.
            arrMeshFilter[i].renderer.material.renderQueue = nRenderQueue;
        }

        // With offset 80, effects started by this card use RENDERQUEUE_CARD_EFFECT_FRONT + 80 and
        // the flare uses RENDERQUEUE_CARD_EFFECT_BACK + 80.
        m_RQEffectFront = _offset + (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_EFFECT_FRONT;
        m_RQEffectBack = _offset + (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_EFFECT_BACK;
        // m_canMoveCard is set in SetCardData, so before that call only the effect values are
        // updated.
        if (m_canMoveCard != null)
        {
            m_canMoveCard.renderer.material.renderQueue = m_RQEffectBack;
        }
    }

    /// <summary>
    /// Callback at the end of a MOVEIN clip. It serves both the opening selection (m_nState 0) and
    /// replacement cards moving in (m_nState 1).
    /// </summary>
    public void OnSelectCardMoveIn()
    {
        if (BattleData.Instance.m_bIsCanChangeHandCard)
            bIsCanSel = true;
        // Turns the Animator off so the card holds its last pose until Update dequeues another
        // clip.
        m_animator.enabled = false;
        if (m_nState == 0)
        {
            // In recorded replays with ORDER_BATTLE_CHANGE_CARD set, the enemy's hand count
            // decides which card is last.
            BattleFighterData heroData = BattleData.Instance.m_heroData;
            // 回放时屏蔽换牌动画，但要给出服务器通知
            if (Globals.Instance.m_isRecord && BattleRecord.Instance.ORDER_BATTLE_CHANGE_CARD)
                heroData = BattleData.Instance.m_enemyData;
            //回放时，对方无法再通过按钮跳过（之后若有修改见BattleRecord.OnJumpToSpecified中的注释）
            if (m_nSelShowIndex == heroData.m_listHandCards.Count - 1)
            {
                BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_DEAL;
                if (BattleData.Instance.m_bIsCanChangeHandCard)
                    EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOWSTARTARRCARD);
                else
                    EventManager.SendEvent(GameEvent.EventType.BATTLE_REPLACE_CARD_MOVEINOVER);
            }
        }
        else
        {
            // The replacement path shares the static m_nMoveInCount with all cards. With nTotal 2,
            // the second card to finish resets it and sends MOVEINOVER.
            m_nMoveInCount++;
            if (nOnReplaceMoveInTotal == m_nMoveInCount)
            {
                m_nMoveInCount = 0;
                EventManager.SendEvent(GameEvent.EventType.BATTLE_REPLACE_CARD_MOVEINOVER);
            }
        }
    }

    /// <summary>
    /// Runs from the one-second timer set in DelayOut, not from the Animator queue, and destroys
    /// the card after counting it.
    /// </summary>
    public void OnSelectCardMoveOut()
    {
        m_animator.enabled = false;
        m_nMoveOutCount++;
        if (nOnReplaceMoveOutTotal == m_nMoveOutCount)
        {
            m_nMoveOutCount = 0;
            EventManager.SendEvent(GameEvent.EventType.BATTLE_REPLACE_CARD_MOVEOUTOVER);
        }
        CardDestroy();
    }

    public void OnSelectShow(int nIndex)
    {
        m_nSelShowIndex = nIndex;
        // Sets the shared m_nState to 0, so OnSelectCardMoveIn takes the opening-selection path
        // for every card.
        m_nState = 0;
        StartCoroutine(DelaySelectShow(nIndex));
    }

    // 选中展示
    private IEnumerator DelaySelectShow(int nIndex)
    {
        // Staggers cards by 0.3 s per index and picks MOVEIN_1 + index. Index 2, for example,
        // waits 0.6 s and plays MOVEIN_3, and indexes 0 to 3 map to the four move-in clips.
        yield return new WaitForSeconds(nIndex * 0.3f);    
        CardAniQueueData aniQueueData;
        aniQueueData.aniState = CARD_ANI_STATE.AIN_STATE_MOVEIN_1 + nIndex;
        aniQueueData.callBack = this.OnSelectCardMoveIn;
        m_queueAni.Enqueue(aniQueueData);                
    }
    #region 出卡动画完毕重定位
    public void OnGain(int nCount, bool bIsDieAtOnce = false, GameEvent.EventType eventType = GameEvent.EventType.None)
    {
        // Queues the use clip with GainOver as its callback. The die flag and the event are kept
        // in fields for GainOver to read.
        this.m_bIsDieAtOnce = bIsDieAtOnce;
        m_eventOnGain = eventType;
        CardAniQueueData aniQueueData;
        aniQueueData.aniState = CARD_ANI_STATE.AIN_STATE_USE_CARD;
        aniQueueData.callBack = this.GainOver;
        m_queueAni.Enqueue(aniQueueData);
    }

    private void GainOver()
    {
        m_animator.enabled = false;

        // The burning path sends m_eventOnGain at once and leaves removal to the burn effect's
        // callback. The other path resets the scale to 1, asks for a hand relayout and sends the
        // event 0.5 s later.
        if (m_bIsDieAtOnce)
        {
            EffectManager.Inatance.AddCommonEffect((int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_BURN_CARD, cardfab.transform.position, m_RQEffectFront, this.OnBurnOver);
            if (m_eventOnGain != GameEvent.EventType.None)
                EventManager.SendEvent(m_eventOnGain);
        }
        else
        {
            this.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            EventManager.SendEvent(GameEvent.EventType.BATTLE_CARD_ON_POS_REFRESH);

            if (m_eventOnGain != GameEvent.EventType.None)
                StartCoroutine(DelaySendEvent(m_eventOnGain));
        }
    }

    private void OnGainBurnOver()
    {
        if (m_eventOnGain != GameEvent.EventType.None)
            EventManager.SendEvent(m_eventOnGain);
        CardDestroy();
    }

    public void OnGainReturnHand(bool bIsDieAtOnce = false, GameEvent.EventType eventType = GameEvent.EventType.None,bool bIsHero = true, bool bIsToHand = true)
    {
        // Stored in a field so that OnGainReturnHandBurnOver can send it once the delayed move or
        // burn has finished.
        m_eventOnGainReturn = eventType;
        StartCoroutine(DelayGainReturnHand(bIsDieAtOnce, bIsHero, bIsToHand));
    }

    private IEnumerator DelayGainReturnHand(bool bIsDieAtOnce=false, bool bIsHero=true, bool bIsToHand = true)
    {
        // After a one-second pause the card burns, or a hero card sent to hand triggers a relayout
        // plus a delayed event. Otherwise the card flies for 0.5 s to y -14 for a hero card or y
        // +14 for an enemy card, and is destroyed in OnGainReturnHandBurnOver.
        yield return new WaitForSeconds(1f);                
        if (bIsDieAtOnce)
        {
            EffectManager.Inatance.AddCommonEffect((int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_BURN_CARD, cardfab.transform.position, m_RQEffectFront, this.OnGainReturnHandBurnOver);
        }
        else
        {
            if (bIsHero)
            {
                if (bIsToHand)
                {                    
                    EventManager.SendEvent(GameEvent.EventType.BATTLE_CARD_ON_POS_REFRESH);
                    if (m_eventOnGainReturn != GameEvent.EventType.None)
                        StartCoroutine(DelaySendEvent(m_eventOnGainReturn));
                }
                else
                {
                    Singleton<SoundManager>.Instance.PlaySFX("Custom_BackToHand");

                    Hashtable dy = new Hashtable();
                    dy.Add("time", 0.5f);
                    // iTween calls oncomplete by method name on the moved object, so renaming
                    // OnGainReturnHandBurnOver breaks this without a compile error.
                    dy.Add("oncomplete", "OnGainReturnHandBurnOver");
                    dy.Add("position", new Vector3(0, -14, 16f));
                    iTween.MoveTo(cardfab, dy);
                }
            }
            else
            {
                Singleton<SoundManager>.Instance.PlaySFX("Custom_BackToHand");

                Hashtable dy = new Hashtable();
                dy.Add("time", 0.5f);
                dy.Add("oncomplete", "OnGainReturnHandBurnOver");
                dy.Add("position", new Vector3(0, 14, 16f));
                iTween.MoveTo(cardfab, dy);
            }
        }
    }

    private void OnGainReturnHandBurnOver()
    {
        if (m_eventOnGainReturn != GameEvent.EventType.None)
            EventManager.SendEvent(m_eventOnGainReturn);
        CardDestroy();
    }

    public void OnBorn(int nCount, bool bIsDieAtOnce = false, GameEvent.EventType eventType = GameEvent.EventType.None)
    {
        this.m_bIsDieAtOnce = bIsDieAtOnce;
        // Queues the get-card clip and keeps the event for OnBornMoveComplete or OnBurnOver.
        m_eventOnBorn = eventType;
        CardAniQueueData aniQueueData;
        aniQueueData.aniState = CARD_ANI_STATE.AIN_STATE_GET_CARD;
        aniQueueData.callBack = this.OnBornMoveComplete;
        m_queueAni.Enqueue(aniQueueData);
    }

    private void OnBornMoveComplete()
    {
        m_animator.enabled = false;
        // Burning removes the card through OnBurnOver. Otherwise the hand is relaid out and the
        // event follows half a second later.
        if (this.m_bIsDieAtOnce)
        {
            EffectManager.Inatance.AddCommonEffect((int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_BURN_CARD, cardfab.transform.position, m_RQEffectFront, this.OnBurnOver);
        }
        else
        {
            EventManager.SendEvent(GameEvent.EventType.BATTLE_CARD_ON_POS_REFRESH);

            if (m_eventOnBorn != GameEvent.EventType.None)
                StartCoroutine(DelaySendEvent(m_eventOnBorn));
        }
    }

    private IEnumerator DelaySendEvent(GameEvent.EventType eventType)
    {
        // Used after a relayout request, so listeners get the event half a second after the hand
        // starts moving.
        yield return new WaitForSeconds(0.5f);
        EventManager.SendEvent(eventType);
    }

    private void OnBurnOver()
    {
        // Sends m_eventOnBorn, which OnBorn set, before removing the card.
        if (m_eventOnBorn != GameEvent.EventType.None)
            EventManager.SendEvent(m_eventOnBorn);
        CardDestroy();
    }
    #endregion

    public void CardDestroy()
    {
        // Final step of the burn, use and move-out flows. It removes the listener added in Start,
        // then destroys this GameObject, and so this component, along with the baked texture.
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_EVENT_CHECK_CARDCOST_CHANGE, this.OnChangeHandCardCost); 
        Destroy(cardfab);
        Destroy(m_tBakedTexture);
    }

    #region 回到手牌
    // nIndex : 0为第一个回去 nTotal : 总数
    public void BackToHand(int nIndex, int nTotal, GameEvent.EventType eventType = GameEvent.EventType.None,bool isHero=true)
    {
        // nIndex travels through oncompleteparams into BackToHandOver. That method sends eventType
        // only for the card whose index equals nTotal, and the other cards only become selectable
        // again.
        m_nHandCardTotal = nTotal;
        m_eventBackToHand = eventType;
        Hashtable dy = new Hashtable();
        dy.Add("time", 0.5f);
        dy.Add("oncomplete", "BackToHandOver");
        dy.Add("oncompleteparams", nIndex);
        dy.Add("position", m_vecRestorePos);
        // In recorded replays a non-hero card also shrinks to 0.6 over one second while its 0.5 s
        // move runs.
        if (Globals.Instance.m_isRecord && !isHero)
        { 
            iTween.ScaleTo(cardfab, new Vector3(0.6f, 0.6f, 0.6f), 1f);
        }
        iTween.MoveTo(cardfab, dy);
    }

    private void BackToHandOver(int nCount)
    {        
        bIsCanSel = true;
        // Compares the index passed in BackToHand with the total stored from the same call.
        if (m_nHandCardTotal == nCount && m_eventBackToHand != GameEvent.EventType.None)
            EventManager.SendEvent(m_eventBackToHand);
    }
    #endregion

    #region 卡牌基本信息展示
    public void OnDisplay()
    {
        // Hides any open tip and moves the card to a display point. It raises all faces to offset
        // 1000, above any hand card set with SetRQOffset index 62 or lower (offset 992).
        TipsManager.Instance.Hide();
        if (cardfab)
        {
            // Hero cards, and other cards whose rule text has a keyword or whose main type is a
            // big picture, stop at x -1.6. Other cards center at DETAILED_SHOW_POS.
            if (m_cardDataVo.m_bIsHeroCard)
            {
                Hashtable heroShowData = new Hashtable();
                heroShowData.Add("time", 0.5f);
                heroShowData.Add("oncomplete", "OnDisplayComplete");
                heroShowData.Add("position", new Vector3(-1.6f, 0f, 10f));
                iTween.MoveTo(cardfab, heroShowData);
            }
            else
            {
                Hashtable dy = new Hashtable();
                dy.Add("time", 0.5f);
                dy.Add("oncomplete", "OnDisplayComplete");
                if (!string.IsNullOrEmpty(m_cardDataVo.m_cardInfo.strRuleText))
                {
                    if (KeywordInfo.IsHaveKeyword(m_cardDataVo.m_cardInfo.strRuleText) || 
                        m_cardDataVo.m_cardInfo.mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC ||
                        m_cardDataVo.m_cardInfo.mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC_FLICKER)
                        dy.Add("position", new Vector3(-1.6f, 0f, 10f));
                    else
                        dy.Add("position", DETAILED_SHOW_POS);
                }
                else
                    dy.Add("position", DETAILED_SHOW_POS);
                iTween.MoveTo(cardfab, dy);
            }
            SetRQ(1000);        // 显示时层级提高
        }
        IsDisplay = true;
        // _hasDisplay stays true until the return move completes, which is longer than IsDisplay.
        // LateUpdate therefore keeps the collider at the hand slot during the trip back.
        _hasDisplay = true;
    }

    private void OnDisplayComplete()
    {
        // Runs when the display move ends: hero cards send their data to the hero display event,
        // and other cards open the card tip anchored to cardfab.
        if (m_cardDataVo.m_bIsHeroCard)
        {
            EventManager.SendEvent(GameEvent.EventType.BATTLE_SHOW_HEROCARDDISPLAY,new System.Object[] { m_cardDataVo });
        }
        else
        {
            TipsManager.Instance.ShowCardTips(m_cardDataVo.m_cardInfo, cardfab);
        }       
    }

    public void OnRestore()
    {
        if (cardfab)
        {
            Hashtable dy = new Hashtable();
            dy.Add("time", 0.5f);
            dy.Add("oncomplete", "OnRestoreCompelete");
            dy.Add("position", m_vecRestorePos);
            iTween.MoveTo(cardfab, dy);
            iTween.RotateTo(cardfab, CARD_FACE_ROTATE, 0.5f);
            
            // The render queue drops back right away, not at the end of the 0.5 s return move.
            SetRQ(m_nRenderqueueOffset);
            cachedRenderQueue = (int)GameDefine.RENDERQUEUE.RENDERQUEUE_CARD_ATK_DEF + m_nRenderqueueOffset;
        }
        IsDisplay = false;
        if (m_cardDataVo.m_bIsHeroCard)
        {
            // Sends the same event with null arguments, the counterpart of the call with card data
            // in OnDisplayComplete.
            EventManager.SendEvent(GameEvent.EventType.BATTLE_SHOW_HEROCARDDISPLAY, null);
        }
    }

    private void OnRestoreCompelete()
    {
        _hasDisplay = false;
    }
    #endregion
    /// <summary>
    /// 变更卡牌选择状态
    /// </summary>
    /// <param name="state"></param>
    public void ChangeSelState(CARD_SEL_STATE state = CARD_SEL_STATE.NONE)
    {
        m_selState = state;
        // Resets the flare to off first, so each state change starts with no flare. Only
        // SEL_CHANGE and CAN_MOVE turn it back on, and those two also hide the shadow.
        SetCardFlareState(0);
        switch (m_selState)
        {
            case CARD_SEL_STATE.NONE:
                if (m_shadowPlane != null)
                {
                    m_shadowPlane.renderer.enabled = true;
                }
                break;
            case CARD_SEL_STATE.SEL_CHANGE:
                SetCardFlareState(2);
                if (m_shadowPlane != null)
                {
                    m_shadowPlane.renderer.enabled = false;
                }
                break;
            case CARD_SEL_STATE.CAN_MOVE:
                SetCardFlareState(1);
                if (m_shadowPlane != null)
                {
                    m_shadowPlane.renderer.enabled = false;
                }
                break;
            case CARD_SEL_STATE.INTO_GRID:
                if (m_shadowPlane != null)
                {
                    m_shadowPlane.renderer.enabled = true;
                }
                break;
        }
    }

    // state = 0 关  1 攻击 2 替换
    private void SetCardFlareState(int state)
    {
        // m_bIsCanMove is cleared for every state and set again only for 1 and 2. m_canMoveCard is
        // found in SetCardData, so this method needs SetCardData to have run.
        m_bIsCanMove = false;
        if (state == 0)
        {
            m_canMoveCard.SetActive(false);
        }
        // 可以攻击的种子
        else if (state == 1)
        {
            m_bIsCanMove = true;
            m_canMoveCard.SetActive(true);
            // Copies the effect material's properties onto this card's own material instance and
            // gives _Seed a random value between 0 and 10, so each card carries its own seed.
            Material material = Singleton<GameDataManager>.Instance.LoadObject<Material>("Materials/CardEffect");
            m_canMoveCard.renderer.material.CopyPropertiesFromMaterial(material);
            m_canMoveCard.renderer.material.SetFloat("_Seed", UnityEngine.Random.Range(0f, 10f));
        }
        else if (state == 2)
        {
            m_bIsCanMove = true;
            m_canMoveCard.SetActive(true);
            // State 2 uses the second effect material with the same seeding.
            Material material = Singleton<GameDataManager>.Instance.LoadObject<Material>("Materials/CardEffect 1");
            m_canMoveCard.renderer.material.CopyPropertiesFromMaterial(material);
            m_canMoveCard.renderer.material.SetFloat("_Seed", UnityEngine.Random.Range(0f, 10f));
        }
    }

    // 选择或取消换牌
    public void OnReplace()
    {
        // 不可换牌
        if (!BattleData.Instance.m_bIsCanChangeHandCard)
        {
            return;
        }
        
        // Toggles the card's data between the hero hand list and m_listKickCards. Two calls
        // restore both lists except that the card ends up last in the hand list.
        m_bIsReplace = !m_bIsReplace;
        if (m_bIsReplace)
        {
            BattleData.Instance.m_listKickCards.Add(m_cardDataVo);
            BattleData.Instance.m_heroData.m_listHandCards.Remove(m_cardDataVo);
        }
        else
        {
            BattleData.Instance.m_listKickCards.Remove(m_cardDataVo);
            BattleData.Instance.m_heroData.m_listHandCards.Add(m_cardDataVo);
        }

        if (m_bIsReplace)
        {
            // Tells the UI the new selected flag together with this card's show index.
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_CHANGE_SLECET_CARD_STATE, new System.Object[] { true, m_nSelShowIndex });
            this.ChangeSelState(CARD_SEL_STATE.SEL_CHANGE);
        }
        else
        {
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_CHANGE_SLECET_CARD_STATE, new System.Object[] { false, m_nSelShowIndex });
            this.ChangeSelState(CARD_SEL_STATE.NONE);
        }
    }

    // nIndex : 0为第一个回去 nTotal : 总数
    public void OnReplaceMoveOut(int nIndex, int nTotal)
    {
        // Switches the shared m_nState to 1, so later OnSelectCardMoveIn calls on any card take
        // the replacement path.
        m_nState = 1;
        nOnReplaceMoveOutTotal = nTotal;
        StartCoroutine(DelayOut(nIndex));
    }

    private IEnumerator DelayOut(int nIndex)
    {
        // Staggers by 0.2 s per index and queues MOVEOUT_1 + index with no callback. The
        // one-second timer started here calls OnSelectCardMoveOut, so the card is destroyed one
        // second after its clip is queued.
        yield return new WaitForSeconds(nIndex * 0.2f);
        EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_CHANGE_SLECET_CARD_STATE, new System.Object[] { false, m_nSelShowIndex });
        this.ChangeSelState(CARD_SEL_STATE.NONE);   
        CardAniQueueData aniQueueData;
        aniQueueData.aniState = CARD_ANI_STATE.AIN_STATE_MOVEOUT_1 + nIndex;
        aniQueueData.callBack = null;
        m_queueAni.Enqueue(aniQueueData);
        Timer.AddTimeListener(OnSelectCardMoveOut, 1f, TimerListerType.NULL);
    }
    // nIndex : 0为第一个回去 nTotal : 总数
    public void OnReplaceMoveIn(int nIndex, int nTotal)
    {
        // Only the total is stored here. The shared counter in OnSelectCardMoveIn decides when the
        // group is done.
        nOnReplaceMoveInTotal = nTotal;
        StartCoroutine(DelayIn(nIndex));
    }

    private IEnumerator DelayIn(int nIndex)
    {
        // Same 0.2 s stagger as DelayOut, and index n plays MOVEIN_1 + n.
        yield return new WaitForSeconds(nIndex * 0.2f);
        CardAniQueueData aniQueueData;
        aniQueueData.aniState = CARD_ANI_STATE.AIN_STATE_MOVEIN_1 + nIndex;
        aniQueueData.callBack = this.OnSelectCardMoveIn;
        m_queueAni.Enqueue(aniQueueData);
    }

    #region 卡牌使用
    public void OnUse(GameEvent.EventType eventType = GameEvent.EventType.None, bool bIsByHero = true)
    {
        // A hero use plays USE_CARD, then the use effect, after which the event is sent and the
        // card destroyed. An enemy use plays USE_CARD_ENEMY and sends the event right away,
        // leaving the card in place.
        this.useEventType = eventType;        
        CardAniQueueData aniQueueData;        
        if (bIsByHero)
        {
            aniQueueData.aniState = CARD_ANI_STATE.AIN_STATE_USE_CARD;
            aniQueueData.callBack = this.PlayUseEffect;
        }
        else
        {
            aniQueueData.aniState = CARD_ANI_STATE.AIN_STATE_USE_CARD_ENEMY;
            aniQueueData.callBack = this.PlayEnemyUseEffect;
        }

        m_queueAni.Enqueue(aniQueueData);
    }

    private void PlayUseEffect()
    {
        EffectManager.Inatance.AddCommonEffect((int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_USE_SKILL, cardfab.transform.position, m_RQEffectFront, this.OnUseEffectOver);
    }

    private void PlayEnemyUseEffect()
    {
        // Sends the stored event with an empty argument array, then clears it to None.
        EventManager.SendEvent(useEventType, new object[0]);
        useEventType = GameEvent.EventType.None;
    }

    private void OnUseEffectOver()
    {
        EventManager.SendEvent(useEventType, new object[0]);
        useEventType = GameEvent.EventType.None;
        CardDestroy();
    }

    public void OnEnemyUseEffectFinish()
    {
        // Starts the use effect for a card that went through the enemy path. The effect's end
        // sends useEventType and destroys the card through OnUseEffectOver.
        PlayUseEffect();
    }

    private void OnUseEffectFinish(Vector2 screenViewPort, float zDepth, float during)
    {
        // The Vector2 converts with zero distance from the camera, so all depth comes from zDepth
        // along world forward when the move target is built.
        Vector3 destPos = Camera.main.ViewportToWorldPoint(screenViewPort);

        iTween.MoveTo(gameObject, destPos + Vector3.forward * zDepth, during);
    }
    #endregion

    #region 卡牌消亡
    public void OnLost(int nCount, GameEvent.EventType eventType = GameEvent.EventType.None)
    {
        // Cards lost together are staggered by nCount: the n-th waits 0.2 * n s, so nCount 3
        // starts after 0.6 s. Each card then takes one second to reach (2, -2, 12) before it
        // burns.
        bIsCanSel = false;
        lostCardEventType = eventType;

        Hashtable dy = new Hashtable();
        dy.Add("time", 1f);
        dy.Add("delay", 0.2f * nCount);
        dy.Add("oncomplete", "OnLostMoveComplete");
        dy.Add("position", new Vector3(2f, -2f, 12f));
        iTween.MoveTo(cardfab, dy);
    }

    private void OnLostMoveComplete()
    {
        // The burn plays where the move ended, at the front effect layer of this card.
        EffectManager.Inatance.AddCommonEffect((int)GameDefine.COMMON_SKILLEFFECT_ID.COMMON_SE_BURN_CARD, cardfab.transform.position, m_RQEffectFront, this.OnLostCardBurnOver);
    }

    private void OnLostCardBurnOver()
    {
        // Asks for a hand relayout before sending the optional event and destroying the card.
        EventManager.SendEvent(GameEvent.EventType.BATTLE_CARD_ON_POS_REFRESH);
        if (lostCardEventType != GameEvent.EventType.None)
            EventManager.SendEvent(lostCardEventType);
        CardDestroy();
    }
    #endregion

    public void SetRQOffset(int nOffIndex)
    {
        // Index 3 gives offset 48, and each step moves the whole card by one 16-slot span.
        m_nRenderqueueOffset = RQ_OFFSET * nOffIndex;
        SetRQ(m_nRenderqueueOffset);
    }

    public int cachedRenderQueue { get; private set; }

    public void LateUpdate()
    {
        // While the card is displayed or returning, moves the collider center so the box stays at
        // m_vecRestorePos. The world offset from the restore point is turned into local space
        // without translation and then negated. For example, a card 10 units closer than its slot
        // along z, with no rotation or scale, gets a center 10 units back along local z.
        if (_hasDisplay && cardBoxCollider != null)
        {
            cardBoxCollider.center = -transform.InverseTransformVector(transform.position - m_vecRestorePos);
        }
    }

    public void Update()
    {
        // Plays one clip at a time. While an entry runs, Update waits for normalizedTime on layer
        // 0 to pass 1, then calls the callback and clears the slot. A queued entry starts on a
        // later frame, so consecutive clips are at least one frame apart.
        if (m_animator != null)
        {
            // 当前状态
            if (m_curAniData.aniState != CARD_ANI_STATE.AIN_STATE_ERROR)
            {
                // 动画播放完毕
                if (m_animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1)
                {
                    // 动画完毕后回调
                    if (m_curAniData.callBack != null)
                    {
                        m_curAniData.callBack();
                    }
                    m_curAniData.Clear();
                }
            }
            // 当前命令执行完毕
            else if (m_queueAni != null && m_queueAni.Count > 0)
            {
                // 获取队列中下一个执行的对象
                m_curAniData = m_queueAni.Dequeue();
                // Starting a clip makes the card unselectable until one of the paths that set
                // bIsCanSel runs.
                bIsCanSel = false;
                // enable动画
                m_animator.enabled = true;
                Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_animator, ANIMATOR_KEY, (int)m_curAniData.aniState, true);
            }
        }
    }

    private void OnChangeHandCardCost(object[] args)
    {
        // args[0] gives the kind of change: 0 and 1 recompute only the monster-aura part, while 2
        // and 3 recompute both parts. Any other value is ignored, and the text changes only if the
        // total changes.
        int nType = (int)args[0];
        switch (nType)
        {
            case 0:
            case 1:
                int nDiff = (int)args[1];
                MayChangeCostByMon();
                UpdateCost2();
                break;
            case 2:
                MayChangeCostBySelf();
                MayChangeCostByMon();
                UpdateCost2();
                break;
            case 3:
                MayChangeCostBySelf();
                MayChangeCostByMon();
                UpdateCost2();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// For every hand-cost buff on the card, subtracts one per monster on grids GRID_1 up to
    /// GRID_MAX that is open, revived or newly added and is not a skill card. A parameter from 101
    /// to 200 limits the count to one race: nParam 103 counts only monsters with race 3 in either
    /// race slot. Two such buffs with three qualifying monsters give -6.
    /// </summary>
    private void MayChangeCostBySelf()
    {
        if (!needSelfChangeCost)
            return;
        ArrayList arrBuff = m_cardDataVo.m_cardInfo.arrListBuff;
        selfChangeCost = 0;
        for (int i = 0; i < arrBuff.Count; ++i)
        {
            int nBuffID = (int)arrBuff[i];
            int nParam = 0;
            GameDefine.BATTLE_EFFECT_TYPE eType = BattleMain.GetBuffEffectType(nBuffID, out nParam);
            if (eType == GameDefine.BATTLE_EFFECT_TYPE.EFFECT_HAND_CARD_COST)
            {
                for (GRID_INDEX gi = GRID_INDEX.GRID_1; gi < GRID_INDEX.GRID_MAX; gi++)
                {
                    if (BattleMain.Instance == null)
                        continue;
                    MonsterObjData monster = BattleMain.Instance.GetBattleMonsterByGrid(gi, true);
                    if (monster == null)
                        continue;
                    if (monster.m_nShowState != MONSTER_SHOW_STATE.OPEN_STATE_OPEN &&
                        monster.m_nShowState != MONSTER_SHOW_STATE.OPEN_STATE_RELIVE &&
                        monster.m_nShowState != MONSTER_SHOW_STATE.OPEN_STATE_ADD_NEW)
                        continue;
                    if (monster.m_cardMonDataVo.m_cardInfo.nCardType == (int)GameDefine.CARD_TYPE.SKILL)//技能卡上场时不会生成monsterObj,但在敏捷等环境下,水晶怪打出卡牌（时间结界）碰到技能卡时可能出现意外BUG)
                        continue;
                    if (nParam >= 101 && nParam <= 200) // 种族
                    {
                        int nRace = nParam - 100;
                        if (monster.m_cardMonDataVo.m_cardInfo.nRace1 != nRace &&
                            monster.m_cardMonDataVo.m_cardInfo.nRace2 != nRace)
                        {
                            continue;
                        }
                    }
                    selfChangeCost--;
                }
            }
        }
        // Writes the combined modifier. MayChangeCostByMon writes the same sum, so whichever of
        // the two runs last leaves both fresh parts in _nRealCurCost.
        m_cardDataVo._nRealCurCost = selfChangeCost + aureChangeCost;
    }
    /// <summary>
    /// Sums aura discounts from every qualifying monster. Each EFFECT_CHANGE_CARD_MAGIC effect with
    /// at least two params and a nonzero param[0] subtracts param[0] when param[1]'s filter matches
    /// this card: 0 any card, 1 monster, 2 skill, 3 race param[2], 4 alignment param[2] or an
    /// element group, 5 rarity orange or above. For example, two monsters with a 1-point race-3
    /// aura lower a race-3 card by 2.
    /// </summary>
    private void MayChangeCostByMon()
    {
        aureChangeCost = 0;
        for (GRID_INDEX gi = GRID_INDEX.GRID_1; gi < GRID_INDEX.GRID_MAX; gi++)
        {
            if (BattleMain.Instance == null)
                continue;
            MonsterObjData monster = BattleMain.Instance.GetBattleMonsterByGrid(gi, true);
            if (monster == null)
                continue;
            if (monster.m_nShowState != MONSTER_SHOW_STATE.OPEN_STATE_OPEN &&
                monster.m_nShowState != MONSTER_SHOW_STATE.OPEN_STATE_RELIVE &&
                monster.m_nShowState != MONSTER_SHOW_STATE.OPEN_STATE_ADD_NEW)
            {
                continue;
            }
            if (monster.m_cardMonDataVo.m_cardInfo.nCardType == (int)GameDefine.CARD_TYPE.SKILL)  //技能卡上场时不会生成monsterObj,但在敏捷等环境下,水晶怪打出卡牌（时间结界）碰到技能卡时可能出现意外BUG)
                continue;
            for (int i = 0; i < monster.m_listBuffID.Count; i++)
            {
                int buffid = monster.m_listBuffID[i];
                BuffInfo buffinfo = null;
                StaticData.ms_dicBuffInfo.TryGetValue(buffid, out buffinfo);
                if (buffinfo == null || buffinfo.arrListBuffEffect == null)
                    continue;
                for (int j = 0; j < buffinfo.arrListBuffEffect.Count; j++)
                {
                    BuffEffectStruct beStruct = (BuffEffectStruct)buffinfo.arrListBuffEffect[j];
                    GameDefine.BATTLE_EFFECT_TYPE type = (GameDefine.BATTLE_EFFECT_TYPE)beStruct.nBuffEffectID;
                    if (type != GameDefine.BATTLE_EFFECT_TYPE.EFFECT_CHANGE_CARD_MAGIC)
                        continue;
                    // param[1] selects the filter, so effects with fewer than two params are
                    // skipped.
                    if (beStruct.arrListBuffParam == null || beStruct.arrListBuffParam.Count < 2)
                        continue;
                    if ((int)beStruct.arrListBuffParam[0] != 0)
                    {
                        if (null == m_cardDataVo || null == m_cardDataVo.m_cardInfo)
                        {
                            return;
                        }
                        bool bRightCard = false;
                        switch ((int)beStruct.arrListBuffParam[1])
                        {
                            case 0:
                                bRightCard = true;
                                break;
                            case 1:
                                bRightCard = m_cardDataVo.m_cardInfo.nCardType == (int)GameDefine.CARD_TYPE.MONSTER;
                                break;
                            case 2:
                                bRightCard = m_cardDataVo.m_cardInfo.nCardType == (int)GameDefine.CARD_TYPE.SKILL;
                                break;
                            case 3:
                                bRightCard = beStruct.arrListBuffParam.Count >= 3 && (m_cardDataVo.m_cardInfo.nRace1 == (int)beStruct.arrListBuffParam[2] || m_cardDataVo.m_cardInfo.nRace2 == (int)beStruct.arrListBuffParam[2]);//Debuffinfo.id=437 all cards should got cost decrease
                                break;
                            case 4:
                                bRightCard = beStruct.arrListBuffParam.Count >= 3 && m_cardDataVo.m_cardInfo.nAlignment == (int)beStruct.arrListBuffParam[2];
                                if (!bRightCard && beStruct.arrListBuffParam.Count >= 3)
                                {
                                    // When the alignment does not match directly, param[2] is
                                    // taken as an ElementInfo id, and its comma-separated
                                    // nElementLibrary is searched for the card's alignment. A
                                    // library of "4,6" matches alignment 6.
                                    ElementInfo elementInfo = StaticData.GetDataList<ElementInfo>(StaticData.DataType.DT_ElementInfo).Find((ElementInfo info) => { return info.nID == (int)beStruct.arrListBuffParam[2]; });
                                    if (elementInfo != null)
                                    {
                                        string[] _paramList_String = elementInfo.nElementLibrary.Split(',');
                                        bRightCard = Array.Exists(_paramList_String, (string info) =>
                                        {
                                            int nValue = -1;
                                            int.TryParse(info, out nValue);
                                            return nValue != -1 && nValue == m_cardDataVo.m_cardInfo.nAlignment;
                                        });
                                    }
                                }
                                break;
                            case 5:
                                bRightCard = m_cardDataVo.m_cardInfo.nRare >= (int)GameDefine.RARE.RARE_ORANGE;
                                break;
                            default:
                                break;
                        }
                        if (!bRightCard)
                            continue;
                        // param[0] is the amount, so a value of 2 lowers the shown cost by 2 for
                        // each matching effect.
                        aureChangeCost -= (int)beStruct.arrListBuffParam[0];
                    }
                }
            }
        }
        m_cardDataVo._nRealCurCost = selfChangeCost + aureChangeCost;
    }
    //怪物金币减费
    private void ChangeCostByMonCreateOrDead(bool bIsCreate, System.Collections.Generic.List<int> listBuffID=null)
    {
        // Recomputes the monster part first and the self part last, so the self call writes the
        // final _nRealCurCost. The text is refreshed only if the total changed.
        MayChangeCostByMon();
        MayChangeCostBySelf();
        UpdateCost2();
    }
    public void CheckCostBuff()
    {
        // Like the cost branch in SetCardData, this forces a text rewrite and the number animation
        // even when the total is unchanged.
        MayChangeCostBySelf();
        MayChangeCostByMon();
        UpdateCost2(true);
    }
}
