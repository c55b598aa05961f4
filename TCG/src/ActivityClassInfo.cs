/*
 * Holds one activity category's settings, filled from an ActivityClassConfig row by Parse. Parse
 * splits the comma-separated sub-type and icon strings into lists and copies the rest. The time
 * and description texts are stored as keys, and their properties look up the translated text
 * through MultiLanguageMgr on every read.
 */
using System;
using System.Collections.Generic;
using tcgData;

public class ActivityClassInfo
{
    /// <summary>
    /// Type is cast straight from the config integer, so these numbers must match the values used
    /// in the table.
    /// </summary>
    public enum ActivityClassType
    {
        None = 0, //无
        Recharge = 1, //充值
        Discount = 2, //折扣
        Arena = 3,    // 决斗
        Double = 4, //双倍
        VsBattle = 5, //对战
        ItemExchange = 6, // 道具兑换
        DealDamage = 7, //打怪掉血
        SummonMinion = 8, //召唤物
        StairReward = 9, //回廊高度
        Login = 10, //登陆送得奖励
        DrawCards = 11, //抽卡
    }


    #region ActivityClassInfo的数据
    public int ID { get; set; }
    public ActivityClassType Type { get; set; }
    public List<int> SubTypes { get; set; }
    public List<string> DiscountTypeIcons { get; set; }
	public string Title { get; set; }
    public string BGIcon { get; set; }
    public string BannerName { get; set; }
    public int BannerPriority { get; set; }
    private string activityTime = string.Empty;
    /// <summary>
    /// Reads go through the language manager each time, so a language switch shows up on the next
    /// read without parsing again.
    /// </summary>
    public string ActivityTime { get { return MultiLanguageMgr.Instance.GetStr(activityTime); } }

    private string description = string.Empty;
    public string Description { get { return MultiLanguageMgr.Instance.GetStr(description); } }

    private string innerDescription = string.Empty;
    public string InnerDescription { get { return MultiLanguageMgr.Instance.GetStr(innerDescription); } }

    public void Parse(ActivityClassConfig info)
    {
        this.ID = info.ID;
        this.Type = (ActivityClassType)info.Type;
        // SubTypes is rebuilt on each Parse call, and pieces that IsNumberStr rejects are skipped
        // rather than reported.
        this.SubTypes = new List<int>();
        string[] stTypes = info.SubTypes.Split(',');
        for (int i = 0; i < stTypes.Length; i++)
        {
            if(Singleton<UIToolsClass>.Instance.IsNumberStr(stTypes[i]))
            {
                SubTypes.Add(int.Parse(stTypes[i]));
            }
        }
        DiscountTypeIcons = new List<string>();
        // Every piece is kept as it is, so an empty config string still gives a list holding one
        // empty string.
        string[] icons = info.DiscountTypeIcons.Split(',');
        for (int i = 0; i < icons.Length; i++)
        {
            DiscountTypeIcons.Add(icons[i]);
        }
        this.Title = info.Title;
        this.BGIcon = info.BGIcon;
        activityTime = info.ActivityTime;
        description = info.Description;
        this.innerDescription = info.InnerDescription;
        this.BannerName = info.BannerName;
        BannerPriority = info.BannerPriority;
    }
    #endregion

}
