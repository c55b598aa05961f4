/*
 * Shows a paging announcement panel with up to five ads whose open and end dates bracket the
 * current server time. OnSafeStart picks the ad ids once and copies the selected AdInfo into the
 * shared ADData module with adinject. The icon, label and page-dot widgets are bound to that
 * module, so they refresh whenever it changes. The arrow handlers move the 1-based Adcount cursor
 * with wrap-around and re-inject, and they are the only way the shown ad changes after start.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using TCG;


public class TemplateADUI : TemplateBase
{
	private const string AD_PATH = "Opening/Ad/";

	/// <summary>
	/// The ad row being shown; it is reloaded from StaticData.ms_ADInfo each time the cursor moves.
	/// </summary>
	[InjectData]
	private AdInfo _INFO = new AdInfo();	
	private ADData _datainfo = DataRepository.GlobalRepo.FetchDataModule<ADData>();
	/// <summary>
	/// The 1-based position of the shown ad in idlist; the page dots compare it with their numeric
	/// names.
	/// </summary>
	private int Adcount;
	public TemplateADUI() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

	protected override void OnSafeStart()
	{
		// idlist is null when no ad is live, and otherwise holds ids in descending order.
		List<int> idlist = OutputADOrder(ADOrderInStatic());
		if (idlist!=null)
		{
			StaticData.ms_ADInfo.TryGetValue(idlist[0], out _INFO);

		}
			
		Adcount = 1;		
		MGUtility.GetObj(gameObject, "LeftArrow").SetActive(idlist != null && idlist.Count > 1 ? true : false);
		MGUtility.GetObj(gameObject, "RightArrow").SetActive(idlist != null && idlist.Count > 1 ? true : false);
		adinject(_INFO, _datainfo);
			
		this.RespondData<UITexture>("AnounceIcon", _datainfo, "nIcon", delegate(ViewHandlerArgs<UITexture> go)
		{
			ActivityMgr.ActivityData currentActivity = null;
			int iconID = (_datainfo == null) ? 0 : _datainfo.nId.Value;

			// The banner texture comes from the activity manager, not from the ad data, so the
			// icon is visible only while an activity is active.
			if(Globals.Instance.m_ActivityMgr.mActivityClasses.HasActiveActivity())
			{
				MGUtility.GetObj(gameObject, "AnounceIcon").SetActive(true);
				MGUtility.GetCompt<UITexture>(gameObject, "AnounceIcon").mainTexture = Singleton<GameDataManager>.Instance.LoadObject(AD_PATH + Globals.Instance.m_ActivityMgr.mActivityClasses.GetBannerName()) as Texture;
			}
			else
			{
				MGUtility.GetObj(gameObject, "AnounceIcon").SetActive(false);
			}

			// Clearing isAppJustOpen means the activity popup is queued once per app start; the
			// seven-bag popup is the alternative when that branch does not run.
			if(Globals.Instance.m_ActivityMgr.isAppJustOpen && Globals.Instance.m_ActivityMgr.mActivityClasses.HasActiveActivity())
			{
				Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.ACTIVITY_AD);
				Globals.Instance.m_ActivityMgr.isAppJustOpen = false;
			}
			else if(!Globals.Instance.m_SevenBagMgr.isSevenBagOver.Value && Globals.Instance.m_SevenBagMgr.isHaveNew.Value)
			{
				Singleton<UIManager>.Instance.AddPopupWindowData2(UIDefine.POPUPWINDOW_TYPE.Seven_Bag, true , false);
			}
				
				

		});
			
		this.RespondData<UILabel>("AnounceLab", _datainfo, "nADname", delegate(ViewHandlerArgs<UILabel> go)
		{
			MGUtility.GetCompt<UILabel>(gameObject, "AnounceLab").text = _INFO.nDate.Value + " " + _INFO.nADname.Value;
		});
			
		this.RespondData<UIGrid>("TipGrid", _datainfo, "nId", delegate(ViewHandlerArgs<UIGrid> go)
		{
			var _grid = MGUtility.GetCompt<UIGrid>(gameObject, "TipGrid");
			// Dot children are named by their 1-based page number: with three ads, dots "1" to "3"
			// are shown, and the one equal to Adcount gets its Shine.
			foreach (var child in _grid.GetChildList())
			{
				if (idlist!=null&&int.Parse(child.name) <= idlist.Count)
				{
					child.gameObject.SetActive(true);
					
										
				}
				else
				{
					child.gameObject.SetActive(false);
				}

				if (int.Parse(child.name) == Adcount)
				{
					MGUtility.GetObj(child.gameObject, "Shine").SetActive(true);
				}
				else
				{
					MGUtility.GetObj(child.gameObject, "Shine").SetActive(false);
				}
			}
		});

		RespondButtonClick("LeftArrow", delegate(GameObject go)
		{			
			_INFO = null;
			if (idlist==null)
			{
				return;
			}

			// Stepping left from the first ad wraps to the last: with 3 ads, Adcount goes from 1
			// to 3 and idlist[2] is loaded.
			if (Adcount == 1)
			{
				Adcount = idlist.Count;
				StaticData.ms_ADInfo.TryGetValue(idlist[Adcount - 1], out _INFO);
				adinject(_INFO, _datainfo);				
			}
			else if (Adcount > 1)
			{
				Adcount = Adcount - 1;	
				StaticData.ms_ADInfo.TryGetValue(idlist[Adcount - 1], out _INFO);
				adinject(_INFO, _datainfo);				
			}
				
		});
		RespondButtonClick("RightArrow", delegate(GameObject go)
		{			
			_INFO = null;
			if (idlist==null)
			{
				return;
			}
			// Stepping right from the last ad wraps to the first; otherwise Adcount goes up by
			// one.
			if (Adcount == idlist.Count)
			{
				Adcount = 1;
				StaticData.ms_ADInfo.TryGetValue(idlist[Adcount - 1], out _INFO);
				adinject(_INFO, _datainfo);
				
			}
			else if (Adcount < idlist.Count)
			{
				Adcount = Adcount + 1;
				StaticData.ms_ADInfo.TryGetValue(idlist[Adcount - 1], out _INFO);
				adinject(_INFO, _datainfo);				
			}
		});

		RespondButtonClick("AnounceIcon", delegate(GameObject go)
		{
			Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutActivity, false);
		});
	}

    /// <summary>
    /// Reads a "month/day" string as a midnight date, with the year chosen by CountYear. Null or
    /// empty input gives DateTime.MinValue, which callers treat as no bound. The list becomes year,
    /// month, day, so "2/14" read in November yields 14 February of the next year.
    /// </summary>
    private DateTime ParseTime(string date)
    {
        if (date == null || string.IsNullOrEmpty(date))
            return DateTime.MinValue;

        string[] dates  = date.Split('/');
        List<int> timer = new List<int>();

        timer.Add(CountYear(dates[0]));

        foreach (var d in dates)
            timer.Add(int.Parse(d));

        DateTime res = new DateTime(timer[0], timer[1], timer[2], 0, 0, 0);

        return res;
    }

    private List<int> CountNowTime()
    {
		DateTime nowtime = TimeMgr.TimeStamp2ServerDateTime(Globals.Instance.m_userData.m_nServerTime);
        List<int> res    = new List<int>();

        res.Add(nowtime.Year);
        res.Add(nowtime.Month);
        res.Add(nowtime.Day);

        return res;
    }

    /// <summary>
    /// Picks the year for a date that has no year: months 1 to 3 read while the server month is
    /// October or later go to the next year, and any other month goes to the current year.
    /// </summary>
    private int CountYear(string month)
    {
        List<int> nowtime = CountNowTime();
        
        if (int.Parse(month) < 4 && nowtime[1] > 9)
            return nowtime[0] + 1;

        return nowtime[0];
    }

	/// <summary>
	/// Keeps ids whose open date is not after now and whose end date is not before now; an empty
	/// date drops that bound. Returns null rather than an empty list when nothing is live.
	/// </summary>
	private List<int> ADOrderInStatic()
	{
		List<int> res = new List<int>();
		AdInfo info = new AdInfo();

        foreach (var id in StaticData.ms_ADInfo.Keys)
        {
			info = null;
            StaticData.ms_ADInfo.TryGetValue(id, out info);

            if (ParseTime(info.nOpenTime.Value) != DateTime.MinValue)
            {
				if (ParseTime(info.nOpenTime.Value) > TimeMgr.TimeStamp2ServerDateTime(Globals.Instance.m_userData.m_nServerTime))
					continue;
            }

            if (ParseTime(info.nEndTime.Value) != DateTime.MinValue)
            {
				if (ParseTime(info.nEndTime.Value) < TimeMgr.TimeStamp2ServerDateTime(Globals.Instance.m_userData.m_nServerTime))
					continue;
            }

			res.Add(id);
        }
		
		return (res.Count <= 0) ? null : res;
	}

	/// <summary>
	/// Sorts the ids descending in place, since tids is the same list, and keeps the first five:
	/// the loop breaks right after the fifth is added.
	/// </summary>
	private List<int> OutputADOrder(List<int> ids)
	{
		if (ids == null)
			return null;

		List<int> tids = ids;
		List<int> res  = new List<int>();

        ids.Sort();
        ids.Reverse();

		for (int i = 0; i < tids.Count; ++i)
		{
			res.Add(tids[i]);
            if (res.Count > 4)
                break;
		}
	
		return res;
	}
	/// <summary>
	/// Copies each field of the static ad row into the bound data module, which drives the
	/// RespondData handlers.
	/// </summary>
	private void adinject(TCG.AdInfo info1, TCG.ADData info2)
	{
		info2.nId.Value = info1.nId.Value;
		info2.nDate.Value = info1.nDate.Value;
		info2.nIcon.Value = info1.nIcon.Value;
		info2.nADname.Value = info1.nADname.Value;  
		info2.nEndTime.Value = info1.nEndTime.Value;
		info2.nOpenTime.Value = info1.nOpenTime.Value;
		info2.nJumpUI.Value = info1.nJumpUI.Value;
	}
}
