/*
 * Holds one activity's settings, copied from an ActivityConfig row by Parse. Most fields are
 * copied directly. GoodsID arrives as a bracketed, comma-separated string and is turned into an
 * integer list. Title and description are stored as language keys and translated on each read
 * through MultiLanguageMgr.
 */
using System;
using System.Collections.Generic;
using tcgData;

public class ActivityInfo
{
    private string _TitleKey;
    /// <summary>
    /// The key comes from Parse, so Title only gives meaningful text once Parse has run.
    /// </summary>
    public string Title {
        get {
            return MultiLanguageMgr.Instance.GetStr(_TitleKey);
        }
    }

    private string _DescriptionKey;
    public string Description {
        get 
        {
            return MultiLanguageMgr.Instance.GetStr(_DescriptionKey);
        }
    }

    #region ActivityInfo的数据

    /// <summary>
    /// 活动ID
    /// </summary>
    public int ID { get; set; }

    /// <summary>
    /// 活动类型
    /// </summary>
    public int ActivityType { set; get; }

    public int ReturnReward { get; set; }

    public List<int> GoodsID { get; set; }

    public int Var { get; set; }

    /// <summary>
    /// 开始时间
    /// </summary>
    public int StartTime { get; set; }

    /// <summary>
    /// 结束时间
    /// </summary>
    public int EndTime { get; set; }

    /// <summary>
    /// 倍数类型
    /// </summary>
    public string MultipleType { get; set; }

    /// <summary>
    /// 奖励倍数
    /// </summary>
    public int Multiple { get; set; }

    public int Var2 { get; set; }

    /// <summary>
    /// 奖励一
    /// </summary>
    public int Reward1 { get; set; }
    public int RewardNum1 { get; set; }

    /// <summary>
    /// 奖励二
    /// </summary>
    public int Reward2 { get; set; }
    /// <summary>
    /// Holds the count for Reward2 and is filled from RewardNum2 in Parse.
    /// </summary>
    public int Reward2Num2 { get; set; }

    /// <summary>
    /// 奖励三
    /// </summary>
    public int Reward3 { get; set; }
    public int RewardNum3 { get; set; }

    /// <summary>
    /// 奖励四
    /// </summary>
    public int Reward4 { get; set; }
    public int RewardNum4 { get; set; }

    /// <summary>
    /// 奖励五
    /// </summary>
    public int Reward5 { get; set; }
    public int RewardNum5 { get; set; }

    /// <summary>
    /// 背景图片
    /// </summary>
    public string BgIcon { get; set; }

    /// <summary>
    /// 系统图片
    /// </summary>
    public string SystemIcon { get; set; }

    /// <summary>
    /// 跳转界面
    /// </summary>
    public string Jump2UI { get; set; }

    /// <summary>
    /// 活动类型图标
    /// </summary>
    public string TypeIcon { get; set; }

    #endregion

    #region 函数

    public void Parse(ActivityConfig info)
    {
        this.ID = info.ID;
        this.ActivityType = info.ActivityType;
        this.ReturnReward = info.ReturnReward;
        this.Var = info.Var;
        this.Var2 = info.Var2;
        // A new list is made on every Parse, so parsing again replaces the old IDs.
        this.GoodsID = new List<int>();
        // The first and last characters are dropped as the wrapping brackets. For example, "[3,
        // 7]" becomes "3, 7" and then [3, 7]. Strings of length 0 or 1 give an empty string, and
        // so does "[]", so no IDs are added.
        string goodList = info.GoodsID.Length > 1 ? info.GoodsID.Substring(1, info.GoodsID.Length - 2) : string.Empty;
        string[] IDArray = goodList.Split(',');
        for (int index = 0; index < IDArray.Length; index++)
        {
            int goodID;
            // Trim allows spaces after the commas. Empty or non-numeric pieces fail TryParse and
            // are skipped without error.
            if(int.TryParse(IDArray[index].Trim(), out goodID))
            {
                GoodsID.Add(goodID);
            }
        }
        this.StartTime = info.StartTime;
        this.EndTime = info.EndTime;
        this.MultipleType = info.MultipleType;
        this.Multiple = info.Multiple;
        this.Reward1 = info.Reward1;
        this.RewardNum1 = info.RewardNum1;
        this.Reward2 = info.Reward2;
        this.Reward2Num2 = info.RewardNum2;
        this.Reward3 = info.Reward3;
        this.RewardNum3 = info.RewardNum3;
        this.Reward4 = info.Reward4;
        this.RewardNum4 = info.RewardNum4;
        this.Reward5 = info.Reward5;
        this.RewardNum5 = info.RewardNum5;
        // Only the keys are kept here, and the text is resolved when the property is read.
        this._TitleKey = info.Title;
        this._DescriptionKey = info.Description;
        this.BgIcon = info.BgIcon;
        this.SystemIcon = info.SystemIcon;
        this.Jump2UI = info.Jump2UI;
        this.TypeIcon = info.TypeIcon;
    }

    #endregion

}
