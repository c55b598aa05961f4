/*
 * Acts as the persistent, scene-surviving hub of the client: one component is kept across scene
 * loads, exposes itself through a static Instance, and owns the player's data objects and feature
 * managers. Awake builds all of them and registers the global data modules, and Start hands
 * control to the startup coroutine. Each frame, Update ticks a fixed list of managers and the
 * timer, and limits red-point checks to about once a second. Logout and Reset tear player state
 * back down, clearing some objects in place and replacing others, while OnLoginComplete turns back
 * on the shop events that Reset switched off. Platform events arrive as comma-separated strings
 * through AndroidCallBack, and pause and resume drive battle reconnects and local notifications.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.IO;
using teltaRix;
using UniRx;
using TCGInput;
using TCGTimer;
using System.Linq;

[AddComponentMenu("M/Globals")]
public class Globals : MonoBehaviour {
	public enum CostType
	{
		CostType1 = 711001,
		CostType2 = 711002,
		CostType3 = 711003,

	};

	/// <summary>
	/// Numeric values match the first field of the string passed to AndroidCallBack, and the same
	/// number is forwarded to PurchaseMgr.ConfirmPurchase as the purchase type.
	/// </summary>
	private enum AndroidCallBackType
	{
		AliPay_Result = 1,
		WeChatPay_Result = 2,
		EMA_SDK_Process = 3,
		OneStore_Result = 4,
		JALBEBEXPay_Result = 5,
	};

	public delegate void DelegateMethod(S2C_StairInfo info);

	public CoroutineMgr Coroutine { private set; get; }
	public AsyncLoadManager AsynLoadMgr { private set; get; }
	public QuestInfo m_questInfo{private set; get; }
	public NotifyInfo m_notifyInfo {private set; get; }
	public SocialMgr m_socialMgr {private set; get; }
	public FavorData m_favorInfo {private set; get;}
	public CutSceneMgr m_cutSceneMgr {private set; get;}
	public MailMgr m_MailMgr{private set; get; }
	public TCG.RankMgr m_RankMgr { private set; get; }
	public AdvanceRewardMgr m_AdvanceRewardMgr { private set; get; }
	public SevenBagMgr m_SevenBagMgr { private set; get; }
	public AdvertiseMgr m_AdvertiseMgr { private set; get; }
	public ShopMgr m_ShopMgr { private set; get; }
	public VipMgr m_vipMgr { private set; get; }
	public ActivityMgr m_ActivityMgr {private set; get;}
	public BattleReplayMgr m_BattleReplayMgr {private set; get;}

	/// <summary>
	/// Set in Awake, so Instance returns null for anything that reads it before this component has
	/// awoken.
	/// </summary>
	private static Globals ms_instance = null;
	public static Globals Instance
	{
		get { return ms_instance; }
	}
	public GameDefine.GAME_STATUS m_gameStatus;
	public UIDefine.UIEventType m_eventType;
	public bool m_bIsPlayMainUIAniEnd;
	
	/// <summary>
	/// Holds keys 0 and 1 after ResetTypeDelay; Reset clears it and then refills both with false.
	/// </summary>
	public readonly Dictionary<int, bool> m_dicTypeDelay = new Dictionary<int, bool>(2);
	//成长阶梯开放后重置次数
	public int m_stairResetcount;
	public readonly ReactiveCollection<int> ReactCardBag = new ReactiveCollection<int>();
	public readonly ReactiveCollection<int> ReactNewCardBag = new ReactiveCollection<int>();
	public int nUIStayStartTime;

	
	public bool m_isRecord;
	#region 碟站
	public DelegateMethod delegateMethod;
	//阶梯地图信息（服务器端获取）
	public S2C_StairInfo stairInfo;
	public Queue<Packet> record_Queue;
	readonly List<int> _havecardbag = new List<int>();
	public List<int> m_havecardbag { get { return _havecardbag; } }

	readonly List<int> _havenewcardbag = new List<int>();
	public List<int> m_havenewcardbag { get { return _havenewcardbag; } }
	// 卡包对应配置信息
	public System.Collections.Generic.List<System.Collections.Generic.List<int>> m_cardbagreward = new System.Collections.Generic.List<System.Collections.Generic.List<int>>();
	// 商店对应配置信息
	public readonly System.Collections.Generic.List<int> m_stairshopData = new System.Collections.Generic.List<int>();
	// 可建筑物的数据
	public System.Collections.Generic.List<int> m_readyBuild = new System.Collections.Generic.List<int>();
	// 已有建筑物的数据
	public System.Collections.Generic.List<int> m_haveBuild = new System.Collections.Generic.List<int>();
	#endregion

	#region 界面管理  卡片设施

	#region 数据
	public UserData m_userData { private set; get; }

	public UserCardGroupData m_userCardGroupData { private set; get; }

	public UserEquipData m_userEquipData {private set ; get;}

	public ArenaData m_arenaData{private set; get;}

	public ItemsBag m_Items {private set; get;}
	
	public UserCardShopCD m_userCardShopCD { private set; get; }
	#endregion

	#region
	public UserSkinData m_userSkinData { private set; get; }
	#endregion
	#endregion

	#region 语言
	/// <summary>
	/// Default used when nothing is saved; InitLanguage overwrites it from PlayerPrefs when a saved
	/// value exists.
	/// </summary>
	public string Language = "KR";
	#endregion

	#region 宝箱
	public long m_chestEndTime { private set; get; }
	
	public int m_limitChestID { private set; get;}

	/// <summary>
	/// True only once the current time is strictly later than the stored end timestamp as converted
	/// by TimeUtility.TimeStamp2DateTime.
	/// </summary>
	public bool m_limitChestTimeOut {
		get
		{
			System.DateTime endTimeStamp = TimeUtility.TimeStamp2DateTime(m_chestEndTime,8);
			System.DateTime nowtime = TimeMgr.CurrentDateTime;
			if(nowtime > endTimeStamp)
			{
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// True when an ID is set but no end time is, e.g. ID 3 with end time 0; any nonzero end time
	/// or an ID of 0 makes it false.
	/// </summary>
	public bool m_hadLimitChest {
		get
		{
			return m_chestEndTime == 0 && m_limitChestID != 0;
		}
	}
	#endregion

	#region 字段
	/// <summary>
	/// Seconds since the last red-point check; starting above the 1.0 threshold makes the first
	/// Update run the check at once.
	/// </summary>
	float during = 1.1f;
	float m_chestTimer = 0f;

	#endregion

	/// <summary>
	/// Renders the camera that draws layer 22 into an off-screen 640x1136 target and writes the
	/// result as Screenshot.png under Application.dataPath, replacing any earlier file. The camera
	/// target and the active render texture are set back to null before the temporary texture is
	/// destroyed, so the camera returns to drawing on screen.
	/// </summary>
	[System.Obsolete]
	public void ScreenShot()
	{
		Camera curCamere = NGUITools.FindCameraForLayer(22);

		Rect camRect = new Rect( 0, 0, 640, 1136 );
		RenderTexture screenShot = new RenderTexture( (int)camRect.width,(int)camRect.height, 0);

		curCamere.targetTexture = screenShot;
		curCamere.Render();
		RenderTexture.active = screenShot;

		Texture2D cutter = new Texture2D( (int)camRect.width, (int)camRect.height, TextureFormat.RGB24, false);
		cutter.ReadPixels( camRect, 0, 0);
		cutter.Apply();

		curCamere.targetTexture = null;
		RenderTexture.active = null;
		GameObject.Destroy( screenShot );

		byte[] bytes = cutter.EncodeToPNG();
        string filePath = Application.dataPath + "/" + "Screenshot.png";
		
		File.WriteAllBytes( filePath, bytes);
		Debug.Log( string.Format( "截屏了一张照片: {0}", filePath ));
	}
	
	/// <summary>
	/// Order matters: the GameObject is made persistent first, and Instance is assigned before the
	/// managers are created, so code run from their constructors can already reach
	/// Globals.Instance. Every data module that Reset, CheckRedPoint, OnLoginComplete and
	/// AndroidCallBack later fetch is registered here, and the battle-connect handler added at the
	/// end is removed again in OnDestroy.
	/// </summary>
	void Awake()
	{
		DontDestroyOnLoad(gameObject);

		InitLanguage();
		enabled = true;
		gameObject.isStatic = true;
		ms_instance = this;

		// Added to this same GameObject, so they share its lifetime across scene loads.
		Coroutine = gameObject.AddComponent<CoroutineMgr>();
		AsynLoadMgr = gameObject.AddComponent<AsyncLoadManager>();

		m_Items = new ItemsBag();
		m_userData = new UserData();
		m_userSkinData = new UserSkinData();
		m_userCardGroupData = new UserCardGroupData();
		m_userEquipData = new UserEquipData();
		m_userCardShopCD = new UserCardShopCD();
		m_arenaData = new ArenaData();
		m_questInfo = new QuestInfo();
		m_notifyInfo = new NotifyInfo();
		m_socialMgr = new SocialMgr();
		m_favorInfo = new FavorData();
		m_cutSceneMgr = new CutSceneMgr();
		m_MailMgr = new MailMgr();
		m_RankMgr = new TCG.RankMgr ();
		m_AdvanceRewardMgr = new AdvanceRewardMgr();
		m_SevenBagMgr = new SevenBagMgr();
		m_AdvertiseMgr = new AdvertiseMgr();
		m_ShopMgr = new ShopMgr();
		m_vipMgr = new VipMgr();
		m_ActivityMgr = new ActivityMgr();
		m_BattleReplayMgr = new BattleReplayMgr();

		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.PlayerGuildModule>();
		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.GuildSearchModule>();
		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.GuildDetailModule>();
		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.PlayerWatchData>();
		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.ADData>();
		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.RedPointModule>();
		TCG.DataRepository.GlobalRepo.RegisterDataModule<LoginServerData>();
		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.RecommendDeckModule>();
		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.DeckDetailData>();
		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.CardReplaceData>();
		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.TreasureChestData>();
		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.ScenarioDataModule>();

		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.NewCardReplaceData>();

		TCG.DataRepository.GlobalRepo.RegisterDataModule<TCG.GuildBossInfoModule>();
		ResetTypeDelay();
		LogMgr.Init("common","1.0.0","default");

		EventManager.RegisterEvent(GameEvent.EventType.NETWORK_CONNECT_BATTLE_OK, OnConnectBattleOKHandle);
	}

	/// <summary>
	/// The startup sequence runs as a coroutine owned by this component, so it stops if this
	/// component is destroyed.
	/// </summary>
	void Start()
	{
		LogMgr.Log("New Game Start_________________________________", LogType.Log);
        StartCoroutine(Singleton<Startup>.Instance.Start());
	}

	//初始化语言
	public void InitLanguage()
	{
		// An empty or missing key is treated as unset: "KR" is saved for the next launch and the
		// field keeps its default, which is also "KR".
		if (string.IsNullOrEmpty(PlayerPrefs.GetString("language"))) {
			PlayerPrefs.SetString("language","KR");
		}
		else{
			Language = PlayerPrefs.GetString("language");
		}
	}

	//切换语言
	public void SetLanguage(string lan)
	{
		// Persists the choice before updating the field, so the next InitLanguage restores it.
		PlayerPrefs.SetString("language", lan);
		Language = lan;
	}

	#region 跳转到其他场景需要重置的数据
	/// <summary>
	/// Stops audio and clears the shared data repository, network and all UI. It then destroys the
	/// GlobalObject, UIRoot and Texts objects by name before loading the startup scene; an object
	/// that is not found is skipped.
	/// </summary>
	public void RestartGame()
	{
		Singleton<SoundManager>.Instance.StopBGM ();
		Singleton<SoundManager>.Instance.StopCV ();
		TCG.DataRepository.GlobalRepo.Clear();
		Singleton<NetManager>.Instance.OnRestartGame();
		Singleton<UIManager>.Instance.Clear(true); /// Clear all ui 
		GameObject _globalobj = GameObject.Find("GlobalObject");
		if (_globalobj != null) {
			GameObject.Destroy(_globalobj);
		}
		GameObject _uiroot = GameObject.Find("UIRoot");
		if (_uiroot != null) {
			GameObject.Destroy(_uiroot);
		}
		
		GameObject _texts = GameObject.Find("Texts");
		if (_texts != null) {
			GameObject.Destroy(_texts);
		}
		
		Singleton<SceneManager>.Instance.ChangeScene(
			SceneManager.SCENE_TYPE.SCENE_TYPE_STARTUP
		);
	}

	public void Quit()
	{
		Application.Quit();
	}

	/// <summary>
	/// Disconnecting and switching to the login scene happen only while logged in, but Reset runs
	/// in every case. Passing false skips the platform-side server logout; the platform handlers in
	/// AndroidCallBack call it that way.
	/// </summary>
	public void Logout(bool isUserAsked = true)
	{
		if (m_userData.IsLogin)
		{
			if (isUserAsked)
			{
				Singleton<PlatformManager>.Instance.LogoutServer(); 
			}
			Singleton<NetManager>.Instance.Disconnect();
			Singleton<SceneManager>.Instance.ChangeScene(
				SceneManager.SCENE_TYPE.SCENE_TYPE_LOGIN
			);
		}
		Reset();
	}
	#endregion
	/// <summary>
	/// Updates the in-memory chest values on every call, but persists the ID only when it changes.
	/// With nothing saved, the ID is stored without raising the tip flag. With a different saved
	/// ID, say 5 replaced by 7, both the new ID and a tip flag of "1" are saved. The same ID saves
	/// nothing.
	/// </summary>
	public void SetLimitChestInfo(int limitChestID,long chestEndTime)
	{
		m_chestEndTime = chestEndTime;
		m_limitChestID = limitChestID;
		string tmpSaveID = Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.CHEST_LIMIT_ID);
		if(string.IsNullOrEmpty(tmpSaveID))
		{
			Instance.m_userData.SetCommonPair (UserData.COMMON_PAIR_KEY.CHEST_LIMIT_ID,limitChestID.ToString(), true);
			return;
		}
		int tmpSaveChestID = int.Parse(Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.CHEST_LIMIT_ID));
		if(tmpSaveChestID != limitChestID) 
		{
			Instance.m_userData.SetCommonPair (UserData.COMMON_PAIR_KEY.CHEST_LIMIT_ID,limitChestID.ToString(), true);
			Instance.m_userData.SetCommonPair (UserData.COMMON_PAIR_KEY.CHEST_LIMIT_TIP,"1" , true);
		}
	}

	void OnApplicationPause(bool pause)
	{

		// Resuming cancels the offline notifications that the pause branch below schedules.
		if (!pause) //resume
		{
			LocalNotification.CancelAllNotifications();
		}

		if (!pause)
		{
			// Only arena and PvP battles are checked. With a pause recorded at 100 s, a resume at
			// 130 s and a reconnect time of 20, 30 ≥ 20, so a running battle sends the player to
			// the reconnect scene. A PauseTime of 0 means no pause was recorded, so that case and
			// shorter pauses only resync the clock.
			if (BattleData.Instance.m_battleType == BATTLE_TYPE.BATTLE_ARENA ||
				BattleData.Instance.m_battleType == BATTLE_TYPE.BATTLE_PVP)
			{
				float rcrs = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.BATTLE_RECONNECT_TIME);
				if( TimeMgr.PauseTime > 0 &&
				    Time.realtimeSinceStartup - TimeMgr.PauseTime >= rcrs &&
					Instance.m_gameStatus == GameDefine.GAME_STATUS.GAME_STA_BATTLE)
				{
					SceneManager.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_BAT_RECONNECT);
				}
				else
				{
					// A failed sync, such as when networking is not ready, is logged as a warning
					// instead of escaping from the pause handler.
					try
					{
						TimeMgr.SyncTime();
					}
					catch(Exception)
					{
						LogMgr.Log("NetWork module doesn't inited.", LogType.Warning);
					}
				}
			}
		}
		else
		{
			// Recorded on every pause so that the resume branch can measure how long the game was
			// away.
			TimeMgr.PauseTime = Time.realtimeSinceStartup;
			if (m_userData.m_bIsLoginEnd)
			{
				// Scheduled only after login has finished; the seconds argument gives 86400,
				// 259200 and 604800, that is 1, 3 and 7 days.
				LocalNotification.SendNotification(LocalNotification.NOTIF_ID.OFFLINE_ONE_DAY, new TimeSpan(0, 0, 1*24*3600), MessageManager.Instance.GetMessageInfo(610), MessageManager.Instance.GetMessageInfo(614)); //24hours
				LocalNotification.SendNotification(LocalNotification.NOTIF_ID.OFFLINE_THREE_DAY, new TimeSpan(0, 0, 3*24*3600), MessageManager.Instance.GetMessageInfo(610), MessageManager.Instance.GetMessageInfo(615)); //3 days
				LocalNotification.SendNotification(LocalNotification.NOTIF_ID.OFFLINE_SEVEN_DAY, new TimeSpan(0, 0, 7*24*3600),MessageManager.Instance.GetMessageInfo(610), MessageManager.Instance.GetMessageInfo(616)); //7 days
				EventManager.SendEvent(GameEvent.EventType.GAME_LOCALNOTIFICATION);
			}
		}
	}

	/// <summary>
	/// Restores player-scoped state for a fresh login. Lists and core data objects are cleared in
	/// place, while most managers are replaced by new instances, so a reference taken before Reset
	/// keeps pointing at the old object. The advance-reward manager is disposed but keeps the same
	/// instance. UI, teaching and sender state are cleared last.
	/// </summary>
	public void Reset()
	{
		m_dicTypeDelay.Clear();
		m_havecardbag.Clear();
		m_havenewcardbag.Clear();
		m_cardbagreward.Clear();
		m_stairshopData.Clear();
		m_stairResetcount = 0;
		nUIStayStartTime = 0;
		m_readyBuild.Clear();
		m_haveBuild.Clear();
		m_userData.Clear();
		m_userCardGroupData.Clear();
		m_userEquipData.Clear();
		m_arenaData.Clear();
		Globals.Instance.m_Items.Clear();
		Singleton<PurchaseMgr>.Instance.Clear();
		ModuleGIMainMenu.Instance.Clear();
		// Refills keys 0 and 1, which the Clear at the top removed.
		ResetTypeDelay();
		TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerGuildModule>().QuitGuild();
		TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.GuildSearchModule>().Clear();
		TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.TreasureChestData>().Clear();
		TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.NewCardReplaceData>().Clear();
		// Its events are unregistered right after creation and are registered again in
		// OnLoginComplete.
		m_ShopMgr = new ShopMgr();
		m_ShopMgr.UnReigstEvent();//1.4.3 商店进到剧情商店内开启 推送给客户端导致出错 补充
		m_AdvanceRewardMgr.Dispose();
		m_userCardShopCD = new UserCardShopCD();
		m_questInfo = new QuestInfo();
		m_notifyInfo = new NotifyInfo();
		m_socialMgr = new SocialMgr();
		m_favorInfo = new FavorData();
		m_cutSceneMgr = new CutSceneMgr();
		m_MailMgr = new MailMgr();
		m_RankMgr = new TCG.RankMgr ();
		m_SevenBagMgr = new SevenBagMgr();
		m_AdvertiseMgr = new AdvertiseMgr();
		m_vipMgr = new VipMgr();
		m_ActivityMgr = new ActivityMgr();
		m_BattleReplayMgr = new BattleReplayMgr();
		Singleton<UIManager>.Instance.Clear(true);
		Singleton<TeachManager>.Instance.Clear();
		Singleton<NetSender>.Instance.Reset();
	}

	/// <summary>
	/// Runs when the battle connection succeeds. A pending reconnect flag is cleared before the
	/// request is sent, so a later connect event takes the new-battle path instead. On a negative
	/// error code, the battle connection is closed and a balance request is sent; otherwise the
	/// state becomes battle and the server time is requested.
	/// </summary>
	void OnConnectBattleOKHandle(System.Object[] args)
	{
		if (m_userData.m_bIsBatReConnect)
		{
			m_userData.m_bIsBatReConnect = false;// 重置状态
			Singleton<NetSender>.Instance.C2S_BATTLE_RECONNECT(m_userData.m_nUserID, delegate(int err)
			                                                   {
				if (err < 0) // 发送重连指令失败
				{
					Singleton<NetManager>.Instance.CloseBattleSer();
					Singleton<NetSender>.Instance.CS_BALANCE();
				}
				else
				{
					Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_BATTLE;
					Singleton<NetSender>.Instance.C2S_RequestBatServerTime(null);
				}
			});
		}
		else
		{
			// The room type string must be a BATTLE_TYPE member name or number, or Enum.Parse
			// throws. Map battles skip the loading scene and the PRE_PVP status, but every branch
			// still requests the battle start and the server time.
			BattleData.Instance.m_battleType = (BATTLE_TYPE)Enum.Parse(typeof(BATTLE_TYPE), Instance.m_userData.m_strRoomType);
			if(BattleData.Instance.m_battleType != BATTLE_TYPE.BATTLE_MAP) //不是AI战斗不加载界面
			{
				Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_LOAD);
				Globals.Instance.m_userData.SetUserStatus(GameDefine.UserStatus.PRE_PVP, true);
			}
			
			//连服务器，发协议
			Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_BATTLE;
			Singleton<NetSender>.Instance.CS_ReqStartBattle();
			Singleton<NetSender>.Instance.C2S_RequestBatServerTime(null);
        }
    }
    
    void Update()
    {
        // Escape opens an exit confirmation only in the battle and main scenes, and confirming
        // calls Quit; in other scenes the key is ignored.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if(Singleton<SceneManager>.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_BATTLE
               || Singleton<SceneManager>.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN)
            {
                LogMgr.Log("Press KeyCode.Escape", LogType.Log);
				Singleton<UIManager>.Instance.CreateConfirm(
					UIDefine.CONFIRM_TYPE.EXIT,
					622,
					delegate()
					{
                    	Quit();
					},
					null
				);
            }
        }
        
		// Each subsystem is ticked here in this fixed order every frame, with the red-point check
		// last.
		InputManager.Instance.Update();
		Singleton<NetManager>.Instance.Update();
        Singleton<TeachManager>.Instance.Update();
		EffectManager.Inatance.Update();

		FightNumManager.Inatance.Update();
		Singleton<UIManager>.Instance.Update();
		
		Timer.Update();

		CheckRedPoint();

		
    }

	/// <summary>
	/// Throttled to roughly once per second: each frame adds deltaTime until the counter reaches
	/// 1.0, e.g. about 60 frames at 60 fps, then the check runs and the counter restarts at 0.
	/// Because deltaTime is scaled, a SetGameRate change also speeds up or slows down the check.
	/// </summary>
	void CheckRedPoint()
	{
		if (during < 1.0f) {
			during += Time.deltaTime;
			return;
		}

		TCG.RedPointModule redPointModule = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.RedPointModule> ();
		int level = 0;
		TCG.RedPointData.Type[] arrayTypes = new TCG.RedPointData.Type[]{
			TCG.RedPointData.Type.City_Friend,
			TCG.RedPointData.Type.City_Gal,
			TCG.RedPointData.Type.City_GiftReward,
			TCG.RedPointData.Type.City_Mail
		};

		// The four city types are passed in together with the quick-bar PvP type. New data
		// carrying the returned level is stored only when IsChangeShowStatus returns true.
		if(redPointModule.IsChangeShowStatus (TCG.RedPointData.Type.QuickBar_Pvp, arrayTypes, out level)) 
		{
			TCG.RedPointData data = new TCG.RedPointData(TCG.RedPointData.Type.QuickBar_Pvp,0 , level);
			redPointModule.UpdateRedPointData(data);
		}
		m_userCardShopCD.CheckRedPoint ();

		during = 0f;
	}

    /// <summary>
    /// Mirrors Awake: it disconnects the network, restores automatic IME mode and removes the
    /// battle-connect handler, so the event no longer calls into a destroyed object.
    /// </summary>
    void OnDestroy()

	{
		LogMgr.OnDestroy();
		Singleton<NetManager>.Instance.Disconnect();
		Input.imeCompositionMode = IMECompositionMode.Auto;
		EventManager.UnRegisterEvent(GameEvent.EventType.NETWORK_CONNECT_BATTLE_OK, OnConnectBattleOKHandle);
	}
	#region 其他
	/// <summary>
	/// Forwards the volume value to SOUND_FADING listeners as the single event argument.
	/// </summary>
	void OnBGMUpdate_4iTween(float newVolume)
	{
		EventManager.SendEvent (GameEvent.EventType.SOUND_FADING, new object[] { newVolume });
	}

	/// <summary>
	/// Uses the indexer, so keys 0 and 1 are added or overwritten and never duplicated.
	/// </summary>
	void ResetTypeDelay()
	{
		for (int i = 0; i < 2; ++i)
		{
			m_dicTypeDelay[i] = false;
		}
	}
	
	/// <summary>
	/// The enum value is used as an index into RateMap, so each GameRate needs a matching entry.
	/// The new scale also affects deltaTime and WaitForSeconds.
	/// </summary>
	public void SetGameRate(GameDefine.GameRate rate)
	{
		Time.timeScale = GameDefine.RateMap[(int)rate];
	}

    /// <summary>
    /// Marks login as finished, which enables the offline notifications in OnApplicationPause, then
    /// prepares guild chat and card-replace data if those modules exist. Shop events unregistered
    /// in Reset are turned back on here. The platform login call is made only for existing
    /// characters, using the current server id, level and user name.
    /// </summary>
    public void OnLoginComplete(bool bIsNewChar)
    {
        Globals.Instance.m_userData.m_bIsLoginEnd = true; //登入结束
		TCG.PlayerGuildModule playerGuildModule = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerGuildModule> ();
		if (playerGuildModule != null) 
		{
			playerGuildModule.SortChatContent();
		}

		TCG.NewCardReplaceData newCardReplaceData = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.NewCardReplaceData> ();
		if(newCardReplaceData != null)
		{
			newCardReplaceData.Init();
		}

		m_favorInfo.CurrentHomeHero.RequireRandTalk(true, FavorData.HeroBody.All); // if have not been cached
		Globals.Instance.m_ShopMgr.RegistEvent();//此处填补1.4.3商店问题
		LoginServerData serverData = TCG.DataRepository.GlobalRepo.FetchDataModule<LoginServerData>();
		if (!bIsNewChar) {
			PlatformJALBEBEX.Login(serverData.CurrServerInfo.id.Value, 
                Globals.Instance.m_userData.m_nLv,
                Globals.Instance.m_userData.strUserName.ToString ());
		}
    }

	
	/// <summary>
	/// Expects "type,status[,order]", where type is an AndroidCallBackType name or number; empty
	/// input or fewer than two fields is dropped. Enum.Parse accepts undefined numbers, so "9,x"
	/// reaches the default branch and logs a warning, while an unknown name throws. "3,EMA_PAY,abc"
	/// confirms a purchase with type 3 and order "abc", and "3,EMA_PAY" confirms one with an empty
	/// order id.
	/// </summary>
	public void AndroidCallBack(string strParam)
	{
        LogMgr.Log("AndroidCallBack ====: " + strParam);
        if (string.IsNullOrEmpty(strParam))
        {
            return;
        }
        string[] spt = strParam.Split(new char[] {','});
        if (spt.Length < 2)
        {
            LogMgr.Log("AndroidCallBack param num less 2", LogType.Warning);
            return;
        }

		var type = (AndroidCallBackType)Enum.Parse(typeof(AndroidCallBackType), spt[0]);
		LoginServerData serverData = TCG.DataRepository.GlobalRepo.FetchDataModule<LoginServerData>();
		switch (type)
		{
		case AndroidCallBackType.AliPay_Result:
		case AndroidCallBackType.WeChatPay_Result:
		case AndroidCallBackType.OneStore_Result:
		case AndroidCallBackType.JALBEBEXPay_Result:
			// The four payment results share one path: the second field is the order id, and the
			// enum's number is passed along as the purchase type.
			string orderid1 = spt[1];
			Singleton<PurchaseMgr>.Instance.ConfirmPurchase((int)type, orderid1);
			break;
		case AndroidCallBackType.EMA_SDK_Process:
			string statusStr = spt[1];
			switch(statusStr)
			{
			case "EMA_INIT_SUC":
				break;
			case "EMA_QUIT":
				Application.Quit();	
				break;
			case "EMA_LOGIN_SUC":
				break;
			case "EMA_LOGIN_CANCEL":
				Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1052);
				break;
			case "EMA_LOGIN_FALIED":
				Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1053);
				break;
			case "EMA_LOGOUT_SUC":
			case "EMA_ACCOUNTSWITCH_SUC":
				// Logs out without a platform-side logout. It then reports the role change to
				// native code only when both the real name and the current server name are
				// non-empty.
				Logout(false);
				if (!string.IsNullOrEmpty(Instance.m_userData.realName)
                    && !string.IsNullOrEmpty(serverData.CurrServerInfo.name.Value))
				{
					string createTime = 
						Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.CREATE_PLAYER_TIME);
					NativeUtil.Call("OnEMASubmitRoleData", 
					                Instance.m_userData.m_nUserID.ToString(),
					                Instance.m_userData.realName,
					                Instance.m_userData.m_nLv.ToString(),
                                    serverData.CurrServerInfo.id.Value.ToString(),
                                    serverData.CurrServerInfo.name.Value,
					                ((int)GameDefine.EMADialogType.CHANGEROLE).ToString(),
					                createTime
							);
				}
				break;
			case "EMA_LOGOUT_FALIED":
				Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1054);
				break;
			case "EMA_ACCOUNTSWITCH_FALIED":
				Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1055);
				// After a failed account switch, the error is shown and the session is still
				// logged out.
				Logout(false);
				break;
			case "EMA_PAY":
				string orderid = string.Empty;
				if (spt.Length >= 3)
				{
					orderid = spt[2];
				}
				Singleton<PurchaseMgr>.Instance.ConfirmPurchase((int)AndroidCallBackType.EMA_SDK_Process, orderid);
				break;
			case "EMA_SHOW_GAMEMENU":
				if (Singleton<SceneManager>.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_BATTLE
				    || Singleton<SceneManager>.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN)
				{
				    Singleton<UIManager>.Instance.CreateConfirm(
				            UIDefine.CONFIRM_TYPE.EXIT,
				            622,
				            delegate()
				            {
				             Quit();
				            },
				            null
				     );
				}
				break;
			}
			break;
		default:
			LogMgr.Log("AndroidCallBack Type error", LogType.Warning);
			break;
		}
	}
	
	/// <summary>
	/// Starts the delayed deposit refresh as a coroutine on this component.
	/// </summary>
	public void JALBEBEXPayRefresh(int channel)
	{
		StartCoroutine(DelayRefresh(channel));
	}
	
	/// <summary>
	/// Sends the refresh four times, at about 3, 13, 28 and 88 seconds after the start. The waits
	/// use scaled time, so SetGameRate stretches or shortens them.
	/// </summary>
	IEnumerator DelayRefresh(int nChannel)
	{
		yield return new WaitForSeconds(3);
		Singleton<NetSender>.Instance.C2S_WX_REFRESH_DEPOSIT(nChannel);
		yield return new WaitForSeconds(10);
		Singleton<NetSender>.Instance.C2S_WX_REFRESH_DEPOSIT(nChannel);
		yield return new WaitForSeconds(15);
		Singleton<NetSender>.Instance.C2S_WX_REFRESH_DEPOSIT(nChannel);
		yield return new WaitForSeconds(60);
		Singleton<NetSender>.Instance.C2S_WX_REFRESH_DEPOSIT(nChannel);
	}
	#endregion
}
