/*
 * Renders one card for a collection view. SetArrayCardData looks up the card's config by id and
 * picks one of six prefab layouts from the card type, mode and big-picture flag. It then fills the
 * child widgets with the card's textures, numbers and text, and shows or hides parts by card
 * style. Children are either instantiated from the prefab or, on later baked calls, restyled in
 * place from the prefab through a path-keyed map built once. A second lookup set fills the
 * fragment slider, plus button, three clickable textures and a new-card marker, which player prefs
 * track as a comma-separated id list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BaseArrayCard : TemplateBase
{
    /// <summary>
    /// Resource paths of the six card layouts; LoadCardObject chooses one per card.
    /// </summary>
    private const string ARRAY_CARD_PATH_MONSTER = "Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard_Monster";
    private const string ARRAY_CARD_PATH_SKILL = "Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard_Skill";
    private const string ARRAY_CARD_PATH_BIGMON = "Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard_BigMon";
    private const string ARRAY_CARD_PATH_HERO = "Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard_Hero";
    private const string ARRAY_CARD_PATH_BIGPIC_MON = "Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard_BigPicMon";
    private const string ARRAY_CARD_PATH_BIGPIC_SKILL = "Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard_BigPicSkill";

    private UITexture m_turCardBg;
    private UITexture m_turIcon;
    [HideInInspector]
    public Animator m_aniCardBuid;
    private UILabel m_labAtk;
    private UILabel m_labDef;
    private UILabel m_labCost;
    private UILabel m_labDesLab;
    private UILabel m_labNameLab;
    private UILabel m_labCardNum;
    private UILabel m_labRace;
    private UISprite m_sprRare;
    private UISprite m_sprCostBg;
    private UITexture m_turNameFrameBg;
    private UITexture m_turCardFrame;
    private UITexture m_turCardOutFrame;
    private UISprite m_sprAtkAndDefBg;
    private UISprite m_sprDesBg;
    private UISprite m_sprNewTips;
    private GameObject m_objRareFlower;
    public CardInfo m_cardInfo;
    private UITexture m_texRaceBg;
    private UISlider m_sliFrag;
    private UILabel m_labNowNum;
    private UILabel m_labNeedNum;
    private UISprite m_sprPlusBtn;
    [HideInInspector]
    public GameObject m_objBuildSpine;
    private GameObject m_objNumLimit;
    private GameObject m_objUseUP;
    private GameObject m_objCardNum;
    public BASE_ARRAY_CARD_TYPE m_baseCardType;
    private GameObject m_obj;
    /// <summary>
    /// Only SetCardid and GetCardid use this id; OnSafeAwake resets it to 0 and SetArrayCardData
    /// leaves it alone.
    /// </summary>
    private int cardid;
    /// <summary>
    /// Set at the end of each successful SetArrayCardData; together with m_children it gates the
    /// reuse path.
    /// </summary>
    private bool IsInited;
    /// <summary>
    /// Maps each descendant's slash-joined path, relative to this object, to the descendant. It is
    /// built once by findChildWithPath on the first baked call and walked by ReuseCard.
    /// </summary>
    private Dictionary<string, GameObject> m_children;
    /// <summary>
    /// Kept alongside m_children and rewound for each reuse rather than created again.
    /// </summary>
    private IEnumerator<KeyValuePair<string, GameObject>> m_childrenIter;
    /// <summary>
    /// Cached on the first UnlinkTexture as Unity's built-in white texture.
    /// </summary>
    private Texture2D emptyTex;
    /// <summary>
    /// Three clickable card textures filled by FindChildTransforms and wired by OnClickCard.
    /// </summary>
    private UITexture[] m_texCard = new UITexture[3];

    public BaseArrayCard() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    /// <summary>
    /// m_obj must be set here before either Find method runs, since every lookup is made relative
    /// to it.
    /// </summary>
    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_aniCardBuid = gameObject.GetComponent<Animator>();
        cardid = 0;
    }

    public void SetCardid(int id)
    {
        cardid = id;
    }

    public int GetCardid()
    {
        return cardid;
    }

    /// <summary>
    /// Re-resolves every widget of the card layout after children are instantiated or reused, so
    /// the fields point at the current children. It also hides the can't-use, no-card and flower
    /// markers; SetArrayCardData then decides the flower again.
    /// </summary>
    private void FindChildTransform()
    {
        // The card background is the texture on this object itself, not on a child.
        m_turCardBg = m_obj.transform.GetComponent<UITexture>();
        m_turIcon = MGUtility.GetCompt<UITexture>(m_obj, "CardFrame/Icon");
        m_labAtk = MGUtility.GetCompt<UILabel>(m_obj, "AtkandDefFrame/AtkLabel");
        m_labDef = MGUtility.GetCompt<UILabel>(m_obj, "AtkandDefFrame/DefLabel");
        m_labCost = MGUtility.GetCompt<UILabel>(m_obj, "Cost/CosLab");
        m_labDesLab = MGUtility.GetCompt<UILabel>(m_obj, "Description/DesLab");
        m_labNameLab = MGUtility.GetCompt<UILabel>(m_obj, "NameFrame/NamLab");
        m_labCardNum = MGUtility.GetCompt<UILabel>(m_obj, "CardNumImage/CardNum");
        m_sprRare = MGUtility.GetCompt<UISprite>(m_obj, "Rare");
        m_sprCostBg = MGUtility.GetCompt<UISprite>(m_obj, "Cost");
        m_turNameFrameBg = MGUtility.GetCompt<UITexture>(m_obj, "NameFrame");
        m_turCardFrame = MGUtility.GetCompt<UITexture>(m_obj, "CardFrame");
        m_turCardOutFrame = MGUtility.GetCompt<UITexture>(m_obj, "CardBackFram");
        m_sprAtkAndDefBg = MGUtility.GetCompt<UISprite>(m_obj, "AtkandDefFrame");
        m_sprDesBg = MGUtility.GetCompt<UISprite>(m_obj, "Description");
        m_labRace = MGUtility.GetCompt<UILabel>(m_obj, "RaceFrame/RaceLab");
        m_objNumLimit = MGUtility.GetObj(m_obj, "CantuseImage");
        m_objUseUP = MGUtility.GetObj(m_obj, "NoCardImage");
        m_objRareFlower = MGUtility.GetObj(m_obj, "Flower");
        m_texRaceBg = MGUtility.GetCompt<UITexture>(m_obj, "RaceFrame");
        m_objCardNum = MGUtility.GetObj(m_obj, "CardNumImage");
        m_sliFrag = MGUtility.GetCompt<UISlider>(m_obj, "BuildCardSlider");
        m_labNowNum = MGUtility.GetCompt<UILabel>(m_obj, "BuildCardSlider/PieceNow");
        m_labNeedNum = MGUtility.GetCompt<UILabel>(m_obj, "BuildCardSlider/PieceNeed");
        m_aniCardBuid = m_obj.GetComponent<Animator>();
        m_objNumLimit.SetActive(false);
        m_objUseUP.SetActive(false);
        m_objRareFlower.SetActive(false);
    }

    /// <summary>
    /// Resolves the widgets used by the fragment slider, new-card marker and clickable textures,
    /// then binds the plus button to OnClickPlusBtn. A BuildCardSlider/PlusBtn child must exist,
    /// because its gameObject is read directly.
    /// </summary>
    private void FindChildTransforms()
    {
        m_labCardNum = MGUtility.GetCompt<UILabel>(m_obj, "CardNumImage/CardNum");
        m_objNumLimit = MGUtility.GetObj(m_obj, "CantuseImage");
        m_objUseUP = MGUtility.GetObj(m_obj, "NoCardImage");
        m_objCardNum = MGUtility.GetObj(m_obj, "CardNumImage");
        m_sliFrag = MGUtility.GetCompt<UISlider>(m_obj, "BuildCardSlider");
        m_labNowNum = MGUtility.GetCompt<UILabel>(m_obj, "BuildCardSlider/PieceNow");
        m_labNeedNum = MGUtility.GetCompt<UILabel>(m_obj, "BuildCardSlider/PieceNeed");
        m_sprNewTips = MGUtility.GetCompt<UISprite>(m_obj, "NewTips");
        // Children Texture0, Texture1 and Texture2 fill the three slots of m_texCard.
        for (int i = 0; i < 3; i++)
        {
            m_texCard[i] = MGUtility.GetCompt<UITexture>(m_obj, "Texture" + i);
        }
        m_objNumLimit.SetActive(false);
        m_objUseUP.SetActive(false);
        m_sprPlusBtn = MGUtility.GetCompt<UISprite>(m_obj, "BuildCardSlider/PlusBtn");
        RespondButtonClick(m_sprPlusBtn.gameObject, OnClickPlusBtn);
    }

    /// <summary>
    /// Opens the shop layout, then turns off the blur effect on the UI camera.
    /// </summary>
    public void OnClickPlusBtn(GameObject obj)
    {
        Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutShopUI, 0);
        // The camera is found by absolute hierarchy path; if the camera or its blur component is
        // missing, the blur is left as it is.
        GameObject cam = GameObject.Find("/UI Root/Camera0");
        CameraEffectBlur blur = cam != null ? cam.GetComponent<CameraEffectBlur>() : null;
        if (blur)
        {
            blur.enabled = false;
        }
    }

    /// <summary>
    /// Registers the same callback on all three card textures, so FindChildTransforms must have
    /// filled m_texCard first.
    /// </summary>
    public void OnClickCard(UIEventListener.VoidDelegate callBack)
    {
        for (int i = 0; i < 3; i++)
        {
            RespondButtonClick(m_texCard[i].gameObject, callBack);
        }
    }

    /// <summary>
    /// Removes this card's id from the stored new-card list and refreshes the marker. Example: a
    /// stored value of "3,7,7" for card 7 blanks only the first match, giving [3,"",7], which is
    /// saved as "3,7", so the marker stays on.
    /// </summary>
    public void SetCardOld()
    {
        string strNewCards = Singleton<PlayerPrefsManager>.Instance.GetData<string>(PrefsType.Custom_NewCard, PrefsDataType.STRING);
        // When no list is stored there is nothing to remove, and the marker is left as is.
        if (strNewCards == null)
        {
            return;
        }
        string[] astrIds = strNewCards.Split(new char[] { ',' });
        for (int i = 0; i < astrIds.Length; i++)
        {
            if (astrIds[i] == string.Empty)
            {
                continue;
            }
            // Entries left empty by leading, trailing or doubled commas are skipped above;
            // Convert.ToInt32 throws on any other non-numeric entry.
            int nId = Convert.ToInt32(astrIds[i]);
            if (nId != m_cardInfo.nID)
            {
                continue;
            }
            astrIds[i] = string.Empty;
            break;
        }
        // Rejoins the remaining ids and drops empty entries, so doubled commas are not written
        // back.
        string strResult = string.Empty;
        for (int i = 0; i < astrIds.Length; i++)
        {
            if (astrIds[i] == string.Empty)
            {
                continue;
            }
            if (strResult == string.Empty)
            {
                strResult = astrIds[i];
            }
            else
            {
                strResult = strResult + "," + astrIds[i];
            }
        }
        Singleton<PlayerPrefsManager>.Instance.SetData(PrefsType.Custom_NewCard, PrefsDataType.STRING, strResult);
        IsShowNewTips();
    }

    /// <summary>
    /// Shows m_sprNewTips when this card's id is in the stored list, and hides it otherwise,
    /// including when no list is stored.
    /// </summary>
    private void IsShowNewTips()
    {
        bool bIsNew = false;
        string strNewCards = Singleton<PlayerPrefsManager>.Instance.GetData<string>(PrefsType.Custom_NewCard, PrefsDataType.STRING);
        if (strNewCards != null)
        {
            string[] astrIds = strNewCards.Split(new char[] { ',' });
            for (int i = 0; i < astrIds.Length; i++)
            {
                if (astrIds[i] == string.Empty)
                {
                    continue;
                }
                int nId = Convert.ToInt32(astrIds[i]);
                if (nId != m_cardInfo.nID)
                {
                    continue;
                }
                bIsNew = true;
                m_sprNewTips.gameObject.SetActive(true);
                break;
            }
        }
        if (!bIsNew)
        {
            m_sprNewTips.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Breadth-first list of parent and all its descendants. The loop re-reads Count, so children
    /// appended during the walk are visited too. Example: parent with child A, and A with child B,
    /// gives [parent, A, B].
    /// </summary>
    private static List<GameObject> findChild(GameObject parent)
    {
        List<GameObject> listObj = new List<GameObject>();
        listObj.Add(parent);
        for (int i = 0; listObj.Count > i; i++)
        {
            int nChildCount = listObj[i].transform.childCount;
            if (nChildCount > 0)
            {
                for (int j = 0; j < nChildCount; j++)
                {
                    listObj.Add(listObj[i].transform.GetChild(j).gameObject);
                }
            }
        }
        return listObj;
    }

    /// <summary>
    /// Performs the same breadth-first walk, keying each descendant by its path relative to parent,
    /// without the parent's own name, for example "CardFrame/Icon". The parent itself is not
    /// included, and a later object with the same path overwrites an earlier one.
    /// </summary>
    private static Dictionary<string, GameObject> findChildWithPath(GameObject parent)
    {
        Dictionary<string, GameObject> dictResult = new Dictionary<string, GameObject>();
        List<GameObject> listObj = new List<GameObject>();
        listObj.Add(parent);
        for (int i = 0; listObj.Count > i; i++)
        {
            int nChildCount = listObj[i].transform.childCount;
            if (nChildCount > 0)
            {
                for (int j = 0; j < nChildCount; j++)
                {
                    GameObject child = listObj[i].transform.GetChild(j).gameObject;
                    listObj.Add(child);
                    string strPath = child.name;
                    // Climbs from the child's parent up to, but not including, parent, prefixing
                    // each name; a direct child keeps only its own name.
                    for (Transform trans = child.transform.parent; trans != parent.transform; trans = trans.parent)
                    {
                        strPath = strPath.Insert(0, trans.name + "/");
                    }
                    dictResult[strPath] = child;
                }
            }
        }
        return dictResult;
    }

    /// <summary>
    /// Points the six card textures at a shared white texture. It uses fields that
    /// FindChildTransform fills, so a prior SetArrayCardData is needed.
    /// </summary>
    public void UnlinkTexture()
    {
        if (emptyTex == null)
        {
            emptyTex = Texture2D.whiteTexture;
        }
        m_turCardBg.mainTexture = emptyTex;
        m_turIcon.mainTexture = emptyTex;
        m_turNameFrameBg.mainTexture = emptyTex;
        m_turCardFrame.mainTexture = emptyTex;
        m_turCardOutFrame.mainTexture = emptyTex;
        m_texRaceBg.mainTexture = emptyTex;
    }

    /// <summary>
    /// Makes the existing children match a prefab without instantiating anything. For each mapped
    /// path it finds the same path in the prefab, then copies the active state, local transform
    /// and, for active objects, the sprite, texture and label settings. Every path in m_children
    /// must exist in the new prefab, because the lookup result is used directly.
    /// </summary>
    private void ReuseCard(GameObject protoCard)
    {
        m_turCardBg.mainTexture = protoCard.transform.GetComponent<UITexture>().mainTexture;
        // Rewinds the stored enumerator so each call walks the whole map from the start.
        m_childrenIter.Reset();
        while (m_childrenIter.MoveNext())
        {
            KeyValuePair<string, GameObject> pair = m_childrenIter.Current;
            GameObject target = pair.Value;
            Transform protoTrans = protoCard.transform.FindChild(pair.Key);
            GameObject proto = protoTrans.gameObject;
            target.SetActive(proto.activeSelf);
            target.transform.localPosition = proto.transform.localPosition;
            target.transform.localRotation = proto.transform.localRotation;
            target.transform.localScale = proto.transform.localScale;
            // Inactive targets keep their old widget settings; only their active flag and
            // transform follow the prefab.
            if (target.activeSelf)
            {
                UISprite sprTarget = target.GetComponent<UISprite>();
                if (sprTarget != null)
                {
                    UISprite sprProto = proto.GetComponent<UISprite>();
                    sprTarget.atlas = sprProto.atlas;
                    sprTarget.spriteName = sprProto.spriteName;
                    sprTarget.type = sprProto.type;
                    sprTarget.flip = sprProto.flip;
                    sprTarget.pivot = sprProto.pivot;
                    sprTarget.depth = sprProto.depth;
                    sprTarget.width = sprProto.width;
                    sprTarget.height = sprProto.height;
                }
                UITexture texTarget = target.GetComponent<UITexture>();
                if (texTarget != null)
                {
                    UITexture texProto = proto.GetComponent<UITexture>();
                    texTarget.mainTexture = texProto.mainTexture;
                    texTarget.type = texProto.type;
                    texTarget.flip = texProto.flip;
                    texTarget.pivot = texProto.pivot;
                    texTarget.depth = texProto.depth;
                    texTarget.width = texProto.width;
                    texTarget.height = texProto.height;
                }
                UILabel labTarget = target.GetComponent<UILabel>();
                if (labTarget != null)
                {
                    UILabel labProto = proto.GetComponent<UILabel>();
                    // The font kind the target already uses decides which font field is copied.
                    if (labTarget.trueTypeFont != null)
                    {
                        labTarget.trueTypeFont = labProto.trueTypeFont;
                    }
                    else
                    {
                        labTarget.bitmapFont = labProto.bitmapFont;
                    }
                    labTarget.fontStyle = labProto.fontStyle;
                    labTarget.fontSize = labProto.fontSize;
                    labTarget.depth = labProto.depth;
                }
            }
        }
    }

    /// <summary>
    /// Skill cards take a skill layout whatever their mode. Otherwise big-monster and normal modes
    /// take their monster layouts, and any other mode takes the hero layout. The big-picture main
    /// types switch the skill and monster layouts to their big-picture forms, while the hero layout
    /// ignores the flag. Example: a normal-mode monster with main type BIG_PIC loads the
    /// big-picture monster path.
    /// </summary>
    private GameObject LoadCardObject(CardInfo cardInfo)
    {
        GameObject cardObj = null;
        bool bIsBigPic = cardInfo.mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC || cardInfo.mainType == GameDefine.CARD_MAIN_TYPE.BIG_PIC_FLICKER;
        if (cardInfo.nCardType == (int)GameDefine.CARD_TYPE.SKILL)
        {
            cardObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(bIsBigPic ? ARRAY_CARD_PATH_BIGPIC_SKILL : ARRAY_CARD_PATH_SKILL);
        }
        else if (cardInfo.cardMode == GameDefine.CARD_MODE.BIGMONSTER)
        {
            cardObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(bIsBigPic ? ARRAY_CARD_PATH_BIGPIC_MON : ARRAY_CARD_PATH_BIGMON);
        }
        else if (cardInfo.cardMode == GameDefine.CARD_MODE.NORMAL)
        {
            cardObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(bIsBigPic ? ARRAY_CARD_PATH_BIGPIC_MON : ARRAY_CARD_PATH_MONSTER);
        }
        else
        {
            cardObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(ARRAY_CARD_PATH_HERO);
        }
        return cardObj;
    }

    /// <summary>
    /// Missing config or prefab logs and returns, leaving the previous display as it was. Reuse
    /// happens only once the card is inited, isBakeProto is set and the path map exists; otherwise children are
    /// instantiated from the prefab. Binding must follow either path, and HideChildTran must follow
    /// binding.
    /// </summary>
    public void SetArrayCardData(int _cardID, int CardNum = 0, bool isBakeProto = false)
    {
        // On a missing id, TryGetValue sets m_cardInfo to null, replacing the previous card's info
        // before the early return.
        StaticData.ms_cardConfigDic.TryGetValue(_cardID, out m_cardInfo);
        if (m_cardInfo == null)
        {
            LogMgr.Log("SetArrayCardData error", LogType.Log);
            return;
        }
        GameObject cardObj = LoadCardObject(m_cardInfo);
        if (cardObj == null)
        {
            LogMgr.Log("LoadCardObject fail, card id = " + m_cardInfo.nID, LogType.Log);
            return;
        }
        if (IsInited && isBakeProto && m_children != null)
        {
            ReuseCard(cardObj);
        }
        else
        {
            Singleton<UIToolsClass>.Instance.InstantiateChildrenFromPrefab(transform, cardObj);
        }
        // Widgets are looked up again after either path, so the fields refer to the current
        // children.
        FindChildTransform();
        HideChildTran();
        // These are defaults; the count's visibility is decided again from CardNum below.
        m_objCardNum.gameObject.SetActive(true);
        m_sliFrag.gameObject.SetActive(false);
        m_turCardBg.mainTexture = LoadTexture(m_cardInfo.CARDBG_PNG);
        // The icon uses a color/alpha-split shader, so it is given separate color and alpha
        // textures.
        m_turIcon.shader = GameDefine.NGUI_SHADER_COLOR_ALPHA_SPLIT;
        UIWidget_Ext.SetMainTexture(m_turIcon, LoadTexture(m_cardInfo.ICON_PNG), LoadTexture(m_cardInfo.ICON_ALPHA_PNG));
        m_turIcon.MakePixelPerfect();
        m_labAtk.text = m_cardInfo.nAtk.ToString();
        m_labDef.text = m_cardInfo.nDef.ToString();
        m_labCost.text = m_cardInfo.nCost.ToString();
        m_labDesLab.text = m_cardInfo.strRuleText;
        m_labNameLab.text = m_cardInfo.strName;
        // The race frame shows only when the config asks for race and the style is monster, skill,
        // yellow-red or giant monster.
        m_texRaceBg.gameObject.SetActive(m_cardInfo.m_bDisplayRace && (m_cardInfo.eCardStyle == CardInfo.CardStyle.Monster || m_cardInfo.eCardStyle == CardInfo.CardStyle.Skill || m_cardInfo.eCardStyle == CardInfo.CardStyle.YellowRed || m_cardInfo.eCardStyle == CardInfo.CardStyle.GiantMonster));
        // The description background is hidden for hero and both big-picture styles.
        m_sprDesBg.gameObject.SetActive(m_cardInfo.eCardStyle != CardInfo.CardStyle.Hero && m_cardInfo.eCardStyle != CardInfo.CardStyle.BigPic_Mon && m_cardInfo.eCardStyle != CardInfo.CardStyle.BigPic_Skill);
        if (CardNum > 0)
        {
            m_objCardNum.SetActive(true);
            m_labCardNum.text = CardNum.ToString();
        }
        else
        {
            m_objCardNum.SetActive(false);
        }
        m_labRace.text = m_cardInfo.m_strRace;
        // An empty sprite name keeps whatever sprite the layout already has; the three checks
        // below follow the same rule.
        if (!string.IsNullOrEmpty(m_cardInfo.RAREBG_PNG))
        {
            m_sprRare.spriteName = m_cardInfo.RAREBG_PNG;
        }
        if (!string.IsNullOrEmpty(m_cardInfo.COSTBG_PNG))
        {
            m_sprCostBg.spriteName = m_cardInfo.COSTBG_PNG;
        }
        if (!string.IsNullOrEmpty(m_cardInfo.ATKANDDEF_PNG))
        {
            m_sprAtkAndDefBg.spriteName = m_cardInfo.ATKANDDEF_PNG;
        }
        if (!string.IsNullOrEmpty(m_cardInfo.FRAMEBG_PNG))
        {
            m_turCardFrame.mainTexture = LoadTexture(m_cardInfo.FRAMEBG_PNG);
        }
        // Name and outer-frame textures are always reassigned; an empty path gives null through
        // LoadTexture.
        m_turNameFrameBg.mainTexture = LoadTexture(m_cardInfo.NAMEBG_PNG);
        m_turCardOutFrame.mainTexture = LoadTexture(m_cardInfo.CARDFRAMEBG_PNG);
        m_turCardOutFrame.gameObject.SetActive(m_cardInfo.eCardStyle != CardInfo.CardStyle.BigPic_Mon && m_cardInfo.eCardStyle != CardInfo.CardStyle.BigPic_Skill && m_cardInfo.eCardStyle != CardInfo.CardStyle.Hero);
        m_sprAtkAndDefBg.gameObject.SetActive(m_cardInfo.nCardType == (int)GameDefine.CARD_TYPE.MONSTER);
        // The flower marks orange rarity and above, and every big-picture card.
        if (m_cardInfo.nRare >= (int)GameDefine.RARE.RARE_ORANGE || m_cardInfo.eCardStyle == CardInfo.CardStyle.BigPic_Mon || m_cardInfo.eCardStyle == CardInfo.CardStyle.BigPic_Skill)
        {
            m_objRareFlower.SetActive(true);
        }
        else
        {
            m_objRareFlower.SetActive(false);
        }
        // The map is built once, from the children present after the first baked call, and serves
        // every later baked call.
        if (isBakeProto && m_children == null)
        {
            m_children = findChildWithPath(gameObject);
            m_childrenIter = m_children.GetEnumerator();
        }
        IsInited = true;
    }

    /// <summary>
    /// Only replaces the card info without updating any widget; IsShowNewTips, SetCardOld and
    /// HideChildTran read the new id and style.
    /// </summary>
    public void SetCardData(CardInfo _info)
    {
        m_cardInfo = _info;
    }

    /// <summary>
    /// Hero and big-picture cards hide the count, fragment slider and both usage markers, and
    /// heroes also hide the rarity sprite. Other styles are left untouched.
    /// </summary>
    private void HideChildTran()
    {
        if (m_cardInfo.eCardStyle == CardInfo.CardStyle.Hero || m_cardInfo.eCardStyle == CardInfo.CardStyle.BigPic_Mon || m_cardInfo.eCardStyle == CardInfo.CardStyle.BigPic_Skill)
        {
            m_objCardNum.SetActive(false);
            m_sliFrag.gameObject.SetActive(false);
            m_objNumLimit.SetActive(false);
            m_objUseUP.SetActive(false);
            if (m_cardInfo.eCardStyle == CardInfo.CardStyle.Hero)
            {
                m_sprRare.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// A null or empty path returns null without calling the loader.
    /// </summary>
    private Texture2D LoadTexture(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return null;
        }
        return Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(path);
    }
}
