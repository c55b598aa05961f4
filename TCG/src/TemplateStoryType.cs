/*
 * Drives a two-sided dialogue panel for cut scenes from one CutSceneScriptData entry at a time.
 * ReInit loads the left and right portraits and face overlays, fills the name and text labels,
 * chooses which boxes are shown and restarts the typewriter on the speaking side. IsTalkEnd then
 * polls whether any of those typewriters is still running, and SetTalkEnd forces them to finish,
 * so both act on whatever the latest ReInit started. viewType type1 and type2 pick two layouts;
 * only type2 uses the picture-less labels and the player box guard.
 */
using System;
using System.Collections.Generic;
using static CutSceneMgr;
using UnityEngine;

/// <summary>
/// All path constants below are relative to this component's transform, so the component must sit
/// on the panel root that holds the Icon and Talk widgets.
/// </summary>
[BindInterface(typeof(ITemplateStoryType))]
public class TemplateStoryType : MonoBehaviour
{
    #region PATH
    /// <summary>
    /// Each Face object is a child of its Icon, so scaling or moving the icon in ReInit carries the
    /// face overlay with it.
    /// </summary>
    private const string m_IconLeft_PATH = "IconLeftWidget/IconLeft";
    private const string m_FaceLeft_PATH = "IconLeftWidget/IconLeft/Face";

    private const string m_IconRight_PATH = "IconRightWidget/IconRight";
    private const string m_FaceRight_PATH = "IconRightWidget/IconRight/Face";

    private const string m_IconleftWidget_PATH = "IconLeftWidget";
    private const string m_IconRightWidget_PATH = "IconRightWidget";

    private const string m_TalkLeftFram_PATH = "TalkLeftWidget/TalkFramLeft";
    private const string m_TalkRightFram_PATH = "TalkRightWidget/TalkFramRight";
    private const string m_TalkPlayerFram_PATH = "TalkPlayerWidget/TalkFramPlayer";

    private const string m_TalkLeftWidget_PATH = "TalkLeftWidget";
    private const string m_TalkLabLeft_PATH = "TalkLeftWidget/TalkLab";
    private const string m_TalkNameLabLeft_PATH = "TalkLeftWidget/TalkNameWidget/TalkNameLab";

    private const string m_TalkRightWidget_PATH = "TalkRightWidget";
    /// <summary>
    /// The right text label sits under a nested TalkRightWidget, unlike the left one; the right
    /// picture-less label in IsTalkEnd and ReInit uses the same nesting.
    /// </summary>
    private const string m_TalkLablRight_PATH = "TalkRightWidget/TalkRightWidget/TalkLab";
    private const string m_TalkNameLabRight_PATH = "TalkRightWidget/TalkNameWidget/TalkNameLab";

    private const string m_PlayerTalkObj_PATH = "TalkPlayerWidget";
    private const string m_PlayerTalkNameLabRight_PATH = "TalkPlayerWidget/TalkNameWidget/TalkNameLab";
    private const string m_PlayerTalkLab_PATH = "TalkPlayerWidget/TalkRightWidget/TalkLab";

    private const string HeroIconPath = "Hero/HeroIcon/";
    #endregion

    #region cached object
    /// <summary>
    /// Maps a property name to a weak reference to the resolved child, so repeated property reads
    /// skip the hierarchy walk without the cache keeping the objects alive.
    /// </summary>
    private Dictionary<string,WeakReference> _componentCache = new Dictionary<string,WeakReference>();
    public virtual Dictionary<string,WeakReference> componentCache { get { return _componentCache; } }
    /// <summary>
    /// Each property resolves lazily on first read; the first argument is the cache key, so it must
    /// be unique per path or two properties would share one cached object.
    /// </summary>
    public virtual UITexture m_IconLeft { get { return searchComponent<UITexture>("m_IconLeft", m_IconLeft_PATH); } }
    public virtual UITexture m_FaceLeft { get { return searchComponent<UITexture>("m_FaceLeft", m_FaceLeft_PATH); } }
    public virtual UITexture m_IconRight { get { return searchComponent<UITexture>("m_IconRight", m_IconRight_PATH); } }
    public virtual UITexture m_FaceRight { get { return searchComponent<UITexture>("m_FaceRight", m_FaceRight_PATH); } }
    public virtual GameObject m_IconleftWidget { get { return searchComponent("m_IconleftWidget", m_IconleftWidget_PATH); } }
    public virtual GameObject m_IconRightWidget { get { return searchComponent("m_IconRightWidget", m_IconRightWidget_PATH); } }
    public virtual UISprite m_TalkLeftFram { get { return searchComponent<UISprite>("m_TalkLeftFram", m_TalkLeftFram_PATH); } }
    public virtual UISprite m_TalkRightFram { get { return searchComponent<UISprite>("m_TalkRightFram", m_TalkRightFram_PATH); } }
    public virtual UISprite m_TalkPlayerFram { get { return searchComponent<UISprite>("m_TalkPlayerFram", m_TalkPlayerFram_PATH); } }
    public virtual GameObject m_TalkLeftWidget { get { return searchComponent("m_TalkLeftWidget", m_TalkLeftWidget_PATH); } }
    public virtual UILabel m_TalkLabLeft { get { return searchComponent<UILabel>("m_TalkLabLeft", m_TalkLabLeft_PATH); } }
    public virtual UILabel m_TalkNameLabLeft { get { return searchComponent<UILabel>("m_TalkNameLabLeft", m_TalkNameLabLeft_PATH); } }
    public virtual GameObject m_TalkRightWidget { get { return searchComponent("m_TalkRightWidget", m_TalkRightWidget_PATH); } }
    public virtual UILabel m_TalkLablRight { get { return searchComponent<UILabel>("m_TalkLablRight", m_TalkLablRight_PATH); } }
    public virtual UILabel m_TalkNameLabRight { get { return searchComponent<UILabel>("m_TalkNameLabRight", m_TalkNameLabRight_PATH); } }
    public virtual GameObject m_PlayerTalkObj { get { return searchComponent("m_PlayerTalkObj", m_PlayerTalkObj_PATH); } }
    public virtual UILabel m_PlayerTalkNameLabRight { get { return searchComponent<UILabel>("m_PlayerTalkNameLabRight", m_PlayerTalkNameLabRight_PATH); } }
    public virtual UILabel m_PlayerTalkLab { get { return searchComponent<UILabel>("m_PlayerTalkLab", m_PlayerTalkLab_PATH); } }
    /// <summary>
    /// Looks up the key; when there is no entry or its target has been collected, it walks the
    /// hierarchy with FindChild, takes the component and stores a fresh weak reference over the old
    /// entry. A path that matches no child makes FindChild return null and the chained GetComponent
    /// call throws.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T : Component
    {
        UnityEngine.Object comp = null;
        WeakReference weakRef;
        componentCache.TryGetValue(name, out weakRef);
        if (object.Equals(null, weakRef) || object.Equals(null, weakRef.Target))
        {
            comp = transform.FindChild(path).GetComponent<T>();
            weakRef = new WeakReference(comp);
            componentCache[name] = weakRef;
        }
        else
        {
            comp = (T)weakRef.Target;
        }
        return (T)comp;
    }

    /// <summary>
    /// Same cache scheme as the generic overload, but caches the child's GameObject itself rather
    /// than a component on it.
    /// </summary>
    private GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object comp = null;
        WeakReference weakRef;
        componentCache.TryGetValue(name, out weakRef);
        if (object.Equals(null, weakRef) || object.Equals(null, weakRef.Target))
        {
            comp = transform.FindChild(path).gameObject;
            weakRef = new WeakReference(comp);
            componentCache[name] = weakRef;
        }
        else
        {
            comp = (GameObject)weakRef.Target;
        }
        return(GameObject)comp;
    }
    #endregion

    /// <summary>
    /// Base sorting depth for the portrait widgets; ReInit sets it to 7 in the type1 layout and
    /// derives every icon and face depth from it.
    /// </summary>
    private int m_SpriteDeeps;

    /// <summary>
    /// Starts from true and flips to false as soon as any checked typewriter is active; a label
    /// without a TypewriterEffect is skipped. The left and right labels are checked in both
    /// layouts, so it returns true only when nothing relevant is still typing.
    /// </summary>
    public bool IsTalkEnd( CutSceneScriptData info)
    {
        bool result = true;
        if (MGUtility.GetCompt<TypewriterEffect>(gameObject, m_TalkLabLeft_PATH) != null && MGUtility.GetCompt<TypewriterEffect>(gameObject, m_TalkLabLeft_PATH).isActive)
        {
            result = false;
        }

        if (MGUtility.GetCompt<TypewriterEffect>(gameObject, m_TalkLablRight_PATH) != null && MGUtility.GetCompt<TypewriterEffect>(gameObject, m_TalkLablRight_PATH).isActive)
        {
            result = false;
        }

        // Only type2 shows the player box and the picture-less labels, so only type2 checks their
        // typewriters.
        if (info.viewType == CutSceneScriptData.ViewType.type2)
        {
            if (MGUtility.GetCompt<TypewriterEffect>(gameObject, m_PlayerTalkLab_PATH) != null && MGUtility.GetCompt<TypewriterEffect>(gameObject, m_PlayerTalkLab_PATH).isActive)
            {
                // ReInit hides the player box in type2, so its typewriter only blocks completion
                // while the box is actually shown.
                if (MGUtility.GetObj(gameObject, m_PlayerTalkObj_PATH).activeSelf)
                {
                    result = false;
                }
            }

            if (MGUtility.GetCompt<TypewriterEffect>(gameObject, "TalkLeftWidget/TalkNoPicterLab") != null && MGUtility.GetCompt<TypewriterEffect>(gameObject, "TalkLeftWidget/TalkNoPicterLab").isActive)
            {
                result = false;
            }

            if (MGUtility.GetCompt<TypewriterEffect>(gameObject, "TalkRightWidget/TalkRightWidget/TalkNoPicterLab") != null && MGUtility.GetCompt<TypewriterEffect>(gameObject, "TalkRightWidget/TalkRightWidget/TalkNoPicterLab").isActive)
            {
                result = false;
            }
        }
        return result;
    }

    /// <summary>
    /// Finishes the same typewriters IsTalkEnd checks, under the same type2 and player-box
    /// conditions. Unlike IsTalkEnd it does not check for null, so every one of these labels must
    /// carry a TypewriterEffect.
    /// </summary>
    public void SetTalkEnd(CutSceneScriptData info)
    {
        MGUtility.GetCompt<TypewriterEffect>(gameObject, m_TalkLabLeft_PATH).Finish();
        MGUtility.GetCompt<TypewriterEffect>(gameObject, m_TalkLablRight_PATH).Finish();
        if (info.viewType == CutSceneScriptData.ViewType.type2)
        {
            if (MGUtility.GetObj(gameObject, m_PlayerTalkObj_PATH).activeSelf)
            {
                MGUtility.GetCompt<TypewriterEffect>(gameObject, m_PlayerTalkLab_PATH).Finish();
            }

            MGUtility.GetCompt<TypewriterEffect>(gameObject, "TalkLeftWidget/TalkNoPicterLab").Finish();
            MGUtility.GetCompt<TypewriterEffect>(gameObject, "TalkRightWidget/TalkRightWidget/TalkNoPicterLab").Finish();
        }
    }
    /// <summary>
    /// Runs in two phases: first the portrait and face textures for both sides, which do not depend
    /// on viewType, then the per-layout handling of labels, visibility, depth and typewriter
    /// restarts.
    /// </summary>
    public void ReInit(CutSceneScriptData info)
    {
        UITexture tIconTex = null;
        UITexture tFaceTex = null;

        tIconTex = m_IconLeft;
        tFaceTex = m_FaceLeft;

        // Clearing the texture first means an entry with an empty HeadIconLeftPath shows a blank
        // icon instead of the previous entry's portrait.
        tIconTex.mainTexture = null;

        if (tIconTex != null && !string.IsNullOrEmpty(info.HeadIconLeftPath))
        {
            // Card portraits load a separate colour and alpha texture and need the alpha-split
            // shader; every other path loads a single Texture2D drawn with the plain colour
            // shader.
            if (info.cardInfoLeft != null)
            {
                tIconTex.shader = GameDefine.NGUI_SHADER_COLOR_ALPHA_SPLIT;
                tIconTex.SetMainTexture(Singleton<GameDataManager>.Instance.LoadCardTexture(info.HeadIconLeftPath), Singleton<GameDataManager>.Instance.LoadCardTextureAlpha(info.HeadIconLeftPath));
            }
            else
            {
                tIconTex.shader = GameDefine.NGUI_SHADER_COLOR;

                if (info.cardInfoLeft != null)
                {
                    tIconTex.mainTexture = Singleton<GameDataManager>.Instance.LoadCardTexture(info.HeadIconLeftPath);
                }
                else
                {
                    tIconTex.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(info.HeadIconLeftPath);
                }
            }
        }


        // The face is disabled first and enabled again only when the entry has a face flag and a
        // non-empty path, so a line without a face hides the previous one.
        tFaceTex.enabled = false;
        if (tFaceTex != null && info.hasHeadFaceLeft && !string.IsNullOrEmpty(info.HeadFacePathLeft))
        {
            tFaceTex.enabled = true;
            tFaceTex.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(info.HeadFacePathLeft);
            tFaceTex.MakePixelPerfect();
        }
        // MakePixelPerfect resizes the NGUI widget to the native size of the texture just
        // assigned.
        tIconTex.MakePixelPerfect();


        // Repeats the same texture, face and sizing steps for the right side.
        tIconTex = m_IconRight;
        tFaceTex = m_FaceRight;

        tIconTex.mainTexture = null;

        if (tIconTex != null && !string.IsNullOrEmpty(info.HeadIconRightPath))
        {
            if (info.cardInfoRight != null)
            {
                tIconTex.shader = GameDefine.NGUI_SHADER_COLOR_ALPHA_SPLIT;
                tIconTex.SetMainTexture(Singleton<GameDataManager>.Instance.LoadCardTexture(info.HeadIconRightPath), Singleton<GameDataManager>.Instance.LoadCardTextureAlpha(info.HeadIconRightPath));
            }
            else
            {
                tIconTex.shader = GameDefine.NGUI_SHADER_COLOR;
                if (info.cardInfoRight != null)
                {
                    tIconTex.mainTexture = Singleton<GameDataManager>.Instance.LoadCardTexture(info.HeadIconRightPath);
                }
                else
                {
                    tIconTex.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(info.HeadIconRightPath);
                }
            }
        }


        tFaceTex.enabled = false;
        if (tFaceTex != null && info.hasHeadFaceRight && !string.IsNullOrEmpty(info.HeadFacePathRight))
        {
            tFaceTex.enabled = true;
            tFaceTex.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(info.HeadFacePathRight);
            tFaceTex.MakePixelPerfect();
        }
        tIconTex.MakePixelPerfect();


        // In type1 both talk labels are filled, but only the speaking side's box is made active.
        if (info.viewType == CutSceneScriptData.ViewType.type1)
        {

            m_TalkLabLeft.text = info.HeroContentLeft;
            m_TalkLablRight.text = info.HeroContentRight;
            m_TalkNameLabLeft.text = info.HeroNameLeft;
            m_TalkNameLabRight.text = info.HeroNameRight;
            //most important-- 消除每次能看到上一句话结束的时候，立刻把对话框隐藏的奇怪现象--策划勿删
            m_TalkLeftWidget.SetActive(!info.isHideLeft && info.isLeftSpeaking);
            m_TalkRightWidget.SetActive(!info.isHideRight && !info.isLeftSpeaking);

            // Restarting the speaking side's typewriter replays its text from the first character,
            // and the Arrow object is hidden while that text is typing.
            if (MGUtility.GetCompt<TypewriterEffect>(gameObject, m_TalkLabLeft_PATH) != null && info.isLeftSpeaking)
            {
                MGUtility.GetCompt<TypewriterEffect>(gameObject, m_TalkLabLeft_PATH).ResetToBeginning();
                MGUtility.GetObj(gameObject, "Arrow").SetActive(false);
            }
            if (MGUtility.GetCompt<TypewriterEffect>(gameObject, m_TalkLablRight_PATH) != null && !info.isLeftSpeaking)
            {
                MGUtility.GetCompt<TypewriterEffect>(gameObject, m_TalkLablRight_PATH).ResetToBeginning();
                MGUtility.GetObj(gameObject, "Arrow").SetActive(false);
            }
            // The left icon is shown only for a visible hero speaker that is not a role; when
            // shown, its TemplateAutoHeadFace is rebound to the hero's nID.
            if (info.isHideLeft || info.isRoleLeft || !info.isHeroSpeakerLeft)
            {
                m_IconLeft.gameObject.SetActive(false);
            }
            else
            {
                m_IconLeft.gameObject.SetActive(true);
                TemplateAutoHeadFace tmpLeftIcon = m_IconLeft.GetComponent<TemplateAutoHeadFace>();

                if (tmpLeftIcon != null && info.heroInfoLeft != null)
                {
                    tmpLeftIcon.Rebind(info.heroInfoLeft.nID, false);
                }
            }


            if (info.isHideRight || info.isRoleRight || !info.isHeroSpeakerRight)
            {
                m_IconRight.gameObject.SetActive(false);
            }
            else
            {
                m_IconRight.gameObject.SetActive(true);
                TemplateAutoHeadFace tmpRightIcon = m_IconRight.GetComponent<TemplateAutoHeadFace>();
                if (tmpRightIcon != null && info.heroInfoRight != null)
                {
                    tmpRightIcon.Rebind(info.heroInfoRight.nID, false);
                }
            }

            tIconTex = m_IconLeft;
            tFaceTex = m_FaceLeft;

            // The speaker is drawn above the listener at full white and the listener is tinted
            // grey and pushed behind. With the base of 7 and the left side speaking, the left icon
            // and face get 8 and 9, and the right icon and face get 5 and 6; with the right side
            // speaking, the left ones get 3 and 4.
            m_SpriteDeeps = 7;

            if (info.isLeftSpeaking)
            {
                if (tIconTex != null)
                {
                    tIconTex.depth = m_SpriteDeeps + 1;
                    tIconTex.color = new Color(1, 1, 1);
                }

                if (tFaceTex != null)
                {
                    tFaceTex.depth = m_SpriteDeeps + 2;
                    tFaceTex.color = new Color(1, 1, 1);
                }
            }
            else
            {
                if (tIconTex != null)
                {
                    tIconTex.depth = m_SpriteDeeps - 4;
                    tIconTex.color = new Color(0.486f, 0.486f, 0.486f);                    
                }

                if (tFaceTex != null)
                {
                    tFaceTex.depth = m_SpriteDeeps - 3;
                    tFaceTex.color = new Color(0.486f, 0.486f, 0.486f);
                }
            }
            tIconTex = m_IconRight;
            tFaceTex = m_FaceRight;
            // The right side counts as speaking only when neither the left side nor the self
            // speaker is talking, so while isSelfSpeaking is set both portraits are dimmed.
            if (!info.isLeftSpeaking && !info.isSelfSpeaking) // 右侧说话
            {
                if (tIconTex != null)
                {
                    tIconTex.depth = m_SpriteDeeps + 1;
                    tIconTex.color = new Color(1, 1, 1);
                }

                if (tFaceTex != null)
                {
                    tFaceTex.depth = m_SpriteDeeps + 2;
                    tFaceTex.color = new Color(1, 1, 1);
                }
            }
            else
            {
                if (tIconTex != null)
                {
                    tIconTex.depth = m_SpriteDeeps - 2;
                    tIconTex.color = new Color(0.486f, 0.486f, 0.486f);
                }

                if (tFaceTex != null)
                {
                    tFaceTex.depth = m_SpriteDeeps - 1;
                    tFaceTex.color = new Color(0.486f, 0.486f, 0.486f);
                }
            }
        }
        else if (info.viewType == CutSceneScriptData.ViewType.type2)
        {
            // All type2 arrows start hidden for the new line.
            MGUtility.GetObj(gameObject, "TalkLeftWidget/Arrow1").SetActive(false);
            MGUtility.GetObj(gameObject, "TalkRightWidget/Arrow2").SetActive(false);
            MGUtility.GetObj(gameObject, "TalkRightWidget/Arrow3").SetActive(false);
            // A hero speaker who is not the self side gets its face rebound and its icon enlarged
            // to 1.2 times, which also scales the face child; otherwise the face is recentred on
            // its icon.
            if (info.isHeroSpeakerLeft && !info.isSelfLeft && info.heroInfoLeft != null)
            {
                TemplateAutoHeadFace tmpLeftIcon = m_IconLeft.GetComponent<TemplateAutoHeadFace>();
                if (tmpLeftIcon != null && info.heroInfoLeft != null)
                {
                    tmpLeftIcon.Rebind(info.heroInfoLeft.nID, false);
                }
                m_IconLeft.transform.localScale = (Vector3.one * 1.2f);
            }
            else
            {
                m_FaceLeft.transform.localPosition = Vector3.zero;
            }
            if (info.isHeroSpeakerRight && !info.isSelfRight && info.heroInfoRight != null)
            {
                TemplateAutoHeadFace tmpRightIcon = m_IconRight.GetComponent<TemplateAutoHeadFace>();
                if (tmpRightIcon != null && info.heroInfoRight != null)
                {
                    tmpRightIcon.Rebind(info.heroInfoRight.nID, false);
                }
                m_IconRight.transform.localScale = (Vector3.one * 1.2f);
            }
            else
            {
                m_FaceRight.transform.localPosition = Vector3.zero;
            }

            string _heroContentLeft = string.Empty;
            // The name label is filled before the visibility check, so it holds this entry's name
            // even while the left box is hidden.
            m_TalkNameLabLeft.text = info.HeroNameLeft;
            // A hidden left side hides its talk box and icon widget and clears the normal left
            // text.
            if (info.isHideLeft)
            {
                if (info.isHideLeft || info.isLeftSpeaking || info.isFirstEntity)
                {
                    m_TalkLeftWidget.SetActive(false);
                    m_IconleftWidget.gameObject.SetActive(false);
                    m_TalkLabLeft.text = string.Empty;
                }
            }
            else
            {
                m_TalkLeftWidget.SetActive(true);
                m_IconleftWidget.gameObject.SetActive(true);
                // An anonymous speaker has no picture: the icon widget is hidden and the text goes
                // to the picture-less label instead of the normal one, which is why IsTalkEnd and
                // SetTalkEnd also handle that label in type2.
                if (info.isAnonymousTalkLeft)
                {
                    m_IconleftWidget.gameObject.SetActive(false);
                    MGUtility.GetCompt<UILabel>(gameObject, "TalkLeftWidget/TalkNoPicterLab").gameObject.SetActive(true);
                    m_TalkLabLeft.gameObject.SetActive(false);

                    // The text is only overwritten when the entry has content, so empty content
                    // leaves the label's previous text in place.
                    if (!string.IsNullOrEmpty(info.HeroContentLeft))
                    {
                        MGUtility.GetCompt<UILabel>(gameObject, "TalkLeftWidget/TalkNoPicterLab").text = info.HeroContentLeft;
                    }

                    if (MGUtility.GetCompt<TypewriterEffect>(gameObject, "TalkLeftWidget/TalkNoPicterLab") != null && info.isLeftSpeaking)
                    {
                        MGUtility.GetCompt<TypewriterEffect>(gameObject, "TalkLeftWidget/TalkNoPicterLab").ResetToBeginning();
                        MGUtility.GetObj(gameObject, "TalkLeftWidget/Arrow1").SetActive(false);
                    }

                }
                else
                {
                    MGUtility.GetCompt<UILabel>(gameObject, "TalkLeftWidget/TalkNoPicterLab").gameObject.SetActive(false);
                    m_TalkLabLeft.gameObject.SetActive(true);

                    if (!string.IsNullOrEmpty(info.HeroContentLeft))
                    {
                        m_TalkLabLeft.text = info.HeroContentLeft;
                    }
                    // The typewriter restarts only when the left side is the speaker, so the
                    // listening side keeps its already finished text.
                    if (MGUtility.GetCompt<TypewriterEffect>(gameObject, m_TalkLabLeft_PATH) != null && info.isLeftSpeaking)
                    {

                        MGUtility.GetCompt<TypewriterEffect>(gameObject, m_TalkLabLeft_PATH).ResetToBeginning();
                        MGUtility.GetObj(gameObject, "TalkLeftWidget/Arrow1").SetActive(false);
                    }
                }
            }

            // The player box is always hidden in this layout, so the activeSelf guards in
            // IsTalkEnd and SetTalkEnd skip its typewriter.
            m_PlayerTalkObj.SetActive(false);

            m_TalkNameLabRight.text = info.HeroNameRight;
            // The right side mirrors the left, except its typewriters restart when the left side
            // is not speaking, and it hides Arrow3 for the picture-less label and Arrow2 for the
            // normal one.
            if (info.isHideRight)
            {
                if (info.isHideRight || !info.isLeftSpeaking || info.isFirstEntity)
                {
                    m_TalkRightWidget.SetActive(false);
                    m_IconRightWidget.gameObject.SetActive(false);
                    m_TalkLablRight.text = string.Empty;
                }
            }
            else
            {
                m_IconRightWidget.gameObject.SetActive(true);
                m_TalkRightWidget.SetActive(true);
                if (info.isAnonymousTalkRight)
                {
                    m_IconRightWidget.gameObject.SetActive(false);
                    MGUtility.GetCompt<UILabel>(gameObject, "TalkRightWidget/TalkRightWidget/TalkNoPicterLab").gameObject.SetActive(true);
                    m_TalkLablRight.gameObject.SetActive(false);

                    if (!string.IsNullOrEmpty(info.HeroContentRight))
                    {
                        MGUtility.GetCompt<UILabel>(gameObject, "TalkRightWidget/TalkRightWidget/TalkNoPicterLab").text = info.HeroContentRight;
                    }
                    if (MGUtility.GetCompt<TypewriterEffect>(gameObject, "TalkRightWidget/TalkRightWidget/TalkNoPicterLab") != null && !info.isLeftSpeaking)
                    {
                        MGUtility.GetCompt<TypewriterEffect>(gameObject, "TalkRightWidget/TalkRightWidget/TalkNoPicterLab").ResetToBeginning();
                        MGUtility.GetObj(gameObject, "TalkRightWidget/Arrow3").SetActive(false);
                    }
                }
                else
                {
                    MGUtility.GetCompt<UILabel>(gameObject, "TalkRightWidget/TalkRightWidget/TalkNoPicterLab").gameObject.SetActive(false);
                    m_TalkLablRight.gameObject.SetActive(true);

                    if (!string.IsNullOrEmpty(info.HeroContentRight))
                    {
                        m_TalkLablRight.text = info.HeroContentRight;
                    }

                    if (MGUtility.GetCompt<TypewriterEffect>(gameObject, m_TalkLablRight_PATH) != null && !info.isLeftSpeaking)
                    {
                        MGUtility.GetCompt<TypewriterEffect>(gameObject, m_TalkLablRight_PATH).ResetToBeginning();
                        MGUtility.GetObj(gameObject, "TalkRightWidget/Arrow2").SetActive(false);
                    }
                }
            }
        }
    }
}
