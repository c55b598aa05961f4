/*
 * Shows one recommended-deck entry with its name, its icon and, for entries whose type is not 0, a
 * delete button that asks the server to remove it. Clicking the entry clears the shared
 * DeckDetailData, opens the deck editor for the current hero and fills the data. Type 0 entries
 * build it from the static deck table, giving the deck a new unique name and picking equipment.
 * Other entries request details from the server and then arrange the worn equipment by slot. In
 * both cases the recommendation screen is told to close.
 */
using TCG;
using tcgData;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TemplateDeckCell : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/ArrayCard/RecommendDeck/TemplateDeckCell";

    [InjectData]
    private RecommendDeckModule rdMdl;
    [InjectData]
    private DeckCellData dcData;
    public TemplateDeckCell() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{

	}

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(this.gameObject, "NameLable").text = dcData.showCardName.Value;
        // A deckId of 0 takes the icon from the hero's current skin, looked up by jobId; any other
        // deck uses its own icon name.
        if (dcData.deckId.Value == 0)
        {
            HeroSkinInfo skinInfo = Globals.Instance.m_favorInfo.GetCurHeroSkinInfo(dcData.jobId.Value);
            MGUtility.GetCompt<UITexture>(this.gameObject, "Cell/Icon").mainTexture = Singleton<GameDataManager>.Instance.LoadObject("Hero/HeroIcon/" + skinInfo.strGroupIconName) as Texture;
        }
        else
        {
            MGUtility.GetCompt<UITexture>(this.gameObject, "Cell/Icon").mainTexture = Singleton<GameDataManager>.Instance.LoadObject("Hero/DeckIcon/" + dcData.strIcon.Value) as Texture;
        }
        // Type 0 entries cannot be deleted: the button is hidden, and the click handler also
        // returns early for them.
        if (dcData.type.Value == 0)
        {
            MGUtility.GetObj(this.gameObject, "DeleteBtn").SetActive(false);
        }
        else
        {
            MGUtility.GetObj(this.gameObject, "DeleteBtn").SetActive(true);
        }
        RespondButtonClick("DeleteBtn", go =>
        {
            if (dcData.type.Value == 0)
            {
                return;
            }
            Singleton<NetSender>.Instance.C2S_SHOW_CARD_DELETE(dcData.showCardIndex.Value, err =>
            {
                // The collection entry is removed only after the server reports success with error
                // code 0.
                if (err == 0)
                {
                    rdMdl.RemoveDeckCollection(dcData.showCardIndex.Value);
                }
            });
        });
        RespondButtonClick("Cell", go =>
        {
            DeckDetailData groupCardInfo = DataRepository.GlobalRepo.FetchDataModule<DeckDetailData>();
            if(groupCardInfo == null)
                return;

            // The editor data is shared, so it is cleared before the editor is opened and filled
            // again.
            groupCardInfo.Clear();
            LayoutArrayCard array = Singleton<UIManager>.Instance.FindUI<LayoutArrayCard>();
            if(array == null)
                return;

            groupCardInfo.heroId.Value = rdMdl.curHeroID.Value;
            array.gotoGroupCard(-1, -1, -1, 1, rdMdl.curHeroID.Value, -99, -99, null, dcData.showCardName.Value);

            if (dcData.type.Value == 0)
            {
                DeckInfo data = null;
                // If the deck id is not in the static table, nothing is filled, but the list is
                // still refreshed and the close event is still sent.
                StaticData.ms_dicDeck.TryGetValue(dcData.deckId.Value, out data);
                if (data != null)
                {
                    groupCardInfo.groupCardName.Value = GetNewGroupName(dcData.showCardName.Value);
                    groupCardInfo.heroId.Value = rdMdl.curHeroID.Value;
                    foreach (KeyValuePair<int, int> c in data.dicDeckCard)
                    {
                        int num1 = 0;
                        // Each card is added with the number the player owns (0 when the player
                        // owns none) and the number the deck asks for.
                        Globals.Instance.m_userCardGroupData.owncardinfo.TryGetValue(c.Key, out num1);
                        groupCardInfo.AddCard(c.Key, num1, c.Value);
                    }

                    // Four slots start as -1 and are replaced by the artifact, weapon, armor and
                    // jewelry from the config entry whose ID matches the deck's nEquipIndex.
                    groupCardInfo.equips.Value = new List<int>() { -1, -1, -1, -1};
                    foreach(HeroEquipConfig item in StaticData.ms_listHeroEquipConfig)
                    {
                        if(item.ID != data.nEquipIndex)
                            continue;

                        groupCardInfo.equips.Value = new List<int>() { item.Artifact, item.Weapon, item.Armor, item.Jewelry};
                        break;
                    }

                    for(int i = 0; i < groupCardInfo.equips.Value.Count; i++)
                    {
                        // List<int>.Find returns 0 when nothing matches, so a slot keeps its item
                        // only if the player owns it. A slot of -1 or an item the player lacks
                        // falls through to the search below.
                        int nEquipId = Globals.Instance.m_Items.AllEquip.Find(_id => _id == groupCardInfo.equips.Value[i]);
                        if(nEquipId > 0)
                        {
                            groupCardInfo.equips.Value[i] = groupCardInfo.equips.Value[i];
                            continue;
                        }

                        foreach(int m_nId in Globals.Instance.m_Items.AllEquip)
                        {
                            EquipInfo equipInfo = StaticData.ms_equipDic[m_nId];
                            // strHeroID is split on runs of non-digits, so the hero id must match
                            // a whole number in it; hero 1 does not match "12". If several owned
                            // items fit, the last one in AllEquip wins.
                            if (equipInfo.nEquipType == i && System.Text.RegularExpressions.Regex.Split(StaticData.GetDataList<ElementInfo>(StaticData.DataType.DT_ElementInfo)[equipInfo.nAlignment].strHeroID, @"\D+").Contains(groupCardInfo.heroId.Value.ToString()))
                            {
                                groupCardInfo.equips.Value[equipInfo.nEquipType] = m_nId;
                            }
                        }
                    }
                }

                array.UpdateNewCardGroupList();
            }
            else
            {
                Singleton<NetSender>.Instance.C2S_SHOW_CARD_DETAIL_INFO(dcData.showCardIndex.Value, err =>
                {
                    if (err == 0)
                    {
                        // The shared deck lists its worn equipment; the editor holds four slots, one per equip type.
                        List<int> worn = groupCardInfo.equips.Value;
                        // Each worn id goes into the slot of its nEquipType. Slots with no worn
                        // item stay -1.
                        groupCardInfo.equips.Value = new List<int>() { -1, -1, -1, -1 };
                        worn.ForEach(id => groupCardInfo.equips.Value[StaticData.ms_equipDic[id].nEquipType] = id);
                        array.UpdateNewCardGroupList();
                    }
                });
            }
            // Sent in both branches, without waiting for the detail request's callback.
            EventManager.SendEvent(GameEvent.EventType.UI_CLOSE_DECKRECOMMEND);
        });
    }

    /// <summary>
    /// Adds the lowest number from 2 upward that gives a name no existing group uses. With groups
    /// "Fire" and "Fire2" already present, it tries "Fire", then "Fire2", then returns "Fire3". It
    /// never produces "Fire1".
    /// </summary>
    private string GetNewGroupName(string strBaseName)
    {
        int num = 1;
        GroupListData groupListData = null;
        string _tempName = string.Empty;
        do
        {
            _tempName = num > 1 ? strBaseName + num : strBaseName;
            groupListData = Globals.Instance.m_userCardGroupData.grouplistinfo.Find(group => group.m_strGroupName == _tempName);
            if (groupListData != null)
                ++num;
        }
        while (groupListData != null);
        return num > 1 ? strBaseName + num : strBaseName;
    }
}
