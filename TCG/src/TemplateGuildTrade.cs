/*
 * Runs a guild soul-trade window: the player picks one of six soul items to give, one to receive
 * and a trade multiple, then the choice is sent to the server. The constructor fixes the six soul
 * ids, and OnSafeStart builds the allowed multiples, names the list buttons after their ids and
 * binds view handlers to the three fields of the shared TradeSelectionModule. Clicks write ids or
 * the multiple index into that module, and the bound handlers redraw icons, counts, highlights and
 * button states from it. Changing the multiple resets both picked ids to 0, so souls must be
 * picked after the quantity.
 */
using UnityEngine;
using System.Collections.Generic;
using TCG;

public class TemplateGuildTrade : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildTrade";
    const int SOUL_ITEMTYPE_COUNT = 6;
    /// <summary>
    /// Base soul count per step of the multiple, read from global config on every access.
    /// </summary>
    int soulTotal { get { return GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GUILD_TRADE_SOUL_AMOUNT_MAX); } }

    [InjectData]
    PlayerGuildModule playerGuild;
    /// <summary>
    /// Selection state shared by every handler here; it is created in the constructor so it exists
    /// before OnSafeStart binds to it.
    /// </summary>
    TradeSelectionModule selectMdl;

    /// <summary>
    /// Its values decide which ids Confirm accepts and, in enumeration order, which id each list
    /// button receives.
    /// </summary>
    readonly Dictionary<string/*soul name*/,int/*soulId*/> CardSoulType;
    public TemplateGuildTrade()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
        selectMdl = new TradeSelectionModule();
        //按照[光，水，火，森，暗，彩虹]的顺序初始化兑换的符文
        CardSoulType = new Dictionary<string, int>(SOUL_ITEMTYPE_COUNT){
            {"LIGHT", 710011},//光
            {"WATER"  ,710012},//水
            {"FIRE"   ,710013},//火
            {"FOREST" ,710014},//森
            {"DARK"   ,710015},//暗
            {"RAINBOW",710016},//彩虹
        };
    }

    /// <summary>
    /// The multiples and the button names are set up before the bindings that look them up are
    /// registered.
    /// </summary>
    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(gameObject,"Container/Label").text = MessageManager.Instance.GetMessageInfo(816);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/TitleLabel").text = MessageManager.Instance.GetMessageInfo(870);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ConfirmButton/Label").text = MessageManager.Instance.GetMessageInfo(604);

        //出
        MGUtility.GetCompt<UILabel>(gameObject, "Container/SellWidget/Border/SellLabel").text = MessageManager.Instance.GetMessageInfo(158);

        //入
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ObtainWidget/Border/SellLabel").text = MessageManager.Instance.GetMessageInfo(157);

        RespondButtonClick("BlackBG", (GameObject go) =>
        {
            Singleton<UIManager>.Instance.Popdown(this.gameObject);
        });

        //发送兑换符文请求
        RespondButtonClick("Container/ConfirmButton", (GameObject go) =>
        {
            // Any id outside CardSoulType, including the 0 left when nothing is picked, shows
            // error confirm 1077 instead of sending.
            if (!CardSoulType.ContainsValue(selectMdl.sellSoulId.Value) || !CardSoulType.ContainsValue(selectMdl.obtainSoulId.Value))
            {
                Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1077);
                return;
            }

            // Sends the multiple, not the soul count; the window closes only on error code 0,
            // otherwise it stays open with the picks intact.
            Singleton<NetSender>.Instance.C2S_GUILD_START_CHANGE_SOUL(selectMdl.sellSoulId.Value, selectMdl.obtainSoulId.Value, selectMdl.GetCurSelMultiple(), err =>
            {
                if (err != 0)
                    return;
                Singleton<UIManager>.Instance.Popdown(this.gameObject);
            });
        });

        //可提供的符文数量
        RespondButtonClick("Container/AddButton", (GameObject go) =>
        {
            selectMdl.AddCount();
        });

        RespondButtonClick("Container/SubButton", (GameObject go) =>
        {
            selectMdl.SubCount();
        });


        //每次兑换的符文个数（可兑换个数不同）
        InitSoulCountList("Container/CountWidget/List");
        InitSoulList("Container/SellWidget/List");
        InitSoulList("Container/ObtainWidget/List");

        this.RespondData<UISprite>("Container/SellWidget/Border/StoneImage", selectMdl, selectMdl.sellSoulId.Name, DisplaySelectedSoul);
        this.RespondData<UISprite>("Container/ObtainWidget/Border/StoneImage", selectMdl, selectMdl.obtainSoulId.Name, DisplaySelectedSoul);
        this.RespondData<Transform>("Container/SellWidget/SelectionBorder", selectMdl, selectMdl.sellSoulId.Name, Highlight);
        this.RespondData<Transform>("Container/ObtainWidget/SelectionBorder", selectMdl, selectMdl.obtainSoulId.Name, Highlight);

        RespondData(selectMdl, selectMdl.soulMultipleIndex.Name, go =>
        {
            // Shows the total souls traded, e.g. multiple 3 with soulTotal 10 displays 30.
            MGUtility.GetCompt<UILabel>(gameObject, "Container/CountWidget/CountText").text = (selectMdl.GetCurSelMultiple() * soulTotal).ToString();
            // At the last index Add is grayed and its collider turned off, and likewise Sub at
            // index 0, so clicks cannot go past the ends.
            MGUtility.GetCompt<UISprite>(gameObject, "Container/AddButton").Gray = selectMdl.IsMultipleMax();
            MGUtility.GetCompt<Collider>(gameObject, "Container/AddButton").enabled = !selectMdl.IsMultipleMax();
            MGUtility.GetCompt<UISprite>(gameObject, "Container/SubButton").Gray = selectMdl.IsMultipleMin();
            MGUtility.GetCompt<Collider>(gameObject, "Container/SubButton").enabled = !selectMdl.IsMultipleMin();
            // A new multiple clears both picks; Highlight hides the borders for 0 and Confirm
            // rejects 0 until souls are chosen again.
            selectMdl.sellSoulId.Value = 0;
            selectMdl.obtainSoulId.Value = 0;
        });
    }

    /// <summary>
    /// Fills selectMdl.StairCountType with the multiples the player's stair allows and picks the
    /// highest starting index the player's stock covers.
    /// </summary>
    void InitSoulCountList(string listPath)
    {
        StairInfo stair = null;
        SoulCount temp = null;
        List<SoulCount> Soulcount = new List<SoulCount>();

        // One entry per StairRank: a pair whose rank is already collected is skipped, so the first
        // GuildChangeSoul seen for a rank is kept.
        foreach (var pair in StaticData.ms_stairlistDic)//将所有阶位的兑换符文的个数收集，存到Soulcount中
        {
            temp = Soulcount.Find(_sc =>
            {
                return _sc.strStair == pair.Value.StairRank;
            });

            if (temp != null)
            {
                continue;
            }

            temp = new SoulCount(pair.Value.StairRank, pair.Value.GuildChangeSoul);
            Soulcount.Add(temp);
        }

        Soulcount.Sort((a, b) =>//按照从小到大的个数生成列表
        {
            return a.nMultiple - b.nMultiple;
        });

        if (Soulcount != null && Soulcount.Count > 0)//将兑换的个数缩小，每次增量一个
        {
            // Starts from the largest multiple; the first pass finds a gap of 0 and swaps temp for
            // a copy, so that list entry is not changed there.
            temp = Soulcount[Soulcount.Count - 1];
        }

        for (int i = Soulcount.Count - 1; i >= 0; i--)
        {
            // A neighbour within one of temp needs no insert; temp moves down to a copy of it.
            if (temp.nMultiple - Soulcount[i].nMultiple <= 1)
            {
                temp = new SoulCount(Soulcount[i].strStair, Soulcount[i].nMultiple);
                continue;
            }
            else
                temp.nMultiple--;

            // Undoing the loop's decrement makes the next pass compare against the same
            // Soulcount[i] again, with the new entry placed right after it.
            i++;

            temp = new SoulCount(temp.strStair, temp.nMultiple);

            Soulcount.Insert(i, temp);
        }

        selectMdl.StairCountType.Clear();

        // Without an entry for the player's stair, StairCountType stays empty and
        // GetCurSelMultiple falls back to 1.
        StaticData.ms_stairlistDic.TryGetValue(Globals.Instance.m_userData.m_stair, out stair);
        if (stair != null)//必须要有这个阶位
        {
            foreach (SoulCount _soulcount in Soulcount)
            {
                if (_soulcount.nMultiple <= stair.GuildChangeSoul)
                {
                    selectMdl.StairCountType.Add(_soulcount);
                }
            }
        }


        int soulmultipleindex = 0;

        if (stair != null)
        {
            int maxItem = 0;
            // maxItem is the largest stock of any one soul type, since a sale uses a single type.
            foreach (KeyValuePair<string, int> _soulcount in CardSoulType)
            {
                int num = Globals.Instance.m_Items.getItemNum(_soulcount.Value);
                if (num > maxItem)
                {
                    maxItem = num;
                }
            }

            // Keeps the last index whose need fits that stock: with soulTotal 10, multiples [1, 2,
            // 3] and maxItem 25, index 1 (need 20) is kept and index 2 (need 30) skipped.
            for (int i = 0; i < selectMdl.StairCountType.Count; i++)
            {
                if (maxItem < soulTotal * selectMdl.StairCountType[i].nMultiple) continue;
                if (stair.GuildChangeSoul < selectMdl.StairCountType[i].nMultiple) continue;
                if (soulmultipleindex >= i) continue;
                soulmultipleindex = i;
            }
        }

        selectMdl.soulMultipleIndex.Value = soulmultipleindex;
    }

    /// <summary>
    /// Button i gets the i-th CardSoulType value, so the list must not hold more buttons than there
    /// are ids.
    /// </summary>
    void InitSoulList(string listPath)
    {
        GameObject list = MGUtility.GetObj(gameObject, listPath);
        var soulBtns = list.GetComponentsInChildren<UIButton>();
        List<int> soulIds = new List<int>(CardSoulType.Values);

        // Any path containing Sell is treated as the sell list and uses the sell map.
        bool isSell = listPath.Contains("Sell");
        Dictionary<GameObject, int> obj2Id = isSell ? selectMdl.sellObj2Id : selectMdl.obtainObj2Id;

        for (int i = 0; i < soulBtns.Length; i++)
        {
            int soulId = soulIds[i];
            GameObject soulObj = soulBtns[i].gameObject;

            // Renaming lets paths such as List/710011 find the button here and in Highlight.
            soulObj.name = soulId.ToString();
            obj2Id.Add(soulObj, soulId);

            if (isSell)
            {
                // Sell buttons refresh when the obtain pick or the multiple changes, and obtain
                // buttons below refresh on the sell pick or the multiple.
                RespondData<UIButton>(string.Format("{0}/{1}", listPath, soulObj.name), selectMdl, selectMdl.obtainSoulId.Name, SellSoulItemHandler);
                RespondData<UIButton>(string.Format("{0}/{1}", listPath, soulObj.name), selectMdl, selectMdl.soulMultipleIndex.Name, SellSoulItemHandler);
            }
            else
            {
                RespondData<UIButton>(string.Format("{0}/{1}", listPath, soulObj.name), selectMdl, selectMdl.sellSoulId.Name, ObtainSoulItemHandler);
                RespondData<UIButton>(string.Format("{0}/{1}", listPath, soulObj.name), selectMdl, selectMdl.soulMultipleIndex.Name, ObtainSoulItemHandler);
            }
        }
    }

    /// <summary>
    /// Shows the picked soul as the sprite named 1 plus the second character of its icon name; a
    /// null or unknown id hides the sprite.
    /// </summary>
    void DisplaySelectedSoul(ViewHandlerArgs<UISprite> args)
    {
        ItemInfo item;
        if (args.updateData.Value != null && StaticData.ms_itemInfoDic.TryGetValue((int)args.updateData.Value, out item))
        {
            args.target.spriteName = "1" + item.strIcon[1];
            args.target.gameObject.SetActive(true);
        }
        else args.target.gameObject.SetActive(false);
    }

    void Highlight(ViewHandlerArgs<Transform> args)
    {
        int selectedSoulId = (args.updateData.Value == null) ? 0 : (int)args.updateData.Value;
        args.target.gameObject.SetActive(selectedSoulId != 0);

        if (selectedSoulId == 0) return;

        // The border's parent name, SellWidget or ObtainWidget, leads to the list and to the
        // button that InitSoulList renamed to its id.
        string selectedListPath = string.Format("Container/{0}/List", args.target.parent.name);
        string selectedSoulPath = string.Format("Container/{0}/List/{1}", args.target.parent.name, selectedSoulId);
        Transform list = MGUtility.GetCompt<Transform>(gameObject, selectedListPath);
        Transform selectedSoul = MGUtility.GetCompt<Transform>(gameObject, selectedSoulPath);

        // Moves the border to the button's row: its y is the button's y in the list plus the
        // list's y, e.g. -80 + 120 gives 40; x is kept.
        Vector3 localPos = args.target.localPosition;
        localPos.y = selectedSoul.localPosition.y;
        localPos.y += list.localPosition.y;
        args.target.localPosition = localPos;
    }

    void SellSoulItemHandler(ViewHandlerArgs<UIButton> args)
    {
        UpdateSoulItemState(args, true);
    }

    void ObtainSoulItemHandler(ViewHandlerArgs<UIButton> args)
    {
        UpdateSoulItemState(args, false);
    }

    /// <summary>
    /// Sell buttons show owned stock and need at least soulTotal times the multiple, e.g. 15 owned
    /// against 10 × 2 = 20 is grayed; obtain buttons show that amount and stay enabled. In both
    /// lists a button whose id equals updateData, the changed field's value, is disabled too.
    /// </summary>
    void UpdateSoulItemState(ViewHandlerArgs<UIButton> args, bool isForSell)
    {
        int soulId = selectMdl.GetSoulId(args.target.gameObject);
        ItemInfo itemInfo = StaticData.ms_itemInfoDic[soulId];
		int count = isForSell?Globals.Instance.m_Items.getItemNum(soulId):soulTotal * selectMdl.GetCurSelMultiple();

        UISprite soulIcon = args.target.GetComponentInChildren<UISprite>();
        UILabel soulCount = args.target.GetComponentInChildren<UILabel>();
        bool enabled = isForSell ? (count >= soulTotal * selectMdl.GetCurSelMultiple()) : true;
        if (args.updateData.Value != null)
            enabled = enabled && soulId != (int)args.updateData.Value;
        soulIcon.spriteName = itemInfo.strIcon;
        soulCount.text = count.ToString();
        soulIcon.Gray = !enabled;
        BoxCollider boxCollider = args.target.GetComponent<BoxCollider>();
        if (boxCollider != null)
            boxCollider.enabled = enabled;
        if (enabled)
            UIEventListener.Get(args.target.gameObject).onClick += OnSoulButtonClick;
        else
            UIEventListener.Get(args.target.gameObject).onClick -= OnSoulButtonClick;
    }

    /// <summary>
    /// Stores the item's nID in the field of the list that owns the object, which the handlers
    /// bound to that field then react to.
    /// </summary>
    void OnSoulButtonClick(GameObject soulObj)
    {
        int soulId = selectMdl.GetSoulId(soulObj);
        ItemInfo itemInfo = StaticData.ms_itemInfoDic[soulId];
        selectMdl.Select(soulObj, itemInfo.nID);
    }

    class SoulCount
    {
        public string strStair;
        public int nMultiple;

        public SoulCount(string _stair, int _nMultiple)
        {
            strStair = _stair;
            nMultiple = _nMultiple;
        }
    }

    /// <summary>
    /// Holds the three watched fields, each list's object-to-id map and the allowed multiples that
    /// soulMultipleIndex points into.
    /// </summary>
    class TradeSelectionModule : DataContainer
    {
        [InjectData]
        public NumDataHandler<int> sellSoulId;
        [InjectData]
        public NumDataHandler<int> obtainSoulId;
        [InjectData]
        public NumDataHandler<int> soulMultipleIndex;

        public Dictionary<GameObject, int> sellObj2Id = new Dictionary<GameObject, int>(SOUL_ITEMTYPE_COUNT);
        public Dictionary<GameObject, int> obtainObj2Id = new Dictionary<GameObject, int>(SOUL_ITEMTYPE_COUNT);
        public List<SoulCount> StairCountType = new List<SoulCount>();

        public int GetSoulId(GameObject soulObj)
        {
            int soulId;

            if (sellObj2Id.TryGetValue(soulObj, out soulId))
                return soulId;

            if (obtainObj2Id.TryGetValue(soulObj, out soulId))
                return soulId;

            return 0;
        }

        public void Select(GameObject soulObj, int soulId)
        {
            if (sellObj2Id.ContainsKey(soulObj))
                sellSoulId.Value = soulId;
            else if (obtainObj2Id.ContainsKey(soulObj))
                obtainSoulId.Value = soulId;
        }

        /// <summary>
        /// Any index outside the list, including every index when it is empty, yields multiple 1.
        /// </summary>
        public int GetCurSelMultiple()
        {
            if (soulMultipleIndex.Value < 0 || soulMultipleIndex.Value >= StairCountType.Count)
                return 1;

            return StairCountType[soulMultipleIndex.Value].nMultiple;
        }

        public void AddCount()
        {
            soulMultipleIndex.Value++;

            if (soulMultipleIndex.Value >= StairCountType.Count)
                soulMultipleIndex.Value = StairCountType.Count - 1 < 0 ? 0 : StairCountType.Count - 1;

        }

        public void SubCount()
        {
            soulMultipleIndex.Value--;
            if (soulMultipleIndex.Value < 0)
            {
                soulMultipleIndex.Value = 0;
            }
        }

        public bool IsMultipleMin()
        {
            if (soulMultipleIndex.Value == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// With an empty list Count - 1 is -1, so this is false at index 0.
        /// </summary>
        public bool IsMultipleMax()
        {
            if (soulMultipleIndex.Value == StairCountType.Count - 1)
            {
                return true;
            }

            return false;
        }
    }
}
