/// <summary>
/// Builds the display data for a monster card from its card info: starting attack, defence, cost
/// and max HP, plus the material path for each part of the card face. Each path is a fixed prefix
/// joined with a number taken from the card info, with a rarity digit, or with an entry from an
/// alignment table. When the card info is missing, only the monster id is set.
/// </summary>
public class CardMonsterDataVo : CardDataVo
{
    const string MONSTER_ICONBG_MATERIALS_PATH = "Card/MonsterCard/Alignment/Materials/Alignment_";
    const string MONSTER_ATKDEF_MATERIALS_PATH = "Card/MonsterCard/AtkDefBg/Materials/AtkDefBg_";
    const string MONSTER_FRAME_MATERIALS_PATH = "Card/MonsterCard/FrameBg/Materials/Frame_";
    const string MONSTER_ICON_MATERIALS_PATH = "Card/CardIcon/Materials_AlphaSplit/";
    const string MONSTER_ALIG_LEFT_MATERIALS_PATH = "Card/MonsterCard/AligLeft/Materials/AligLeft_";
    const string MONSTER_ALIG_RIGHT_MATERIALS_PATH = "Card/MonsterCard/AligRight/Materials/AligRight_";
    const string MONSTER_BUFF_MATERIALS_PATH = "Card/MonsterCard/BuffBg/Materials/BuffBg_";

    public int m_nMonsterId;
    public int m_nMaxHp;
    public string m_strMonIconBg;
    public string m_strMonIcon;
    public string m_strMontkAndDefBg;
    public string m_strMonFrameBg;
    public string m_strMonAligLeft;
    public string m_strMonAligRight;
    public string m_strMonBuffBg;
    /// <summary>
    /// Both tables are indexed by the card's alignment. The entry chosen is appended after the
    /// rarity digit to form the left and right alignment material names. An alignment outside a
    /// table leaves that path null.
    /// </summary>
    private int[] ALIG_LEFT = {0, 1, 2, 3, 4, 5, 1, 2, 3, 3, 4, 3, 1, 5, 2, 2, };
    private int[] ALIG_RIGHT = {0, 1, 2, 3, 4, 5, 2, 5, 4, 5, 1, 1, 5, 4, 4, 3};

    public CardMonsterDataVo(int nCardId)
        : base(nCardId)
    {
        // 卡牌的唯一ID
        m_nMonsterId = 0;

        // Without card info the constructor stops here, so every material path keeps its null
        // default.
        if (m_cardInfo == null)
        {
            return;
        }
        //atk和HP的初始值
        m_nCurAtk = m_cardInfo.nAtk;
        m_nCurDef = m_cardInfo.nDef;
        m_nCurCost = m_cardInfo.nCost;
        // Max HP is seeded from the defence value, not from a separate HP field.
        m_nMaxHp = m_nCurDef;

        m_strMonIconBg = MONSTER_ICONBG_MATERIALS_PATH + m_cardInfo.nAlignment;
        // Hero-style cards use the icon id with a "_1" suffix; all other cards use the bare icon
        // id.
        m_strMonIcon = MONSTER_ICON_MATERIALS_PATH + m_cardInfo.nIconID + (m_cardInfo.eCardStyle == CardInfo.CardStyle.Hero ? "_1" : string.Empty);

		int nTmpRare = 0;
        // Rarity below orange picks variant 0 of the frame, attack/defence and buff backgrounds;
        // orange and above pick variant 1. nTmpRare carries the same choice into the alignment
        // names.
        if (m_cardInfo.nRare < (int)GameDefine.RARE.RARE_ORANGE)
        {
            // R卡框体
            m_strMontkAndDefBg = MONSTER_ATKDEF_MATERIALS_PATH + "0";
			m_strMonFrameBg = MONSTER_FRAME_MATERIALS_PATH + "0";
            m_strMonBuffBg = MONSTER_BUFF_MATERIALS_PATH + "0";
			nTmpRare = 0;
        }
        else
        {
            // SR卡框体
            m_strMontkAndDefBg = MONSTER_ATKDEF_MATERIALS_PATH + "1";
            m_strMonFrameBg = MONSTER_FRAME_MATERIALS_PATH + "1";
            m_strMonBuffBg = MONSTER_BUFF_MATERIALS_PATH + "1";
			nTmpRare = 1;
        }

        if (m_cardInfo.nAlignment >= 0 && m_cardInfo.nAlignment < ALIG_LEFT.Length)
        {   
			// The rarity digit and the table entry are joined as text, so nTmpRare 1 and an entry
			// of 3 give the suffix "13".
			m_strMonAligLeft = MONSTER_ALIG_LEFT_MATERIALS_PATH + nTmpRare + ALIG_LEFT[m_cardInfo.nAlignment];
        }

        if (m_cardInfo.nAlignment >= 0 && m_cardInfo.nAlignment < ALIG_RIGHT.Length)
        {
			m_strMonAligRight = MONSTER_ALIG_RIGHT_MATERIALS_PATH + nTmpRare + ALIG_RIGHT[m_cardInfo.nAlignment];
        }
    }
}
