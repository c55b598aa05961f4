/*
 * Plays the reward-bag opening panel and hands out its rewards one at a time or all at once. Init
 * fills the shared list Globals.Instance.m_cardbagreward, where each entry is [id, count, split
 * flag]. It then picks the bag's skeleton animation by TYPE and wires two buttons. ClickBox shows
 * and removes the head entry on each click. GetBtn shows the head entry, clears the list and
 * closes the panel after two seconds. ClickBag consumes the list, and the panel destroys itself
 * once the list is empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TCG;
using UnityEngine;

public class TemplateCardBagOpen : TemplateBase
{
    /// <summary>
    /// Where the rewards come from. It decides which list fills m_cardbagreward and which bag
    /// animation Init and the click callbacks choose.
    /// </summary>
    public enum TYPE
    {
        FROM_SHOP,
        FROM_PVP,
        FROM_OTHER,
    }

    private TYPE m_type;
    /// <summary>
    /// Set by the GetBtn handler and never cleared in this class, so after a receive-all both
    /// buttons ignore further clicks.
    /// </summary>
    private bool isReceiveAll;
    /// <summary>
    /// Blocks a second ClickBox press while the open animation runs. WaitForEnd clears it ten
    /// frames after the reward is shown.
    /// </summary>
    private bool isSingleClick;

    public TemplateCardBagOpen() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeStart()
    {
        var namelabel = MGUtility.GetCompt<UILabel>(gameObject, "OpenWidget/ResourceWidget/Name");
        namelabel.text = Globals.Instance.m_userData.strUserName;
        var get_lab = MGUtility.GetCompt<UILabel>(gameObject, "OpenWidget/BlackGround/GetBtn/Label");
        get_lab.text = MessageManager.Instance.GetMessageInfo(279);
    }

    /// <summary>
    /// Must run before any button is pressed, because it resets both click flags and fills the
    /// reward list that ClickBag reads. On an empty PVP or shop source it destroys the panel and
    /// returns before any UI is touched.
    /// </summary>
    public void Init(TYPE nType)
    {
        m_type = nType;
        isReceiveAll = false;
        isSingleClick = false;

        if (m_type == TYPE.FROM_PVP)
        {
            TreasureChestData _chestData = DataRepository.GlobalRepo.FetchDataModule<TreasureChestData>();
            if (_chestData == null || _chestData.rewardList == null || _chestData.rewardList.Value.Count == 0)
            {
                Destroy(gameObject);
                return;
            }

            // Cleared first so that entries left from an earlier opening are not mixed into this
            // one.
            Globals.Instance.m_cardbagreward.Clear();
            foreach (var rewardItem in _chestData.rewardList.Value)
            {
                List<int> rewardsItem = new List<int>();
                rewardsItem.Add(rewardItem.rewardId);
                rewardsItem.Add(rewardItem.rewardNum);
                rewardsItem.Add(rewardItem.split);

                Globals.Instance.m_cardbagreward.Add(rewardsItem);
            }
        }
        else if (m_type == TYPE.FROM_SHOP)
        {
            // The shop branch leaves m_cardbagreward as it is, so the bag shows whatever the list
            // already holds. Here it only checks that at least one purchased bag exists, which the
            // animation step below indexes.
            if (Globals.Instance.m_havecardbag == null || Globals.Instance.m_havecardbag.Count == 0)
            {
                Destroy(gameObject);
                return;
            }
        }
        else
        {
            // Any other source copies the PVE reward content, which TemplateSpecialBanner queues
            // after a daily chapter reward.
            Globals.Instance.m_cardbagreward.Clear();
            foreach (var item in ModuleGIMainMenu.Instance.m_pveData.rewardContent)
            {
                List<int> rewardsItem = new List<int>();
                rewardsItem.Add(item.rewardId);
                rewardsItem.Add(item.rewardNum);
                rewardsItem.Add(item.split);

                Globals.Instance.m_cardbagreward.Add(rewardsItem);
            }
        }

        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH))
        {
            // Reports step 57 of the layout-open state to the main tutorial whenever that tutorial
            // is active.
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA,
                new[] {(object)TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI, 57});
        }

        // The Animator and the SkeletonAnimation sit on the same node. Only the Animator is
        // null-checked before the skeleton is used.
        var chestin = MGUtility.GetCompt<Animator>(gameObject, "Texture/Bag");
        var chesttype = MGUtility.GetCompt<SkeletonAnimation>(gameObject, "Texture/Bag");
        // Stays empty for PVP and other sources. Only the shop branch fills it with the bag's
        // spine suffix, which the click callbacks reuse later.
        var type = String.Empty;

        if (m_type == TYPE.FROM_OTHER)
        {
            if (chestin != null)
            {
                chesttype.AnimationName = "bao3-jingzhi";
                chesttype.Reset();
                chestin.Rebind();
                chestin.enabled = true;
                Singleton<SoundManager>.Instance.PlaySFXWithAnim(chestin, "State", 3, true);
            }
        }
        else if (m_type == TYPE.FROM_PVP)
        {
            if (chestin != null)
            {
                chesttype.AnimationName = "bao4-jingzhi";
                chesttype.Reset();
                chestin.Rebind();
                chestin.enabled = true;
                Singleton<SoundManager>.Instance.PlaySFXWithAnim(chestin, "State", 3, true);
            }
        }
        else
        {
            // Uses the most recently added purchased bag. Its static shop entry supplies the
            // BagSpine suffix, so a suffix of "2" gives the idle animation "bao2-jingzhi" and
            // later "bao2".
            var cardbag = Globals.Instance.m_havecardbag[Globals.Instance.m_havecardbag.Count - 1];

            ShopCardInfo item = null;
            StaticData.ms_shopcardbagDic.TryGetValue(cardbag, out item);
            type = item.BagSpine;

            if (chestin != null)
            {
                chestin.Rebind();
                chesttype.AnimationName = "bao" + type + "-jingzhi";
                chesttype.Reset();
                chestin.Rebind();
                chestin.enabled = true;
                Singleton<SoundManager>.Instance.PlaySFXWithAnim(chestin, "State", 2, true);
            }
        }

        var item2 = MGUtility.GetObj(gameObject, "OpenWidget");
        item2.SetActive(true);

        var label1 = MGUtility.GetCompt<UILabel>(item2, "ResourceWidget/Money1/CoinNum");
        // Gold and diamonds are shortened with one decimal digit. For example, 1234567 gold shows
        // as "1.2M".
        label1.text = OmitNumber(Globals.Instance.m_userData.m_nGold, 1);
        var label2 = MGUtility.GetCompt<UILabel>(item2, "ResourceWidget/Money2/DiamonNum");
        label2.text = OmitNumber(Globals.Instance.m_userData.m_nRmb, 1);
        var label3 = MGUtility.GetCompt<UILabel>(item2, "ResourceWidget/LvWidget/LvLabel");
        label3.text = Globals.Instance.m_userData.m_nLv.ToString();

        var bagani = item2.GetComponent<Animator>();
        bagani.Rebind();
        bagani.enabled = true;

        var label4 = MGUtility.GetCompt<UILabel>(item2, "ClickBox/Num");
        // The counter starts at the full reward count, and ClickBag lowers it after each entry is
        // taken.
        label4.text = Globals.Instance.m_cardbagreward.Count.ToString();
        var obj1 = MGUtility.GetObj(item2, "ClickBox");
        // Single open. The callback waits for the ClickWait state to finish, then swaps the idle
        // skeleton animation for its opening one and shows the next reward.
        RespondButtonClick(obj1, (go) =>
        {
            if (isReceiveAll || isSingleClick)
            {
                return;
            }
            isSingleClick = true;
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(bagani, "Click");
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(bagani, "Wait", true);
            bagani.Play("ClickWait");

            StartCoroutine(AnimatorTracerHelper.OnAnimationFinished(bagani, "ClickWait", () =>
            {
                if (chestin != null)
                {
                    if (m_type == TYPE.FROM_PVP)
                    {
                        chesttype.AnimationName = "bao4";
                    }
                    else if (m_type == TYPE.FROM_OTHER)
                    {
                        chesttype.AnimationName = "bao3";
                    }
                    else
                    {
                        chesttype.AnimationName = "bao" + type;
                    }
                    chesttype.Reset();
                }

                // WaitForEnd is started before ClickBag, because ClickBag destroys this object
                // immediately when the list is already empty.
                StartCoroutine(WaitForEnd());
                ClickBag(gameObject);
            }));
        });

        var obj2 = MGUtility.GetObj(item2, "BlackGround/GetBtn");
        // Receive-all also waits for ClickWait, but it calls ClickBag with isClose. That shows
        // only the head entry, drops the rest and leaves closing to WaitForClose.
        RespondButtonClick(obj2, (go) =>
        {
            if (isReceiveAll || isSingleClick)
            {
                return;
            }
            isReceiveAll = true;
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(bagani, "state", 1, true);
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(bagani, "Click");
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(bagani, "Wait", true);

            // The finish tracer is started before Play("ClickWait") below. In the ClickBox handler
            // the order is reversed.
            StartCoroutine(AnimatorTracerHelper.OnAnimationFinished(bagani, "ClickWait", () =>
            {
                if (chestin != null)
                {
                    if (m_type == TYPE.FROM_PVP)
                    {
                        chesttype.AnimationName = "bao4";
                    }
                    else if (m_type == TYPE.FROM_OTHER)
                    {
                        chesttype.AnimationName = "bao3";
                    }
                    else
                    {
                        chesttype.AnimationName = "bao" + type;
                    }
                    chesttype.Reset();
                }

                ClickBag(gameObject, true);
            }));
            bagani.Play("ClickWait");
        });
    }

    /// <summary>
    /// Ten rendered frames pass before a new single click is accepted.
    /// </summary>
    private IEnumerator WaitForEnd()
    {
        for (int i = 0; i < 10; i++)
        {
            yield return null;
        }
        isSingleClick = false;
    }

    /// <summary>
    /// Shortens a number to a one-decimal string with an M suffix from one million or a K suffix
    /// from ten thousand. Smaller values are rounded to a whole number. A negative decimalDigits is
    /// raised to 0, and the format string always prints one decimal place.
    /// </summary>
    private string OmitNumber(float num, int decimalDigits)
    {
        if (decimalDigits < 0)
        {
            decimalDigits = 0;
        }
        if (num >= 1000000f)
        {
            // With decimalDigits 1, 1234567 / 10^5 = 12.34567, which floors to 12. Then 12 / 10 =
            // 1.2, giving "1.2M". The value is truncated, never rounded up.
            return string.Format("{0:0.0}", Math.Round(Mathf.FloorToInt(num / Mathf.Pow(10f, (6 - decimalDigits))) / Mathf.Pow(10f, decimalDigits), decimalDigits)) + "M";
        }
        else if (num >= 10000f)
        {
            // With decimalDigits 1, 15600 / 10^2 = 156 and 156 / 10 = 15.6, giving "15.6K". A
            // value of 10000 gives "10.0K".
            return string.Format("{0:0.0}", Math.Round(Mathf.FloorToInt(num / Mathf.Pow(10f, (3 - decimalDigits))) / Mathf.Pow(10f, decimalDigits), decimalDigits)) + "K";
        }
        else
        {
            // Values below 10000 go through their string form into a decimal and round to zero
            // places. For example, 9876.4 shows as "9876".
            return (decimal.Round(decimal.Parse(num.ToString()), 0).ToString());
        }
    }

    /// <summary>
    /// Shows the head of the reward list and then removes it, or the whole list when isClose is
    /// set. When the list is empty it closes the
    /// panel and reports the end to the main tutorial.
    /// </summary>
    private void ClickBag(GameObject obj, bool isClose = false)
    {
        if (Globals.Instance.m_cardbagreward.Count == 0)
        {
            DestroyImmediate(obj);
            if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH))
            {
                EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA,
                    TeachManager.MAIN_STATE_TYPE.ON_GET_CHEST_REWARD_OVER);
            }
            return;
        }
        // Earlier reward displays under the grid are destroyed first, so only the current entry is
        // shown.
        var grid = MGUtility.GetCompt<UIGrid>(obj, "OpenWidget/ClickBox/RewardWidet/Reward");
        foreach (var item in grid.GetChildList())
        {
            DestroyImmediate(item.gameObject);
        }

        var card = Globals.Instance.m_cardbagreward[0];
        int id = card[0];
        int num = card[1];
        int isspit = card[2];

        // Five-digit ids (10000 to 99999) are looked up as cards, and every other id as an item.
        // An id missing from its table shows nothing, but the entry is still consumed.
        if (id < 10000 || id > 99999)
        {
            ItemInfo item = null;
            StaticData.ms_itemInfoDic.TryGetValue(id, out item);
            if (item != null)
            {
                SetItemInfo(item, num, MGUtility.GetObj(obj, "OpenWidget/ClickBox/RewardWidet/Reward"));
            }
        }
        else
        {
            CardInfo item = null;
            StaticData.ms_cardConfigDic.TryGetValue(id, out item);
            if (item != null)
            {
                SetCardInfo(item, isspit, MGUtility.GetObj(obj, "OpenWidget/ClickBox/RewardWidet/Reward"));
            }
        }

        var bagani = MGUtility.GetCompt<Animator>(obj, "OpenWidget");
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(bagani, "Wait");
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(bagani, "Click", true);
        // With isClose, everything left is discarded after the head entry is shown. Otherwise only
        // the head entry is removed.
        if (isClose)
        {
            Globals.Instance.m_cardbagreward.Clear();
        }
        else
        {
            Globals.Instance.m_cardbagreward.RemoveAt(0);
        }
        var label = MGUtility.GetCompt<UILabel>(obj, "OpenWidget/ClickBox/Num");
        label.text = Globals.Instance.m_cardbagreward.Count.ToString();
        // Only receive-all closes on a timer. Single clicks close on the next click that finds the
        // list empty.
        if (isClose)
        {
            StartCoroutine(WaitForClose());
        }
    }

    /// <summary>
    /// Waits two seconds so the last reward stays visible. It then reports the end to the main
    /// tutorial and destroys the panel.
    /// </summary>
    private IEnumerator WaitForClose()
    {
        yield return new WaitForSeconds(2);
        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH))
        {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA,
                TeachManager.MAIN_STATE_TYPE.ON_GET_CHEST_REWARD_OVER);
        }
        DestroyImmediate(gameObject, true);
    }

    /// <summary>
    /// Adds an item reward view at half scale under the reward grid, showing the item id and count.
    /// </summary>
    private void SetItemInfo(ItemInfo item, int num, GameObject obj)
    {
        var itemobj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateDrawItemUI");
        var itemca = Instantiate(itemobj) as GameObject;
        itemca.name = "BagReward";
        var drawitem = itemca.GetComponent<TemplateDrawItemUI>();
        drawitem.ReInit(item.nID, num);

        itemca.transform.parent = obj.transform;
        itemca.transform.localPosition = Vector3.zero;
        itemca.transform.localScale = Vector3.one * 0.5f;
    }

    /// <summary>
    /// Adds a half-scale card view under the reward grid with its button scaling turned off.
    /// Pressing the card opens a large card view attached to this panel, and releasing it destroys
    /// that view.
    /// </summary>
    private void SetCardInfo(CardInfo card, int isspit, GameObject obj)
    {
        var cardobj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard");
        var cardca = Instantiate(cardobj) as GameObject;
        cardca.name = cardobj.name;
        var basecard = cardca.GetComponent<BaseArrayCard>();
        var btnscale = basecard.GetComponent<UIButtonScale>();
        if (btnscale != null)
        {
            btnscale.enabled = false;
        }
        basecard.SetArrayCardData(card.nID);

        cardca.transform.parent = obj.transform;
        cardca.transform.localPosition = Vector3.zero;
        cardca.transform.localScale = Vector3.one * 0.5f;
        cardca.transform.localRotation = new Quaternion(0, 0, 0, 0);
        cardca.name = "BagReward";

        var listener = UIEventListener.Get(basecard.gameObject);
        // Captured by the press handler, so each card keeps its own flag and open view. A second
        // press-down while the view is open is ignored.
        var isCardViewDisplayed = false;
        TemplateCardView cardView = null;
        listener.onPress += (go, state) =>
        {
            if (state)
            {
                if (isCardViewDisplayed)
                {
                    return;
                }
                isCardViewDisplayed = true;

                var prefabObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");
                var m_Ui = Instantiate(prefabObj) as GameObject;

                Singleton<UIManager>.Instance.Attach(gameObject, m_Ui);
                cardView = m_Ui.GetComponent<TemplateCardView>();
                cardView.DisplayCard(card.nID);
            }
            else
            {
                isCardViewDisplayed = false;
                Destroy(cardView.gameObject);
            }
        };

        // A split flag of 1 lays a decompose overlay for the card over the card view.
        if (isspit == 1)
        {
            var obj1 = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateDecomposeUI");
            var obj2 = Instantiate(obj1) as GameObject;
            var tempDeComp = obj2.GetComponent<TemplateDecomposeUI>();
            tempDeComp.ReInit(card.nID);

            obj2.transform.parent = cardca.transform;
            obj2.transform.localPosition = Vector3.zero;
            obj2.transform.localScale = Vector3.one;
            obj2.transform.localRotation = new Quaternion(0, 0, 0, 0);
        }
    }
}
