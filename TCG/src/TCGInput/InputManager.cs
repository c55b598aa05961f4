/*
 * Turns mouse and touch input during a battle into card selection, dragging, placement, ability
 * moves and target picking, and reports each outcome through EventManager events. Init must run
 * first: it loads grid marker prefabs into six board cells plus a hand strip, and the
 * point-in-quad tests (GetGridIndex, isContain, Multiply) and the side helpers read that list.
 * Each Update ray-casts on a press to pick the topmost card, monster, card back or hero head, and
 * stores it in the shared selection fields. While the button is held it shows or drags the hand
 * card, or moves a clone for the move ability, and tracks the highlighted cell. On release it
 * sends the result and clears the selection, while paused replay presses go to RayCast_Record
 * instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

namespace TCGInput
{
    /// <summary>
    /// 卡片交互按钮
    /// </summary>
    [System.Serializable]
    public class InputManager
    {
        /// <summary>
        /// Object picked by the last press; while it is non-null RayCast skips ray-casting, and the
        /// release handling in Update clears it together with the typed references below.
        /// </summary>
        private GameObject m_objCurSel;
        /// <summary>
        /// Typed views of the picked object: a hand card fills m_baseCardSel, a monster or card
        /// back fills the other two via GetComponent, either of which may be null.
        /// </summary>
        private BaseCard m_baseCardSel;
        private CardMonster m_cardMosterSel;
        private CardBack m_cardBackSel;
        /// <summary>
        /// Touch movement delta from the previous frame; rotation strength is based on how much
        /// this delta changed between frames, not on the delta itself.
        /// </summary>
        private Vector3 m_vec3MouseLastDir = Vector3.zero;

        /// <summary>
        /// SmoothDuring is the number of seconds the return slerp takes (Init turns 0.25 into a
        /// factor of 4), RotateFactor scales touch rotation strength, and ClampFactor caps each
        /// Rotate step in degrees.
        /// </summary>
        public float SmoothDuring = 0.25f;
        public float RotateFactor = 3200f;
        public float ClampFactor = 25f;

        private Vector3 m_vec3TargetScreenSpace;
        private Vector3 m_vec3MouseScreenSpace;

        private float mfSmoothDuring = 1;
        private float mfSmoothFactor;
        /// <summary>
        /// The setter stores raw elapsed seconds and the getter returns them times mfSmoothFactor,
        /// so with SmoothDuring 0.25 a stored 0.1 reads as 0.4; before Init sets the factor it
        /// reads 0.
        /// </summary>
        private float m_fSmoothDuring
        {
            get
            {
                return mfSmoothDuring * mfSmoothFactor;
            }
            set
            {
                mfSmoothDuring = value;
            }
        }

        /// <summary>
        /// Evaluated once when the instance is constructed; reverseDpi turns touch pixel movement
        /// into inch-scale movement for the rotation strength.
        /// </summary>
        private float reverseDpi = 1.0f/Screen.dpi;
        private float ReverseDpi = 1.0f / Screen.dpi;


        /// <summary>
        /// 2 / Screen.height fixed at construction; times the pointer y it gives 0 at the bottom
        /// edge, 1 at mid height and 2 at the top, which drives the drag depth below.
        /// </summary>
        private readonly float halfScreenHeightRevese = 2.0f/ Screen.height;

        /// <summary>
        /// Filled by Init in list order GRID_1 to GRID_6 then GRID_HAND; GetGridIndex returns the
        /// first match in this order and compares list position with the enum value of the current
        /// cell.
        /// </summary>
        private List<GRID_DATA> m_listGridData;
        /// <summary>
        /// Cell currently highlighted under a dragged card; GRID_NONE means no highlight, and each
        /// change is announced with BATTLE_SHOW_GRID or BATTLE_HIDE_GRID.
        /// </summary>
        private GRID_INDEX m_curMouseInGrid;
        /// <summary>
        /// Side code last sent with BATTLE_GRID_SIDE_CHANGE, reset to 0 whenever the highlight is
        /// removed.
        /// </summary>
        private int m_curMouseInGridSide;

        /// <summary>
        /// Pointer position at the press or at the last hand-display step; the drag direction test
        /// and the touch rotation delta are measured from it.
        /// </summary>
        private Vector2 m_vecLasMousetPos;

        private static InputManager sInstance;
        /// <summary>
        /// Created on first access; the class is not a MonoBehaviour, so its caller has to run Init
        /// once and drive Update each frame, because it reads per-frame Input button state.
        /// </summary>
        public static InputManager Instance
        {
            get
            {
                if (sInstance == null)
                {
                    sInstance = new InputManager();
                }
                return sInstance;
            }
        }


        /// <summary>
        /// Resets selection state and builds the cell list; the prefab lookups go through
        /// GameDataManager, so that manager must be ready before this runs.
        /// </summary>
        public void Init()
        {
            // Only one touch is tracked; the rotation step later reads Input.GetTouch(0) alone.
            Input.multiTouchEnabled = false;

            #region 数据初始化
            m_vecLasMousetPos = new Vector2();
            // With the default SmoothDuring of 0.25 this is 4; a SmoothDuring of 0 would make it
            // infinite.
            mfSmoothFactor = 1 / SmoothDuring;
            m_objCurSel = null;
            m_baseCardSel = null;
            
            m_curMouseInGrid = GRID_INDEX.GRID_NONE;

            m_listGridData = new List<GRID_DATA>();

            // A 3 rows by 4 columns lattice of marker positions; the board cells are the quads
            // between neighbouring points.
            Bounds[,] _boundsArray = new Bounds[3, 4];
            Vector3[,] _pointArray = new Vector3[3, 4];

            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    // Each path carries row then column, so i=1, j=2 loads grid1-2; if the lookup
                    // returns null the next line throws.
                    GameObject _obj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(string.Format("Prefab/BattleArea/GridPos/grid{0}-{1}", i, j));

                    _pointArray[i, j] = _obj.transform.position;

                    // Extents are half sizes, so each marker gets a 2×2×2 box centred on it.
                    _boundsArray[i, j].center = _obj.transform.position;
                    _boundsArray[i, j].extents = new Vector3(1, 1, 1);
                }
            }

            // Each cell takes four neighbouring lattice points in the order row r column c, r c+1,
            // r+1 c, r+1 c+1; GRID_1 to GRID_3 span rows 0 and 1, GRID_4 to GRID_6 rows 1 and 2,
            // so adjacent cells share an edge, and both trailing vectors are passed as zero.
            m_listGridData.Add(new GRID_DATA(
                GRID_INDEX.GRID_1,
                _pointArray[0, 0],
                _pointArray[0, 1],
                _pointArray[1, 0],
                _pointArray[1, 1],
                new Vector3(),
                new Vector3()));
            m_listGridData.Add(new GRID_DATA(
                GRID_INDEX.GRID_2,
                _pointArray[0, 1],
                _pointArray[0, 2],
                _pointArray[1, 1],
                _pointArray[1, 2],
                new Vector3(),
                new Vector3()));
            m_listGridData.Add(new GRID_DATA(
                GRID_INDEX.GRID_3,
                _pointArray[0, 2],
                _pointArray[0, 3],
                _pointArray[1, 2],
                _pointArray[1, 3],
                new Vector3(),
                new Vector3()));

            m_listGridData.Add(new GRID_DATA(
                GRID_INDEX.GRID_4,
                _pointArray[1, 0],
                _pointArray[1, 1],
                _pointArray[2, 0],
                _pointArray[2, 1],
                new Vector3(),
                new Vector3()));
            m_listGridData.Add(new GRID_DATA(
                GRID_INDEX.GRID_5,
                _pointArray[1, 1],
                _pointArray[1, 2],
                _pointArray[2, 1],
                _pointArray[2, 2],
                new Vector3(),
                new Vector3()));
            m_listGridData.Add(new GRID_DATA(
                GRID_INDEX.GRID_6,
                _pointArray[1, 2],
                _pointArray[1, 3],
                _pointArray[2, 2],
                _pointArray[2, 3],
                new Vector3(),
                new Vector3()));

            // Hand area is a fixed rectangle from x −7.5 to 7.5 and y −8 to −12 at z 21; it comes
            // last in the list, so a point inside both a board cell and the hand resolves to the
            // board cell.
            m_listGridData.Add(new GRID_DATA(
                GRID_INDEX.GRID_HAND,
                new Vector3(- 7.5f, -8f, 21),
                new Vector3(7.5f, -8f, 21),
                new Vector3(- 7.5f, -12f, 21),
                new Vector3(7.5f, -12f, 21),
                new Vector3(),
                new Vector3()));
            #endregion
        }


        /// <summary>
        /// Picks what the pointer is over and makes it the current selection, doing nothing over
        /// UI. With useCached, hand cards are ranked by cachedRenderQueue instead of their
        /// material's current queue; Update does this when switching between displayed hand cards.
        /// </summary>
        private void RayCast(bool useCached = false)
        {
            if (UICamera.isOverUI) 
            {
                return;
            }

            // Only ray-casts when nothing is selected; Update clears m_objCurSel before the
            // useCached call so this branch runs.
            if (m_objCurSel == null)
            {
                #region 射线检测
                Ray _mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
                // RaycastAll does not promise any hit order, so the loop below ranks the hits
                // itself.
                RaycastHit[] _hitArray = Physics.RaycastAll(_mouseRay);

                if (_hitArray != null && _hitArray.Length > 0)
                {
                    int MaxTile = 0;
                    // Starts from the first hit so some pick exists even when every later hit is
                    // skipped.
                    RaycastHit raytemp = _hitArray[0];
                    for (int i = 0, iMax = _hitArray.Length; i < iMax; i++)
                    {
                        RaycastHit hit = _hitArray[i];
                        if (hit.collider == null)
                        {
                            continue;
                        }

                        // Colliders whose name contains "skeleton" are never chosen.
                        if (hit.collider.name.Contains("skeleton"))
                        {
                            continue;
                        }

                        // Once a hero or enemy head is the pick, all later hits are ignored; if
                        // hits[0] is already a head, the loop keeps it.
                        if (raytemp.collider != null && (raytemp.collider.name.Contains("EnemyHeadCollider(Clone)") || raytemp.collider.name.Contains("HeroHeadCollider(Clone)")))
                        {
                            continue;
                        }

                        // 3000 is the rank for colliders without a renderer, or without a BaseCard
                        // in cached mode.
                        int render = 3000;
                        if (useCached)
                        {//使用最后缓存渲染层级（拖拽时使用）
                            BaseCard tempbc = hit.collider.GetComponent<BaseCard>();
                            if (tempbc != null) render = tempbc.cachedRenderQueue;
                        }
                        else
                        {//获取渲染层级
                            if (hit.collider.renderer != null)
                                render = hit.collider.renderer.sharedMaterial.renderQueue;
                        }

                        // A hit replaces the pick when its queue ties or beats the highest seen so
                        // far, so later hits win ties, and head colliders win regardless; for
                        // queues 3000, 3100, 3050 the 3100 hit is kept.
                        MaxTile = Mathf.Max(render, MaxTile);
                        if (MaxTile == render
                            || hit.collider.name.Contains("EnemyHeadCollider(Clone)")
                            || hit.collider.name.Contains("HeroHeadCollider(Clone)"))
                        {//取渲染层值高的或者头像对象，保证玩家选中 敌方/己方 心灵对象
                            raytemp = hit;
                        }
                    }
                    #region 射线检测后的行为                   
                    // Reached when hits[0] had no collider and no later hit replaced it.
                    if (raytemp.collider == null)
                    {
                        return;
                    }

                    // Hand cards match the exact clone name, while monsters, backs and heads match
                    // by substring.
                    if (raytemp.collider.name == "BaseCard(Clone)")
                    {
                        m_objCurSel = raytemp.collider.gameObject;
                        m_baseCardSel = m_objCurSel.GetComponent<BaseCard>();

                        // Baseline for the upward-drag test in Update.
                        m_vecLasMousetPos = Input.mousePosition;

                        //教学相关：拿卡或放卡
                        if (BattleMain.m_bIsHaveTeach)
                        {
                            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA, new object[] { TeachManager.BATTLE_STATE_TYPE.TOUCH_CARD, m_baseCardSel.m_cardDataVo.m_nCardId, m_objCurSel });
                        }
                    }
                    else if (raytemp.collider.name.Contains("CardMonster(Clone)") || raytemp.collider.name.Contains("CardBack(Clone)"))
                    {
                        m_objCurSel = raytemp.collider.gameObject;
                        m_cardMosterSel = m_objCurSel.GetComponent<CardMonster>();
                        m_cardBackSel = m_objCurSel.GetComponent<CardBack>();

                        #region 异能-行军移动
                        // Data from a CardMonster takes priority over a CardBack when both
                        // components are present.
                        MonsterObjData _objData = null;
                        if (_objData == null)
                        {
                            if (m_cardMosterSel != null) _objData = m_cardMosterSel.m_cardMonObjData;
                            else if (m_cardBackSel != null) _objData = m_cardBackSel.m_cardMonObjData;
                        }                  

                        // In the embattle phase a card flagged m_IsMoveCard asks BattleMain for
                        // the cells it may reach; on success a clone follows the pointer instead
                        // of the card itself.
                        if(_objData.m_objCardMon.m_IsMoveCard && BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE)
                        {
                            // Replaced by the out parameter; on release Update checks (int)cell +
                            // 1 against its contents.
                            gridArray = new System.Collections.ArrayList();
                            if (BattleMain.Instance.OnCheckMoveCardOK(_objData,out gridArray))
                            {
                                isCardMoveSelect = true;
                                //克隆卡牌               
                                cloneMoveCardData = BattleMain.Instance.m_MonsterManager.CreateMon(_objData.m_nGridIndex, _objData.m_cardMonDataVo, true, MONSTER_SHOW_STATE.OPEN_STATE_SHOW);
                                cloneMoveCardData.m_objCardMon.m_IsMoveCardClone = true;
                                // The clone's BoxCollider is disabled so Physics ray-casts skip it
                                // while it is dragged.
                                m_objCurClone = cloneMoveCardData.m_objCardMon.m_cardMonfab;
                                //克隆卡解除碰撞体
                                m_objCurClone.GetComponent<BoxCollider>().enabled = false;

                                //显示可以移动格子
                                BattleMain.Instance.OnShowMoveCardGridAndFlag(gridArray);
                                // Returns before the detail event, so starting a move does not
                                // open the monster display.
                                return;
                            }
                        }
                        #endregion

                        // While a target is being picked, pressing a monster does not open its
                        // detail display.
                        if (BattleData.Instance.m_battleStatus != GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE_SEL_TARGET)
                        {
                            if (_objData != null)
                            {
                                EventManager.SendEvent(GameEvent.EventType.BATTLE_SHOW_CARDMOSTERDISPLAY, new object[] { true, _objData });
                            }
                        }
                    }
                    else if (raytemp.collider.name.Contains("EnemyHeadCollider(Clone)")
                                || raytemp.collider.name.Contains("HeroHeadCollider(Clone)")
                                )
                    {
                        // Heads only become m_objCurSel; release handling sends them as targets.
                        m_objCurSel = raytemp.collider.gameObject;
                    }
                    #endregion
                }
                #endregion
            }
            else
            {
                // In replay mode a press while something is selected deselects it and closes the
                // detail display, so successive presses alternate between showing and hiding.
                if (Globals.Instance.m_isRecord)
                {
                    m_objCurSel = null;
                    EventManager.SendEvent(GameEvent.EventType.BATTLE_SHOW_CARDMOSTERDISPLAY, new object[] { false, null });
                }
            }
        }

        /// <summary>
        /// Replay counterpart of RayCast, called from Update only while the replay is paused. Hits
        /// are ranked the same way, but a picked hand card opens the detail display with its card
        /// data instead of sending the teaching event, and no press position is stored.
        /// </summary>
        private void RayCast_Record(bool useCached = false)
        {
            if (UICamera.isOverUI)
            {
                return;
            }

            if (m_objCurSel == null)
            {
                #region 射线检测
                Ray _mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit[] _hitArray = Physics.RaycastAll(_mouseRay);

                if (_hitArray != null && _hitArray.Length > 0)
                {
                    int MaxTile = 0;
                    RaycastHit raytemp = _hitArray[0];
                    for (int i = 0, iMax = _hitArray.Length; i < iMax; i++)
                    {
                        RaycastHit hit = _hitArray[i];
                        if (hit.collider == null)
                        {
                            continue;
                        }

                        if (hit.collider.name.Contains("skeleton"))
                        {
                            continue;
                        }

                        if (raytemp.collider != null && (raytemp.collider.name.Contains("EnemyHeadCollider(Clone)") || raytemp.collider.name.Contains("HeroHeadCollider(Clone)")))
                        {
                            continue;
                        }

                        int render = 3000;
                        if (useCached)
                        {//使用最后缓存渲染层级（拖拽时使用）
                            BaseCard tempbc = hit.collider.GetComponent<BaseCard>();
                            if (tempbc != null) render = tempbc.cachedRenderQueue;
                        }
                        else
                        {//获取渲染层级
                            if (hit.collider.renderer != null)
                                render = hit.collider.renderer.sharedMaterial.renderQueue;
                        }

                        MaxTile = Mathf.Max(render, MaxTile);
                        if (MaxTile == render
                            || hit.collider.name.Contains("EnemyHeadCollider(Clone)")
                            || hit.collider.name.Contains("HeroHeadCollider(Clone)"))
                        {//取渲染层值高的或者头像对象，保证玩家选中 敌方/己方 心灵对象
                            raytemp = hit;
                        }
                    }
                    #region 射线检测后的行为                   
                    if (raytemp.collider == null)
                    {
                        return;
                    }

                    if (raytemp.collider.name == "BaseCard(Clone)")
                    {
                        m_objCurSel = raytemp.collider.gameObject;
                        m_baseCardSel = m_objCurSel.GetComponent<BaseCard>();

                        // Payload here is {true, null, card data}, unlike the two-element form
                        // sent for monsters.
                        EventManager.SendEvent(GameEvent.EventType.BATTLE_SHOW_CARDMOSTERDISPLAY, new object[] { true, null, m_baseCardSel.m_cardDataVo });
                    }
                    else if (raytemp.collider.name.Contains("CardMonster(Clone)") || raytemp.collider.name.Contains("CardBack(Clone)"))
                    {
                        m_objCurSel = raytemp.collider.gameObject;
                        m_cardMosterSel = m_objCurSel.GetComponent<CardMonster>();
                        m_cardBackSel = m_objCurSel.GetComponent<CardBack>();

                        #region 异能-行军移动
                        MonsterObjData _objData = null;
                        if (_objData == null)
                        {
                            if (m_cardMosterSel != null) _objData = m_cardMosterSel.m_cardMonObjData;
                            else if (m_cardBackSel != null) _objData = m_cardBackSel.m_cardMonObjData;
                        }

                        if (_objData.m_objCardMon.m_IsMoveCard && BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE)
                        {
                            gridArray = new System.Collections.ArrayList();
                            if (BattleMain.Instance.OnCheckMoveCardOK(_objData, out gridArray))
                            {
                                isCardMoveSelect = true;
                                //克隆卡牌               
                                cloneMoveCardData = BattleMain.Instance.m_MonsterManager.CreateMon(_objData.m_nGridIndex, _objData.m_cardMonDataVo, true, MONSTER_SHOW_STATE.OPEN_STATE_SHOW);
                                cloneMoveCardData.m_objCardMon.m_IsMoveCardClone = true;
                                m_objCurClone = cloneMoveCardData.m_objCardMon.m_cardMonfab;
                                //克隆卡解除碰撞体
                                m_objCurClone.GetComponent<BoxCollider>().enabled = false;

                                //显示可以移动格子
                                BattleMain.Instance.OnShowMoveCardGridAndFlag(gridArray);
                                return;
                            }
                        }
                        #endregion

                        if (BattleData.Instance.m_battleStatus != GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE_SEL_TARGET)
                        {
                            if (_objData != null)
                            {
                                EventManager.SendEvent(GameEvent.EventType.BATTLE_SHOW_CARDMOSTERDISPLAY, new object[] { true, _objData });
                            }
                        }
                    }
                    else if (raytemp.collider.name.Contains("EnemyHeadCollider(Clone)")
                                || raytemp.collider.name.Contains("HeroHeadCollider(Clone)")
                                )
                    {
                        m_objCurSel = raytemp.collider.gameObject;
                    }
                    #endregion
                }
                #endregion
            }
            else
            {
                if (Globals.Instance.m_isRecord)
                {
                    m_objCurSel = null;
                    EventManager.SendEvent(GameEvent.EventType.BATTLE_SHOW_CARDMOSTERDISPLAY, new object[] { false, null });
                }
            }
        }

        /// <summary>
        /// Order matters: press handling picks a selection, release handling consumes and clears
        /// it, then the drag blocks act on whatever is still selected in the same frame.
        /// </summary>
        public void Update()
        {
            if (Globals.Instance == null)
            {
                return;
            }

            #region 正反序播放下的input检测
            // In a paused replay presses go to RayCast_Record; the battle block below skips its
            // own ray-cast in that case, so one press is not handled twice.
            if (Globals.Instance.m_isRecord)
            {
                if (BattleRecord.Instance == null)
                {
                    return;
                }
                if (BattleRecord.Instance.m_isPause)
                {
                    if (Input.GetMouseButtonDown(0))
                    {

                        RayCast_Record(false);

                    }

                    if (Input.GetMouseButtonUp(0))
                    {
                    }
                }
            }
            #endregion
            #region 原始的input检测
            if (Globals.Instance.m_gameStatus == GameDefine.GAME_STATUS.GAME_STA_BATTLE)
            {
                // No battle input is handled in these phases.
                if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_NONE
                    || BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_INTO
                    || BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_END)
                {
                    return;
                }

                #region 玩家输入响应
                if (Input.GetMouseButtonDown(0) && !(Globals.Instance.m_isRecord && BattleRecord.Instance != null && BattleRecord.Instance.m_isPause))
                {
                    RayCast();
                }

                if (Input.GetMouseButtonUp(0))
                {
                    // When picking a target, releasing over nothing, a hand card or a card back
                    // sends a null target and shows the start button; a monster or head is sent as
                    // the chosen target.
                    if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE_SEL_TARGET)
                    {
                        if (m_objCurSel == null || m_baseCardSel != null ||m_cardBackSel != null)
                        {
                            EventManager.SendEvent(GameEvent.EventType.BATTLE_READY_EMBATTLE_SEL_TARGET, null);
                            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_SHOW_STARTBATTLE_BTN);
                        }
                        else
                        {
                            EventManager.SendEvent(GameEvent.EventType.BATTLE_READY_EMBATTLE_SEL_TARGET, new object[] { m_objCurSel });
                        }
                    }

                    // bIsCanSel gates every hand-card action on release.
                    if (m_objCurSel != null && m_baseCardSel != null && m_baseCardSel.bIsCanSel)
                    {
                        // During the deal, with swaps allowed, releasing a hand card replaces it.
                        if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_DEAL
                            && BattleData.Instance.m_bIsCanChangeHandCard)
                        {
                            m_baseCardSel.OnReplace();
                        }
                        else if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE)
                        {
                            // Placement needs a board cell under the pointer; releasing over the
                            // hand or empty space sends the card back with OnRestore.
                            if (m_curMouseInGrid != GRID_INDEX.GRID_HAND && m_curMouseInGrid != GRID_INDEX.GRID_NONE)
                            {
                                EventManager.SendEvent(GameEvent.EventType.BATTLE_READY_EMBATTLE_CARD, new object[] { m_curMouseInGrid, m_baseCardSel.m_cardDataVo, m_curMouseInGridSide });
                            }
                            else
                            {
                                m_baseCardSel.OnRestore();
                            }
                        }
                        else if (BattleData.Instance.m_battleStatus != GameDefine.BATTLE_STATUS.BAT_STA_DEAL_END
                            && BattleData.Instance.m_battleStatus != GameDefine.BATTLE_STATUS.BAT_STA_DEAL
                            && BattleData.Instance.m_battleStatus != GameDefine.BATTLE_STATUS.BAT_STA_INTO)
                        {
                            // In any other phase except deal, deal end and entry, the card is sent
                            // back.
                            m_baseCardSel.OnRestore();
                        }
                    }

                    TipsManager.Instance.Hide();
                    #region 异能-移动卡牌
                    // Monster data of the selection, taken from CardMonster first and CardBack
                    // second, or null when neither exists.
                    MonsterObjData _moveObjData = m_cardMosterSel != null ? m_cardMosterSel.m_cardMonObjData : (m_cardBackSel != null ? m_cardBackSel.m_cardMonObjData : null);
                    // Release of a move-ability drag: the clone is removed and the move state
                    // reset whether or not the drop cell is valid.
                    if (m_objCurSel != null && isCardMoveSelect && _moveObjData != null && _moveObjData.m_objCardMon.m_IsMoveCard)
                    {
                        LogMgr.Log("异能行军状态放开！", LogType.Log);
                        //隐藏灰色遮罩
                        BattleMain.Instance.OnShowMoveCardGridAndFlag(null);
                        BattleMain.Instance.m_MonsterManager.KillMonObjData(cloneMoveCardData,GameEvent.EventType.None, true);
                        m_cardMosterClone = null;
                        m_objCurClone = null;
                        isCardMoveSelect = false;

                        // Point 21 units in front of the camera at the pointer; passing the
                        // current cell changes how each cell's corners are shifted in the test.
                        GRID_INDEX _nGridIndex = GetGridIndex(Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 21f)), m_curMouseInGrid);
                        // gridArray holds the cell's integer value plus one, so a cell with value
                        // 4 is accepted when gridArray contains 5.
                        if (gridArray.Contains((int)_nGridIndex+1))
                        {
                            //移动卡牌 操作
                            m_vec3MouseScreenSpace = new Vector3(
                                Input.mousePosition.x,
                                Input.mousePosition.y,
                                Mathf.Lerp(17, 22, Mathf.Clamp01(-0.2f + halfScreenHeightRevese * Input.mousePosition.y)));

                            // Side code from the old and new cell index, computed by
                            // GetGridSide(GRID_INDEX, GRID_INDEX).
                            int nGridSide = GetGridSide((GRID_INDEX)(_moveObjData.m_nGridIndex), _nGridIndex);
                            EventManager.SendEvent(GameEvent.EventType.BATTLE_READY_MOVE_CARD, new object[] { _moveObjData.m_cardMonDataVo.m_nMonsterId, _moveObjData, nGridSide, (int)_nGridIndex + 1 });      
                            _moveObjData.ChangeMonPos((int)_nGridIndex + 1);
                            
                            if (m_curMouseInGrid != GRID_INDEX.GRID_NONE)
                            {
                                EventManager.SendEvent(GameEvent.EventType.BATTLE_HIDE_GRID, new object[] { m_curMouseInGrid });
                                m_curMouseInGrid = GRID_INDEX.GRID_NONE;
                                m_curMouseInGridSide = 0;
                            }
                            // Returns before the reset below, so the selection fields keep their
                            // values after a completed move.
                            return;
                        }
                    }
                    #endregion

                    // Normal end of a release: drop the selection, reset the direction baseline
                    // and hide any highlighted cell.
                    m_objCurSel = null;
                    m_baseCardSel = null;
                    m_cardMosterSel = null;
                    m_cardBackSel = null;
                    m_vecLasMousetPos = new Vector2();
                    m_curMouseInGridSide = 0;
                    if (m_curMouseInGrid != GRID_INDEX.GRID_NONE)
                    {
                        m_curMouseInGrid = GRID_INDEX.GRID_NONE;
                        EventManager.SendEvent(GameEvent.EventType.BATTLE_HIDE_GRID);
                    }
                }
                #endregion

                // While a move clone exists it follows the pointer every frame and the cell under
                // it is highlighted.
                if (isCardMoveSelect)
                {
                    // Teaching can lock dragging; this return also skips the hand-card handling
                    // below for the frame.
                    if ( !Singleton<TeachManager>.Instance.m_bCanMoveCard ) return;

                    TipsManager.Instance.Hide();
                    #region 异能-移动卡牌
                    GRID_INDEX _nGridIndex = GetGridIndex(Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y , 21f)), m_curMouseInGrid);
                    if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE && !BattleData.Instance.m_bIsHaveHeroGiantMonInBat)
                    {
                        // Depth grows with pointer height: on a 1000-pixel-high screen y=100 gives
                        // 17, y=350 gives 19.5, and y of 600 or more gives 22.
                        m_vec3MouseScreenSpace = new Vector3(
                                Input.mousePosition.x,
                                Input.mousePosition.y,
                                Mathf.Lerp(17, 22, Mathf.Clamp01(-0.2f + halfScreenHeightRevese * Input.mousePosition.y)));

                        Vector3 _vec3MoveCardPostion = Camera.main.ScreenToWorldPoint(m_vec3MouseScreenSpace);

                        m_objCurClone.transform.position = _vec3MoveCardPostion;
                        if (_nGridIndex != GRID_INDEX.GRID_NONE && _nGridIndex != GRID_INDEX.GRID_HAND)
                        {
                            if (m_curMouseInGrid != _nGridIndex)
                            {
                                GRID_INDEX lastGrid = m_curMouseInGrid;
                                m_curMouseInGrid = _nGridIndex;
                                // The previous cell is sent along so its highlight can be switched
                                // off.
                                EventManager.SendEvent(GameEvent.EventType.BATTLE_SHOW_GRID, new object[] { m_curMouseInGrid, lastGrid });
                            }
                        }
                        else
                        {
                            if (m_curMouseInGrid != GRID_INDEX.GRID_NONE)
                            {
                                EventManager.SendEvent(GameEvent.EventType.BATTLE_HIDE_GRID, new object[] { m_curMouseInGrid });
                                m_curMouseInGrid = GRID_INDEX.GRID_NONE;
                                m_curMouseInGridSide = 0;
                            }
                        }
                    }
                    #endregion
                }

                // A held hand card is shown while over the hand area and dragged onto the board
                // otherwise, then eased toward its target rotation.
                if (m_objCurSel != null && m_baseCardSel != null && m_baseCardSel.bIsCanSel)
                {
                    if ( !Singleton<TeachManager>.Instance.m_bCanMoveCard ) return;

                    // Hand cards are not dragged during the deal phases.
                    if (BattleData.Instance.m_battleStatus != GameDefine.BATTLE_STATUS.BAT_STA_DEAL
                        && BattleData.Instance.m_battleStatus != GameDefine.BATTLE_STATUS.BAT_STA_DEAL_END)
                    {
                        GRID_INDEX _nGridIndex = GetGridIndex(Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 21f)), m_curMouseInGrid);
                        Vector2 _vec2MouseCurPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                        // Cosine between the movement since the stored position and screen up;
                        // below 0.2 means the pointer is not heading mainly upward, and no
                        // movement normalizes to zero, which also counts as below.
                        float _dotValue = Vector2.Dot((_vec2MouseCurPos - m_vecLasMousetPos).normalized, Vector2.up);
                        // Over the hand and not heading up: show this card, or, if it is already
                        // shown, move the display to whichever hand card is now under the pointer.
                        if (_nGridIndex == GRID_INDEX.GRID_HAND && _dotValue < 0.2)
                        {
                            if (!m_baseCardSel.IsDisplay)
                            {
                                m_baseCardSel.OnDisplay();
                            }
                            else
                            {
                                BaseCard tempBaseCardSel = m_baseCardSel;
                                // Clearing the selection lets RayCast run its ray-cast; the cached
                                // queues rank hand cards without regard to how the shown card's
                                // material currently sorts.
                                m_objCurSel = null;
                                RayCast(true);
                                if (m_baseCardSel != null && m_baseCardSel != tempBaseCardSel)
                                {
                                    if (!m_baseCardSel.IsDisplay)
                                    {
                                        m_baseCardSel.OnDisplay();
                                    }
                                    if (tempBaseCardSel.IsDisplay)
                                    {
                                        tempBaseCardSel.OnRestore();
                                    }
                                }
                                // Restores the selection even when RayCast returned early over UI
                                // or picked a non-card, since m_baseCardSel then still holds the
                                // previous card.
                                m_objCurSel = m_baseCardSel.gameObject;
                            }
                            // The direction baseline only moves while browsing the hand, so the
                            // upward test compares against where browsing last happened.
                            m_vecLasMousetPos = Input.mousePosition;
                        }
                        else
                        {
                            // Leaving the hand or moving upward ends the display and turns the
                            // gesture into a drag.
                            TipsManager.Instance.Hide();
                            m_baseCardSel.IsDisplay = false;
                            EventManager.SendEvent(GameEvent.EventType.BATTLE_SHOW_HEROCARDDISPLAY, null);

                            if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE
                                && !BattleData.Instance.m_bIsHaveHeroGiantMonInBat)
                            {
                                // A card that cannot move is sent back and deselected; returning
                                // here also skips the rotation step.
                                if (!m_baseCardSel.m_bIsCanMove)
                                {
                                    m_baseCardSel.OnRestore();
                                    m_objCurSel = null;
                                    m_baseCardSel = null;
                                    return;
                                }
                                // Inside the hand area the card stays where it is.
                                if (_nGridIndex != GRID_INDEX.GRID_HAND)
                                {
                                    m_vec3MouseScreenSpace = new Vector3(
                                        Input.mousePosition.x,
                                        Input.mousePosition.y,
                                        Mathf.Lerp(17, 22, Mathf.Clamp01(-0.2f + halfScreenHeightRevese * Input.mousePosition.y)));

                                    Vector3 _vec3MoveCardPostion = Camera.main.ScreenToWorldPoint(m_vec3MouseScreenSpace);

                                    m_objCurSel.transform.position = _vec3MoveCardPostion;//鼠标拖拽
                                    if (_nGridIndex != GRID_INDEX.GRID_NONE && _nGridIndex != GRID_INDEX.GRID_HAND)
                                    {
                                        if (m_curMouseInGrid != _nGridIndex)
                                        {//部署格子变化
                                            GRID_INDEX lastGrid = m_curMouseInGrid;
                                            m_curMouseInGrid = _nGridIndex;
                                            EventManager.SendEvent(GameEvent.EventType.BATTLE_SHOW_GRID, new object[] { m_curMouseInGrid, lastGrid });
                                        }

                                        // Side code from the pointer's direction around the cell
                                        // centre; an event is sent only when the code changes.
                                        int _nGridSide = GetGridSideDot(m_curMouseInGrid);
                                        if (m_curMouseInGridSide != _nGridSide)
                                        {
                                            m_curMouseInGridSide = _nGridSide;
                                            EventManager.SendEvent(GameEvent.EventType.BATTLE_GRID_SIDE_CHANGE, new object[] { m_curMouseInGrid, m_curMouseInGridSide });
                                        }
                                    }
                                    else
                                    {
                                        if (m_curMouseInGrid != GRID_INDEX.GRID_NONE)
                                        {
                                            EventManager.SendEvent(GameEvent.EventType.BATTLE_HIDE_GRID, new object[] { m_curMouseInGrid });
                                            m_curMouseInGrid = GRID_INDEX.GRID_NONE;
                                            m_curMouseInGridSide = 0;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                m_baseCardSel.OnRestore();
                            }
                        }

                        // Runs only while the card's rotation differs from identity at all; it
                        // eases toward a half turn about the up axis, and touch drags add extra
                        // rotation first.
                        if (Quaternion.Angle(Quaternion.identity, m_objCurSel.transform.rotation) > 0)
                        {
                            Quaternion _quaternionTarget = Quaternion.AngleAxis(-180, Vector3.up);
                            if (Input.touchCount > 0)
                            {
                                Touch _touch = Input.GetTouch(0);
                                Vector3 _vecMouseDirection = _touch.position - m_vecLasMousetPos;
                                // With 320 dpi, a delta change of 10 pixels and a 0.016 s frame
                                // this is 1/320 × 3200 × 10 × 0.016 = 1.6, above the threshold of
                                // 1.
                                float _fIntensity = reverseDpi * RotateFactor * (_vecMouseDirection - m_vec3MouseLastDir).magnitude * Time.deltaTime;
                                if (_fIntensity > 1)
                                {
                                    float _quaternionAngle = Quaternion.Angle(_quaternionTarget, m_objCurSel.transform.rotation);
                                    // Touch rotation applies only within 45° of the target, each
                                    // Rotate is clamped to ClampFactor, and the smoothing timer
                                    // restarts from 0.
                                    if (_quaternionAngle < 45)
                                    {
                                        m_objCurSel.transform.Rotate(Vector3.ClampMagnitude(Vector3.up * -1 * _fIntensity * _vecMouseDirection.normalized.x, ClampFactor), Space.World);
                                        m_objCurSel.transform.Rotate(Vector3.ClampMagnitude(Vector3.right * 1 * _fIntensity * _vecMouseDirection.normalized.y, ClampFactor));
                                        m_fSmoothDuring = 0;
                                    }
                                }
                                m_vec3MouseLastDir = _vecMouseDirection;
                                m_vecLasMousetPos = _touch.position;
                            }
                            // Adds the frame time to the raw timer, and the getter scales it by
                            // mfSmoothFactor; with SmoothDuring 0.25 and 0.05 s frames the slerp
                            // fraction runs 0.2, 0.4 … 1.0 and drops to 0 once it exceeds 1.
                            m_fSmoothDuring = mfSmoothDuring + Time.deltaTime;
                            if (m_fSmoothDuring > 1)
                            {
                                m_fSmoothDuring = 0;
                            }
                            m_objCurSel.transform.rotation = Quaternion.Slerp(m_objCurSel.transform.rotation, Quaternion.AngleAxis(-180, Vector3.up), m_fSmoothDuring);
                        }
                    }
                }
            }
            #endregion
        }


        /// <summary>
        /// Cells the move-ability card may enter, filled by OnCheckMoveCardOK on the press.
        /// </summary>
        private ArrayList gridArray = new ArrayList();
        /// <summary>
        /// 获取当前鼠标移动到的网格
        /// </summary>
        /// <param name="curMouseWorldPos">当前鼠标位置</param>
        /// <param name="curIdx">当前卡已经存在的网格</param>
        /// <returns></returns>
        private GRID_INDEX GetGridIndex(Vector3 curMouseWorldPos, GRID_INDEX curIdx = GRID_INDEX.GRID_NONE)
        {
            if (m_listGridData == null || m_listGridData.Count == 0)
            {
                return GRID_INDEX.GRID_NONE;
            }
            for (int i = 0; i < m_listGridData.Count; i++)
            {
                float _fRandomValue = 1f;
                GRID_DATA _gridData = m_listGridData[i];
                if (Singleton<TeachManager>.Instance.IsAllBattleTeachComplete(false))
                {
                    if (curIdx == GRID_INDEX.GRID_NONE)
                    {
                        _fRandomValue = 0;
                    }
                    else if (i == (int)curIdx)
                    {
                        _fRandomValue *= 2.5f;
                    }
                    else
                    {
                        _fRandomValue *= -3;
                    }
                }

                if (isContain(curMouseWorldPos,
                    _gridData.m_vecLeftTop + _fRandomValue * _gridData.vecLT,
                    _gridData.m_vecRightTop + _fRandomValue * _gridData.vecRT,
                    _gridData.m_vecLeftBottom + _fRandomValue * _gridData.vecLB,
                    _gridData.m_vecRightBottom + _fRandomValue * _gridData.vecRB))
                {
                    return _gridData.m_nGridIndex;
                }
            }

            return GRID_INDEX.GRID_NONE;
        }


        /// <summary>
        /// 获取鼠标射线穿过的网格
        /// </summary>
        /// <param name="mouseRay">鼠标射线</param>
        /// <returns></returns>
        private GRID_INDEX GetGridIndex(Ray mouseRay)
        {
            if (m_listGridData == null || m_listGridData.Count == 0)
            {
                return GRID_INDEX.GRID_NONE;
            }
            for (int i = 0; i < m_listGridData.Count; i++)
            {
                GRID_DATA _gridData = m_listGridData[i];
                Bounds _boudns = new Bounds();
                _boudns.Encapsulate(_gridData.m_vecLeftBottom);
                _boudns.Encapsulate(_gridData.m_vecLeftTop);
                _boudns.Encapsulate(_gridData.m_vecRightBottom);
                _boudns.Encapsulate(_gridData.m_vecRightTop);

                if (_boudns.IntersectRay(mouseRay))
                {
                    return _gridData.m_nGridIndex;
                }
            }
            return GRID_INDEX.GRID_NONE;
        }
        /// <summary>
        /// 获取与包围盒相交的网格
        /// </summary>
        /// <param name="bd"></param>
        /// <returns></returns>
        private GRID_INDEX GetGridIndex(Bounds bd)
        {
            if (m_listGridData == null || m_listGridData.Count == 0)
            {
                return GRID_INDEX.GRID_NONE;
            }
            for (int i = 0; i < m_listGridData.Count; i++)
            {
                GRID_DATA _gridData = m_listGridData[i];
                Bounds _boudns = new Bounds();
                _boudns.Encapsulate(_gridData.m_vecLeftBottom);
                _boudns.Encapsulate(_gridData.m_vecLeftTop);
                _boudns.Encapsulate(_gridData.m_vecRightBottom);
                _boudns.Encapsulate(_gridData.m_vecRightTop);

                if (_boudns.Intersects(bd))
                {
                    return _gridData.m_nGridIndex;
                }
            }
            return GRID_INDEX.GRID_NONE;
        }
        /// <summary>
        /// 始终返回false
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <param name="d"></param>
        /// <returns></returns>
        private bool CheckDot(Vector3 v1, Vector3 v2, float d)
        {
            return false;
        }
        /// <summary>
        /// 获取鼠标位置处相对应网格的方向编号
        /// </summary>
        /// <param name="curMouseInGrid"></param>
        /// <returns></returns>
        private int GetGridSideDot(GRID_INDEX curMouseInGrid)
        {
            if (m_listGridData == null || m_listGridData.Count == 0)
            {
                return 0;
            }

            int _nReturn = 0;
            for (int i = 0; i < m_listGridData.Count; i++)
            {
                if (m_listGridData[i].m_nGridIndex != curMouseInGrid) continue;
                GRID_DATA _gridData = m_listGridData[i];
                Vector3 _centerPoint = _gridData.m_vecCenter;
                float _nWidth = Vector3.Distance(_gridData.m_vecRightTop, _gridData.m_vecLeftTop);
                float _nHeight = Vector3.Distance(_gridData.m_vecRightTop, _gridData.m_vecLeftBottom);
                // Box around the cell centre sized by the top edge length and the distance from
                // top-right to bottom-left, with zero depth.
                Bounds gridBounds = new Bounds(_centerPoint, new Vector3(_nWidth, _nHeight));
                // ScreenPointToRay uses only x and y, so the 80 has no effect.
                Ray mouseRay = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 80));
                float _rayEnter = float.MinValue;
                gridBounds.IntersectRay(mouseRay, out _rayEnter);
                Vector3 _crossPoint = mouseRay.GetPoint(_rayEnter);
                Vector3 _dir = (_crossPoint - _centerPoint).normalized;
                // For unit corner directions, a direction lies in the wedge between two corners
                // when its dot with each corner exceeds their dot with each other; this is tested
                // for the top, right, bottom and left wedges.
                float _minCos = Vector3.Dot(_gridData.vecLT, _gridData.vecRT);
                bool _topFlag = Vector3.Dot(_gridData.vecLT, _dir) > _minCos && Vector3.Dot(_gridData.vecRT, _dir) > _minCos;
                _minCos = Vector3.Dot(_gridData.vecRB, _gridData.vecRT);
                bool _rightFlag = Vector3.Dot(_gridData.vecRT, _dir) > _minCos && Vector3.Dot(_gridData.vecRB, _dir) > _minCos;
                _minCos = Vector3.Dot(_gridData.vecRB, _gridData.vecLB);
                bool _bottomFlag = Vector3.Dot(_gridData.vecRB, _dir) > _minCos && Vector3.Dot(_gridData.vecLB, _dir) > _minCos;
                _minCos = Vector3.Dot(_gridData.vecLT, _gridData.vecLB);
                bool _leftFlag = Vector3.Dot(_gridData.vecLT, _dir) > _minCos && Vector3.Dot(_gridData.vecLB, _dir) > _minCos;

                // Each cell maps the flags to codes in a fixed priority, and the first flag that
                // holds decides.
                if (curMouseInGrid == GRID_INDEX.GRID_1)
                {
                    if (_leftFlag || _bottomFlag)
                    {
                        _nReturn = 5;
                    }
                    else if (_rightFlag || _topFlag)
                    {
                        _nReturn = 3;
                    }
                }
                else if (curMouseInGrid == GRID_INDEX.GRID_2)
                {
                    if (_leftFlag)
                    {
                        _nReturn = 4;
                    }
                    else if (_rightFlag)
                    {
                        _nReturn = 3;
                    }
                    else if (_topFlag)
                    {
                        _nReturn = 2;
                    }
                    else if (_bottomFlag)
                    {
                        _nReturn = 5;
                    }
                }
                else if (curMouseInGrid == GRID_INDEX.GRID_3)
                {
                    if (_leftFlag || _topFlag)
                    {
                        _nReturn = 4;
                    }
                    else if (_rightFlag || _bottomFlag)
                    {
                        _nReturn = 5;
                    }

                }
                else if (curMouseInGrid == GRID_INDEX.GRID_4)
                {
                    if (_leftFlag || _topFlag)
                    {
                        _nReturn = 1;
                    }
                    else if (_rightFlag || _bottomFlag)
                    {
                        _nReturn = 3;
                    }
                }
                else if (curMouseInGrid == GRID_INDEX.GRID_5)
                {
                    if (_leftFlag)
                    {
                        _nReturn = 4;
                    }
                    else if (_topFlag)
                    {
                        _nReturn = 2;
                    }
                    else if (_rightFlag)
                    {
                        _nReturn = 3;
                    }
                    else if (_bottomFlag)
                    {
                        _nReturn = 5;
                    }
                }
                else if (curMouseInGrid == GRID_INDEX.GRID_6)
                {
                    if (_rightFlag || _topFlag)
                    {
                        _nReturn = 3;
                    }
                    else if (_leftFlag || _bottomFlag)
                    {
                        _nReturn = 4;
                    }
                }
            }
            return _nReturn;
        }

        /// <summary>
        /// Classifies a move from beforeGrid to afterGrid by integer value: inside 0–2 or inside
        /// 3–5 it gives 4 toward a higher value and 3 otherwise, and any other pair gives 2 toward
        /// a higher value and 1 otherwise; for example 0 to 1 gives 4 and 4 to 1 gives 1.
        /// </summary>
        private int GetGridSide(GRID_INDEX beforeGrid, GRID_INDEX afterGrid)
        {
            int _nReturn = 0;
            if (beforeGrid == GRID_INDEX.GRID_NONE || afterGrid == GRID_INDEX.GRID_NONE)
            {
                return _nReturn;
            }

            if ((int)beforeGrid < 3 && (int)afterGrid < 3)
            {
                if ((int)beforeGrid < (int)afterGrid)
                {
                    _nReturn = 4;
                }
                else
                {
                    _nReturn = 3;
                }
            }
            else if ((int)beforeGrid > 2 && (int)beforeGrid < 6 && (int)afterGrid > 2 && (int)afterGrid < 6)
            {
                if ((int)beforeGrid < (int)afterGrid)
                {
                    _nReturn = 4;
                }
                else
                {
                    _nReturn = 3;
                }
            }
            else
            {
                if ((int)beforeGrid < (int)afterGrid)
                {
                    _nReturn = 2;
                }
                else
                {
                    _nReturn = 1;
                }
            }
            return _nReturn;
        }

        /// <summary>
        /// 获取鼠标位置处相对应网格的方向编号
        /// </summary>
        /// <param name="curMouseInGrid"></param>
        /// <returns></returns>
        private int GetGridSide(Vector3 curMouseWorldPos, GRID_INDEX curMouseInGrid)
        {
            if (m_listGridData == null || m_listGridData.Count == 0)
            {
                return 0;
            }

            int _nReturn = 0;
            for (int i = 0; i < m_listGridData.Count; i++)
            {
                if (m_listGridData[i].m_nGridIndex != curMouseInGrid)
                {
                    continue;
                }

                GRID_DATA _gridData = m_listGridData[i];
                if (Multiply(curMouseWorldPos, _gridData.m_vecLeftTop, _gridData.m_vecRightBottom) >= 0
                    && Multiply(curMouseWorldPos, _gridData.m_vecRightTop, _gridData.m_vecLeftBottom) >= 0)
                {
                    _nReturn = 4;
                }
                else if (Multiply(curMouseWorldPos, _gridData.m_vecRightTop, _gridData.m_vecLeftBottom) > 0
                    && Multiply(curMouseWorldPos, _gridData.m_vecRightBottom, _gridData.m_vecLeftTop) > 0)
                {
                    if (Multiply(curMouseWorldPos, _gridData.m_vecMiddleBottom, _gridData.m_vecMiddleTop) >= 0)
                    {
                        _nReturn = 2;
                    }
                    else
                    {
                        _nReturn = 1;
                    }

                }
                else if (Multiply(curMouseWorldPos, _gridData.m_vecLeftBottom, _gridData.m_vecRightTop) >= 0
                    && Multiply(curMouseWorldPos, _gridData.m_vecRightBottom, _gridData.m_vecLeftTop) >= 0)
                {
                    _nReturn = 3;
                }
                else if (Multiply(curMouseWorldPos, _gridData.m_vecLeftTop, _gridData.m_vecRightBottom) > 0
                      && Multiply(curMouseWorldPos, _gridData.m_vecLeftBottom, _gridData.m_vecRightTop) > 0)
                {
                    if (Multiply(curMouseWorldPos, _gridData.m_vecMiddleTop, _gridData.m_vecMiddleBottom) >= 0)
                    {
                        _nReturn = 5;
                    }
                    else
                    {
                        _nReturn = 6;
                    }
                }
                break;
            }

            return _nReturn;
        }

        /// <summary>
        /// True when the point is strictly inside the quad walked mp1, mp2, mp4, mp3. For the hand
        /// rectangle (−7.5,−8), (7.5,−8), (−7.5,−12), (7.5,−12) the point (0,−10) gives 30 on all
        /// four edges and is inside; a point within a truncated value of 1 of an edge fails.
        /// </summary>
        public bool isContain(Vector2 mousePos, Vector2 mp1, Vector2 mp2, Vector2 mp3, Vector2 mp4)
        {
            if (Multiply(mousePos, mp1, mp2) > 0 && Multiply(mousePos, mp2, mp4) > 0 && Multiply(mousePos, mp4, mp3) > 0 && Multiply(mousePos, mp3, mp1) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Evaluates the line through p1 and p2 at pos, (p2.y−p1.y)x + (p1.x−p2.x)y + p2.x·p1.y −
        /// p1.x·p2.y, which is positive on the clockwise side of p1→p2 in a y-up plane. The cast to
        /// int truncates toward zero, so values between −1 and 1 become 0.
        /// </summary>
        private int Multiply(Vector2 pos, Vector2 p1, Vector2 p2)
        {
            float _1x = p2.y - p1.y;
            float _1y = p1.x - p2.x;
            float _c = p2.x * p1.y - p1.x * p2.y;
            int _result = (int)(_1x * pos.x + _1y * pos.y + _c);
            return _result;
        }

        /// <summary>
        /// Drops the selection references only; the highlighted cell, direction baseline and
        /// move-clone state are left as they are.
        /// </summary>
        public void Clear()
        {
            m_objCurSel = null;
            m_baseCardSel = null;
            m_cardMosterSel = null;
            m_cardBackSel = null;
        }

        /// <summary>
        /// True from a successful move-ability press until its release.
        /// </summary>
        private bool isCardMoveSelect = false;
        /// <summary>
        /// The clone's prefab object, moved to the pointer each frame during a move-ability drag.
        /// </summary>
        private GameObject m_objCurClone;
        private CardMonster m_cardMosterClone;
        /// <summary>
        /// Monster data returned by CreateMon for the clone, passed to KillMonObjData on release.
        /// </summary>
        private MonsterObjData cloneMoveCardData;
    }
}
