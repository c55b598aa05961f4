/*
 * Holds one HeroSkinConfig row: art file names and areas, ten face icons, unlock stage and
 * features, six say lines and a free flag. Most text properties store a localization key and
 * resolve it on each read. nMainAlign is not stored. Each read looks up StaticData.ms_heroIdDic by
 * the hero ID nID, so that table must already hold an entry for the hero.
 */
using System.Collections.Generic;
using tcgData;

public class HeroSkinInfo
{
    private string iconName = null;
    public string IconName
    {
        get
        {
            return MultiLanguageMgr.Instance.GetStr(iconName);
        }
    }
    public int nMainAlign
    {
        get
        {
            // Read through nID, the hero ID, not skinID; the table must contain that hero when
            // this is read.
            return StaticData.ms_heroIdDic[nID].mainAlign;
        }
    }

    private string _strViceAlign;

    public string strViceAlign
    {
        get
        {
            return MultiLanguageMgr.Instance.GetStr(_strViceAlign);
        }
    }
    private string _strDefaultGroName;
    public string strDefaultGroName
    {
        get
        {
            return MultiLanguageMgr.Instance.GetStr(_strDefaultGroName);
        }
    }

    public string strHeroName
    {
        get
        {
            return MultiLanguageMgr.Instance.GetStr(_strHeroName);
        }
    }

    private string _strTalk = null;
    /// <summary>
    /// Holds the raw Say1 to Say6 values without localization; each Parse replaces the list, which
    /// always has six entries, blank ones included.
    /// </summary>
    public List<string> m_listStrHeroText;
    public string strTalk
    {
        get
        {
            return MultiLanguageMgr.Instance.GetStr(_strTalk);
        }
    }

    /// <summary>
    /// Bare file name; ICON adds the folder prefix.
    /// </summary>
    public string strIconName;
    public string strFaceIcon1;
    public string strFaceIcon2;
    public string strFaceIcon3;
    public string strFaceIcon4;
    public string strFaceIcon5;
    public string strFaceIcon6;
    public string strFaceIcon7;
    public string strFaceIcon8;
    public string strFaceIcon9;
    public string strFaceIcon10;
    public string strDeadIconName;
    public string strHurtIconName;
    public string strGroupIconName;
    public int nHeroCardId;
    public string strFullBody;
    public string strBody_Area;
    public string strFace_Area;
    public int nStageId;
    /// <summary>
    /// Paired with the localization keys _UnlockFeature1Str and _UnlockFeature2Str, which are
    /// exposed through UnlockFeature1Str and UnlockFeature2Str.
    /// </summary>
    public int UnlockFeature1, UnlockFeature2;
    private string _UnlockFeature1Str,_UnlockFeature2Str;

    private string _strHeroName;
    private string _CV;
    public bool isFree;

    /// <summary>
    /// skinID is this row's own ID; nID is the hero it belongs to.
    /// </summary>
    public int skinID, nID;

    public string CV
    {
        get
        {
            return MultiLanguageMgr.Instance.GetStr(_CV);
        }
    }

    public string UnlockFeature1Str
    {
        get
        {
            return MultiLanguageMgr.Instance.GetStr(_UnlockFeature1Str);
        }
    }

    public string UnlockFeature2Str
    {
        get
        {
            return MultiLanguageMgr.Instance.GetStr(_UnlockFeature2Str);
        }
    }

    /// <summary>
    /// Builds a path under Hero/HeroIcon/ on each read; for example, strIconName "a01" gives
    /// "Hero/HeroIcon/a01". DEADICON and HURTICON work the same way.
    /// </summary>
    public string ICON
    {
        get
        {
            return "Hero/HeroIcon/" + strIconName;
        }
    }
    public string DEADICON
    {
        get
        {
            return "Hero/HeroIcon/" + strDeadIconName;
        }
    }
    public string HURTICON
    {
        get
        {
            return "Hero/HeroIcon/" + strHurtIconName;
        }
    }

    public void Parse(tcgData.HeroSkinConfig sData)
    {
        // iconName comes from Hero_IconName and is shown localized through IconName; it is
        // separate from strIconName, which comes from Hero_Icon.
        this.iconName = sData.Hero_IconName;
        this.skinID = sData.ID;
        this.nID = sData.HeroId;
        this._strHeroName = sData.Hero_Name;
        this.strIconName = sData.Hero_Icon;
        this.strFaceIcon1 = sData.Face1_Icon;
        this.strFaceIcon2 = sData.Face2_Icon;
        this.strFaceIcon3 = sData.Face3_Icon;
        this.strFaceIcon4 = sData.Face4_Icon;
        this.strFaceIcon5 = sData.Face5_Icon;
        this.strFaceIcon6 = sData.Face6_Icon;
        this.strFaceIcon7 = sData.Face7_Icon;
        this.strFaceIcon8 = sData.Face8_Icon;
        this.strFaceIcon9 = sData.Face9_Icon;
        this.strFaceIcon10 = sData.Face10_Icon;
        this.strDeadIconName = sData.Dead_Icon;
        this.strHurtIconName = sData.Hurt_Icon;
        this._strViceAlign = sData.Align_Text;
        this._strDefaultGroName = sData.Default_GroupName;
        this._strTalk = sData.OpenTalk;
        this.strGroupIconName = sData.Group_Icon;
        this.nHeroCardId = sData.CardId;
        this.strFullBody = sData.Full_Body;
        this.strBody_Area = sData.Body_Area;
        this.strFace_Area = sData.Face_Area;
        this.nStageId = sData.UnlockStage;
        // The skin counts as free only when the Free column is exactly 1.
        this.isFree = sData.Free == 1;
        this._CV = sData.CV_Author;
        this.UnlockFeature1 = sData.UnlockFeature1;
        this.UnlockFeature2 = sData.UnlockFeature2;
        this._UnlockFeature1Str = sData.UnlockFeature1Str;
        this._UnlockFeature2Str = sData.UnlockFeature2Str;
        m_listStrHeroText = new List<string>();

        m_listStrHeroText.Add(sData.Say1);
        m_listStrHeroText.Add(sData.Say2);
        m_listStrHeroText.Add(sData.Say3);
        m_listStrHeroText.Add(sData.Say4);
        m_listStrHeroText.Add(sData.Say5);
        m_listStrHeroText.Add(sData.Say6);
    }
}
