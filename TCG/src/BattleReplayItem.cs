/*
 * Displays one saved battle replay as a list entry and starts its playback. Create instantiates
 * the prefab and hands the new item its replay info and deck-store layout. OnSafeStart, the
 * TemplateBase override, then fills both players' names, hero icons, rank stair labels and ladder
 * widgets. It wires the two deck buttons and the replay button, and shows either a viewed label or
 * a play-count label from a per-record PlayerPrefs flag. Pressing replay downloads the record with
 * a time limit, parses it into packets in Globals.Instance.record_Queue, sets m_isRecord and loads
 * the replay scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

[BindInterface(typeof (IBattleReplayItem))]
public class BattleReplayItem : TemplateBase {
	#region file start

	#region field

	/// <summary>
	/// Paths are relative to this item's transform; each player's widgets sit under the matching
	/// Hero01Icon or Hero02Icon node.
	/// </summary>
	private const string m_Player1Name_PATH = "Hero01Icon/playerNameLabel";
	private const string m_Player2Name_PATH = "Hero02Icon/playerNameLabel";

	private const string m_Hero1Icon_PATH = "Hero01Icon/heroIcon";

	private const string m_Hero2Icon_PATH = "Hero02Icon/heroIcon";

	private const string m_Hero01StairRankLabel_PATH = "Hero01Icon/stairRankLabel";

	private const string m_Hero02StairRankLabel_PATH = "Hero02Icon/stairRankLabel";

	private const string m_Hero1LadderIcon_PATH = "Hero01Icon/ladderIcon";

	private const string m_Hero2LadderIcon_PATH = "Hero02Icon/ladderIcon";

	private const string m_Hero1LadderLevel_PATH = "Hero01Icon/ladderIcon/Num";

	private const string m_Hero2LadderLevel_PATH = "Hero02Icon/ladderIcon/Num";

	private const string m_Hero1LadderScore_PATH = "Hero01Icon/ladderIcon/StairScore";

	private const string m_Hero2LadderScore_PATH = "Hero02Icon/ladderIcon/StairScore";

	private const string m_cardDeckBtn1Label_PATH = "Hero01Icon/cardDeckBtn/label";

	private const string m_cardDeckBtn2Label_PATH = "Hero02Icon/cardDeckBtn/label";

	private const string m_playedCountLabel_PATH = "playedCountLabel";

	private const string m_ReplayBtnLabel_PATH = "ReplayBtn/label";

	private const string m_viewedLabel_PATH = "ViewedLabel";

	private const string m_DescLabel_PATH = "DescLabel";

	/// <summary>
	/// Keyed by the widget property name; a weak reference lets an entry be looked up again once
	/// its target has become null.
	/// </summary>
	private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();

	#endregion

	#region property

    public Dictionary<string, WeakReference> componentCache
	{
		get
		{
			return _componentCache;
		}
	}

	/// <summary>
	/// Every widget property resolves through searchComponent on each read: the first read walks
	/// the hierarchy, and later reads come from the cache.
	/// </summary>
	public UILabel m_Player1Name
	{
		get
		{
            return searchComponent<UILabel>("m_Player1Name", m_Player1Name_PATH);
		}
	}

	public UILabel m_Player2Name
	{
		get
		{
            return searchComponent<UILabel>("m_Player2Name", m_Player2Name_PATH);
		}
	}

	public UISprite m_Hero1Icon
	{
		get
		{
            return searchComponent<UISprite>("m_Hero1Icon", m_Hero1Icon_PATH);
		}
	}

	public UISprite m_Hero2Icon
	{
		get
		{
            return searchComponent<UISprite>("m_Hero2Icon", m_Hero2Icon_PATH);
		}
	}

	public UILabel m_Hero01StairRankLabel
	{
		get
		{
            return searchComponent<UILabel>("m_Hero01StairRankLabel", m_Hero01StairRankLabel_PATH);
		}
	}

	public UILabel m_Hero02StairRankLabel
	{
		get
		{
            return searchComponent<UILabel>("m_Hero02StairRankLabel", m_Hero02StairRankLabel_PATH);
		}
	}

	public UISprite m_Hero1LadderIcon
	{
		get
		{
            return searchComponent<UISprite>("m_Hero1LadderIcon", m_Hero1LadderIcon_PATH);
		}
	}

	public UISprite m_Hero2LadderIcon
	{
		get
		{
            return searchComponent<UISprite>("m_Hero2LadderIcon", m_Hero2LadderIcon_PATH);
		}
	}

	public UISprite m_Hero1LadderLevel
	{
		get
		{
            return searchComponent<UISprite>("m_Hero1LadderLevel", m_Hero1LadderLevel_PATH);
		}
	}

	public UISprite m_Hero2LadderLevel
	{
		get
		{
            return searchComponent<UISprite>("m_Hero2LadderLevel", m_Hero2LadderLevel_PATH);
		}
	}

	public UILabel m_Hero1LadderScore
	{
		get
		{
            return searchComponent<UILabel>("m_Hero1LadderScore", m_Hero1LadderScore_PATH);
		}
	}

	public UILabel m_Hero2LadderScore
	{
		get
		{
            return searchComponent<UILabel>("m_Hero2LadderScore", m_Hero2LadderScore_PATH);
		}
	}

	public UILabel m_cardDeckBtn1Label
	{
		get
		{
            return searchComponent<UILabel>("m_cardDeckBtn1Label", m_cardDeckBtn1Label_PATH);
		}
	}

	public UILabel m_cardDeckBtn2Label
	{
		get
		{
            return searchComponent<UILabel>("m_cardDeckBtn2Label", m_cardDeckBtn2Label_PATH);
		}
	}

	public UILabel m_playedCountLabel
	{
		get
		{
            return searchComponent<UILabel>("m_playedCountLabel", m_playedCountLabel_PATH);
		}
	}

	public UILabel m_ReplayBtnLabel
	{
		get
		{
            return searchComponent<UILabel>("m_ReplayBtnLabel", m_ReplayBtnLabel_PATH);
		}
	}

	public UILabel m_viewedLabel
	{
		get
		{
            return searchComponent<UILabel>("m_viewedLabel", m_viewedLabel_PATH);
		}
	}

	public UILabel m_DescLabel
	{
		get
		{
            return searchComponent<UILabel>("m_DescLabel", m_DescLabel_PATH);
		}
	}

	#endregion

	#region method

	/// <summary>
	/// Returns the cached component for name, or finds it under path, caches a weak reference to it
	/// and returns it.
	/// </summary>
	private T searchComponent<T>(string name, string path) where T : UnityEngine.Component
	{
		UnityEngine.Object component = null;
		WeakReference componentRef;
        componentCache.TryGetValue(name, out componentRef);
		// The static object.Equals(null, x) is true only when x is null, so both a first lookup
		// and a target that has since become null lead to a fresh search.
		if (Equals(null, componentRef) || Equals(null, componentRef.Target))
		{
			// The path must exist under this transform, since FindChild yields null otherwise and
			// the GetComponent call then throws.
			component = transform.FindChild(path).GetComponent<T>();
			componentRef = new WeakReference(component);
            // The indexer overwrites a stale entry; Add would throw on a key that is already
            // present.
            componentCache[name] = componentRef;
		}
		else
		{
			component = (T)componentRef.Target;
		}
		return (T)component;
	}

	/// <summary>
	/// Shares the same dictionary as the generic overload, so any one name must be used with only
	/// one of the two, or the cast on the cached target fails.
	/// </summary>
	private UnityEngine.GameObject searchComponent(string name, string path)
	{
		UnityEngine.Object component = null;
		WeakReference componentRef;
        componentCache.TryGetValue(name, out componentRef);
		if (Equals(null, componentRef) || Equals(null, componentRef.Target))
		{
			component = transform.FindChild(path).gameObject;
			componentRef = new WeakReference(component);
            componentCache[name] = componentRef;
		}
		else
		{
			component = (UnityEngine.GameObject)componentRef.Target;
		}
		return (UnityEngine.GameObject)component;
	}


	/// <summary>
	/// Each RespondData_ wrapper passes its widget's path constant to the base RespondData, so a
	/// responder for a data-module field is tied to that widget; the wrappers below follow the same
	/// pattern.
	/// </summary>
	private void RespondData_Player1Name(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
	{
		RespondData<UILabel>(m_Player1Name_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_Player2Name(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
	{
		RespondData<UILabel>(m_Player2Name_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_Hero1Icon(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
	{
		RespondData<UISprite>(m_Hero1Icon_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_Hero2Icon(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
	{
		RespondData<UISprite>(m_Hero2Icon_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_Hero01StairRankLabel(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
	{
		RespondData<UILabel>(m_Hero01StairRankLabel_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_Hero02StairRankLabel(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
	{
		RespondData<UILabel>(m_Hero02StairRankLabel_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_Hero1LadderIcon(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
	{
		RespondData<UISprite>(m_Hero1LadderIcon_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_Hero2LadderIcon(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
	{
		RespondData<UISprite>(m_Hero2LadderIcon_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_Hero1LadderLevel(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
	{
		RespondData<UISprite>(m_Hero1LadderLevel_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_Hero2LadderLevel(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
	{
		RespondData<UISprite>(m_Hero2LadderLevel_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_Hero1LadderScore(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
	{
		RespondData<UILabel>(m_Hero1LadderScore_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_Hero2LadderScore(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
	{
		RespondData<UILabel>(m_Hero2LadderScore_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_cardDeckBtn1Label(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
	{
		RespondData<UILabel>(m_cardDeckBtn1Label_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_cardDeckBtn2Label(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
	{
		RespondData<UILabel>(m_cardDeckBtn2Label_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_playedCountLabel(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
	{
		RespondData<UILabel>(m_playedCountLabel_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_ReplayBtnLabel(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
	{
		RespondData<UILabel>(m_ReplayBtnLabel_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_viewedLabel(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
	{
		RespondData<UILabel>(m_viewedLabel_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_DescLabel(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
	{
		RespondData<UILabel>(m_DescLabel_PATH, interestDataMdl, interestDataField, responder);
	}


	#endregion

	#endregion

	#region .ctor

	/// <summary>
	/// Gives TemplateBase the template UI depth.
	/// </summary>
	public BattleReplayItem() : base (UIDefine.UI_DEPTH.TEMPLATE) { }

	#endregion

	#region attribute
	/// <summary>
	/// Set by Create and used by the two deck button callbacks to show a player's cards.
	/// </summary>
	private LayoutDeckStore layoutDeckStore;

	/// <summary>
	/// Handle of the scene load started by LoadScene.
	/// </summary>
	private AsyncOperation async;
	/// <summary>
	/// Set by Create; OnSafeStart and the download read it, so it must be assigned before
	/// OnSafeStart runs.
	/// </summary>
	private BattleReplayMgr.BattleReplayInfo replayInfo;
	#endregion

	private const string BATTLE_REPLAY_ITEM_PATH = "Prefab/UI/TemplateUI/BattleReview/BattleReplayItem";

	/// <summary>
	/// Builds an item from the replay prefab. Example: index 3 names the object "replayItem03", and
	/// index 123 gives "replayItem123" because PadLeft only pads and never cuts.
	/// </summary>
	public static BattleReplayItem Create(BattleReplayMgr.BattleReplayInfo replayInfo, int index, LayoutDeckStore layoutDeckStore)
	{
		var prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(BATTLE_REPLAY_ITEM_PATH);
		var go = Instantiate(prefab) as GameObject;
		go.name = "replayItem" + index.ToString().PadLeft(2, '0');
		var item = go.GetComponent<BattleReplayItem>();
		// The prefab may not carry the component, in which case it is added here.
		if (item == null) item = go.AddComponent<BattleReplayItem>();
		item.replayInfo = replayInfo;
		item.layoutDeckStore = layoutDeckStore;
		return item;
	}

	#region override TemplateBase
	protected override void OnSafeStart()
	{
		base.OnSafeStart();
		m_Player1Name.text = replayInfo.name1;
		m_Player2Name.text = replayInfo.name2;

		m_Hero1Icon.spriteName = replayInfo.heroId1;
		m_Hero1Icon.MakePixelPerfect();
		m_Hero2Icon.spriteName = replayInfo.heroId2;
		m_Hero2Icon.MakePixelPerfect();
		// RankStair combines stair and score into the ID, RankNum, StairScore and IsLegend values
		// used below.
		var rankStair1 = new TCG.RankStair(replayInfo.stair1, replayInfo.score1);
		var rankStair2 = new TCG.RankStair(replayInfo.stair2, replayInfo.score2);
		var datas = StaticData.GetDataList<StairInfo>(StaticData.DataType.DT_Stair_Config);
		// Finds the stair config whose ID equals the ID of a RankStair built from the same stair
		// and score, and shows that entry's BattleName.
		var stair1 = datas.Find((config) =>
		{
			return config.ID.Equals(new TCG.RankStair(replayInfo.stair1, replayInfo.score1).ID);
		});
		m_Hero01StairRankLabel.text = stair1.BattleName;
		var stair2 = datas.Find((config) =>
		{
			return config.ID.Equals(new TCG.RankStair(replayInfo.stair2, replayInfo.score2).ID);
		});
		m_Hero02StairRankLabel.text = stair2.BattleName;

		// The ladder level sprite in RankLevelAtlas is named by the rank number, so a RankNum of 3
		// selects the sprite "3".
		MGUtility.ChangeAtlas(m_Hero1LadderLevel, "RankLevelAtlas", rankStair1.RankNum.ToString(), false);
		MGUtility.ChangeAtlas(m_Hero2LadderLevel, "RankLevelAtlas", rankStair2.RankNum.ToString(), false);

		m_Hero1LadderScore.text = rankStair1.StairScore + "";
		m_Hero2LadderScore.text = rankStair2.StairScore + "";

		// The ladder score label is shown only for legend stairs; for other stairs its text is set
		// but stays hidden.
		m_Hero1LadderScore.gameObject.SetActive(rankStair1.IsLegend);
		m_Hero2LadderScore.gameObject.SetActive(rankStair2.IsLegend);

		// Button and label texts come from MessageManager message IDs; the text for 1607 is used
		// as a format string that receives watchCount.
		m_cardDeckBtn1Label.text = MessageManager.Instance.GetMessageInfo(1605);
		m_cardDeckBtn2Label.text = MessageManager.Instance.GetMessageInfo(1605);
		m_ReplayBtnLabel.text = MessageManager.Instance.GetMessageInfo(1606);
		m_playedCountLabel.text = string.Format(MessageManager.Instance.GetMessageInfo(1607), replayInfo.watchCount);
		m_viewedLabel.text = MessageManager.Instance.GetMessageInfo(1608);
		m_DescLabel.text = replayInfo.description;

		// The flag passed to ShowPlayerCardDetail tells which side to show: true for player 1,
		// false for player 2.
		RespondButtonClick("Hero01Icon/cardDeckBtn", (go) =>
		{
			layoutDeckStore.ShowPlayerCardDetail(replayInfo, true);
		});

		RespondButtonClick("Hero02Icon/cardDeckBtn", (go) =>
		{
			layoutDeckStore.ShowPlayerCardDetail(replayInfo, false);
		});

		// The watched flag key joins the REP enum name, isFvf and recordIndex, so the same record
		// index under a different isFvf value has its own flag. The default -999 marks a key that
		// was never stored.
		int isWatch = Singleton<PlayerPrefsManager>.Instance.GetListData<int>(PrefsListType.REP, PrefsDataType.INT, PrefsListType.REP.ToString() + replayInfo.isFvf + replayInfo.recordIndex, 0, -999);
		if (isWatch == -999)
		{
			// On first sight the flag is stored as 0, so the entry exists from then on.
			Singleton<PlayerPrefsManager>.Instance.SetListData(PrefsListType.REP, PrefsDataType.INT, PrefsListType.REP.ToString() + replayInfo.isFvf + replayInfo.recordIndex, 0);
		}
		// Exactly one of the two labels shows: viewed when the flag is above 0, the play count
		// otherwise. A new record reads -999, is stored as 0, and shows its play count.
		m_viewedLabel.gameObject.SetActive((isWatch > 0));
		m_playedCountLabel.gameObject.SetActive((isWatch <= 0));

		// A click starts a download with a 5-second limit and sets the flag to 1 straight away,
		// whatever the download's outcome; the labels switch only when the item is built again.
		RespondButtonClick("ReplayBtn", (go) =>
		{
			StartCoroutine(GetBattleRecord(5f));
			Singleton<PlayerPrefsManager>.Instance.SetListData(PrefsListType.REP, PrefsDataType.INT, PrefsListType.REP.ToString() + replayInfo.isFvf + replayInfo.recordIndex, 1);
		});
	}
	#endregion

	#region download battle record
    /// <summary>
    /// Coroutine that shows the waiting overlay, fetches the record from urls.getRecordInfoURL and
    /// passes its bytes to ReadRecord. A timeout or a request error only unlocks the overlay and
    /// stops.
    /// </summary>
    private IEnumerator GetBattleRecord(float timeLimit)
    {
        Singleton<TemplateWaiting>.Instance.OnShowWaiting(true, string.Empty, true, true, timeLimit);
        // A negative limit is clamped to 0, so the download gives up on the first frame it is
        // still running.
        if (timeLimit < 0)
		{
			timeLimit = 0;
		}

        WWW _www = new WWW(urls.getRecordInfoURL(replayInfo.recordName, replayInfo.isFvf));
		float _timePassed = 0;
		// Time is summed from frame deltas while polling once per frame. With a limit of 5 and
		// frames of about 0.016 s, the request gets roughly 300 frames.
		while (!_www.isDone)
		{
			_timePassed += Time.deltaTime;
			if (_timePassed > timeLimit)
			{
				Singleton<TemplateWaiting>.Instance.UnLock();
				yield break;
			}
			yield return null;
		}

		if (!string.IsNullOrEmpty(_www.error))
		{
			_www.Dispose();
			Singleton<TemplateWaiting>.Instance.UnLock();
			yield break;
		}

		// The overlay is unlocked before parsing, because a successful parse goes on to load
		// another scene.
		Singleton<TemplateWaiting>.Instance.UnLock();
        ReadRecord(_www.bytes);
    }

    /// <summary>
    /// Parses a record made of packets laid back to back and, if the whole buffer parses, starts
    /// the replay scene.
    /// </summary>
    private void ReadRecord(byte[] bytes)
    {
        // Buffers under 200 bytes count as no record; nothing is changed and no scene loads.
        if (bytes.Length < 200)
            return;

        BinaryReader br_data = new BinaryReader(new MemoryStream(bytes));
        int packetSize = 0;
        // The queue is replaced before parsing, so any earlier packets are dropped, and packets
        // parsed before a failure stay in it.
        Globals.Instance.record_Queue = new Queue<Packet>();
        while (br_data.BaseStream.Length > br_data.BaseStream.Position)
        {
            try
            {
                // Each packet header is a little-endian UInt16 size, then type, frequency and flag
                // bytes and an Int32 version, 9 bytes in all.
                packetSize = br_data.ReadUInt16();
                Packet.PacketTypeS2C packetType = (Packet.PacketTypeS2C)br_data.ReadByte();
                int packetFreq = br_data.ReadByte();
                byte packetVerify = br_data.ReadByte();
                // Bit 1 of the flag byte is read as encryption and bit 0 as compression.
                byte packetEncrypt = (byte)(packetVerify & 2);
                byte packetCompress = (byte)(packetVerify & 1);
                int packetVersion = br_data.ReadInt32();
                // The size counts everything after the size field itself, so its 7 header bytes
                // are subtracted. Example: size 27 gives a 20-byte payload, and the packet takes
                // 29 bytes in total.
                byte[] packetData = new byte[packetSize - 7];
                br_data.Read(packetData, 0, packetData.Length);

                Packet packet = Packet.Parse(packetType, packetData, packetFreq, packetVersion);
                Globals.Instance.record_Queue.Enqueue(packet);
            }
            catch (Exception)
            {
                br_data.Close();
                return;
            }
        }
        br_data.Close();
		// Set only once the whole buffer has been parsed.
		Globals.Instance.m_isRecord = true;
        StartCoroutine(LoadScene());
    }

    /// <summary>
    /// Loads the replay scene asynchronously; with allowSceneActivation true, the scene activates
    /// as soon as it has loaded.
    /// </summary>
    private IEnumerator LoadScene()
	{
        async = Application.LoadLevelAsync("SceneBattleRecord");
		async.allowSceneActivation = true;
		yield return async;
	}
	#endregion
}
