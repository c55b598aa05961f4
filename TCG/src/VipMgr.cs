/*
 * Tracks the player's VIP standing and a separately browsed VIP tier, using UniRx reactive
 * properties. Process takes in the server's point total and reward list. vipPoint drives
 * ReactLevel, and ReactLevel drives the current and next tier, progress and ownership flags. Tiers
 * are parsed lazily from static config into VIPInfo objects, each holding its own reward-pickable
 * flag and claim command. The displayed tier starts at the next tier and is then moved only by the
 * scroll commands and Reset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using teltaRix;
using tcgData;

public class VipMgr {
	public class VipProgress
	{

	}
	
	private List<VIPInfo> _VipConfig;
	/// <summary>
	/// Built once, on first access, from StaticData.ms_listVipConfig in config order; later changes
	/// to that list are not picked up.
	/// </summary>
	private List<VIPInfo> VipConfigs
	{
		get
		{
			if (_VipConfig == null)
			{
				_VipConfig = new List<VIPInfo>(8);
				StaticData.ms_listVipConfig.ForEach((config) =>
				{
					VIPInfo info = new VIPInfo();
					info.Parse(config);
					_VipConfig.Add(info);
				});
			}
			return _VipConfig;
		}
	}
	
	private Dictionary<int, VIPInfo> _VIPLv2InfoMap;
	public Dictionary<int, VIPInfo> VIPLv2InfoMap
	{
		get
		{
			if (_VIPLv2InfoMap == null)
			{
				// Keyed by tier level; if two configs share a level, the later one wins.
				Dictionary<int, VIPInfo> dic = new Dictionary<int, VIPInfo>();
				VipConfigs.ForEach((info) =>
				{
					dic[info.Level] = info;
				});
				_VIPLv2InfoMap = dic;
			}
			return _VIPLv2InfoMap;
		}
	}
	
	public bool HasNextVipLevel
	{
		// Compares object references, so it stays true until the current tier is the one with the
		// highest VipPoint.
		get { return CurrentVIP != LastVIP; }
	}
	
	public VIPInfo CurrentVIP
	{
		get { return ReactCurrentVIP.Value; }
	}
	
	private IReadOnlyReactiveProperty<VIPInfo> _ReactCurrentVIP;
	public IReadOnlyReactiveProperty<VIPInfo> ReactCurrentVIP
	{
		get
		{
			// The derived property is built once on first access; a level with no matching config
			// yields null.
			return _ReactCurrentVIP ?? (_ReactCurrentVIP = ReactLevel
				.Select((i) => 
			        VipConfigs.Find((info) => { return i == info.Level; })
		        ).ToReadOnlyReactiveProperty());
		}
	}
	
	
	public VIPInfo NextVip
	{
		get { return ReactNextVip.Value; } 
	}
	
	/// <summary>
	/// Unlike ReactCurrentVIP, this builds a new derived property on every access. When no tier has
	/// level+1 it falls back to the top tier; for example, with tiers 0 to 5, level 3 gives tier 4
	/// and level 5 gives tier 5.
	/// </summary>
	public IReadOnlyReactiveProperty<VIPInfo> ReactNextVip
	{
		get
		{
			return ReactLevel
				.Select((i) => 
				{
					return VipConfigs.Find((info) => { return i + 1 == info.Level; }) ?? LastVIP; 
				}
			).ToReadOnlyReactiveProperty();
		}
	}
	
	public VIPInfo LastVIP
	{
		get
		{
			// Sorting a copy by VipPoint leaves the source order untouched, and the last element
			// is the tier with the highest threshold; an empty config list makes the index -1 and
			// throws.
			List<VIPInfo> configs = new List<VIPInfo>(VipConfigs);
			configs.Sort((config, config1) => { return config.VipPoint == config1.VipPoint ? 0 : (config.VipPoint < config1.VipPoint ? -1 : 1); });
			return configs[configs.Count-1];
		}
	}
	
	private ReactiveProperty<VIPInfo> _DisplayedVipInfo;
	public IReadOnlyReactiveProperty<VIPInfo> DisplayedVipInfo
	{
		// Set to the next tier the first time it is read; after that, level changes don't move it
		// until Reset is called.
		get { return _DisplayedVipInfo ?? (_DisplayedVipInfo = new ReactiveProperty<VIPInfo>(NextVip)); }
	}
	
	public void Reset()
	{
		// Does nothing before DisplayedVipInfo has been read.
		if (_DisplayedVipInfo != null)
		{
			_DisplayedVipInfo.Value = NextVip;
		}
	}

	[Obsolete]
	public IReadOnlyReactiveProperty<bool> DisplayedVipInfoRewardPickable
	{
		get
		{
			return DisplayedVipInfo.Select((info) =>  DisplayedVipInfo.CombineLatest(info.RewardPickable, (vipInfo, b) => { return b; }).ToReadOnlyReactiveProperty()).ToReadOnlyReactiveProperty().Value;
		}
	}
	
	public IReadOnlyReactiveProperty<bool> IsDisplayedVipInfoOwned
	{
		get
		{
			// True while the player's level is at or above the displayed tier's level, and
			// recomputed when either one changes.
			return DisplayedVipInfo.CombineLatest(ReactLevel, (info, i) => { return i >= info.Level; }).ToReadOnlyReactiveProperty();
		}
	}
	
	private IReadOnlyReactiveProperty<bool> isScrollableLeft
	{
		// Level 0 is treated as the leftmost tier.
		get { return DisplayedVipInfo.Select((info) => { return info.Level != 0; }).ToReadOnlyReactiveProperty(); }
	}
	
	private IReadOnlyReactiveProperty<bool> isScrollableRight
	{
		// The top tier from LastVIP is the rightmost.
		get { return DisplayedVipInfo.Select((info) => { return info != LastVIP;}).ToReadOnlyReactiveProperty(); }
	}
	
	public IReactiveCommand<bool> ScrollDisplayedVIPLeft
	{
		get
		{
			// Every read builds a new command whose CanExecute follows isScrollableLeft.
			ReactiveCommand<bool> command = new ReactiveCommand<bool>(isScrollableLeft);
			command.Subscribe((b) => 
			{
				// Assumes tier levels are consecutive, since the neighbour is found by level minus
				// one.
				_DisplayedVipInfo.Value = VipConfigs.Find((info) => { return info.Level == _DisplayedVipInfo.Value.Level - 1;});
				// Keeps the shared pickable flag in step with whichever tier is now displayed.
				IsDisplayedVipInfoRewardPickable.Value = DisplayedVipInfo.Value.RewardPickable.Value;
			});
			return command;
		}
	}
	
	public IReactiveCommand<bool> ScrollDisplayedVIPRight
	{
		get
		{
			ReactiveCommand<bool> command = new ReactiveCommand<bool>(isScrollableRight);
			command.Subscribe((b) => 
			{
				// Finds the neighbour by level plus one, so tier levels must be consecutive here
				// as well.
				_DisplayedVipInfo.Value = VipConfigs.Find((info) => { return info.Level == _DisplayedVipInfo.Value.Level + 1; } );
				IsDisplayedVipInfoRewardPickable.Value = DisplayedVipInfo.Value.RewardPickable.Value;
			});
			return command;
		}
	}
	
	public int Level
	{
		get { return ReactLevel.Value; }
	}
	
	private IReadOnlyReactiveProperty<int> _ReactLevel;
	public IReadOnlyReactiveProperty<int> ReactLevel
	{
		get
		{
			return _ReactLevel ?? (_ReactLevel = ReactVipPoint.Select(i =>
			{
				List<VIPInfo> configs = new List<VIPInfo>(VipConfigs);
				configs.Sort((config, config1) => { return config.VipPoint == config1.VipPoint ? 0 : (config.VipPoint < config1.VipPoint ? -1 : 1); });
				// Takes the last tier, in VipPoint order, whose threshold the current points
				// reach; with thresholds 0, 100 and 300, 250 points gives the tier at 100. It
				// reads vipPoint, which equals i because both come from ReactVipPoint.
				VIPInfo temp = configs.FindLast((config) => { return vipPoint >= config.VipPoint; } );
				return temp.Level;
			}).ToReadOnlyReactiveProperty());
		}
	}
	
	/// <summary>
	/// The one writable source for the whole reactive chain; only Process sets it.
	/// </summary>
	private IReactiveProperty<int> ReactVipPoint = new ReactiveProperty<int>();
	public int vipPoint
	{
		get { return ReactVipPoint.Value; }
		private set { ReactVipPoint.Value = value; }
	}
	
	public int RaiseAddtionRequire
	{
		// For example, a next tier at 300 with 250 points gives 50; at the top tier NextVip is
		// that tier itself, so this can be zero or negative.
		get { return NextVip.VipPoint - vipPoint; }
	}
	
	public int RaiseRequire
	{
		get { return NextVip.VipPoint; }
	}
	
	public float Progress
	{
		// Clamped to 0..1; for example, 250 of 300 gives about 0.83.
		get { return Mathf.Clamp01((float)vipPoint / (float)RaiseRequire); }
	}
	
	public IReadOnlyReactiveProperty<float> ReactProgress
	{
		get 
		{ 
			return ReactNextVip.Select((info) => 
			{ 
				// Not clamped, and recalculated only when the next tier changes, not on every
				// change in points.
				return vipPoint / (float)info.VipPoint; 
			}).ToReadOnlyReactiveProperty(); 
		}
	}

	public IReactiveProperty<bool> IsDisplayedVipInfoRewardPickable = new ReactiveProperty<bool>();
	
	public List<int> RewardPickable
	{
		get;
		set;
	}
	
	public void Process(S2C_VipInfo info)
	{
		// Setting the points first updates Level before the per-tier flags below read it.
		vipPoint = info.vipPoint;
		// Levels from rewardList are merged in without duplicates and are never removed.
		RewardPickable = RewardPickable ?? new List<int>();
		info.rewardList.ForEach((i) =>
		{
			if (!RewardPickable.Contains(i)) 
			{
				RewardPickable.Add(i);
			}
		});
		
		foreach(KeyValuePair<int, VIPInfo> kv in VIPLv2InfoMap)
		{
			// A tier is pickable only if it has rewards, the player has reached its level, and
			// that level is not in RewardPickable.
			kv.Value.RewardPickable.Value = kv.Value.HasReward && Level >= kv.Value.Level && !RewardPickable.Contains(kv.Key);
		}
		// Reading DisplayedVipInfo here creates it at the next tier if nothing has read it yet.
		IsDisplayedVipInfoRewardPickable.Value = DisplayedVipInfo.Value.RewardPickable.Value;
	}

	/// <summary>
	/// One VIP tier parsed from a VIPConfig: level, point threshold, four reward pairs, perk values
	/// with their display formats, and a reactive reward-pickable flag.
	/// </summary>
	public class VIPInfo
	{
		private int Reward1, Reward_Item1, Reward2, Reward_Item2, Reward3, Reward_Item3, Reward4, Reward_Item4;
		private string Vitality_Format, Guild_Change_Format, Favor_Change_Format, Draw_Soul_Format, Quest_Challenge_Format, Stage_Refresh_Format, Sign_Format, Stair_Chest_Format;
		
		public int Level { get; private set; }
		public int VipPoint { get; private set; }
		public IReactiveProperty<bool> RewardPickable = new ReactiveProperty<bool>();
		public int Vitality_Buy { get; private set; }
		public int Guild_Change { get; private set; }
		public int Favor_Change { get; private set; }
		public int Draw_Soul { get; private set; }
		public int Quest_Challenge { get; private set; }
		public int Stage_Refresh { get; private set; }
		public int Sign { get; private set; }
		public int Stair_Chest { get; private set; }
		
		public bool HasReward
		{
			get { return Reward1 + Reward2 + Reward3 + Reward4 + Reward_Item1 + Reward_Item2 + Reward_Item3 + Reward_Item4 != 0; }
		}
		
		public Dictionary<int, int> AllReward
		{
			get
			{
				// Maps each RewardN to Reward_ItemN; when two slots share a RewardN, the later
				// slot's item wins.
				Dictionary<int, int> dic = new Dictionary<int, int>();
				dic[Reward1] = Reward_Item1;
				dic[Reward2] = Reward_Item2;
				dic[Reward3] = Reward_Item3;
				dic[Reward4] = Reward_Item4;
				return dic;
			}
		}

		public bool IsRewardCandiate
		{
			// Reads the manager through Globals, so the result follows the player's current level.
			get { return Globals.Instance.m_vipMgr.Level >= Level; }
		}
		
		IReactiveCommand<System.Action> _PickReward;
		public IReactiveCommand<System.Action> PickReward
		{
			get 
			{ 
				// The command and its single subscriber are created on first access and reused.
				if (_PickReward == null)
				{
					// CanExecute follows RewardPickable and starts out false.
					_PickReward = new ReactiveCommand<System.Action>(RewardPickable, false);
					_PickReward.Subscribe((b) => 
					{ 
						// Sends this tier's level to the server and runs the caller's action when
						// the response callback fires, ignoring the response value.
						Singleton<NetSender>.Instance.C2S_VIP_REWARD(Level, (i) => 
						{ 
							b(); 
						}); 
					});
				}
				return _PickReward; 
			}
		}
		
		public List<string> Descriptions
		{
			get
			{
				List<string> descriptions = new List<string>();
				// Conditions and formats are matched by index, so both lists must keep the same
				// order. Perks with zero or negative values are skipped; for example, Sign = 2
				// adds Sign_Format filled with 2.
				List<int> conditions = new List<int>()
				{
					Vitality_Buy, Guild_Change, Favor_Change, Quest_Challenge, Stage_Refresh, Sign, Stair_Chest, Draw_Soul
				};
				List<string> formats = new List<string>()
				{
					Vitality_Format, Guild_Change_Format, Favor_Change_Format, Quest_Challenge_Format, Stage_Refresh_Format, Sign_Format, Stair_Chest_Format, Draw_Soul_Format
				};
				for (int i = 0; i < conditions.Count; i++)
				{
					if (conditions[i] > 0)
					{
						string str = string.Format(formats[i], conditions[i]);
						descriptions.Add(str);
					}
				}
				return descriptions;
			}
		}
		
		public void Parse(VIPConfig config)
		{
			// The config ID is used as the tier level.
			Level = config.ID;
			VipPoint = config.VipPoint;
			
			Reward1 = config.Reward1;
			Reward_Item1 = config.Reward_Item1;
			Reward2 = config.Reward2;
			Reward_Item2 = config.Reward_Item2;
			Reward3 = config.Reward3;
			Reward_Item3 = config.Reward_Item3;
			Reward4 = config.Reward4;
			Reward_Item4 = config.Reward_Item4;
			
			Vitality_Buy = config.Vitality_Buy;
			Guild_Change = config.Guild_Change;
			Favor_Change = config.Favor_Change;
			Draw_Soul = config.Draw_Soul;
			Quest_Challenge = config.Quest_Challenge;
			Stage_Refresh = config.Stage_Refresh;
			Sign = config.Sign;
			Stair_Chest = config.Stair_Chest;
			
			Vitality_Format = config.Vitality_Buy_Format;
			Guild_Change_Format = config.Guild_Change_Format;
			Favor_Change_Format = config.Favor_Change_Format;
			Draw_Soul_Format = config.Draw_Soul_Format;
			Quest_Challenge_Format = config.Quest_Challenge_Format;
			Stage_Refresh_Format = config.Stage_Refresh_Format;
			Sign_Format = config.Sign_Format;
			Stair_Chest_Format = config.Stair_Chest_Format;
		}
	}
}
