/*
 * Describes one card in a deck list: its id and count, plus the sprite, atlas and alignment
 * background names taken from the card config row. A card id of 0, or one with no config row,
 * leaves the three names empty. The count is stored only for a non-zero id.
 */
using UnityEngine;

public class CardInGroupData  {

    private const string ICON_IMAGE_NAME = "Card/CardIcon/";
    private const string CARD_GROUP_BG = "Hero/Alignment/Alignment_";
    private const string ATLAS_NAME = "ArrayCardAtlas";
    public CardInfo m_cardInfo;     //数据结构
    public string m_strIconName;    //图片名称
    public string m_strIconBg;      //编队背景

    public int m_nCardID;        //卡牌ID
    public int m_nCardNum;      //卡牌数量
    public string m_strAtlasName;   //阵营名
    public CardInGroupData(int nCardId, int nCardNum) {
        Init();
        // Returning here comes before the count is stored, so m_nCardNum stays 0.
        if (nCardId == 0) {
            return;
        }
        m_nCardID = nCardId;
        m_nCardNum = nCardNum;
        System.Collections.Generic.List<CardInfo> listInfo = StaticData.GetDataList<CardInfo>(StaticData.DataType.DT_CardInfo);
        m_cardInfo = listInfo.Find(delegate(CardInfo cardinfo) {
            return cardinfo.nID == nCardId;
        });
        if (m_cardInfo == null) {
            return;
        }
        SetCardResPath();
    }

    private void Init() {
        m_strIconName = string.Empty;
        m_strIconBg = string.Empty;
        m_strAtlasName = string.Empty;
    }

    private void SetCardResPath() {
        // The sprite name is the config's number written as text.
        m_strIconName = m_cardInfo.nSpriteName.ToString();
        // Atlas name and background are fixed prefixes followed by the text form of the row's
        // values.
        m_strAtlasName = ATLAS_NAME + m_cardInfo.strAtlasName;
        m_strIconBg = CARD_GROUP_BG + m_cardInfo.nAlignment;
    }
}
