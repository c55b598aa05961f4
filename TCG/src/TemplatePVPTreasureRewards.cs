/*
 * Plays a reward animation that reveals rewards one at a time and waits for the player to confirm.
 * Create stores the reward and split collections and starts PlayAnimation. OnSafeAwake reads slot
 * layouts from children named item1, item2 and so on, where layout N holds N target slots. For
 * each reward, PlayAnimation adds an item, overlays a decompose widget if the reward is split,
 * pops the item's scale, and then moves every item shown so far into the slots of the layout for
 * the current count. After the last reward it shows the claim button, waits for a click, then runs
 * the callback and closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TCG;
using DG.Tweening;
using tcgData;
using teltaRix;
using UnityEngine;

/// <summary>
/// 奖励界面
/// </summary>
[BindInterface(typeof(ITemplatePVPTreasureReward))]
public class TemplatePVPTreasureRewards : TemplateBase, ITemplateRewardUI, ITemplateRewardUIWithCardPrefab, ITemplateRewardUIWithItemPrefab
{
	/// <summary>
	/// 奖励领取按钮
	/// </summary>
	private const string GetRewardBtn_PATH = "GetRewardBtn";
	/// <summary>
	/// Fetched through the weak-reference cache, using its path as the key.
	/// </summary>
	public virtual GameObject GetRewardBtn
	{
		get
		{
			return searchComponent(GetRewardBtn_PATH, GetRewardBtn_PATH);
		}
	}
	/// <summary>
	/// 奖励动画起点坐标
	/// </summary>
	private const string StartDisplayPos_PATH = "item/StartPos";
	public virtual Transform StartDisplayPos
	{
		get
		{
			return searchComponent<Transform>("StartDisplayPos", StartDisplayPos_PATH);
		}
	}

	private const string PrefebPath = "Prefab/UI/TemplateUI/PVPTreasure/TemplatePVPTreasureRewards";

	/// <summary>
	/// Prefab for the overlay added to split rewards; PlayAnimation loads it once per run.
	/// </summary>
	private const string TemplateDecompose = "Prefab/UI/TemplateUI/ShopUI/TemplateDecomposeUI2";

	public TemplatePVPTreasureRewards()
		: base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}

	public virtual Dictionary<String, WeakReference> componentCache
	{
		get
		{
			return _componentCache;
		}
	}

	private Dictionary<String, WeakReference> _componentCache = new Dictionary<String, WeakReference>();

	private T searchComponent<T>(String name, String path) where T : Component
	{
		UnityEngine.Object obj = null;
		WeakReference weakRef;
		componentCache.TryGetValue(name, out weakRef);
		if (Equals(null, weakRef) || Equals(null, weakRef.Target))
		{
			obj = transform.FindChild(path).GetComponent<T>();
			weakRef = new WeakReference(obj);
			componentCache[name] = weakRef;
		}
		else
		{
			obj = (T)weakRef.Target;
		}
		return (T)obj;
	}

	private GameObject searchComponent(String name, String path)
	{
		UnityEngine.Object obj = null;
		WeakReference weakRef;
		componentCache.TryGetValue(name, out weakRef);
		if (Equals(null, weakRef) || Equals(null, weakRef.Target))
		{
			obj = transform.FindChild(path).gameObject;
			weakRef = new WeakReference(obj);
			componentCache[name] = weakRef;
		}
		else
		{
			obj = (GameObject)weakRef.Target;
		}
		return (GameObject)obj;
	}

	private void RespondData_StartDisplayPos(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<Transform> responder)
	{
		RespondData(StartDisplayPos_PATH, interestDataMdl, interestDataField, responder);
	}

	/// <summary>
	/// rewards and splits are read in step and paired by position, not by key, so both must list
	/// entries in the same order.
	/// </summary>
	ICollection<KeyValuePair<int, int>> rewards;
	ICollection<KeyValuePair<int, bool>> splits;

	Action OnAnimationFinished;


	/// <summary>
	/// The coroutine starts before OnAnimationFinished is assigned. This works because the callback
	/// is only read after the button click. The coroutine's first pass runs at once and stops at
	/// the per-reward yield, before any item is inserted.
	/// </summary>
	public static TemplatePVPTreasureRewards Create(ICollection<KeyValuePair<int, int>> rewards,ICollection<KeyValuePair<int,bool>> splits, Action onfinished)
	{
		GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PrefebPath);
		GameObject gameObj = GameObject.Instantiate(prefab) as GameObject;
		var com = gameObj.GetComponent<TemplatePVPTreasureRewards>();
		if (com == null) com = gameObj.AddComponent<TemplatePVPTreasureRewards>();
		com.rewards = rewards;
		com.splits = splits;
		com.StartCoroutine(com.PlayAnimation());
		com.OnAnimationFinished = onfinished;
		return com;
	}
	/// <summary>
	/// For layout item3, the children item0, item1 and item2 fill AnimationConfig[3][0..2]. Layouts
	/// are read from item1 upward until a name is missing.
	/// </summary>
	protected override void OnSafeAwake()
	{
		//cache动画的坐标，存于item{i} => item{j}
		int i = 1;
		while (true)
		{
			Transform startObj = transform.FindChild(String.Format("item{0}", i));
			if (startObj == null)
			{
				break;
			}
			if (!AnimationConfig.ContainsKey(i))
			{
				AnimationConfig[i] = new Dictionary<int, GameObject>();
			}
			int j = 0;
			while (true)
			{
				var subitem = startObj.FindChild(String.Format("item{0}", j)).gameObject;
				AnimationConfig[i][j] = subitem;
				j++;
				if (j == i)
					break;
			}
			i++;
		}
		//隐藏领取按钮
		GetRewardBtn.SetActive(false);
	}

	protected override void OnSafeStart()
	{
		MGUtility.GetCompt<UILabel>(gameObject, "GetRewardBtn/Label").text = MessageManager.Instance.GetMessageInfo(1901);
	}


	private Dictionary<int, Dictionary<int, GameObject>> AnimationConfig = new Dictionary<int, Dictionary<int, GameObject>>();
	public IEnumerator PlayAnimation()
	{
		// Waits frame by frame until Create has set rewards.
		while (this.rewards == null)
		{
			yield return null;
		}
		// rewardCount is computed but never used.
		int rewardCount = rewards.Count;
		var wait = true;

		var cachedItem = new List<Transform>();
		int idx = 1;

		GameObject DecomposePrefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateDecompose);

		using (var itSplit = splits.GetEnumerator())
		foreach (var kv in rewards)
		{
			itSplit.MoveNext();
			yield return null;
			var item = this.InsertRewardItem(kv.Key, kv.Value, StartDisplayPos.parent, false, true);
			UIWidget wgt = item.GetComponent<UIWidget>();

			// A split reward gets the decompose overlay, set five depth steps above the item's
			// widget.
			if (itSplit.Current.Value)
			{
				GameObject decomposeObj = GameObject.Instantiate(DecomposePrefab) as GameObject;
				decomposeObj.transform.parent = item.transform;
				decomposeObj.transform.localScale = Vector3.one;
				TemplateDecomposeUI decomposeCom = decomposeObj.GetComponent<TemplateDecomposeUI>();
				decomposeCom.ReInit(kv.Key);
				UIWidget decomposeWgt = decomposeObj.GetComponent<UIWidget>();
				if (decomposeWgt != null)
				{
					decomposeWgt.SetDepthRecursively(wgt.depth + 5, true);
				}

			}
			// Raises the base depth for each later reward: 50, 100, 150 and so on.
			wgt.SetDepthRecursively(50 * idx);

			// Scales the item up to 1.5 over 0.3 seconds, waits for the tween's finish callback,
			// then scales it back to 1.
			var scaleUp = TweenScale.Begin(item.gameObject, 0.3f, 1.5f * Vector3.one);
			scaleUp.method = UITweener.Method.EaseInOut;
			var animIdx = 0;

			wait = true;
			scaleUp.SetOnFinished(() => { wait = false; });
			while (wait)
			{
				yield return null;
			}

			var scaleOff = TweenScale.Begin(item.gameObject, 0.3f, Vector3.one);
			scaleOff.method = UITweener.Method.EaseOut;
			wait = true;
			scaleOff.SetOnFinished(() => { wait = false; });
			while (wait)
			{
				yield return null;
			}

			cachedItem.Add(item);

			// After the third reward, for example, the three items tween to AnimationConfig[3][0],
			// [1] and [2] in the order they were shown. There must be a layout for every reward
			// count reached.
			cachedItem.ForEach((animatedItem) =>
			{
				var p = TweenPosition.Begin(animatedItem.gameObject, 0.3f, AnimationConfig[idx][animIdx].transform.localPosition);
				var s = TweenScale.Begin(animatedItem.gameObject, 0.3f, AnimationConfig[idx][animIdx].transform.localScale);
				p.method = UITweener.Method.EaseOut;
				s.method = UITweener.Method.EaseOut;
				animIdx++;
			});
			idx++;
			yield return new WaitForSeconds(0.5f);
		}

		// After a half-second pause, the claim button appears and the coroutine waits for it to be
		// clicked.
		yield return new WaitForSeconds(0.5f);

		GetRewardBtn.SetActive(true);

		wait = true;
		RespondButtonClick(GetRewardBtn, (go) => { wait = false; });
		while (wait)
			yield return null;

		// The callback runs before the panel closes.
		if (OnAnimationFinished != null)
		{
			OnAnimationFinished();
			Close();
		}
	}


	/// <summary>
	/// Textures held in this list are released through Prerender when the template is destroyed.
	/// </summary>
	private BetterList<Texture> _cachedTex = new BetterList<Texture>();
	public BetterList<Texture> m_cachedTex
	{
		get
		{
			return _cachedTex;
		}
	}
	protected override void OnSafeDestroy()
	{
		foreach (var tex in m_cachedTex)
		{
			Prerender.ReleaseTexture(tex);
		}

	}


	#region ITemplateRewardRU

	#region rewardcardUI
	private const string TemplateChapterBaseArrayCard = "Prefab/UI/TemplateUI/PVEPrefab/TemplateChapterBaseArrayCard";

	private const string TemplateCardRewardPrefab = "Prefab/UI/TemplateUI/PVPTreasure/TemplatePVPRewardCard";

	/// <summary>
	/// Reward-card prefab path given to the reward UI interface.
	/// </summary>
	public string TemplateRewardCard
	{
		get
		{
			return TemplateCardRewardPrefab;
		}
	}

	/// <summary>
	/// Texture size the reward UI interface is given for card images.
	/// </summary>
	public int CardTexSize
	{
		get
		{
			return 512;
		}
	}

	#endregion

	#region rewarditemUI
	private const string TemplateItemPrefab = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward3";

	/// <summary>
	/// Reward-item prefab path given to the reward UI interface.
	/// </summary>
	public string TemplateRewardItem
	{
		get
		{
			return TemplateItemPrefab;
		}
	}
	#endregion

	#endregion

}
