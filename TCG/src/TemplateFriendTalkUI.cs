/*
 * Runs a chat window with one friend. ReInit stores the friend and fills the profile header.
 * OnSafeStart loads the stored history and then every queued message. Update adds at most one
 * newly queued message per frame and raises the chat area and input by the on-screen keyboard's
 * height. Submitted text is filtered, shown locally, stored through the social manager and sent to
 * the server. Until ReInit runs, peerUID is -1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TemplateFriendTalkUI : TemplateBase, IComBindExtension
{
    public TemplateFriendTalkUI()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    #region IComBindExtension Impl
    public Dictionary<string, UnityEngine.Object> componentCache { get { return _componentCache; } }
    private Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();

    [BindTarget("MainWidget/ChatInput")]
    private UIInput m_ChatInput { get { return TemplateFriendTalkUI_ComExt.m_ChatInput(this); } }

    /// <summary>
    /// The same path is bound twice: as a UITextList for the messages and as a UIWidget whose
    /// position Update moves.
    /// </summary>
    [BindTarget("MainWidget/ChatWidget")]
    private UITextList m_ChatTextList { get { return TemplateFriendTalkUI_ComExt.m_ChatTextList(this); } }

    [BindTarget("MainWidget/ChatWidget")]
    private UIWidget m_ChatWidget { get { return TemplateFriendTalkUI_ComExt.m_ChatWidget(this); } }

    [BindTarget("MainWidget/BackBtn")]
    private GameObject m_BackBtn { get { return TemplateFriendTalkUI_ComExt.m_BackBtn(this); } }

    [BindTarget("MainWidget/PlayerName")]
    private UILabel m_PlayerName { get { return TemplateFriendTalkUI_ComExt.m_PlayerName(this); } }

    /// <summary>
    /// These components have no BindTarget. They are looked up in OnSafeAwake, which must run
    /// before ReInit writes to them.
    /// </summary>
    private UILabel m_LvNum,
                    m_Stat,
                    m_Group;
    private UISprite m_HeadIcon;
    /// <summary>
    /// Backing field for chatContent; assign through the property.
    /// </summary>
    private String _chatContent = string.Empty;
    private UISprite m_HeadIconLv;
    private UILabel m_StairScore;
    #endregion

    /// <summary>
    /// Captured in OnSafeStart. Update offsets both widgets from these positions and restores them
    /// when the keyboard is hidden.
    /// </summary>
    private Vector3 m_ChatWidgetOriPos = Vector3.zero;
    private Vector3 m_InputWidgetOriPos = Vector3.zero;

    /// <summary>
    /// Clears the list, replays the stored history for peerUID, then pulls queued messages until
    /// PullMsg returns null.
    /// </summary>
    public void FillAllChat()
    {
        m_ChatTextList.Clear();

        if (Globals.Instance.m_socialMgr.m_ChatHistory.ContainsKey(peerUID))
        {
            foreach (SocialMgr.ChatInfo v in Globals.Instance.m_socialMgr.m_ChatHistory[peerUID])
            {
                PushNewChatInfo(v);
            }
        }

        SocialMgr.ChatInfo _info = Globals.Instance.m_socialMgr.PullMsg(peerUID);
        while (_info != null)
        {
            PushNewChatInfo(_info);
            _info = Globals.Instance.m_socialMgr.PullMsg(peerUID);
        }
    }

    /// <summary>
    /// Incoming messages are wrapped in a yellow NGUI color tag, others in green; for example, an
    /// incoming "hi" becomes [FFFF00]hi[-].
    /// </summary>
    private void PushNewChatInfo(SocialMgr.ChatInfo chatInfo)
    {
        string messageLayout;
        messageLayout = string.Format("{2}", 
                                        chatInfo.name, 
                                        chatInfo.Time, 
        string.Format(chatInfo.isIncoming ? "[FFFF00]{0}[-]" : "[00FF00]{0}[-]", 
                        chatInfo.message));

        m_ChatTextList.Add(messageLayout);
    }

    /// <summary>
    /// Adds at most one queued message per call.
    /// </summary>
    private void OnRrefreshChatList(params object[] args)
    {
        // PullMsg may return null when nothing is queued, and then nothing is added.
        var _info = Globals.Instance.m_socialMgr.PullMsg(peerUID);
        if (_info != null)
            PushNewChatInfo(_info);
    }

    /// <summary>
    /// Returns -1 when no friend has been set; Update skips polling in that case.
    /// </summary>
    private int peerUID
    {
        get
        {
            if (_peerFriendInfo != null)
                return _peerFriendInfo.uid;
            return -1;
        }
    }

    private SocialMgr.FriendInfo _peerFriendInfo;
    /// <summary>
    /// friendInfo is dereferenced at once, so it must not be null.
    /// </summary>
    public void ReInit(SocialMgr.FriendInfo friendInfo)
    {
        _peerFriendInfo = friendInfo;
        m_PlayerName.text = friendInfo.displayName;
        // A space goes between the level prefix and the number for levels 10 and below. For
        // example, level 5 becomes prefix + " 5" and level 12 becomes prefix + "12".
        m_LvNum.text = MessageManager.Instance.GetMessageInfo(8000) + (friendInfo.lv > 10 ? string.Empty : " ") +
            friendInfo.lv.ToString();
        // Online users get a fixed green color code, others the gray color from GameDefine. The
        // status follows in parentheses.
        m_Stat.text = (friendInfo.isOnLine ? "[26FF1E]" : GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_GRAY)) + "(" + friendInfo.UserStatus + ")";

        List<StairInfo> infos = StaticData.GetDataList<StairInfo>(StaticData.DataType.DT_Stair_Config);
        StairInfo _info = null;
        if (_peerFriendInfo.Detail.stairScore > 0)
        { //传说段位 //天梯段位key值为0
            _info = infos.Find(_ => _.ID == 0);
        }
        else
            _info = infos.Find(_ => _.ID == _peerFriendInfo.Detail.stair);

        // When no stair entry matches, the icons keep their previous sprites.
        if (_info != null)
        {
            if (m_HeadIcon != null)
                m_HeadIcon.spriteName = _info.StairRank;
            if (m_HeadIconLv != null)
            { //因为现在传说天梯显示的图标不一样，所以得根据排名来显示各种图标，这才是比较合理的方式
                // A positive stairScore hides the level sprite and shows the score number.
                // Otherwise the level sprite is named after RankNum; for example, RankNum 3 uses
                // sprite "3". m_StairScore is used without a null check on both paths.
                if (_peerFriendInfo.Detail.stairScore > 0)
                {
                    m_HeadIconLv.gameObject.SetActive(false);
                    m_StairScore.gameObject.SetActive(true);
                    m_StairScore.text = _peerFriendInfo.Detail.stairScore.ToString();
                }
                else
                {
                    m_HeadIconLv.spriteName = _info.RankNum.ToString();
                    m_StairScore.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Each read runs WrapWord on the stored text and stores the result back, so a read changes the
    /// field.
    /// </summary>
    private String chatContent
    {
        get
        {
            _chatContent = Singleton<UIToolsClass>.Instance.WrapWord(_chatContent);
            return _chatContent;
        }
        set
        {
            _chatContent = value;
        }
    }

    protected override void OnSafeAwake()
    {
        // The text shown and stored locally is the stripped input in a green tag. What goes to the
        // server is chatContent read again, which is the stripped text passed through WrapWord by
        // the getter. Empty text after stripping sends nothing and keeps the input as is.
        m_ChatInput.onSubmit.Add(new EventDelegate(() =>
        {
            chatContent = m_ChatInput.value;

            String StrippedText = NGUIText.StripSymbols(chatContent);
            chatContent = StrippedText;

            string wrappedText = string.Format("[00FF00]{0}[-]", StrippedText);
            if (!string.IsNullOrEmpty(StrippedText))
            {
                m_ChatTextList.Add(wrappedText);
                m_ChatInput.value = string.Empty;
                m_ChatInput.isSelected = false;

                SocialMgr.ChatInfo sentInfo = new SocialMgr.ChatInfo(wrappedText);
                Globals.Instance.m_socialMgr.PushMsg(sentInfo, peerUID);

                Singleton<NetSender>.Instance.C2S_FRIEND_INFO_SendChat(peerUID, chatContent);
            }
        }));

        // Each keystroke is checked against the text as it would be with the new character
        // inserted at charIndex; returning '\0' rejects the character.
        m_ChatInput.onValidate = (text, charIndex, addedChar) =>
        {
            bool bContaintEnvil = !Singleton<UIToolsClass>.Instance.CheckWord(text.Insert(charIndex, addedChar.ToString()), UIToolsClass.ShieldType.CONTENT);
            if (bContaintEnvil)
                return char.Parse("\0"); //什么都不显示

            // The check uses the byte length with the new character added. Input stops when that
            // would exceed 36 bytes, which is the comment's 15*2+6.
            if (System.Text.Encoding.Default.GetBytes(text.Insert(charIndex, addedChar.ToString())).Length > 36)  //15*2+6(英文最大输入15个字母)
                return char.Parse("\0"); //什么都不显示
            return addedChar;
        };

        // Lookups happen here rather than in OnSafeStart so that ReInit, which writes these
        // fields, finds them set.
        m_LvNum = MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/LevelNum");
        m_Stat = MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/PlayerState");
        m_Group = MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/GroupName");

        m_HeadIcon = MGUtility.GetCompt<UISprite>(this.gameObject, "MainWidget/HeroIcon");
        m_HeadIconLv = MGUtility.GetCompt<UISprite>(this.gameObject, "MainWidget/HeroIcon/Level");
        m_StairScore = MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/HeroIcon/LegendNum");

        RespondButtonClick(m_BackBtn, OnCloseClick);
    }

    protected override void OnSafeStart()
    {
        // Loads history for whichever peer ReInit set; without ReInit this uses peerUID -1.
        FillAllChat();

        m_ChatWidgetOriPos = m_ChatWidget.transform.localPosition;
        m_InputWidgetOriPos = m_ChatInput.transform.localPosition;

        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/FramWidget/Label").text = MessageManager.Instance.GetMessageInfo(2981);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/ChatInput/SubmitBtn/Label").text = MessageManager.Instance.GetMessageInfo(577);
    }

    /// <summary>
    /// For example, a keyboard area 300 high moves both widgets up by 300 from their saved
    /// positions. The height is added to local y as is.
    /// </summary>
    private void Update()
    {
        if (peerUID != -1)
        {
            SocialMgr.ChatInfo _info = Globals.Instance.m_socialMgr.PullMsg(peerUID);
            if (_info != null)
                PushNewChatInfo(_info);
        }

        if (TouchScreenKeyboard.visible)
        {
            float height = TouchScreenKeyboard.area.height;
            m_ChatWidget.transform.localPosition = m_ChatWidgetOriPos + Vector3.up * height;
            m_ChatInput.transform.localPosition = m_InputWidgetOriPos + Vector3.up * height;
        }
        else
        {
            m_ChatWidget.transform.localPosition = m_ChatWidgetOriPos;
            m_ChatInput.transform.localPosition = m_InputWidgetOriPos;
        }
    }

    private static bool mWaitForKeyboard = false;
    protected static TouchScreenKeyboard mKeyboard = null;
}
