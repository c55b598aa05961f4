/*
 * Runs the PvP matchmaking loading screen. Awake caches the widgets, fills in the player's hero
 * portrait, name and alignment background, wires the back and voice buttons and subscribes to
 * battle-start and stop-matching events. Start begins loading the battle scene with activation
 * held back. When BATTLE_START arrives, the back button is hidden and the matching animation moves
 * to state 2; Update then releases the held scene once PVPAnimation3 has played through.
 * RandomRangHero cycles placeholder opponents from the matching config until TrueEnemyHero shows
 * the real one, and ReturnBack with state 0 abandons the match and returns to the main scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

#region PVP loading 界面
public class  LayoutPVPReady : MonoBehaviour
{
	const string CARD_IMAGE_NAME = "Card/CardBg/Alignment/Alignment_";
	const string ICON_IMAGE_NAME = "Card/CardIcon/";
	const string ICON_IMAGE_ALPHA_NAME = "Card/CardIcon/Alpha/";

	/// <summary>
	/// Set by LoadScene; Update and ReturnBack set its allowSceneActivation to let the battle scene
	/// appear.
	/// </summary>
	AsyncOperation async;
    //tex 材质，texture图片地址,lab label,obj 挂载控件
    UITexture m_turEnemyIcon;		//敌人头像
	UITexture m_turSelfIcon;		//自己头像
	UILabel m_labEnemyName;		//敌人名字
	UILabel m_labSelfName;			//自己名字
	UITexture m_turEnemyAlign;		//敌人阵营
	UITexture m_turSelfAlign;		//自己阵营
	GameObject m_objBackBtn;

	UITexture m_turSmallEnemyIcon;	//微缩的敌人头像
	UITexture m_turSmallSelfIcon;	//微缩的自己头像
    /// <summary>
    /// Holds the entries RandomRangHero has taken out of m_listMatching; they are put back after
    /// every 10 picks.
    /// </summary>
    List<MatchingInfo> m_listRemove = new List<MatchingInfo>();
    List<MatchingInfo> m_listMatching = new List<MatchingInfo>();	//随机描述动画的内容

	/// <summary>
	/// Number of picks since the last restore; it goes back to 0 at 10.
	/// </summary>
	int m_nIndex;				//循环匹配的索引
	/// <summary>
	/// Set by OnBattleStartHandle; Update checks the animation only once this is true.
	/// </summary>
	bool m_isLoadOver;
    GameObject m_obj;
    Animator m_aniPVPMatching;
    private GroupHeroData heroData;

    void Awake()
    {
        m_obj = gameObject;
        m_aniPVPMatching = m_obj.GetComponent<Animator>();
        m_turEnemyIcon = MGUtility.GetCompt<UITexture>(m_obj, "MainWidget/EnemyHero/HeroIcon");
        m_turSelfIcon = MGUtility.GetCompt<UITexture>(m_obj, "MainWidget/SelfHero/HeroIcon");
        m_turEnemyAlign = MGUtility.GetCompt<UITexture>(m_obj, "MainWidget/EnemyHero/HeroCardBack");
        m_turSelfAlign = MGUtility.GetCompt<UITexture>(m_obj, "MainWidget/SelfHero/HeroCardBack");
        m_turSmallEnemyIcon = MGUtility.GetCompt<UITexture>(m_obj, "Panel/Emerytk/EmeryIcon");
        m_turSmallSelfIcon = MGUtility.GetCompt<UITexture>(m_obj, "Panel/SelfTk/SelfIcon");
        m_labEnemyName = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/EnemyHero/HeroName/HeroNameLabel");
        m_labSelfName = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/SelfHero/HeroName/HeroNameLabel");
        m_objBackBtn = MGUtility.GetObj(m_obj, "BackBtn");
        UIEventListener.Get(m_objBackBtn).onClick = new UIEventListener.VoidDelegate(OnClickBack);

        // Init writes to the widgets fetched above, so it must run after them.
        Init();                 //初始化
        ListenEvent();          //注册监听事件
        Singleton<SoundManager>.Instance.PlayBGM("match");
        GameObject CVtrigger = MGUtility.GetObj(m_obj, "MainWidget/CVTrigger");
        UIEventListener.Get(CVtrigger).onClick = new UIEventListener.VoidDelegate(OnCVTrigger);
    }

    void Start()
    {
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniPVPMatching, "State", 1, true);
        StartCoroutine(LoadScene());
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/FindingLab").text = MessageManager.Instance.GetMessageInfo(2920, new string[0]) + "...";
        MGUtility.GetCompt<UILabel>(this.gameObject, "BackBtn/Label").text = MessageManager.Instance.GetMessageInfo(404, new string[0]);
    }

    void Init()
	{
        // Copies the config entries so that RandomRangHero removes from this list rather than from
        // the one StaticData returns.
        for (int _count = 0; _count < StaticData.GetDataList<MatchingInfo>(StaticData.DataType.DT_Matching_Config).Count; _count++)
        {
            m_listMatching.Add(StaticData.GetDataList<MatchingInfo>(StaticData.DataType.DT_Matching_Config)[_count]);
        }
        m_labSelfName.text = Globals.Instance.m_userData.strUserName;

        // When the last layout was the arena, the hero comes from the arena hero config entry
        // matching the arena data's hero ID. The chosen card group ID in ModuleGIMainMenu is
        // overwritten with it, so later reads such as OnCVTrigger see the arena hero.
        if (Singleton<UIManager>.Instance.GetLastOpenLayout(false) == UIDefine.LAYOUT_TYPE.LayoutArenaUI)
        {
            List<ArenaHeroInfo> list = StaticData.GetDataList<ArenaHeroInfo>(StaticData.DataType.DT_ArenaHero_Config);
            ArenaHeroInfo ArenaHeroInfo = list.Find(_info => _info.nID == Globals.Instance.m_arenaData.m_nHeroId);
            ModuleGIMainMenu.Instance.m_nChoseCardGroupID = ArenaHeroInfo.nHeroID;
            heroData = new GroupHeroData(ModuleGIMainMenu.Instance.m_nChoseCardGroupID, false);
        }
        else
        {
            heroData = new GroupHeroData(ModuleGIMainMenu.Instance.m_nChoseCardGroupID, false);
        }

        CardInfo m_cardconfig = null;
        // The card config found by the hero's card ID supplies the icon, its alpha texture and the
        // alignment background used below.
        StaticData.ms_cardConfigDic.TryGetValue(heroData.m_heroinfo.nHeroCardId, out m_cardconfig);

        //小头像
        //注意:   须兼容副官皮肤,用局部变量只有一种情况(副官设定为自己)
        m_turSelfIcon.shader = GameDefine.NGUI_SHADER_COLOR_ALPHA_SPLIT;
        m_turSelfIcon.SetMainTexture(Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(m_cardconfig.ICON_PNG), Singleton<GameDataManager>.Instance.LoadCardTextureAlpha(m_cardconfig.nID + ""));
        //阵营背景
        m_turSelfAlign.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(m_cardconfig.CARDBG_PNG) as Texture;
        //显示英雄圆框
        m_turSmallSelfIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(heroData.m_strCircleIconName) as Texture;
        m_turSmallSelfIcon.MakePixelPerfect();
	}

	void ListenEvent()
	{
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_START, OnBattleStartHandle, false);
		EventManager.RegisterEvent( GameEvent.EventType.UI_BATTLEMAINUI_STOP_MATCHING, ReturnBack, false );	//切界面，战斗结束
	}
	void OnDestroy()
	{
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_START, OnBattleStartHandle);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_BATTLEMAINUI_STOP_MATCHING, ReturnBack);	//切界面，战斗结束
	}
	
	/// <summary>
	/// The battle scene stays inactive until the battle has started and the PVPAnimation3 state on
	/// layer 0 reaches normalizedTime 1, that is, has played through once.
	/// </summary>
	void Update()
	{
		//找敌人的动画播放完后，激活场景
		if ( m_isLoadOver && m_aniPVPMatching.GetCurrentAnimatorStateInfo(0).IsName("PVPAnimation3"))
		{
			if(m_aniPVPMatching.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
			{
				@async.allowSceneActivation = true;
			}
		}
    }

    void OnCVTrigger(GameObject obj)
    {
        int groupID = ModuleGIMainMenu.Instance.m_nChoseCardGroupID;
        // Integer Random.Range excludes its maximum, so the clip is one of talk1 to talk10.
        int rangeNum = Random.Range(1, 11);
        string soundstr = "talk" + rangeNum;
        Singleton<SoundManager>.Instance.PlayCV(groupID, soundstr);
    }

	void OnClickBack( GameObject obj )
	{
        // Friend battles are cancelled through the social manager and return to the menu
        // immediately via the stop event with state 0. Other modes return so once the server confirms the stop.
        if (BattleData.Instance.m_battleType == BATTLE_TYPE.BATTLE_FRIEND)
        {
            EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_STOP_MATCHING, new object[] { 0 });
            Globals.Instance.m_socialMgr.Net_CancelBattle(Globals.Instance.m_userData.m_nUserID);
        }
        else
            Singleton<NetSender>.Instance.CS_ReqStopPVP(err => { if (err == 0) EventManager.SendEvent(GameEvent.EventType.UI_BATTLEMAINUI_STOP_MATCHING, new object[] { 0 }); });
	}

	/// <summary>
	/// With activation disabled, Unity keeps the operation unfinished until allowSceneActivation is
	/// set. This coroutine therefore waits until Update or ReturnBack releases it.
	/// </summary>
	IEnumerator LoadScene()
	{
		@async = Application.LoadLevelAsync( "SceneBattle" );
		@async.allowSceneActivation = false; 	//挂起加载完的是否显示阻塞
		yield return @async;
	}
	/// <summary>
	/// Hiding the back button here means the match can no longer be cancelled once the battle has
	/// started.
	/// </summary>
	void OnBattleStartHandle(object[] args)
	{
        //隐藏并禁用BackBtn
        m_objBackBtn.SetActive(false);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniPVPMatching, "State", 2, true);
		m_isLoadOver = true;
	}

	/// <summary>
	///  直接读取配置中的数据作为敌人的随机描述，优化
	/// </summary>
	public void RandomRangHero()
	{
		// Integer Random.Range excludes its upper bound, so the index lies between 0 and Count-2;
		// the clamp stops it from going below 0.
		int rangIndex = Random.Range(0, m_listMatching.Count - 1 );	//随机1个索引
		rangIndex = rangIndex < 0 ? 0 : rangIndex;
		
		string strIconFile = ICON_IMAGE_NAME + m_listMatching[rangIndex].strIcon;
		string strIconFileAlpha = ICON_IMAGE_ALPHA_NAME + m_listMatching[rangIndex].strIcon;
		string strAlignFile = CARD_IMAGE_NAME + m_listMatching[rangIndex].nAlign;
		m_labEnemyName.text = MultiLanguageMgr.Instance.GetStr(m_listMatching[rangIndex].strName);
        m_turEnemyIcon.shader = GameDefine.NGUI_SHADER_COLOR_ALPHA_SPLIT;
        m_turEnemyIcon.SetMainTexture(Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(strIconFile), Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(strIconFileAlpha));
        m_turEnemyAlign.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(strAlignFile) as Texture;

		// Because each pick is removed, no opponent repeats within a round of 10. With 15 entries,
		// for example, 5 remain after the 10th pick, and then all 15 are restored at the end of
		// the list.
		m_listRemove.Add( m_listMatching[rangIndex] );	//复制1个对象添加到删除列表
		m_listMatching.Remove( m_listMatching[rangIndex] );
		m_nIndex++;
		if ( m_nIndex >= 10 )	//循环10次后还原研究数据
		{
			m_nIndex = 0;
			for ( int i = 0; i < m_listRemove.Count; i++ )	//恢复数据
			{
				m_listMatching.Add( m_listRemove[i] );
			}
			m_listRemove.Clear();
		}
	}

	public void TrueEnemyHero()
	{
        int m_skinId = BattleData.Instance.m_enemyData.m_skinId;
        // The enemy skin ID is passed with true, whereas Init passes false. If no hero info
        // results, the placeholder opponent stays on screen.
        GroupHeroData heroData = new GroupHeroData(m_skinId,true);
        if (heroData.m_heroinfo == null)
            return;
		
		m_labEnemyName.text = BattleData.Instance.m_enemyData.m_strName;
        
        CardInfo m_cardconfig = null;
        StaticData.ms_cardConfigDic.TryGetValue(heroData.m_heroinfo.nHeroCardId, out m_cardconfig);

        //敌方头像
        m_turEnemyIcon.shader = GameDefine.NGUI_SHADER_COLOR_ALPHA_SPLIT;
        m_turEnemyIcon.SetMainTexture(Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(m_cardconfig.ICON_PNG), Singleton<GameDataManager>.Instance.LoadCardTextureAlpha(m_cardconfig.nID + ""));
        // 阵营背景
        m_turEnemyAlign.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(m_cardconfig.CARDBG_PNG) as Texture;
        //显示敌方副官圆框
        m_turSmallEnemyIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(heroData.m_strCircleIconName) as Texture;
        m_turSmallEnemyIcon.MakePixelPerfect();
 	}
	/// <summary>
	/// 匹配成功/没成功/取消匹配,切界面，战斗结束
	/// </summary>
	/// <param name="args">匹配成功0|匹配没成功1|战斗结束2</param>
	void ReturnBack(object[] args)
	{
		// Only state 0 is acted on. It sends the balance request, closes the battle server
		// connection, sets the game status back to in-game, releases the held battle scene
		// activation and then changes to the main scene. Any other state does nothing.
		int state = (int)args[0];
		switch ( state )
		{
		case 0: 
			Singleton<NetSender>.Instance.CS_BALANCE();
			Singleton<NetManager>.Instance.CloseBattleSer();
			Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_GAME;
			@async.allowSceneActivation = true;
			Singleton<SceneManager>.Instance.ChangeScene( SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN );
			break;
		}
	}
}
#endregion
