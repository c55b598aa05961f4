/*
 * Shows a popup that lists every friend in the social manager's current-friend list and reports
 * the player's pick through a callback. Create loads the prefab stored under the mail UI folder by
 * this class's name, and ReInit then wires the close controls and fills the grid with one row per
 * friend. Each close path destroys the popup before it invokes the callback. The background and
 * the back button hand back the friend who was already selected, while a row hands back its own
 * friend.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TemplateChooseFriendMailUI : TemplateBase, IComBindExtension {
    private Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();
    public Dictionary<string, UnityEngine.Object> componentCache
    {
        get { return this._componentCache; }
    }

    [BindTarget("MainWidget/BackPanel/BackBtn")]
    private GameObject m_BackBtn { get { return TemplateChooseFriendMailUI_ComExt.m_BackBtn(this); } }

    [BindTarget("MainWidget/FriendChooseScrollView/ChooseGrid")]
    private UIGrid m_ChooseGird { get { return TemplateChooseFriendMailUI_ComExt.m_ChooseGird(this); } }




    const string TemplateFriendMailUI = "Prefab/UI/TemplateUI/MailUI/TemplateFriendMailUI";

    public TemplateChooseFriendMailUI()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    public static TemplateChooseFriendMailUI Create()
    {
        return UITemplate<TemplateChooseFriendMailUI>.CreateFromParent("Prefab/UI/TemplateUI/MailUI");
    }

    /// <summary>
    /// selectedFriend may be null. In that case no row shows its OK mark, and closing through the
    /// background or back button passes null to OnSelect.
    /// </summary>
    public void ReInit(Action<SocialMgr.FriendInfo> OnSelect,SocialMgr.FriendInfo selectedFriend = null)
    {
        RespondButtonClick("MainWidget/FramWidget/BlackBG", (GameObject btn) => {
            Destroy(gameObject);
            OnSelect(selectedFriend);
        });
        RespondButtonClick(m_BackBtn, (GameObject btn) =>
        {
            Destroy(gameObject);
            OnSelect(selectedFriend);
        });

        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateFriendMailUI);
        Globals.Instance.m_socialMgr.m_CurrentFriend.ForEach((SocialMgr.FriendInfo friend) =>
        {
            GameObject obj = Instantiate(prefab) as GameObject;
            GameObject playerName = MGUtility.GetObj(obj, "PlayerName");
            GameObject OKBtn = MGUtility.GetObj(obj, "OKBtn");

            GameObject fram = MGUtility.GetObj(obj, "FramWidget/Fram");

            playerName.GetComponent<UILabel>().text = friend.displayName;
            // This compares references, not field values, so the mark appears only when
            // selectedFriend is the same object held in m_CurrentFriend; a copy with equal fields
            // stays unmarked.
            if (selectedFriend!=null && ReferenceEquals(selectedFriend, friend))
            {
                OKBtn.SetActive(true);
            }
            else
            {
                OKBtn.SetActive(false);
            }

            // The lambda captures the ForEach parameter, so each row reports its own friend rather
            // than the last one in the list.
            RespondButtonClick(fram, (GameObject btn) => {
                Destroy(gameObject);
                OnSelect(friend);
            });


            m_ChooseGird.AddChild(obj.transform);
            obj.transform.localScale = Vector3.one;
        });
    }
    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(gameObject,"MainWidget/FrameAndBGWidget/Label").text = MessageManager.Instance.GetMessageInfo(578);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/OKBtn/Label").text = MessageManager.Instance.GetMessageInfo(577);
    }
}
