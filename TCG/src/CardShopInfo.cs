/*
 * Holds one card-pack config row, copied in by Parse, and derives from it and from live player
 * state in Globals what the pack UI should show and what to send when drawing. Display properties
 * combine the three cost groups (single, ten and soul) with the per-pack cooldown record, which is
 * looked up by ID on each access. Results therefore follow the player's currency, items, card
 * count and cooldowns as they change. CallOnce, CallTen and CallTenSoul send a draw request
 * through NetSender with a count and a flag computed from that same cooldown record. The cost
 * helpers resolve currency ids 1 and 2 to user fields and any other id to an item count.
 */
using System;
using System.Collections.Generic;
using static GameDefine;
using UnityEngine;

/// <summary>
/// 卡包配表信息
/// </summary>
public class CardShopInfo
{
    public int ID;
    public string Frame;
    public string Pic;
    public string typeIcon;
    public string typeName;
    public string introduceName;
    public string UiPosition;
    public int CostType1;
    public int CostNum1;
    public int CostType2;
    public int CostNum2;
    public int Cost10_Type1;
    public int Cost10_Num1;
    public int Cost10_Type2;
    public int Cost10_Num2;
    public int Cost_Soul_Type1;
    public int Cost_Soul_Num1;
    public float Cost_Soul_BonusFactor;
    public int MaxDailyFreeCounts;
    public string Word_AD1;
    public string Word_AD2;
    public string Word_AD3;
    public string strCardGroupName;
    public int BestPool;
    public int BetterPool;
    public int RegularPool;
    public int DrawMaxCount;

    public CardShopInfo()
    {
        this.typeIcon = string.Empty;
        this.typeName = string.Empty;
        this.introduceName = string.Empty;
        this.Word_AD1 = string.Empty;
        this.Word_AD2 = string.Empty;
        this.Word_AD3 = string.Empty;
        // A factor of 1 leaves the soul cost unscaled; Parse does not assign this field, so it
        // keeps whatever value it has.
        this.Cost_Soul_BonusFactor = 1f;
    }

    public void CallOnce()
    {
        // The flag is 0 when a cooldown blocks the single draw and 1 otherwise. With a circular
        // cooldown only CircleInCD decides; otherwise being in cooldown or having zero draws left
        // gives 0. Example: isCircleCD false, isInCD false and drawCountRemain 3 sends 1.
        UserCardShopCD.DrawCardCD drawCardCD = this.DrawCardCD;        
        NetSender.Instance.C2S_DRAW_REWARD_INFO(this.ID, 1, (drawCardCD.isCircleCD ? drawCardCD.CircleInCD : (drawCardCD.isInCD || drawCardCD.drawCountRemain == 0)) ? 0 : 1);
    }
    public void CallTen()
    {
        // The soul draw is chosen only when the pack has a soul cost, the player owns enough cards
        // and can pay the scaled soul cost. Otherwise a regular ten-draw is sent, flagged 1 unless
        // the ten cooldown is running.
        if (this.SupportSoulDrawable && this.SoulDrawEnable && this.AffordSoulDraw)
        {
            this.CallTenSoul();
        }
        else
        {
            NetSender.Instance.C2S_DRAW_REWARD_INFO(this.ID, 10, (this.DrawCardCD.isInCDTen) ? 0 : 1);
        }
    }
    public void CallTenSoul()
    {
        // A count of -1 is what distinguishes the soul draw request from the 1 and 10 counts; the
        // flag is always 1.
        NetSender.Instance.C2S_DRAW_REWARD_INFO(this.ID, -1, 1);
    }
    #region Ad's Getter
    /// <summary>
    /// 卡包的规则图标
    /// </summary>
    /// <value>The type icon.</value>
    public string TypeIcon { get { return this.SupportSoulDrawable ? drawSoulPopularInfo.TypeIcon : this.typeIcon; } }
    /// <summary>
    /// 卡包海报eg:主角卡包
    /// </summary>
    /// <value>The card bag bg.</value>
    public string CardBagBg
    {
        get
        {
            // Soul packs take the poster from the popular entry matching the current cooldown week
            // rather than from the configured Pic.
            return this.SupportSoulDrawable ? drawSoulPopularInfo.Pic : this.Pic;
        }
    }
    /// <summary>
    /// 单抽
    /// </summary>
    /// <value><c>true</c> if display call once; otherwise, <c>false</c>.</value>
    public bool DisplayCallOnce
    {
        get
        {
            // Single and ten-draw buttons are hidden for soul packs, which show only the soul
            // button.
            return this.SupportPurchaseOnce && !this.SupportSoulDrawable;
        }
    }

    /// <summary>
    /// 抽十次
    /// </summary>
    /// <value><c>true</c> if display call ten; otherwise, <c>false</c>.</value>
    public bool DisplayCallTen
    {
        get { return this.SupportPurchaseTence && !this.SupportSoulDrawable; }
    }

    public bool DisplayCallSoul
    {
        get
        {
            return this.SupportSoulDrawable;
        }
    }
    /// <summary>
    /// 显示单抽倒计时
    /// </summary>
    /// <value><c>true</c> if display draw once cool down; otherwise, <c>false</c>.</value>
    public bool DisplayDrawOnceCoolDown
    {
        get
        {
            // Shown only for a visible single draw whose cooldown record supports cooldown. A
            // circular cooldown shows while CircleInCD holds; a non-circular one shows while draws
            // remain.
            return DisplayCallOnce && this.DrawCardCD.SupportCD && 
                (this.DrawCardCD.isCircleCD ? this.DrawCardCD.CircleInCD : 
                (!this.DrawCardCD.isCircleCD && this.DrawCardCD.drawCountRemain > 0));
        }
    }

    /// <summary>
    /// 显示十次倒计时
    /// </summary>
    /// <value><c>true</c> if display draw ten cool down; otherwise, <c>false</c>.</value>
    public bool DisplayDrawTenCoolDown
    {
        get
        {
            // Also true for soul packs without enough cards, so the same countdown slot carries
            // the card-count message produced by DrawTenCoolDownStr.
            return (DisplayCallTen && this.DrawCardCD.SupportCD_Ten && this.DrawCardCD.isInCDTen) ||
                (this.SupportSoulDrawable && !this.SoulDrawEnable);
        }
    }

    /// <summary>
    /// 单抽倒计时字符串
    /// </summary>
    /// <value>The draw once cool down string.</value>
    public string DrawOnceCoolDownStr
    {
        get
        {
            var timeSpan = this.DrawCardCD.CDRemain;
            // Total hours are floored instead of using Hours, so long waits do not wrap at 24. For
            // example, 1 day 2 h 5 m 9 s shows 26:05:09, followed by a suffix from the message
            // table.
            int hourNum = Mathf.FloorToInt(Convert.ToSingle(timeSpan.TotalHours));
            return string.Format("{0:00}:{1:00}:{2:00}{3}", hourNum, timeSpan.Minutes, timeSpan.Seconds, MessageManager.Instance.GetMessageInfo(252));
        }
    }

    /// <summary>
    /// 十抽倒计时字符串
    /// </summary>
    /// <value>The draw ten cool down string.</value>
    public string DrawTenCoolDownStr
    {
        get
        {
            // A card-count shortage takes precedence over any cooldown text.
            if (this.SupportSoulDrawable && !this.SoulDrawEnable)
            {
                return string.Format("卡牌数量不足:{0}", SoulRequireCardCount);
            }
            else if (!this.DisplayDrawTenCoolDown)
            {
                return string.Empty;
            }

            string fmtDays = "{0}天{1}小时后免费";
            string fmtOthers = "{0:hh\\:mm\\:ss}后免费";

            string res = string.Empty;
            var timeSpan = this.DrawCardCD.CDRemainTen;

            // More than one day shows whole days plus the Hours component, e.g. 1.5 days formats 1
            // and 12. One day or less shows hh:mm:ss, e.g. 05:03:09.
            if (timeSpan.TotalDays > 1)
            {
                res = string.Format(fmtDays, Mathf.FloorToInt((float)timeSpan.TotalDays), timeSpan.Hours);
            }
            else
            {
                res = string.Format(fmtOthers, timeSpan);
            }
            return res;
        }
    }
    public DrawSoulPopular drawSoulPopularInfo
    {
        get
        {
            // Matches the popular entry whose ID equals the cooldown record's weeks value. When
            // none matches, a placeholder with ID 0 and an empty Card is returned, so callers
            // never get null.
            var popularInfo = StaticData.ms_DrawSoulPopular.Find(popular => { return popular.ID == this.DrawCardCD.weeks; });

            if (popularInfo == null)
            {
                popularInfo = new DrawSoulPopular() { ID = 0, Card = string.Empty };
            }

            return popularInfo;
        }
    }
    #endregion

    #region 花费相关

    public bool SupportSoulDrawable
    {
        get
        {

            // Any nonzero sum of soul type and amount marks the pack as soul-drawable; both zero
            // means no soul draw.
            return (this.Cost_Soul_Type1 + this.Cost_Soul_Num1) != 0;
        }
    }

    /// <summary>
    /// int.MinValue marks the value as not yet loaded; the global is read once and then cached for
    /// this instance.
    /// </summary>
    int _soulRequireCardCount = int.MinValue;
    int SoulRequireCardCount
    {
        get
        {
            if (this._soulRequireCardCount == int.MinValue)
            {
                this._soulRequireCardCount = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.DRAW_CARD_SOUL_CARDCOUNT_REQUIRE);
            }
            return this._soulRequireCardCount;
        }
    }

    public bool SoulDrawEnable
    {
        get
        {
            int curr = Globals.Instance.m_userCardGroupData.CardCound;

            // Passes when owned cards are at least the required count, e.g. 30 required and 30
            // owned passes.
            return (this.SupportSoulDrawable && !(curr < this.SoulRequireCardCount));
        }
    }

    public bool AffordSoulDraw
    {
        get
        {
            // The scaled cost is truncated toward zero, e.g. 100 at factor 0.85 needs 85.
            return this.getCurrency(this.Cost_Soul_Type1) >= (int)(this.Cost_Soul_Num1 * this.Cost_Soul_BonusFactor);
        }
    }

    public string SoulDrawCostStr
    {
        get
        {
            // Red marks a cost the player cannot pay or a pack at its purchase limit. When
            // affordable the text shows owned/required; otherwise it shows only the required
            // amount.
            string color = (this.AffordSoulDraw && !this.IsBuyMax) ? "[FFFFFF]" : "[FF0000]";
            if (this.AffordSoulDraw)
                return color + getCurrency(this.Cost_Soul_Type1) + "/" + ((int)(this.Cost_Soul_Num1 * Cost_Soul_BonusFactor));
            else
                return color + ((int)(this.Cost_Soul_Num1 * Cost_Soul_BonusFactor));
        }
    }

    /// <summary>
    /// 单抽免费的cd时间【globaldata】
    /// </summary>
    /// <value>The free_ CD.</value>
    public int Free_CD
    {
        get { return GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.DRAW_CARD_ONCE_CD); }
    }

    /// <summary>
    /// Gets a value indicating whether this instance has ten pull.
    /// </summary>
    /// <value><c>true</c> if this instance has ten pull; otherwise, <c>false</c>.</value>
    public bool HasTenCall
    {
        // Unlike SupportPurchaseTence, a soul cost alone also counts as having a ten draw.
        get { return this.Cost10_Type1 + this.Cost10_Type2 != 0 || this.Cost10_Num1 + this.Cost10_Num2 != 0 ||
                this.Cost_Soul_Type1 + this.Cost_Soul_Num1 != 0; }
    }

    UserCardShopCD.DrawCardCD DrawCardCD
    {
        // Fetched anew on each access, so every property reading it sees current cooldown state.
        get { return Globals.Instance.m_userCardShopCD.FindWithID(ID); }
    }

    public bool DrawableOnce
    {
        get
        {
            return Globals.Instance.m_userCardShopCD.FindWithID(ID).IsFreeOnce;
        }
    }

    public bool DrawableTen
    {
        get
        {
            return !Globals.Instance.m_userCardShopCD.FindWithID(ID).isInCDTen;
        }
    }

    public bool AffordOnce
    {
        get
        {
            // The cost slots are alternatives, not summed: any slot with a positive price that the
            // player covers is enough. E.g. costs {100, 0} with 120 owned in slot one returns
            // true.
            int[] costNum = new int[] { this.CostNum1, this.CostNum2 };
            int[] ownNum = new int[] { this.getCurrency(this.CostType1), this.getCurrency(this.CostType2) };

            for (int i = 0; i < costNum.Length; i++)
            {
                if (costNum[i] > 0 && ownNum[i] >= costNum[i])
                {
                    return true;
                }
            }
            return false;
        }
    }

    public bool AffordTen
    {
        get
        {
            // Adds the soul cost as a third alternative, using its amount before bonus-factor
            // scaling.
            int[] costNum = new int[] { this.Cost10_Num1, this.Cost10_Num2, this.Cost_Soul_Num1 };
            int[] ownNum = new int[] { this.getCurrency(this.Cost10_Type1), this.getCurrency(this.Cost10_Type2), this.getCurrency(this.Cost_Soul_Type1) };

            for (int i = 0; i < costNum.Length; i++)
            {
                if (costNum[i] > 0 && ownNum[i] >= costNum[i])
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// First returns the earliest slot whose price is positive and affordable. If none is
    /// affordable, it falls back to the lowest index with both a positive price and a positive
    /// owned amount, or else to the last positive price. Type ids 1 and 2 map directly to
    /// SpecialIconType; others become Other_Item with the id kept in nItemID.
    /// </summary>
    GameDefine.SpecialCostInfo calculateSpecialNum(int[] price, int[] own, int[] costType)
    {
        GameDefine.SpecialCostInfo res = new GameDefine.SpecialCostInfo();

        res.costType = SpecialIconType.GOLD;
        res.nPrice = 0;
        res.nItemID = 0;

        for (int i = 0; i < price.Length; i++)
        {
            if (price[i] > 0 && own[i] >= price[i])
            {
                res.costType = costType[i] > 0 && costType[i] <= 2 ? (SpecialIconType)costType[i] : SpecialIconType.Other_Item;
                res.nItemID = res.costType == SpecialIconType.Other_Item ? costType[i] : 0;
                res.nPrice = price[i];
                return res;
            }
        }

        var maxGapPrice = System.Array.FindLast(price, p=>p>0);
        var minGapIndex = System.Array.FindLastIndex(price, p => p > 0);
        // With no positive price, FindLastIndex yields -1 and the clamp turns it into index 0,
        // while the price stays 0.
        minGapIndex = Mathf.Clamp(minGapIndex, 0, price.Length-1);
        var minGapIndex2 = minGapIndex;
        // Walking downward lets the smallest qualifying index win, e.g. prices {50, 30} with owns
        // {5, 10} end at index 0 with price 50.
        for(int i = price.Length-1; i >= 0; --i)
        {
            if(price[i] > 0 && own[i] > 0)
            {
                maxGapPrice = price[i];
                minGapIndex2 = i;
            }
        }

        res.costType = costType[minGapIndex2] > 0 && costType[minGapIndex2] <= 2 ? (SpecialIconType)costType[minGapIndex2] : SpecialIconType.Other_Item;
        res.nItemID = res.costType == SpecialIconType.Other_Item ? costType[minGapIndex2] : 0;
        res.nPrice = maxGapPrice;

        return res;
    }

    public int getCurrency(int id)
    {
        if (id > 0 && id <= 2)
        {
            // Index 0 is a filler so ids 1 and 2 index directly; ids outside 1..2, including 0 and
            // negatives, are read as item counts.
            int[] arr = new int[] { 0, Globals.Instance.m_userData.m_nRmb, Globals.Instance.m_userData.m_nGold };
            return arr[id];
        }
        else
        {
            return Globals.Instance.m_Items.getItemNum(id);
        }
    }


    public GameDefine.SpecialCostInfo SpecialIconTypeOnce
    {
        get
        {
            // The second cost slot is placed first, so calculateSpecialNum prefers it when both
            // are affordable.
            int[] costNum = new int[] { this.CostNum2, this.CostNum1 };
            int[] ownNum = new int[] { this.getCurrency(this.CostType2), this.getCurrency(this.CostType1) };
            int[] costType = new int[] { this.CostType2, this.CostType1 };

            return calculateSpecialNum(costNum, ownNum, costType);
        }
    }

    public GameDefine.SpecialCostInfo SpecialIconTypeTen
    {
        get
        {
            // Same ordering as the single draw: the second ten-draw slot is checked first.
            int[] costNum = new int[] { this.Cost10_Num2, this.Cost10_Num1 };
            int[] ownNum = new int[] { this.getCurrency(this.Cost10_Type2), this.getCurrency(this.Cost10_Type1) };
            int[] costType = new int[] { this.Cost10_Type2, this.Cost10_Type1 };

            return calculateSpecialNum(costNum, ownNum, costType);
        }
    }
    public KeyValuePair<SpecialIconType, int> SpecialIconTypeSoul
    {
        get
        {
            // Casts the raw type id directly, and the amount is reported before
            // Cost_Soul_BonusFactor scaling.
            return new KeyValuePair<SpecialIconType, int>(
                ((SpecialIconType)this.Cost_Soul_Type1),
                this.Cost_Soul_Num1
                );
        }
    }

    #endregion

    public bool SupportPurchaseOnce
    {
        get
        {
            // Single draw is supported when either the type sum or the amount sum is nonzero.
            return this.CostType1 + this.CostType2 != 0 || this.CostNum1 + this.CostNum2 != 0;
        }
    }

    /// <summary>
    /// 是否支持购买十次
    /// </summary>
    /// <value><c>true</c> if display call ten; otherwise, <c>false</c>.</value>
    public bool SupportPurchaseTence
    {
        get
        {
            return this.Cost10_Type1 + this.Cost10_Type2 != 0 || this.Cost10_Num1 + this.Cost10_Num2 != 0;
        }
    }

    /// <summary>
    /// 是否已经达到购买上限
    /// </summary>
    /// <value><c>true</c> if this instance is buy max; otherwise, <c>false</c>.</value>
    public bool IsBuyMax
    {
        get
        {
            int curBuyCount = 0;
            // A pack missing from the count map counts as zero purchases; a DrawMaxCount of zero
            // or less never reaches the limit.
            Globals.Instance.m_ShopMgr.cardBagCurBuyCount.TryGetValue(this.ID, out curBuyCount);
            if (this.DrawMaxCount > 0 && curBuyCount >= this.DrawMaxCount)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// 解析
    /// </summary>
    public void Parse(tcgData.DrawPackConfig sData)
    {
        // Copies config fields one to one. MaxDailyFreeCounts is reset to 0, and
        // Cost_Soul_BonusFactor keeps its current value.
        this.ID = sData.ID;
        this.typeName = sData.Name;
        this.typeIcon = sData.TypeIcon;
        this.introduceName = sData.IntroduceIcon;
        this.Frame = sData.Frame;

        this.Pic = sData.Pic;

        this.UiPosition = sData.UiPosition;
        this.MaxDailyFreeCounts = 0;

        this.CostType1 = sData.CostType1;
        this.CostNum1 = sData.CostNum1;
        this.CostType2 = sData.CostType2;
        this.CostNum2 = sData.CostNum2;

        this.Cost10_Type1 = sData.Cost10_Type1;
        this.Cost10_Num1 = sData.Cost10_Num1;
        this.Cost10_Type2 = sData.Cost10_Type2;
        this.Cost10_Num2 = sData.Cost10_Num2;

        this.Cost_Soul_Type1 = sData.Cost_Soul_Type1;
        this.Cost_Soul_Num1 = sData.Cost_Soul_Num1;

        this.Word_AD1 = sData.Word_AD1;
        this.Word_AD2 = sData.Word_AD2;
        this.Word_AD3 = sData.Word_AD3;

        this.strCardGroupName = sData.NameCH;

        this.BestPool = sData.BestPool;
        this.BetterPool = sData.BetterPool;
        this.RegularPool = sData.RegularPool;

        this.DrawMaxCount = sData.MaxNum;
    }
}
