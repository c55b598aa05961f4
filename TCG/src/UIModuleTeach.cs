/*
 * Builds the tutorial overlays of a card game on NGUI: each BaseTeachUI subclass looks up its
 * child widgets by path in the constructor and fills or positions them in ShowTeach. The
 * arrow-tips overlay moves its whole object so that an edge midpoint of a bound widget, or of its
 * frame, lands on a point taken from m_TargetData's rectangle. For UI targets it tries four
 * directions in turn until the frame (and, in arrow mode, the arrow) stays on screen. It also
 * moves chosen objects and their children to layer 17, remembers their former layers, and restores
 * them in ChangeToOrignalLayer, which Destroy calls. The other overlays set dialogue text and
 * icons, fill localized labels by message ID, or fade a terrain panel through a coroutine.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// 引导UI
/// </summary>
#region(引导UI)

class TeachUIArrowTips : BaseTeachUI
{
    /// <summary>
    /// Side used for placement; TryAttachArrow and TryAttachFram use it to choose which edge
    /// midpoint becomes the anchor that is moved onto the target point.
    /// </summary>
    public enum ArrowType
    {
        Top,
        Right,
        Bottom,
        Left,
    }

    /// <summary>
    /// Only type1 is tested in this file, and it decides whether the constructor fetches the four
    /// bound widgets.
    /// </summary>
    public enum TeachUIArrowType
    {
        type1,
        type2,
    }


    #region(COMPONENT)
    private UILabel m_Tips;
    private UISprite m_Arrow;
    private UISprite m_Frame;

    /// <summary>
    /// Placement guides, one per direction; TryAttachArrow anchors on an edge of one of these
    /// rather than on the arrow sprite itself.
    /// </summary>
    UIWidget m_leftArrowBound;
    UIWidget m_topArrowBound;
    UIWidget m_rightArrowBound;
    UIWidget m_bottomArrowBound;

    public TeachUIArrowType m_type;
    /// <summary>
    /// Its length of 4 sets how many directions ShowTeach tries for UI targets.
    /// </summary>
    UIWidget[] _ArrowOrder = new UIWidget[4];
    #endregion

    public TeachUIArrowTips(GameObject uiRoot) : base(TeachUIType.ARROW_TIPS, uiRoot)
    {
        if (m_obj == null)
            return;
        m_Tips = MGUtility.GetCompt<UILabel>(m_obj, "FramWidget/FramAnimation/Label");
        m_Arrow = MGUtility.GetCompt<UISprite>(m_obj, "ArrowWidget/Arrow");
        m_Frame = MGUtility.GetCompt<UISprite>(m_obj, "FramWidget/FramAnimation/Fram");

        // 类型1
        if (m_type == TeachUIArrowType.type1)
        {
            // m_type has no initializer, so it still holds type1 at this point and the four bound
            // widgets are fetched by name under m_obj.
            m_leftArrowBound = MGUtility.GetCompt<UIWidget>(m_obj, "leftBound");
            m_rightArrowBound = MGUtility.GetCompt<UIWidget>(m_obj, "rightBound");
            m_topArrowBound = MGUtility.GetCompt<UIWidget>(m_obj, "topBound");
            m_bottomArrowBound = MGUtility.GetCompt<UIWidget>(m_obj, "bottomBound");
        }
    }
 
    #region（私有数据）
 
  
    /// <summary>
    /// Refills the shared array on every read, in bottom, top, left, right order, so it reflects
    /// the bound fields as they are at that moment; callers get the same array instance each time.
    /// </summary>
    private UIWidget[] ArrowOrder
    {
        get
        {
            _ArrowOrder[0] = this.m_bottomArrowBound;
            _ArrowOrder[1] = this.m_topArrowBound;
            _ArrowOrder[2] = this.m_leftArrowBound;
            _ArrowOrder[3] = this.m_rightArrowBound;
            return _ArrowOrder;
        }
    }


    /// <summary>
    /// Original layers saved by ChangeToTeachLayer, keyed either by the name passed to
    /// GameObject.Find (without the leading '*') or by the object itself; ChangeToOrignalLayer
    /// reads both maps and then clears them.
    /// </summary>
    private Dictionary<string, int> layerReserved = new Dictionary<string, int>();
    private Dictionary<GameObject, int> layerReservedObj=new Dictionary<GameObject, int>();

    #endregion

    #region(公有方法)
    /// <summary>
    /// With m_nGuideParam 0 the tip is placed by its arrow bounds; any other value hides the arrow
    /// and places it by the frame. Card targets always use the Bottom anchor on the midpoint of
    /// rect entries 0 and 1, and monster targets the Top anchor on entries 2 and 3, with no screen
    /// check.
    /// </summary>
    public override void ShowTeach()
    {
        m_Tips.text = m_strContent;

        if (m_nGuideParam == 0)
        {
            // 箭头
            switch (m_TargetData.m_TargetType)
            {
                case BaseTeachUI.TargetData.TARGET_TYPE.CARD:
                    {
                        TryAttachArrow(0.5f * (m_TargetData.m_vecTargetRect[0] + m_TargetData.m_vecTargetRect[1]), ArrowType.Bottom);
                    }
                    break;

                case BaseTeachUI.TargetData.TARGET_TYPE.MONSTER:
                    {
                        TryAttachArrow(0.5f * (m_TargetData.m_vecTargetRect[2] + m_TargetData.m_vecTargetRect[3]), ArrowType.Top);
                    }
                    break;
                case BaseTeachUI.TargetData.TARGET_TYPE.UI:
                    // Tries Bottom, Top, Left, Right in that order. Each TryAttachArrow call
                    // restarts from the origin, so if no direction fits, the Right placement is
                    // the one left in place. Example: if Bottom pushes the frame off screen but
                    // Top keeps frame and arrow inside, the loop stops at i = 1.
                    for (int i = 0; i < this._ArrowOrder.Length; ++i)
                    {
                        switch (i)
                        {
                            case 0:
                                {
                                    TryAttachArrow(0.5f * (m_TargetData.m_vecTargetRect[0] + m_TargetData.m_vecTargetRect[1]), ArrowType.Bottom);
                                }
                                break;
                            case 1:
                                {
                                    TryAttachArrow(0.5f * (m_TargetData.m_vecTargetRect[2] + m_TargetData.m_vecTargetRect[3]), ArrowType.Top);
                                }
                                break;
                            case 2:
                                {
                                    TryAttachArrow(0.5f * (m_TargetData.m_vecTargetRect[1] + m_TargetData.m_vecTargetRect[3]), ArrowType.Left);
                                }
                                break;
                            case 3:
                                {
                                    TryAttachArrow(0.5f * (m_TargetData.m_vecTargetRect[0] + m_TargetData.m_vecTargetRect[2]), ArrowType.Right);
                                }
                                break;
                        }
                        //框和箭头都在屏幕内时不再尝试其他方向
                        if (isFrameOutScreen == false && isArrowOutScreen(this._ArrowOrder[i]) == false)
                            break;
                    }
                    break;
            }

            return;
        }
        else
        {
            // 框
            m_Arrow.gameObject.SetActive(false);
            // The arrow is hidden first, so only the frame's position and its on-screen test
            // matter in this branch.
            switch (m_TargetData.m_TargetType)
            {
                case BaseTeachUI.TargetData.TARGET_TYPE.CARD:
                    {
                        TryAttachFram(0.5f * (m_TargetData.m_vecTargetRect[0] + m_TargetData.m_vecTargetRect[1]), ArrowType.Bottom);
                    }
                    break;

                case BaseTeachUI.TargetData.TARGET_TYPE.MONSTER:
                    {
                        TryAttachFram(0.5f * (m_TargetData.m_vecTargetRect[2] + m_TargetData.m_vecTargetRect[3]), ArrowType.Top);
                    }
                    break;
                case BaseTeachUI.TargetData.TARGET_TYPE.UI:
                    // Same four-way order as the arrow branch, but only the frame is tested, since
                    // the arrow sprite is hidden here.
                    for (int i = 0; i < this._ArrowOrder.Length; ++i)
                    {
                        switch (i)
                        {
                            case 0:
                                {
                                    TryAttachFram(0.5f * (m_TargetData.m_vecTargetRect[0] + m_TargetData.m_vecTargetRect[1]), ArrowType.Bottom);
                                }
                                break;
                            case 1:
                                {
                                    TryAttachFram(0.5f * (m_TargetData.m_vecTargetRect[2] + m_TargetData.m_vecTargetRect[3]), ArrowType.Top);
                                }
                                break;
                            case 2:
                                {
                                    TryAttachFram(0.5f * (m_TargetData.m_vecTargetRect[1] + m_TargetData.m_vecTargetRect[3]), ArrowType.Left);
                                }
                                break;
                            case 3:
                                {
                                    TryAttachFram(0.5f * (m_TargetData.m_vecTargetRect[0] + m_TargetData.m_vecTargetRect[2]), ArrowType.Right);
                                }
                                break;
                        }
                        //框在屏幕内时不再尝试其他方向
                        if (isFrameOutScreen == false)
                            break;
                    }

                    break;
            }
        }
    }


    /// <summary>
    /// Each entry must start with '*' to be used; the rest is passed to GameObject.Find, so
    /// "*Panel" finds the active object named "Panel". Entries that are null, lack the leading '*',
    /// or match no active object are skipped.
    /// </summary>
    public void ChangeToTeachLayer(string[] objString)
    {
        if (objString == null)
        {
            return;
        }
            

        for (int i = 0; i < objString.Length; ++i)
        {
            if (objString[i] == null)
            {
                continue;
            }

            if (objString[i].IndexOf('*') != 0)
            {
                continue;
            }

            GameObject temp = GameObject.Find(objString[i].Substring(1));
            if (null == temp)
            {
                continue;
            }

            // Only the root's layer is saved, and all descendants are later restored to that one
            // value. Because this is an indexer assignment, a name seen again replaces the saved
            // value with the layer the object has at that moment.
            layerReserved[objString[i].Substring(1)] = temp.layer;
            // GetComponentsInChildren includes the object itself and, by default, only active
            // descendants, so inactive children keep their layer.
            Transform[] childTransforms = temp.GetComponentsInChildren<Transform>();
            foreach (Transform childTransform in childTransforms)
            {
                childTransform.gameObject.layer = 17;
            }
        }
    }


    /// <summary>
    /// Works like the string overload but is keyed by object reference, so restoring needs no
    /// lookup by name; null entries are skipped.
    /// </summary>
    public void ChangeToTeachLayer(List<GameObject> objList)
    {
        for (int i = 0; i < objList.Count; ++i)
        {
            if (null == objList[i])
            {
                continue;
            }

            layerReservedObj[objList[i]] = objList[i].layer;
            Transform[] childTransforms = objList[i].GetComponentsInChildren<Transform>();
            foreach (Transform childTransform in childTransforms)
            {
                childTransform.gameObject.layer = 17;
            }
        }
    }

    /// <summary>
    /// Restores every saved layer, then clears both maps, so a second call with no new
    /// ChangeToTeachLayer does nothing. Name entries are looked up again with GameObject.Find, so
    /// an object renamed or deactivated since then is skipped.
    /// </summary>
    public void ChangeToOrignalLayer()
    {
        foreach (KeyValuePair<string,int> kv in layerReserved)
        {  
            GameObject temp = GameObject.Find(kv.Key);
            if (null == temp)
            {
                continue;
            }
            temp.layer = kv.Value;

            GameObject tempobj = GameObject.Find(kv.Key);
            Transform[] childTransforms = tempobj.GetComponentsInChildren<Transform>();
            foreach (Transform childTransform in childTransforms)
            {
                childTransform.gameObject.layer = kv.Value;
            }
        }

        // Entries whose object has been destroyed compare equal to null under Unity's overloaded
        // operator and are skipped.
        foreach (KeyValuePair<GameObject, int> kv in layerReservedObj)
        {
            GameObject temp = kv.Key;
            if (null == temp)
            {
                continue;
            }

            Transform[] childTransforms = temp.GetComponentsInChildren<Transform>();
            foreach (Transform childTransform in childTransforms)
            {
                childTransform.gameObject.layer = kv.Value;
            }
        }

        layerReserved.Clear();
        layerReservedObj.Clear();

    }

    public override void Destroy()
    {
        // Layers are restored before base cleanup, so objects moved to layer 17 do not stay there
        // after the tip is gone.
        ChangeToOrignalLayer();

        base.Destroy();
    }
   


    #endregion

    #region(私有方法)

   

    /// <summary>
    /// Resets m_obj to the origin, measures where the chosen bound's edge midpoint then sits on
    /// screen, and shifts m_obj by the difference so that the midpoint lands on screenPos. Because
    /// every call starts from zero, repeated calls replace the placement rather than add to it.
    /// </summary>
    public void TryAttachArrow(Vector2 screenPos, ArrowType borderPos)
    {
        UIRoot mapScreenRoot = NGUITools.GetRoot(m_obj).GetComponent<UIRoot>();

        m_obj.transform.localPosition = Vector3.zero;

        switch (borderPos)
        {
            case ArrowType.Bottom:
                {
                    // NGUI worldCorners run bottom-left, top-left, top-right, bottom-right, so
                    // corners[0] and corners[2] give the rectangle's min and max.
                    Vector3[] corners = m_bottomArrowBound.worldCorners;

                    //计算锚点(下边中点的坐标)
                    Vector3 lb = corners[0];
                    Vector3 rt = corners[2];
                    Vector3 anchorpos = new Vector3(0.5f * (lb.x + rt.x), lb.y);

                    //计算锚点在屏幕上的位置
                    Vector2 targetScreenPos = UICamera.currentCamera.WorldToScreenPoint(anchorpos);

                    //offsetScreenvec是偏移向量
                    //注意(大界面放缩)
                    Vector2 offsetScreenvec = screenPos - targetScreenPos;
                    // pixelSizeAdjustment converts screen pixels into the root's virtual units.
                    // Example: target (500, 300), anchor at (400, 250) and adjustment 2 give an
                    // offset of (100, 50), which becomes (200, 100) added to localPosition.
                    offsetScreenvec = offsetScreenvec * mapScreenRoot.pixelSizeAdjustment;

                    Vector3 offsetvec = offsetScreenvec;
                    //当前节点的偏移等于相对偏移坐标
                    m_obj.transform.localPosition += offsetvec;
                }
                break;

            case ArrowType.Top:
                {
                    Vector3[] corners = m_topArrowBound.worldCorners;

                    //计算锚点(上边中点的坐标)
                    Vector3 lb = corners[0];
                    Vector3 rt = corners[2];
                    // Same steps as Bottom, but the anchor's y comes from the top-right corner, so
                    // the top edge's midpoint is moved onto screenPos.
                    Vector3 anchorpos = new Vector3(0.5f * (lb.x + rt.x), rt.y);

                    //计算锚点在屏幕上的位置
                    Vector2 targetScreenPos = UICamera.currentCamera.WorldToScreenPoint(anchorpos);

                    //offsetScreenvec是偏移向量
                    //注意(大界面放缩)
                    Vector2 offsetScreenvec = screenPos - targetScreenPos;
                    offsetScreenvec = offsetScreenvec * mapScreenRoot.pixelSizeAdjustment;

                    Vector3 offsetvec = offsetScreenvec;
                    //当前节点的偏移等于相对偏移坐标
                    m_obj.transform.localPosition += offsetvec;
                }
                break;

            case ArrowType.Left:
                {
                    Vector3[] corners = m_leftArrowBound.worldCorners;

                    //计算锚点(左边中点的坐标)
                    Vector3 lb = corners[0];
                    Vector3 rt = corners[2];
                    // The left edge's midpoint: x from the bottom-left corner, y halfway between
                    // the two corners.
                    Vector3 anchorpos = new Vector3(lb.x, 0.5f * (lb.y + rt.y));

                    //计算锚点在屏幕上的位置
                    Vector2 targetScreenPos = UICamera.currentCamera.WorldToScreenPoint(anchorpos);

                    //offsetScreenvec是偏移向量
                    //注意(大界面放缩)
                    Vector2 offsetScreenvec = screenPos - targetScreenPos;
                    offsetScreenvec = offsetScreenvec * mapScreenRoot.pixelSizeAdjustment;

                    Vector3 offsetvec = offsetScreenvec;
                    //当前节点的偏移等于相对偏移坐标
                    m_obj.transform.localPosition += offsetvec;
                }
                break;

            case ArrowType.Right:
                {
                    Vector3[] corners = m_rightArrowBound.worldCorners;

                    //计算锚点(右边中点的坐标)
                    Vector3 lb = corners[0];
                    Vector3 rt = corners[2];
                    // The right edge's midpoint: x from the top-right corner, y halfway between
                    // the two corners.
                    Vector3 anchorpos = new Vector3(rt.x, 0.5f * (lb.y + rt.y));

                    //计算锚点在屏幕上的位置
                    Vector2 targetScreenPos = UICamera.currentCamera.WorldToScreenPoint(anchorpos);

                    //offsetScreenvec是偏移向量
                    //注意(大界面放缩)
                    Vector2 offsetScreenvec = screenPos - targetScreenPos;
                    offsetScreenvec = offsetScreenvec * mapScreenRoot.pixelSizeAdjustment;

                    Vector3 offsetvec = offsetScreenvec;
                    //当前节点的偏移等于相对偏移坐标
                    m_obj.transform.localPosition += offsetvec;
                }
                break;
        }
    }
 

    /// <summary>
    /// Same placement steps as TryAttachArrow, but every direction measures m_Frame itself, so it
    /// depends only on the frame sprite.
    /// </summary>
    public void TryAttachFram(Vector2 screenPos, ArrowType borderPos)
    {
        UIRoot mapScreenRoot = NGUITools.GetRoot(m_obj).GetComponent<UIRoot>();

        m_obj.transform.localPosition = Vector3.zero;

        switch (borderPos)
        {
            case ArrowType.Bottom:
                {
                    Vector3[] corners = m_Frame.worldCorners;

                    //计算锚点(下边中点的坐标)
                    Vector3 lb = corners[0];
                    Vector3 rt = corners[2];
                    Vector3 anchorpos = new Vector3(0.5f * (lb.x + rt.x), lb.y);

                    //计算锚点在屏幕上的位置
                    Vector2 targetScreenPos = UICamera.currentCamera.WorldToScreenPoint(anchorpos);

                    //offsetScreenvec是偏移向量
                    //注意(大界面放缩)
                    Vector2 offsetScreenvec = screenPos - targetScreenPos;
                    offsetScreenvec = offsetScreenvec * mapScreenRoot.pixelSizeAdjustment;

                    Vector3 offsetvec = offsetScreenvec;
                    //当前节点的偏移等于相对偏移坐标
                    m_obj.transform.localPosition += offsetvec;
                }
                break;

            case ArrowType.Top:
                {
                    Vector3[] corners = m_Frame.worldCorners;

                    //计算锚点(上边中点的坐标)
                    Vector3 lb = corners[0];
                    Vector3 rt = corners[2];
                    Vector3 anchorpos = new Vector3(0.5f * (lb.x + rt.x), rt.y);

                    //计算锚点在屏幕上的位置
                    Vector2 targetScreenPos = UICamera.currentCamera.WorldToScreenPoint(anchorpos);

                    //offsetScreenvec是偏移向量
                    //注意(大界面放缩)
                    Vector2 offsetScreenvec = screenPos - targetScreenPos;
                    offsetScreenvec = offsetScreenvec * mapScreenRoot.pixelSizeAdjustment;

                    Vector3 offsetvec = offsetScreenvec;
                    //当前节点的偏移等于相对偏移坐标
                    m_obj.transform.localPosition += offsetvec;
                }
                break;

            case ArrowType.Left:
                {
                    Vector3[] corners = m_Frame.worldCorners;

                    //计算锚点(左边中点的坐标)
                    Vector3 lb = corners[0];
                    Vector3 rt = corners[2];
                    Vector3 anchorpos = new Vector3(lb.x, 0.5f * (lb.y + rt.y));

                    //计算锚点在屏幕上的位置
                    Vector2 targetScreenPos = UICamera.currentCamera.WorldToScreenPoint(anchorpos);

                    //offsetScreenvec是偏移向量
                    //注意(大界面放缩)
                    Vector2 offsetScreenvec = screenPos - targetScreenPos;
                    offsetScreenvec = offsetScreenvec * mapScreenRoot.pixelSizeAdjustment;

                    Vector3 offsetvec = offsetScreenvec;
                    //当前节点的偏移等于相对偏移坐标
                    m_obj.transform.localPosition += offsetvec;
                }
                break;

            case ArrowType.Right:
                {
                    Vector3[] corners = m_Frame.worldCorners;

                    //计算锚点(右边中点的坐标)
                    Vector3 lb = corners[0];
                    Vector3 rt = corners[2];
                    Vector3 anchorpos = new Vector3(rt.x, 0.5f * (lb.y + rt.y));

                    //计算锚点在屏幕上的位置
                    Vector2 targetScreenPos = UICamera.currentCamera.WorldToScreenPoint(anchorpos);

                    //offsetScreenvec是偏移向量
                    //注意(大界面放缩)
                    Vector2 offsetScreenvec = screenPos - targetScreenPos;
                    offsetScreenvec = offsetScreenvec * mapScreenRoot.pixelSizeAdjustment;

                    Vector3 offsetvec = offsetScreenvec;
                    //当前节点的偏移等于相对偏移坐标
                    m_obj.transform.localPosition += offsetvec;
                }
                break;
        }
    }
    //计算是否出屏幕
    private bool isFrameOutScreen
    {
        // Builds the frame's world rectangle and the camera's view in world units (viewport 0,0 to
        // 1,1). NGUIMath.ConstrainRect returns the shift needed to bring the rectangle inside the
        // view, so any non-zero shift means part of the frame is off screen.
        get
        {
            Rect rect = new Rect();
            rect.min = m_Frame.worldCorners[0];
            rect.max = m_Frame.worldCorners[2];

            Vector3 lbwordlPos = UICamera.currentCamera.ViewportToWorldPoint(new Vector3(0.0f, 0.0f));
            Vector3 rtworldPos = UICamera.currentCamera.ViewportToWorldPoint(new Vector3(1.0f, 1.0f));

            Rect screenRect = new Rect();
            screenRect.min = lbwordlPos;
            screenRect.max = rtworldPos;

            return NGUIMath.ConstrainRect(rect.min, rect.max, screenRect.min, screenRect.max).magnitude > 0.0f;
        }
    }

    //计算是否出屏幕
    private bool isArrowOutScreen(UIWidget arrow)
    {
        // Works the same way as isFrameOutScreen, but on m_Arrow's corners.
        Rect rect = new Rect();
        rect.min = m_Arrow.worldCorners[0];
        rect.max = m_Arrow.worldCorners[2];

        Vector3 lbwordlPos = UICamera.currentCamera.ViewportToWorldPoint(new Vector3(0.0f, 0.0f));
        Vector3 rtworldPos = UICamera.currentCamera.ViewportToWorldPoint(new Vector3(1.0f, 1.0f));

        Rect screenRect = new Rect();
        screenRect.min = lbwordlPos;
        screenRect.max = rtworldPos;

        return NGUIMath.ConstrainRect(rect.min, rect.max, screenRect.min, screenRect.max).magnitude > 0.0f;
    }

    
    #endregion

}

/// <summary>
/// 带箭头的引导
/// </summary>
class TeachUIArrow : BaseTeachUI
{
    private UISprite m_Arrow;
    public TeachUIArrow(GameObject uiRoot) : base(TeachUIType.ARROW, uiRoot)
    {
        if (m_obj == null)
            return;
        m_Arrow = MGUtility.GetCompt<UISprite>(m_obj, "ArrowWidget/Arrow");
    }

    #region(公有方法)
    /// <summary>
    /// NGUIMath.ScreenToPixels turns the screen-space midpoint into local units of the UI root, and
    /// the result replaces the zero position assigned just above.
    /// </summary>
    public override void ShowTeach()
    {
        UIRoot mapScreenRoot = NGUITools.GetRoot(m_obj).GetComponent<UIRoot>();
        m_obj.transform.localPosition = Vector3.zero;

        //显示在xy坐标对角线的中点上
        Vector2 targetScreenPos = 0.5f * (m_TargetData.m_vecTargetRect[2] + m_TargetData.m_vecTargetRect[1]);
        m_obj.transform.localPosition = NGUIMath.ScreenToPixels(targetScreenPos, mapScreenRoot.transform);
    }
    #endregion
}

/// <summary>
/// One-line dialogue: SetIconTexture picks the icon from m_nGuideParam and the label shows
/// m_strContent.
/// </summary>
internal class TeachUISimpleTalk : BaseTeachUI
{
    private UISprite m_Frame;
    private UITexture m_Icon;
    private UILabel m_Talk;
    public TeachUISimpleTalk(GameObject uiRoot) : base(TeachUIType.SIMPLE_TALK, uiRoot)
    {
        if (m_obj == null)
            return;
        m_Frame = MGUtility.GetCompt<UISprite>(m_obj, "FrameWidget/IconWidget/Frame");
        m_Icon = MGUtility.GetCompt<UITexture>(m_obj, "FrameWidget/IconWidget/Icon");
        m_Talk = MGUtility.GetCompt<UILabel>(m_obj, "TalkOutWidget/TalkWidget/Label");
    }

    #region(公有方法)
    public override void ShowTeach()
    {
        SetIconTexture(m_Icon, m_nGuideParam);
        m_Talk.text = m_strContent;
    }
    #endregion
}

/// <summary>
/// Same display as TeachUISimpleTalk on a layout with a face icon and a name label; ShowTeach sets
/// only the icon and the talk text.
/// </summary>
internal class TeachUIComplexTalk : BaseTeachUI
{
    private UISprite m_Frame;
    private UITexture m_Icon;
    private UITexture m_FaceIcon;
    private UILabel m_Talk;
    private UILabel m_TalkName;
    public TeachUIComplexTalk(GameObject uiRoot) : base(TeachUIType.COMPLEX_TALK, uiRoot)
    {
        if (m_obj == null)
            return;
        m_Frame = MGUtility.GetCompt<UISprite>(m_obj, "IconOut/IconWidget/Fram1");
        m_FaceIcon = MGUtility.GetCompt<UITexture>(m_obj, "IconOut/IconWidget/IconLeft/Face");
        m_Icon = MGUtility.GetCompt<UITexture>(m_obj, "IconOut/IconWidget/IconLeft");
        m_Talk = MGUtility.GetCompt<UILabel>(m_obj, "TalkOut/TalkWidget/TalkLab");
        m_TalkName = MGUtility.GetCompt<UILabel>(m_obj, "TalkOut/TalkWidget/TalkNameLab");
    }

    #region(公有方法)
    public override void ShowTeach()
    {
        SetIconTexture(m_Icon, m_nGuideParam);
        m_Talk.text = m_strContent;
    }
    #endregion
}

class TeachUIContentWin : BaseTeachUI
{
    #region(COMPONENT)
    private UILabel m_Title;
    private UITexture m_Icon;
    private UILabel m_Tips;
    private GameObject m_Btn;
    #endregion
    /// <summary>
    /// Fixed labels, the title and the button text come from MessageManager by message ID once, at
    /// construction; ShowTeach updates only the tips label.
    /// </summary>
    public TeachUIContentWin(GameObject uiRoot) : base(TeachUIType.CONTENT_WINDOWS, uiRoot)
    {
        if (m_obj == null)
            return;
        m_Title = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/TitleLab");
        m_Tips = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/TxLabel");
        m_Icon = MGUtility.GetCompt<UITexture>(m_obj, "MainWidget/Icon");
        m_Btn = MGUtility.GetObj(m_obj, "MainWidget/OKBtn");

        MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/Icon5/Sprite1/Label").text = MessageManager.Instance.GetMessageInfo(2991);
        MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/Icon5/Sprite2/Label").text = MessageManager.Instance.GetMessageInfo(2992);
        MGUtility.GetCompt<UILabel>(m_Btn, "Label").text = MessageManager.Instance.GetMessageInfo(604);

        m_Title.text = MessageManager.Instance.GetMessageInfo(2993);
        MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/TitleLab2").text = MessageManager.Instance.GetMessageInfo(2994);
        MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/TitleLab3").text = MessageManager.Instance.GetMessageInfo(2995);
        MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/TitleLab4").text = MessageManager.Instance.GetMessageInfo(2996);
        MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/TitleLab5").text = MessageManager.Instance.GetMessageInfo(2997);

        UIEventListener.Get(m_Btn).onClick = onBtnClick;

    }

    #region(公有方法)
    public override void ShowTeach()
    {
        m_Tips.text = m_strContent;
    }

    #endregion

    #region(私有方法)
    void onBtnClick(GameObject obj)
    {

    }
    #endregion
}

class TeachTerrainIntroduce : BaseTeachUI
{
    UIPanel m_panel;
    const string UI_TEACH_TERRAIN_INTRODUCE_FRONT = "Prefab/Guide/GuildType6_Front";
    private UILabel[] m_arrlableNum;

    GameObject m_objFrontMask;

    public TeachTerrainIntroduce(GameObject uiRoot)
        : base(TeachUIType.TERRAIN_INTRODUCE, uiRoot)
    {
        // The mask is a separate instance held by this object, which is why Destroy removes it in
        // addition to base cleanup.
        m_objFrontMask = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject(UI_TEACH_TERRAIN_INTRODUCE_FRONT)) as GameObject;
        if (m_objFrontMask != null)
        {
            Singleton<UIManager>.Instance.Attach(uiRoot, m_objFrontMask);
        }

        m_panel = m_obj.GetComponent<UIPanel>();

        // Collects the labels under m_obj once; UpdateNumAlpha later clears their text effects. By
        // default inactive children are not collected.
        m_arrlableNum = m_obj.GetComponentsInChildren<UILabel>();
    }

    public override void ShowTeach()
    {
        UIPanel uiPanel = m_objFrontMask.GetComponent<UIPanel>();  // 挂在遮罩上的panel
        if (uiPanel != null)
        {
            uiPanel.depth = 320;
        }
    }

    /// <summary>
    /// Raises the panel's starting render queue to 2200 and starts the fade; nothing happens when
    /// the panel component is missing.
    /// </summary>
    public void ChangeTerrainNumStatus()
    {
        if (m_panel != null)
        {
            m_panel.startingRenderQueue = 2200;
            Globals.Instance.Coroutine.AddCoroutine(UpdateNumAlpha(), CoroutineMgr.CoroutineType.None);
        }
    }

    public override void Destroy()
    {
        // base.Destroy runs first, then the mask is destroyed; m_objFrontMask is set to null so a
        // second call skips it.
        base.Destroy();
        if (m_objFrontMask != null)
        {
            GameObject.Destroy(m_objFrontMask);
            m_objFrontMask = null;
        }
    }

    /// <summary>
    /// Lowers alpha by 0.01 per frame until it is at most 0.67, which takes about 33 frames from
    /// 1.0; the loop also ends if the panel is destroyed. Afterwards the text effect is switched
    /// off on each collected label.
    /// </summary>
    IEnumerator UpdateNumAlpha()
    {
        while (m_panel != null && m_panel.alpha > 0.67f)
        {
            m_panel.alpha -= 0.01f;
            yield return null;
        }

        if (m_arrlableNum != null)
        {
            foreach (var label in m_arrlableNum)
            {
                if (label != null)
                {
                    label.effectStyle = UILabel.Effect.None;
                }
            }
        }
        yield break;
    }
}

class TeachAnimation : BaseTeachUI
{
    UIPanel m_panel;
    /// <summary>
    /// Fills the card labels of the replace animation and of bag animation states 2 to 7 with
    /// messages by ID; states 2 to 6 repeat the same text on Card1 to Card3, while state 7 has a
    /// single Card.
    /// </summary>
    public TeachAnimation(GameObject uiRoot) : base(TeachUIType.ANIMATION, uiRoot)
    {
        //命卡置换动画
        MGUtility.GetCompt<UILabel>(m_obj, "RePlaceAni/FrameWidget/ReplaceGrid1/Card1/Description/DesLab").text = MessageManager.Instance.GetMessageInfo(4016);
        MGUtility.GetCompt<UILabel>(m_obj, "RePlaceAni/FrameWidget/ReplaceGrid1/Card1/NameFrame/NamLab").text = MessageManager.Instance.GetMessageInfo(4017);
        MGUtility.GetCompt<UILabel>(m_obj, "RePlaceAni/FrameWidget/ReplaceGrid1/Card1/RaceFrame/RaceLab").text = MessageManager.Instance.GetMessageInfo(4018);

        MGUtility.GetCompt<UILabel>(m_obj, "RePlaceAni/FrameWidget/ReplaceGrid2/Card1/Description/DesLab").text = MessageManager.Instance.GetMessageInfo(4019);
        MGUtility.GetCompt<UILabel>(m_obj, "RePlaceAni/FrameWidget/ReplaceGrid2/Card1/NameFrame/NamLab").text = MessageManager.Instance.GetMessageInfo(4020);
        MGUtility.GetCompt<UILabel>(m_obj, "RePlaceAni/FrameWidget/ReplaceGrid2/Card1/RaceFrame/RaceLab").text = MessageManager.Instance.GetMessageInfo(4021);

        //抽卡动画
        for (int i = 1; i <= 3; ++i)
        {
            MGUtility.GetCompt<UILabel>(m_obj, string.Format("BagAni/RewardWidet/CardFace/AniState2/Card{0}/Description/DesLab", i)).text = MessageManager.Instance.GetMessageInfo(4001);
            MGUtility.GetCompt<UILabel>(m_obj, string.Format("BagAni/RewardWidet/CardFace/AniState2/Card{0}/NameFrame/NamLab", i)).text = MessageManager.Instance.GetMessageInfo(4002);
            MGUtility.GetCompt<UILabel>(m_obj, string.Format("BagAni/RewardWidet/CardFace/AniState2/Card{0}/RaceFrame/RaceLab", i)).text = MessageManager.Instance.GetMessageInfo(4003);
        }
        for (int i = 1; i <= 3; ++i)
        {
            MGUtility.GetCompt<UILabel>(m_obj, string.Format("BagAni/RewardWidet/CardFace/AniState3/Card{0}/Description/DesLab", i)).text = MessageManager.Instance.GetMessageInfo(4004);
            MGUtility.GetCompt<UILabel>(m_obj, string.Format("BagAni/RewardWidet/CardFace/AniState3/Card{0}/NameFrame/NamLab", i)).text = MessageManager.Instance.GetMessageInfo(4005);
        }
        for (int i = 1; i <= 3; ++i)
        {
            MGUtility.GetCompt<UILabel>(m_obj, string.Format("BagAni/RewardWidet/CardFace/AniState4/Card{0}/Description/DesLab", i)).text = MessageManager.Instance.GetMessageInfo(4006);
            MGUtility.GetCompt<UILabel>(m_obj, string.Format("BagAni/RewardWidet/CardFace/AniState4/Card{0}/NameFrame/NamLab", i)).text = MessageManager.Instance.GetMessageInfo(4007);
            MGUtility.GetCompt<UILabel>(m_obj, string.Format("BagAni/RewardWidet/CardFace/AniState4/Card{0}/RaceFrame/RaceLab", i)).text = MessageManager.Instance.GetMessageInfo(4008);
        }
        for (int i = 1; i <= 3; ++i)
        {
            // Two messages are joined on separate lines for the description, and the race label
            // reuses the same message as state 4.
            string desStr = string.Format("{0}\n{1}", MessageManager.Instance.GetMessageInfo(4009), MessageManager.Instance.GetMessageInfo(4010));
            MGUtility.GetCompt<UILabel>(m_obj, string.Format("BagAni/RewardWidet/CardFace/AniState5/Card{0}/Description/DesLab", i)).text = desStr;
            MGUtility.GetCompt<UILabel>(m_obj, string.Format("BagAni/RewardWidet/CardFace/AniState5/Card{0}/NameFrame/NamLab", i)).text = MessageManager.Instance.GetMessageInfo(4011);
            MGUtility.GetCompt<UILabel>(m_obj, string.Format("BagAni/RewardWidet/CardFace/AniState5/Card{0}/RaceFrame/RaceLab", i)).text = MessageManager.Instance.GetMessageInfo(4008);
        }
        for (int i = 1; i <= 3; ++i)
        {
            MGUtility.GetCompt<UILabel>(m_obj, string.Format("BagAni/RewardWidet/CardFace/AniState6/Card{0}/Description/DesLab", i)).text = MessageManager.Instance.GetMessageInfo(4012);
            MGUtility.GetCompt<UILabel>(m_obj, string.Format("BagAni/RewardWidet/CardFace/AniState6/Card{0}/NameFrame/NamLab", i)).text = MessageManager.Instance.GetMessageInfo(4013);
        }
        MGUtility.GetCompt<UILabel>(m_obj, "BagAni/RewardWidet/CardFace/AniState7/Card/Description/DesLab").text = MessageManager.Instance.GetMessageInfo(4014);
        MGUtility.GetCompt<UILabel>(m_obj, "BagAni/RewardWidet/CardFace/AniState7/Card/NameFrame/NamLab").text = MessageManager.Instance.GetMessageInfo(4015);
    }

    /// <summary>
    /// The titles are set on every show, and the bag label gets a colon appended to its message.
    /// </summary>
    public override void ShowTeach()
    {
        MGUtility.GetCompt<UILabel>(m_obj, "RePlaceAni/FrameWidget/Title").text = MessageManager.Instance.GetMessageInfo(2923);
        MGUtility.GetCompt<UILabel>(m_obj, "RePlaceAni/FrameWidget/Label").text = MessageManager.Instance.GetMessageInfo(2924);

        MGUtility.GetCompt<UILabel>(m_obj, "BagAni/RewardWidet/Label").text = MessageManager.Instance.GetMessageInfo(1900) + ":";
    }
}

#endregion
