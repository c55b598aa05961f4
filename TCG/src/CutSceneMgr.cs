/*
 * Loads cutscene stories, script lines and branching options from static config, indexes the
 * script lines by story group and line ID, and opens the story talk layout to play a group.
 * IndexData sorts option rows by group and Option_L, pairs each script line with its story (for
 * the view type) and its options, and stores the result in IndexedCutSceneScriptData.
 * GetCutSceneScriptWithGroup indexes on demand, and both PlayCutScene overloads go through it.
 * CutSceneScriptData turns a line's raw string fields into speaker names, text sides and icon
 * paths by checking each actor ID against the player marker, story roles, card config and hero
 * skins.
 */
using UnityEngine;
using System.Collections.Generic;
using tcg;

// 配置信息说明
// SpeakerId: 0左，1右，2自己，

public class CutSceneMgr
{
    /// <summary>
    /// Filled only inside IndexData. Looking up a group ID yields a dictionary from script line ID
    /// to line data.
    /// </summary>
    private readonly DupKeyIndex<int, CutSceneScriptData> IndexedCutSceneScriptData = new DupKeyIndex<int, CutSceneScriptData>();

    /// <summary>
    /// One row of the story role table: icon file names per expression, body and group art, plus a
    /// name key that Role_Name localizes on each read.
    /// </summary>
    public class CutSceneRoleInfo
    {
        private string _heroName;

        public string Dead_Icon { get; set; }
        public string Face10_Icon { get; set; }
        public string Face1_Icon { get; set; }
        public string Face2_Icon { get; set; }
        public string Face3_Icon { get; set; }
        public string Face4_Icon { get; set; }
        public string Face5_Icon { get; set; }
        public string Face6_Icon { get; set; }
        public string Face7_Icon { get; set; }
        public string Face8_Icon { get; set; }
        public string Face9_Icon { get; set; }
        public string Full_Body { get; set; }
        public string Group_Icon { get; set; }
        public string Role_Icon { get; set; }

        public string Role_Name
        {
            get { return MultiLanguageMgr.Instance.GetStr(_heroName); }   
        }
        public string Hurt_Icon { get; set; }
        public int ID { get; set; }

        /// <summary>
        /// Copies the row field by field. The table's Hero_Icon feeds Role_Icon, and Hero_Name is
        /// stored as a raw key.
        /// </summary>
        public void Parse(tcgData.StoryRoleConfig info)
        {
            ID = info.ID;
            Dead_Icon = info.Dead_Icon;
            Face10_Icon = info.Face10_Icon;
            Face1_Icon = info.Face1_Icon;
            Face2_Icon = info.Face2_Icon;
            Face3_Icon = info.Face3_Icon;
            Face4_Icon = info.Face4_Icon;
            Face5_Icon = info.Face5_Icon;
            Face6_Icon = info.Face6_Icon;
            Face7_Icon = info.Face7_Icon;
            Face8_Icon = info.Face8_Icon;
            Face9_Icon = info.Face9_Icon;
            Full_Body = info.Full_Body;
            Group_Icon = info.Group_Icon;
            Role_Icon = info.Hero_Icon;
            _heroName = info.Hero_Name;
            Hurt_Icon = info.Hurt_Icon;
        }
    }

    /// <summary>
    /// Story header. IndexData uses StoryType as the CutSceneScriptData view type for every line in
    /// the group.
    /// </summary>
    public class CutSceneStoryInfo
    {
        public int ID { get; set; }
        public int StoryType { get; set; }

        public void Parse(tcgData.StoryConfig info)
        {
            ID = info.ID;
            StoryType = info.StoryType;
        }
    }

    /// <summary>
    /// One dialogue line as read from the script table. The speaker, actor and face fields stay
    /// strings and are parsed on each access.
    /// </summary>
    public class CutSceneScriptInfo
    {
        private string _ZHText;
        private string _ENText;

        public string ActorL_1 { get; set; }
        public string ActorR_1 { get; set; }
        public string BackGround { get; set; }
        public string Event { get; set; }
        public int ID { get; set; }
        public string Sound { get; set; }
        public string SpeakerFaceLeft { get; set; }
        public string SpeakerFaceRight { get; set; }
        public string SpeakerId { get; set; }
        public int StoryGroup { get; set; }
        public string TalkBox { get; set; }
        public string Text
        {
            get
            {
                return _ZHText;
            }
        }

        public bool isSelf
        {
            get
            {
                // int.TryParse writes 0 when parsing fails, so a blank or non-numeric SpeakerId
                // reads as 0, not -1. Only 2 marks the player's own line.
                int nSpeaker = -1;
                int.TryParse(SpeakerId, out nSpeaker);
                return nSpeaker == 2;
            }
        }

        public bool isLeft
        {
            get
            {
                // Maps SpeakerId 0 to left, and 1 or 2 to not left. Any other number trips the
                // assert and still returns false. A blank value parses to 0 and so counts as left.
                int nSpeaker = -1;
                int.TryParse(SpeakerId, out nSpeaker);
                if (nSpeaker == 0)
                    return true;
                if (nSpeaker == 1)
                    return false;
                if (nSpeaker == 2)
                    return false;
                UAssert.Assert(false, "剧情演员位置配置错误");
                return false;
            }
        }

        public void Parse(tcgData.StoryScriptConfig info)
        {
            ID = info.ID;
            ActorL_1 = info.ActorL_1;
            ActorR_1 = info.ActorR_1;
            BackGround = info.BackGround;
            Event = info.Event;
            Sound = info.Sound;
            SpeakerFaceLeft = info.SpeakerFaceL;
            SpeakerFaceRight = info.SpeakerFaceR;
            SpeakerId = info.SpeakerId;
            StoryGroup = info.StoryGroup;
            TalkBox = info.TalkBox;
            _ZHText = info.Text;
            _ENText = info.EnText;
        }
    }
    // 剧情中的选项配置
    public class StoryOptionsInfo
    {
        /// <summary>
        /// A target group of 0 means stay in GroupID: Jump2Group and Return2Group substitute
        /// GroupID on read. For example, GroupID 5 with Jump2Group 0 reads as 5.
        /// </summary>
        private int _jump2Group;
        private int _return2Group;
        public int GroupID { get; set; }
        public int Option_L { get; set; }
        public int OptionNum { get; set; }
        public string OptionText { get; set; }
        public int Jump2Group
        {
            get { return _jump2Group == 0 ? GroupID : _jump2Group; }
            set { _jump2Group = value; }
        }
        public int Jump2Idx { get; set; }
        public int Return2Group
        {
            get { return _return2Group == 0 ? GroupID : _return2Group; }
            set { _return2Group = value; }
        }
        public int Return2Idx { get; set; }
        /// <summary>
        /// Return2Idx 0 means no return. -1 sets RequireReturn and also selects Return2CallStack.
        /// </summary>
        public bool RequireReturn { get { return Return2Idx != 0; } }
        public bool Return2CallStack { get { return Return2Idx == -1; } }
        public void Parse(tcgData.StoryOptionsConfig config)
        {
            GroupID = config.GroupID;
            Option_L = config.Option_L;
            OptionNum = config.OptionNum;
            OptionText = config.OptionText;
            // Assigned through the setters, so a configured 0 is kept and the GroupID fallback
            // happens only at read time.
            Jump2Group = config.Jump2Group;
            Jump2Idx = config.Jump2Idx;
            Return2Group = config.Return2Group;
            Return2Idx = config.Return2Idx;
        }
    }

    /// <summary>
    /// Wraps one script line with its story's view type and options, and derives what the talk UI
    /// shows on each side. Every property recomputes from config on each read.
    /// </summary>
    public class CutSceneScriptData
    {
        /// <summary>
        /// Actor ID for the player; the name properties show the user's name for it.
        /// </summary>
        public const int EPlayer = 99;
        const string HeroIconPath = "Hero/HeroIcon/";
        const string CardIconPath = "Card/CardIcon/";

        public enum ViewType
        {
            type1 = 1,
            type2 = 2,
        }

        public CutSceneScriptData(CutSceneScriptInfo info, int type)
        {
            scriptInfo = info;
            // The int is cast without a range check, so a StoryType other than 1 or 2 yields an
            // unnamed ViewType, and the icon path properties then end in an empty string.
            viewType = (ViewType)type;
        }

        public CutSceneScriptInfo scriptInfo { get; private set; }
        public bool isFirstEntity
        {
            get { return scriptInfo.ID == 1; }
        }

        // 左右是否隐藏
        public bool isHideLeft { get { return LeftId == 97; } }
        public bool isHideRight { get { return RightId == 97; } }

        // 是否是剧情配置的角色
        bool IsRole(int id)
        {
            // Linear search of the story role list. The name and icon properties that use the role
            // search for the same ID again.
            return StaticData.ms_storyRolesConfig.Exists(role => role.ID == id);
        }

        // 左右侧是否是自己
        public bool isSelfLeft
        {
            get { return CutSceneScriptData.EPlayer == LeftId; }
        }
        public bool isSelfRight
        {
            get { return CutSceneScriptData.EPlayer == RightId; }
        }
        // 是否是剧情指定的角色
        public bool isRoleLeft { get { return IsRole(LeftId); } }
        public bool isRoleRight { get { return IsRole(RightId); } }
        // 是否是匿名角色
        public bool isAnonymousTalkLeft { get { return LeftId == 98; } }
        public bool isAnonymousTalkRight { get { return RightId == 98; } }
        // 剧情类型
        public ViewType viewType { get; private set; }

        public bool isLeftSpeaking
        {
            get { return scriptInfo.isLeft; }
        }

        public bool isSelfSpeaking
        {
            get { return scriptInfo.isSelf; }
        }

        /// <summary>
        /// Actor columns parse like SpeakerId: a blank or non-numeric value becomes 0, because
        /// int.TryParse writes 0 on failure.
        /// </summary>
        public int LeftId
        {
            get
            {
                int id = -1;
                int.TryParse(scriptInfo.ActorL_1, out id);
                return id;
            }
        }

        public int RightId
        {
            get
            {
                int id = -1;
                int.TryParse(scriptInfo.ActorR_1, out id);
                return id;
            }
        }

        /// <summary>
        /// Checks run in a fixed order. A player-spoken line shows the user's name on both sides.
        /// Then anonymous or hidden actors give an empty string, followed by the player marker, a
        /// story role, a hero (empty if there is no current skin), and finally a card. The card
        /// branch is reached only when isHeroSpeakerLeft is false, that is, when the card config
        /// contains LeftId.
        /// </summary>
        public string HeroNameLeft
        {
            get
            {
                if (isSelfSpeaking)
                {
                    return "[" + Globals.Instance.m_userData.strUserName + "]";
                }
                if (isAnonymousTalkLeft || isHideLeft)
                {
                    return string.Empty;
                }
                else if (isSelfLeft)
                {
                    return "[" + Globals.Instance.m_userData.strUserName + "]";
                }
                else if (isRoleLeft)
                {
                    var role = StaticData.ms_storyRolesConfig.Find(info => info.ID == LeftId);
                    return "[" + role.Role_Name + "]";
                }
                else if (isHeroSpeakerLeft)
                {
                    var hero = heroInfoLeft;
                    return hero != null ? "[" + hero.strHeroName + "]" : string.Empty;
                }
                else
                {
                    return "[" + cardInfoLeft.strName + "]";
                }
            }
        }

        /// <summary>
        /// Same order as HeroNameLeft, using the right actor column.
        /// </summary>
        public string HeroNameRight
        {
            get
            {
                if (isSelfSpeaking)
                {
                    return "[" + Globals.Instance.m_userData.strUserName + "]";
                }
                if (isAnonymousTalkRight || isHideRight)
                {
                    return string.Empty;
                }
                else if (isSelfRight)
                {
                    return "[" + Globals.Instance.m_userData.strUserName + "]";
                }
                else if (isRoleRight)
                {
                    var role = StaticData.ms_storyRolesConfig.Find(info => info.ID == RightId);
                    return "[" + role.Role_Name + "]";
                }
                else if (isHeroSpeakerRight)
                {
                    var hero = heroInfoRight;
                    return hero != null ? "[" + hero.strHeroName + "]" : string.Empty;
                }
                else
                {
                    return "[" + cardInfoRight.strName + "]";
                }
            }

        }

        /// <summary>
        /// The text appears on exactly one side, chosen by SpeakerId. For example, SpeakerId 1 or 2
        /// puts it in HeroContentRight.
        /// </summary>
        public string HeroContentLeft
        {
            get
            {
                return isLeftSpeaking ? scriptInfo.Text : string.Empty;
            }
        }

        public string HeroContentRight
        {
            get
            {
                return !isLeftSpeaking ? scriptInfo.Text : string.Empty;
            }
        }

        /// <summary>
        /// Anything that is not a card ID counts as a hero here, including the player marker, the
        /// anonymous and hidden IDs, and 0. This is why the name and icon properties test those
        /// cases first.
        /// </summary>
        public bool isHeroSpeakerLeft
        {
            get
            {
                return StaticData.ms_cardConfigDic.ContainsKey(LeftId) ? false : true;
            }
        }

        public bool isHeroSpeakerRight
        {
            get
            {
                return StaticData.ms_cardConfigDic.ContainsKey(RightId) ? false : true;
            }
        }

        /// <summary>
        /// Fetches the current skin for the actor ID on each read. It may be null, which
        /// HeroNameLeft and HeadIconLeftPath check.
        /// </summary>
        public HeroSkinInfo heroInfoLeft
        {
            get
            {
                return Globals.Instance.m_favorInfo.GetCurHeroSkinInfo(LeftId);
            }
        }

        public HeroSkinInfo heroInfoRight
        {
            get
            {
                return Globals.Instance.m_favorInfo.GetCurHeroSkinInfo(RightId);
            }
        }

        /// <summary>
        /// Returns the card config for LeftId, or null when the dictionary has no such key.
        /// </summary>
        public CardInfo cardInfoLeft
        {
            get
            {
                CardInfo tInfo = null;
                if (tInfo == null)
                    StaticData.ms_cardConfigDic.TryGetValue(LeftId, out tInfo);

                return tInfo;
            }
        }

        public CardInfo cardInfoRight
        {
            get
            {
                CardInfo tInfo = null;
                if (tInfo == null)
                    StaticData.ms_cardConfigDic.TryGetValue(RightId, out tInfo);

                return tInfo;
            }
        }

        /// <summary>
        /// Resolution order: story role icon, then empty for anonymous, then hero art (full body
        /// for view type 1, icon for type 2), then card. Cards resolve only in view type 2, where
        /// they return the bare icon number without a folder prefix; view type 1 asserts. Every
        /// other case, such as a hero without a skin, ends in an empty string.
        /// </summary>
        public string HeadIconLeftPath
        {
            get
            {
                // 剧情配置
                if (isRoleLeft)
                {
                    var role = StaticData.ms_storyRolesConfig.Find(info => info.ID == LeftId);
                    return CutSceneScriptData.HeroIconPath + role.Role_Icon;
                }
                if (isAnonymousTalkLeft)
                {
                    return string.Empty;
                }
                if (isHeroSpeakerLeft)
                {
                    if (heroInfoLeft != null)
                    {
                        if (viewType == ViewType.type1)
                            return CutSceneScriptData.HeroIconPath + heroInfoLeft.strFullBody;
                        else if (viewType == ViewType.type2)
                            return CutSceneScriptData.HeroIconPath + heroInfoLeft.strIconName;
                    }
                }
                else
                {
                    if (cardInfoLeft != null)
                    {
                        if (viewType == ViewType.type1)
                        {
                            UAssert.Assert(false, "貌似类型1的剧情不支持卡牌");
                            return string.Empty;
                        }
                        else if (viewType == ViewType.type2)
                        {
                            return "" + cardInfoLeft.nIconID;
                        }
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Mirrors HeadIconLeftPath for the right actor column.
        /// </summary>
        public string HeadIconRightPath
        {
            get
            {
                if (isRoleRight)
                {
                    var role = StaticData.ms_storyRolesConfig.Find(info => info.ID == RightId);
                    return CutSceneScriptData.HeroIconPath + role.Role_Icon;
                }
                if (isAnonymousTalkRight)
                {
                    return string.Empty;
                }
                if (isHeroSpeakerRight)
                {
                    if (heroInfoRight != null)
                    {
                        if (viewType == ViewType.type1)
                            return CutSceneScriptData.HeroIconPath + heroInfoRight.strFullBody;
                        else if (viewType == ViewType.type2)
                            return CutSceneScriptData.HeroIconPath + heroInfoRight.strIconName;
                    }
                }
                else
                {
                    if (cardInfoRight != null)
                    {
                        if (viewType == ViewType.type1)
                        {
                            UAssert.Assert(false, "貌似类型1的剧情不支持卡牌");
                            return string.Empty;
                        }
                        else if (viewType == ViewType.type2)
                        {
                            return "" + cardInfoRight.nIconID;
                        }
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// A blank or non-numeric face column reads as 0, since int.TryParse overwrites the -1 on
        /// failure.
        /// </summary>
        public int HeadFaceLeftId
        {
            get
            {
                int face = -1;
                int.TryParse(scriptInfo.SpeakerFaceLeft, out face);
                return face;
            }
        }

        public int HeadFaceRightId
        {
            get
            {
                int face = -1;
                int.TryParse(scriptInfo.SpeakerFaceRight, out face);
                return face;
            }
        }

        /// <summary>
        /// Zero counts as no face, and a failed parse also gives 0, so a blank column means no
        /// face. Story roles count as heroes here as long as their ID is not a card ID.
        /// </summary>
        public bool hasHeadFaceLeft
        {
            get
            {
                return isHeroSpeakerLeft
                    && !isAnonymousTalkLeft
                    && HeadFaceLeftId != 0;
            }
        }

        public bool hasHeadFaceRight
        {
            get
            {
                return isHeroSpeakerRight
                    && !isAnonymousTalkRight
                    && HeadFaceRightId != 0;
            }
        }
        /// <summary>
        /// Story roles index an 11-slot table whose slot 0 is empty, with the face clamped into
        /// 0..10. For example, face 12 uses Face10_Icon, and face 0 yields only the folder prefix.
        /// Heroes build the same table from the current skin before face is tested, so heroInfoLeft
        /// must be non-null here even when face is -1. A face of -1 returns empty; other values
        /// index the table directly.
        /// </summary>
        public string HeadFacePathLeft
        {
            get
            {
                int face = -1;
                int.TryParse(scriptInfo.SpeakerFaceLeft, out face);
                if (isRoleLeft)
                {
                    var role = StaticData.ms_storyRolesConfig.Find(info => info.ID == LeftId);
                    var temp = new[] { string.Empty, role.Face1_Icon, role.Face2_Icon, role.Face3_Icon, role.Face4_Icon, role.Face5_Icon, role.Face6_Icon, role.Face7_Icon, role.Face8_Icon, role.Face9_Icon, role.Face10_Icon };
                    return HeroIconPath + temp[Mathf.Clamp(face, 0, temp.Length - 1)];
                }
                var faceList = new[] { string.Empty, heroInfoLeft.strFaceIcon1, heroInfoLeft.strFaceIcon2, heroInfoLeft.strFaceIcon3, heroInfoLeft.strFaceIcon4 ,heroInfoLeft.strFaceIcon5,heroInfoLeft.strFaceIcon6,heroInfoLeft.strFaceIcon7, heroInfoLeft.strFaceIcon8,heroInfoLeft.strFaceIcon9,heroInfoLeft.strFaceIcon10};
                if (face != -1)
                {
                    UAssert.Assert(face >= 0 && face < faceList.Length, ("剧情groupId:" + scriptInfo.StoryGroup), " id:" + scriptInfo.ID, "表情数值为0~6");
                    return HeroIconPath + faceList[face];
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Right-side counterpart of HeadFacePathLeft, built from the right face column and
        /// heroInfoRight.
        /// </summary>
        public string HeadFacePathRight
        {
            get
            {
                int face = -1;
                int.TryParse(scriptInfo.SpeakerFaceRight, out face);
                if (isRoleRight)
                {
                    var role = StaticData.ms_storyRolesConfig.Find(info => info.ID == RightId);
                    var temp = new[] { string.Empty, role.Face1_Icon, role.Face2_Icon, role.Face3_Icon, role.Face4_Icon, role.Face5_Icon, role.Face6_Icon, role.Face7_Icon, role.Face8_Icon, role.Face9_Icon, role.Face10_Icon };
                    return HeroIconPath + temp[Mathf.Clamp(face, 0, temp.Length - 1)];
                }
                var faceList = new[] { string.Empty, heroInfoRight.strFaceIcon1, heroInfoRight.strFaceIcon2, heroInfoRight.strFaceIcon3, heroInfoRight.strFaceIcon4, heroInfoRight.strFaceIcon5, heroInfoRight.strFaceIcon6, heroInfoRight.strFaceIcon7, heroInfoRight.strFaceIcon8, heroInfoRight.strFaceIcon9, heroInfoRight.strFaceIcon10 };
                if (face != -1)
                {
                    UAssert.Assert(face > 0 && face < faceList.Length, ("剧情groupId:" + scriptInfo.StoryGroup), " id:" + scriptInfo.ID, "表情数值为1~6");
                    return HeroIconPath + faceList[face];
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Created on first access through Options, so IndexData can call AddRange without a null
        /// check.
        /// </summary>
        private List<StoryOptionsInfo> _options;
        public List<StoryOptionsInfo> Options
        {
            get
            {
                _options = _options ?? new List<StoryOptionsInfo>();
                return _options;
            }
        }
        /// <summary>
        /// Reads the field rather than Options, so asking never allocates the list; it is false
        /// until options have been added.
        /// </summary>
        public bool HasOption
        {
            get { return _options != null && _options.Count > 0; }
        }
    }

    public void IndexData()
    {
        if (!IndexedCutSceneScriptData.isIndexed)
        {
            var storyInfos = StaticData.GetDataList<CutSceneStoryInfo>(StaticData.DataType.DT_CutSceneStory_Config);
            var CutSceneScriptInfos = StaticData.GetDataList<CutSceneScriptInfo>(StaticData.DataType.DT_CutSceneStoryScript_Config);
            var options = StaticData.ms_storyOptionsConfig;

            // Two-level map: group ID, then the script line ID the options belong to, then the
            // options in config order.
            var storyOptionsMap = new Dictionary<int, Dictionary<int, List<StoryOptionsInfo>>>();
            options.ForEach(option =>
            {
                if (!storyOptionsMap.ContainsKey(option.GroupID))
                {
                    storyOptionsMap[option.GroupID] = new Dictionary<int, List<StoryOptionsInfo>>();
                }
                if (!storyOptionsMap[option.GroupID].ContainsKey(option.Option_L))
                {
                    storyOptionsMap[option.GroupID][option.Option_L] = new List<StoryOptionsInfo>();
                }
                storyOptionsMap[option.GroupID][option.Option_L].Add(option);
            });

            CutSceneScriptInfos.ForEach(info => 
            {
                if (info.StoryGroup == 0)
                { 
                    return;
                }
                // Linear search over the story list for every script line.
                var t = storyInfos.Find(storyInfo => storyInfo.ID == info.StoryGroup);
                if (t == null)
                { 
                    return; 
                }

                CutSceneScriptData scriptData = new CutSceneScriptData(info, t.StoryType);
                if (storyOptionsMap.ContainsKey(info.StoryGroup)
                    && storyOptionsMap[info.StoryGroup].ContainsKey(info.ID))
                {
                    scriptData.Options.AddRange(storyOptionsMap[info.StoryGroup][info.ID]);
                }
                // Keyed by the story ID, which equals info.StoryGroup after the Find, and then by
                // line ID.
                IndexedCutSceneScriptData.Add(t.ID, info.ID, scriptData);
            });
        }
    }
    /// <summary>
    /// Indexes on first use. Returns null and logs a warning when the group has no lines.
    /// </summary>
    public Dictionary<int,CutSceneMgr.CutSceneScriptData> GetCutSceneScriptWithGroup(int groupId)
    {
        IndexData();
        if (!IndexedCutSceneScriptData.HasKey(groupId))
        {
            LogMgr.Log("剧情组ID:" + groupId + "不存在", LogType.Warning);
            return null;
        }
        return IndexedCutSceneScriptData[groupId];
    }

    /// <summary>
    /// With no data, the callback runs at once and no UI opens. Otherwise the talk layout is
    /// opened, shown and handed the lines and the callback.
    /// </summary>
    public void PlayCutScene(int groupId, System.Action onFinished = null)
    {
        Dictionary<int,CutSceneScriptData> data = GetCutSceneScriptWithGroup(groupId);
        if (data == null)
        {
            if (onFinished != null)
                onFinished();
            return;
        }
        LayoutStoryTalkUI talkUI = Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutStoryTalkUI, false).GetComponent<LayoutStoryTalkUI>();
        talkUI.SetVisible(true);
        talkUI.ReInit(data, onFinished, true);
    }
    /// <summary>
    /// Like the other overload, but it gives the caller a close action and passes false instead of
    /// true to ReInit. An out parameter must be set on every path, so the missing-group path hands
    /// back a no-op.
    /// </summary>
    public void PlayCutScene(int groupId , out System.Action close , System.Action onFinished = null)
    {
        Dictionary<int, CutSceneScriptData> data = GetCutSceneScriptWithGroup(groupId);
        if (data == null)
        {
            close = () => { };
            if (onFinished != null)
                onFinished();
            return;
        }

        var uiInstance = Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutStoryTalkUI, false).GetComponent<LayoutStoryTalkUI>();
        uiInstance.SetVisible(true);
        uiInstance.ReInit(data, onFinished, false);

        // Unity's overloaded null check makes the captured component compare equal to null once it
        // is destroyed. So close does nothing after the layout is gone; otherwise it destroys the
        // layout by type.
        close = () =>
        {
            if (uiInstance != null)
            {
                Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutStoryTalkUI);
            }
        };
    }
}
