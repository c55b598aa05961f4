/*
 * Shows a hero's opening line next to the hero's portrait. SetData picks the portrait from a card
 * texture pair when defaultIcon names one, or else from the hero table's icon, using the skin id
 * or the job id when the skin is 0. It then picks the text: the hero's own line when nOpenTalk is
 * 0, or otherwise the EV word entry whose talk id matches nOpenTalk.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 开场英雄台词
/// </summary>
public class StartShow : MonoBehaviour 
{
    private UITexture   m_texIcon;
    private UILabel     m_labTalk;

    void Awake()
    {
        m_texIcon = MGUtility.GetCompt<UITexture>(gameObject, "IconMask/Icon");
        m_labTalk = MGUtility.GetCompt<UILabel>(gameObject, "Talk/Text");
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="nOpenTalk">技能开场台词</param>
    public void SetData(int nJobID, string defaultIcon, int skinId, int nOpenTalk = 0)
    {
        HeroSkinInfo heroInfo = null;
        // A skin id of 0 falls back to the job id as the hero table key.
        if (skinId == 0)
        {
            skinId = nJobID;
        }
        StaticData.ms_heroDic.TryGetValue(skinId, out heroInfo);
        if (!string.IsNullOrEmpty(defaultIcon))
        {
            Texture2D card_img = Singleton<GameDataManager>.Instance.LoadCardTexture(defaultIcon);
            Texture2D card_img_alpha = Singleton<GameDataManager>.Instance.LoadCardTextureAlpha(defaultIcon);
            // A card texture that is found is drawn with the alpha-split shader; otherwise the
            // table icon is used if the hero exists.
            if (card_img != null)
            {//非稀有头像
                m_texIcon.shader = GameDefine.NGUI_SHADER_COLOR_ALPHA_SPLIT;
                m_texIcon.SetMainTexture(card_img, card_img_alpha);
            }
            else if (heroInfo != null)
            {//稀有头像
                m_texIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(heroInfo.ICON) as Texture;
            }
        }
        else if (heroInfo != null)
        {
            m_texIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(heroInfo.ICON) as Texture;
        }
        m_texIcon.MakePixelPerfect();

        string strTalk = string.Empty;
        // When nOpenTalk is 0 but the hero is not in the table, the search below runs for talk id
        // 0 instead.
        if (nOpenTalk == 0 && heroInfo != null)
        {
            strTalk = heroInfo.strTalk;
        }
        else
        {
            List<EV_WordInfo> listTalks = StaticData.GetDataList<EV_WordInfo>(StaticData.DataType.DT_EV_Word_Config);
            // Takes the first entry with a matching talk id; if there is none, the text stays
            // empty.
            EV_WordInfo finded = listTalks.Find(_info => _info.nTalkID == nOpenTalk);
            if (finded != null)
            {
                strTalk = finded.strTalkTxt;
            }
        }
        // The label is always overwritten, with an empty string when no line was found.
        m_labTalk.text = strTalk;
    }
}
