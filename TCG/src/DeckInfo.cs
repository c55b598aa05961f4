/*
 * Builds a deck record from a DeckConfig row: it copies the ID, hero and equip index, then passes
 * each of the fifty card slots to SetCardData, which counts how many copies of each card ID the
 * deck holds. The counts live in dicDeckCard, which is created on the first slot. After Parse it
 * therefore exists even when every slot is empty. Calling Parse again on the same instance adds to
 * the earlier counts rather than replacing them.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using tcgData;

public class DeckInfo
{
    public int nID;
    public int nHeroID;
    public int nEquipIndex;
    /// <summary>
    /// Maps card ID to number of copies in the deck; it stays null until Parse runs.
    /// </summary>
    public Dictionary<int, int> dicDeckCard;

	public DeckInfo()
	{
	}

    public void Parse(DeckConfig sData)
    {
        this.nID = sData.ID;
        this.nHeroID = sData.Actor;
        this.nEquipIndex = sData.HeroEquip;
        // Empty slots (card ID 0) are not counted.
        SetCardData(sData.Card1);
        SetCardData(sData.Card2);
        SetCardData(sData.Card3);
        SetCardData(sData.Card4);
        SetCardData(sData.Card5);
        SetCardData(sData.Card6);
        SetCardData(sData.Card7);
        SetCardData(sData.Card8);
        SetCardData(sData.Card9);
        SetCardData(sData.Card10);
        SetCardData(sData.Card11);
        SetCardData(sData.Card12);
        SetCardData(sData.Card13);
        SetCardData(sData.Card14);
        SetCardData(sData.Card15);
        SetCardData(sData.Card16);
        SetCardData(sData.Card17);
        SetCardData(sData.Card18);
        SetCardData(sData.Card19);
        SetCardData(sData.Card20);
        SetCardData(sData.Card21);
        SetCardData(sData.Card22);
        SetCardData(sData.Card23);
        SetCardData(sData.Card24);
        SetCardData(sData.Card25);
        SetCardData(sData.Card26);
        SetCardData(sData.Card27);
        SetCardData(sData.Card28);
        SetCardData(sData.Card29);
        SetCardData(sData.Card30);
        SetCardData(sData.Card31);
        SetCardData(sData.Card32);
        SetCardData(sData.Card33);
        SetCardData(sData.Card34);
        SetCardData(sData.Card35);
        SetCardData(sData.Card36);
        SetCardData(sData.Card37);
        SetCardData(sData.Card38);
        SetCardData(sData.Card39);
        SetCardData(sData.Card40);
        SetCardData(sData.Card41);
        SetCardData(sData.Card42);
        SetCardData(sData.Card43);
        SetCardData(sData.Card44);
        SetCardData(sData.Card45);
        SetCardData(sData.Card46);
        SetCardData(sData.Card47);
        SetCardData(sData.Card48);
        SetCardData(sData.Card49);
        SetCardData(sData.Card50);
    }
    private void SetCardData(int nCardID)
    {
        // The dictionary is created before the zero check, so a deck whose slots are all 0 still
        // gets an empty dictionary rather than null.
        if (dicDeckCard == null)
        {
            dicDeckCard = new Dictionary<int, int>();
        }
        if (nCardID == 0)
        {
            return;
        }
        int nNum = 0;
        // TryGetValue leaves nNum at 0 for an unseen card, so the first copy stores 1; e.g. Card3
        // and Card7 both set to 105 give dicDeckCard[105] == 2.
        dicDeckCard.TryGetValue(nCardID, out nNum);
        nNum++;
        dicDeckCard[nCardID] = nNum;
    }
}
