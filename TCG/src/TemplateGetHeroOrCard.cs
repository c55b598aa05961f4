/*
 * Plays the reveal screen for a newly obtained hero or card. HeroGet builds a spine widget and the
 * hero's card under the hero widget. BuildGet switches to the card widget and shows a prerendered
 * card image in two texture slots. Both disable the Background collider, restart an Animator and
 * play sounds driven by it, then re-enable the collider when the animation reports its finish
 * marker. Textures made through CreateCardTex are collected in BuildTexture and released when the
 * window is destroyed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TemplateGetHeroOrCard : TemplateBase
{
    private GameObject m_obj;
    private GameObject m_GetheroWidget;
    private GameObject m_DrawSpinePath;
    private GameObject m_CardPath;
    private GameObject m_CardSpinePath;

    private GameObject m_GetBuildWidget;

    private Animator m_GetHeroAni;
    private Animator m_GetBuildAni;

    /// <summary>
    /// Each texture handed back by Prerender is added here, so OnSafeDestroy can release it.
    /// </summary>
    private List<Texture> BuildTexture = new List<Texture>();

    public TemplateGetHeroOrCard()
        : base(UIDefine.UI_DEPTH.TEMPLATE) { }
    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_GetheroWidget = MGUtility.GetObj(m_obj, "MainWidget/GetHeroWidget");
        m_DrawSpinePath = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TemplateDrawSpineWidget");
        m_CardPath = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard");
        m_GetHeroAni = MGUtility.GetCompt<Animator>(m_obj, "MainWidget/GetHeroWidget");
        m_CardSpinePath = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ArrayCard/ArraySpineWidget");

        m_GetBuildWidget = MGUtility.GetObj(m_obj, "MainWidget/GetCardWidget");
    }

    protected override void OnSafeStart()
    {


        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/GetHeroWidget/IntroLabel").text = MessageManager.Instance.GetMessageInfo(2955);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/GetCardWidget/IntroLabel").text = MessageManager.Instance.GetMessageInfo(2956);
    }

    protected override void OnSafeDestroy()
    {
        for (int i = 0; i < BuildTexture.Count; i++)
        {
            Prerender.ReleaseTexture(BuildTexture[i]);
        }
    }

    /// <summary>
    /// 获取英雄
    /// </summary>
    public void HeroGet(int heroid)
    {

        // Used when the hero has no entry in ms_heroDic; otherwise it is replaced by the hero's
        // own card id.
        int CardId = 19000;
        HeroSkinInfo HeroSkinInfo = null;
        StaticData.ms_heroDic.TryGetValue(heroid, out HeroSkinInfo);
        if (HeroSkinInfo != null)
            CardId = HeroSkinInfo.nHeroCardId;

        GameObject SpinePath = Instantiate(m_DrawSpinePath) as GameObject;

        SpinePath.transform.parent = m_GetheroWidget.transform;
        SpinePath.transform.localPosition = Vector3.zero;
        SpinePath.transform.localScale = Vector3.one;
        SpinePath.name = "TemplateDrawSpineWidget";

        GameObject cardPath = Instantiate(m_CardPath) as GameObject;

        cardPath.name = m_CardPath.name;    //特别注意:特殊处理(用以创建按钮) 拷贝需要重命名

        // The copy's collider is turned off when present, so the shown card takes no clicks.
        if (cardPath.GetComponent<Collider>() != null)
            cardPath.GetComponent<Collider>().enabled = false;

        BaseArrayCard cardmane = cardPath.GetComponent<BaseArrayCard>();
        cardmane.SetArrayCardData(CardId, 0, false);

        cardPath.transform.parent = m_GetheroWidget.transform;
        cardPath.transform.localPosition = Vector3.zero;
        cardPath.transform.localScale = Vector3.one;
        cardPath.transform.localRotation = new Quaternion(0, 0, 0, 0);
        cardPath.name = "TemplateBaseArrayCard"; //特别注意:特殊处理(用以创建按钮) 拷贝需要重命名

        // The Background collider stays off until the finish callback below, so it takes no clicks
        // while the reveal plays.
        MGUtility.GetCompt<Collider>(m_obj, "Background").enabled = false;

        m_GetHeroAni.enabled = true;
        // Rebind resets the Animator, so each call plays the reveal from its start.
        m_GetHeroAni.Rebind();

        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_GetHeroAni, "State", 5, true);
        Singleton<SoundManager>.Instance.PlayCV(heroid, "HeroGet");
        // The coroutine waits for the animator's "done" marker before turning the background back
        // on.
        StartCoroutine(AnimatorTracerHelper.OnAnimationFinished(m_GetHeroAni, "done", () =>
        {
            MGUtility.GetCompt<Collider>(m_obj, "Background").enabled = true;
        }));
    }


    /// <summary>
    /// 获取卡牌
    /// </summary>
    public void BuildGet(int cardid)
    {

        // Card reveals reuse this window, so the hero widget is hidden and the card widget shown
        // first.
        m_GetheroWidget.SetActive(false);
        m_GetBuildWidget.SetActive(true);
        CardInfo cardInfo = null;
        StaticData.ms_cardConfigDic.TryGetValue(cardid, out cardInfo);

        // An unknown card id destroys the whole window at once, and nothing is shown.
        if (cardInfo == null)
        {
            GameObject.DestroyImmediate(m_obj);
            return;
        }

        GameObject cardPath = Instantiate(m_CardPath) as GameObject;

        if (cardPath.GetComponent<Collider>() != null)
            cardPath.GetComponent<Collider>().enabled = false;
        BaseArrayCard cardmane = cardPath.GetComponent<BaseArrayCard>();


        // All children of the card copy are hidden. Only Texture0 and Texture1 are shown again, at
        // 1.15 scale, to hold the prerendered image.
        foreach (Transform tr in cardPath.transform)
            tr.gameObject.SetActive(false);

        MGUtility.GetObj(cardPath, "Texture0").SetActive(true);
        MGUtility.GetObj(cardPath, "Texture0").transform.localScale = Vector3.one * 1.15f;
        MGUtility.GetObj(cardPath, "Texture1").SetActive(true);
        MGUtility.GetObj(cardPath, "Texture1").transform.localScale = Vector3.one * 1.15f;
        CreateCardTex(MGUtility.GetObj(cardPath, "Texture0"), MGUtility.GetObj(cardPath, "Texture1"), cardid);
        cardPath.transform.parent = m_GetBuildWidget.transform;
        cardPath.transform.localPosition = Vector3.zero;
        cardPath.transform.localScale = Vector3.one;
        cardPath.transform.localRotation = new Quaternion(0, 0, 0, 0);
        cardPath.name = "TemplateBaseArrayCard"; //特别注意:拷贝需要重命名

        // 卡牌特效初始加载
        GameObject SpinePath = Instantiate(m_CardSpinePath) as GameObject;
        SpinePath.transform.parent = cardPath.transform;
        SpinePath.transform.name = "SpineWidget";
        SpinePath.transform.localPosition = Vector3.zero;
        SpinePath.transform.localScale = Vector3.one;

        // This Animator comes from the card copy itself, not from the window, and it drives the
        // card's sounds and finish marker.
        m_GetBuildAni = cardPath.GetComponent<Animator>();

        MGUtility.GetCompt<Collider>(m_obj, "Background").enabled = false;

        m_GetBuildAni.enabled = true;
        m_GetBuildAni.Rebind();

        // HaveCard is true when the user already holds at least one of this card: a count of 2
        // gives true, 0 gives false.
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_GetBuildAni, "HaveCard", Globals.Instance.m_userCardGroupData.GetCardNum(cardid) > 0 ? true : false);

        // The card's rarity is passed along with the State parameter.
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_GetBuildAni, "State", cardInfo.nRare, true);

        // The background is re-enabled when the card animator reaches "END", not "done" as in
        // HeroGet.
        StartCoroutine(AnimatorTracerHelper.OnAnimationFinished(m_GetBuildAni, "END", () =>
        {

            MGUtility.GetCompt<Collider>(m_obj, "Background").enabled = true;
        }));
    }

    /// <summary>
    /// 创建卡牌的贴图
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="obj2"></param>
    /// <param name="cardId"></param>
    /// <param name="callback"></param>
    void CreateCardTex(GameObject obj, GameObject obj2, int cardId, Action callback = null)
    {
        // A 512-sized texture is requested for the card; when it arrives, the same texture is set
        // on both objects and each is resized with MakePixelPerfect.
        Prerender.CreateCardTex(cardId, 512, tex =>
        {
            if (obj != null)
            {
                obj.GetComponent<UITexture>().mainTexture = tex;
                obj.GetComponent<UITexture>().MakePixelPerfect();
                // callback runs once for each non-null object, so up to twice per texture.
                if (callback != null)
                    callback();
            }

            if (obj2 != null)
            {
                obj2.GetComponent<UITexture>().mainTexture = tex;
                obj2.GetComponent<UITexture>().MakePixelPerfect();
                if (callback != null)
                    callback();
            }

            // The texture is recorded even if both objects were gone when it arrived, so
            // OnSafeDestroy still releases it.
            BuildTexture.Add(tex);
        });
    }


}
