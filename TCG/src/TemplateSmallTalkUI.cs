/*
 * Shows friend chat messages as a stack of short-lived bubbles in a grid. While the friend UI is
 * closed, Update pulls at most one queued message per frame and adds a bubble for it; clicking a
 * bubble opens the friend layout. Every bubble's "live" bar loses one unit of x-scale per second,
 * and the bubble is removed once that scale drops below zero. The object destroys itself when a
 * frame starts with an empty grid, and OnSafeDestroy then clears the social manager's
 * isMsgBubInDisplay flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class TemplateSmallTalkUI : TemplateBase, IComBindExtension {
    private Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();
    public Dictionary<string, UnityEngine.Object> componentCache
    {
        get { return this._componentCache; }
    }

    [BindTarget("Grid")]
    private UIGrid m_MsgGrid { get { return TemplateSmallTalkUI_ComExt.m_MsgGrid(this); } }






    private const string TemplateFriendSmallTalkFramPrefabPath = "Prefab/UI/TemplateUI/FriendUI/TemplateFriendSmallTalkFram";

    public TemplateSmallTalkUI()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    public override void ReInit()
    {
    }

    protected override void OnSafeDestroy()
    {
        Destroy(this);
        Globals.Instance.m_socialMgr.isMsgBubInDisplay = false;
    }

    void Update()
    {
        if (!Globals.Instance.m_socialMgr.isFriendUIOpened)
        {
            SocialMgr.ChatInfo chatMg = Globals.Instance.m_socialMgr.PullMsgAllQueue();

            if (chatMg != null)
            {
                GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateFriendSmallTalkFramPrefabPath);
                GameObject smallTalkFramObj = Instantiate(prefab) as GameObject;
                UILabel nameLabel = MGUtility.GetCompt<UILabel>(smallTalkFramObj, "MainWidget/PlayerName");
                UILabel talkLabel = MGUtility.GetCompt<UILabel>(smallTalkFramObj, "MainWidget/TalkLabel");

                nameLabel.text = chatMg.name;
                talkLabel.text = chatMg.message;

                UIEventListener.Get(smallTalkFramObj).onClick = (GameObject btn) =>
                {
                    Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutFriend, false);
                };

                m_MsgGrid.AddChild(smallTalkFramObj.transform);
                smallTalkFramObj.transform.localPosition = Vector3.zero;
                smallTalkFramObj.transform.localScale = Vector3.one;
                // Naming the bubble by the current time distinguishes bubbles added in different
                // frames.
                smallTalkFramObj.name = Time.time + "";
                m_MsgGrid.repositionNow = true;
            }
        }
        // The list is read after any new bubble has been added, so that bubble starts ageing in
        // the same frame. A bar that starts at x-scale 1 lasts about one second.
        List<Transform> childs = m_MsgGrid.GetChildList();
        foreach (Transform child in childs)
        {
            Transform liveBar = child.FindChild("live");
            liveBar.localScale -= Vector3.right * Time.deltaTime;
            if (liveBar.localScale.x < 0.0f)
            {
                m_MsgGrid.RemoveChild(child);
                Destroy(child.gameObject);
            }
        }
        // The count comes from before this frame's removals, so the object is destroyed on the
        // frame after the last bubble goes. It is also destroyed on the first frame if no message
        // arrives.
        if (childs.Count == 0)
        {
            DestroyImmediate(gameObject);
        }
    }
}
