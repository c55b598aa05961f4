/*
 * Shows a shop panel that unlocks a stage and buys it with gold or diamonds. Create instantiates
 * the prefab and hands it the IStageUnlockable. OnSafeStart reads that object to fill the banner
 * and wire the buttons, and also binds the price and affordability streams when the stage
 * implements ISupporedBuyType. A true value on ConsumeGold or ConsumeDiamon sends the buy request.
 * On success, RepositionGrid removes the panel, records the ticket and re-lays out the surrounding
 * grid and table. Child widgets are looked up by path and cached as weak references keyed by
 * accessor name.
 */
using System;
using System.Collections.Generic;
using TCG;
using UniRx;
using UnityEngine;

[BindInterface(typeof(ITemplateStageShopUnlock))]
public class TemplateStageShopUnlock : TemplateBase
{
	private const string m_gold_PATH = "gold";
	private const string m_goldIcon_PATH = "gold/Icon";
	private const string m_goldCost_PATH = "gold/Cost";
	private const string m_diamon_PATH = "diamon";
	private const string m_diamonIcon_PATH = "diamon/Icon";
	private const string m_diamonCost_PATH = "diamon/Cost";
	private const string m_tips_PATH = "tips";
	private const string m_chapterIcon_PATH = "Banner/ChapterIcon";
	private const string m_chapterName_PATH = "Banner/ChapterName";
	private const string m_previewBtn_PATH = "preview";
	private const string PrefabPath = "Prefab/UI/TemplateUI/ShopUI/TemplateStageShopUnlock";
	/// <summary>
	/// Objects removed together with this panel: every entry is destroyed both in RepositionGrid
	/// and in OnSafeDestroy.
	/// </summary>
	public UnityEngine.GameObject[] ElementBlock;
	/// <summary>
	/// Assigned only by Create; OnSafeStart and RepositionGrid use it without a null check, so
	/// instances must come from Create.
	/// </summary>
	private TCG.IStageUnlockable stageUnlock;
	/// <summary>
	/// Maps accessor name to a weak reference to the found widget, so a collected entry simply
	/// triggers a fresh lookup.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, System.WeakReference> _componentCache = new System.Collections.Generic.Dictionary<string, System.WeakReference>();

	public TemplateStageShopUnlock()
		:base(UIDefine.UI_DEPTH.TEMPLATE)
	{}

	public virtual System.Collections.Generic.Dictionary<string, System.WeakReference> componentCache { get { return _componentCache; } }

	/// <summary>
	/// Each widget accessor passes its own name as the cache key and its path constant, relative to
	/// this transform, to searchComponent.
	/// </summary>
	public virtual UISprite m_gold { get { return searchComponent <UISprite>("m_gold", m_gold_PATH); } }

	public virtual UISprite m_goldIcon { get { return searchComponent <UISprite>("m_goldIcon", m_goldIcon_PATH); } }

	public virtual UILabel m_goldCost { get { return searchComponent <UILabel>("m_goldCost", m_goldCost_PATH); } }

	public virtual UISprite m_diamon { get { return searchComponent <UISprite>("m_diamon", m_diamon_PATH); } }

	public virtual UISprite m_diamonIcon { get { return searchComponent <UISprite>("m_diamonIcon", m_diamonIcon_PATH); } }

	public virtual UILabel m_diamonCost { get { return searchComponent <UILabel>("m_diamonCost", m_diamonCost_PATH); } }

	public virtual UILabel m_tips { get { return searchComponent <UILabel>("m_tips", m_tips_PATH); } }

	public virtual UITexture m_chapterIcon { get { return searchComponent <UITexture>("m_chapterIcon", m_chapterIcon_PATH); } }

	public virtual UILabel m_chapterName { get { return searchComponent <UILabel>("m_chapterName", m_chapterName_PATH); } }

	public virtual UISprite m_previewBtn { get { return searchComponent <UISprite>("m_previewBtn", m_previewBtn_PATH); } }

	/// <summary>
	/// Returns the cached component when the weak reference still has a target. Otherwise it finds
	/// the child by path, caches a new weak reference under name and returns it. The path must
	/// exist, because the result of FindChild is used directly. If the child has no T, null is
	/// cached and the lookup repeats on every call.
	/// </summary>
	private T searchComponent<T> (string name, string path) where T : UnityEngine.Component
	{
		UnityEngine.Object ret = null;
		System.WeakReference weak;
		componentCache.TryGetValue (name, out weak);
		if (object.Equals (null, weak) || object.Equals (null, weak.Target)) {
			ret = transform.FindChild (path).GetComponent<T> ();
			weak = new System.WeakReference (ret); 
			componentCache [name] = weak; 
		} else {
			ret = (T)weak.Target;
		}
		return (T)ret; 
	}

	/// <summary>
	/// Same cache and lookup as the generic overload, but it stores and returns the child
	/// GameObject itself.
	/// </summary>
	private UnityEngine.GameObject searchComponent (string name, string path)
	{
		UnityEngine.Object ret = null;
		System.WeakReference weak;
		componentCache.TryGetValue (name, out weak);
		if (object.Equals (null, weak) || object.Equals (null, weak.Target)) {
			ret = transform.FindChild (path).gameObject;
			weak = new System.WeakReference (ret); 
			componentCache [name] = weak; 
		} else {
			ret = (GameObject)weak.Target;
		}
		return (GameObject)ret; 
	}

	/// <summary>
	/// Each RespondData_ wrapper only forwards its widget's path constant, along with the data
	/// module, field and responder, to the base RespondData.
	/// </summary>
	private void RespondData_gold (TCG.IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
	{
		this.RespondData (m_gold_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_goldIcon (TCG.IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
	{
		this.RespondData (m_goldIcon_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_goldCost (TCG.IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
	{
		this.RespondData (m_goldCost_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_diamon (TCG.IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
	{
		this.RespondData (m_diamon_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_diamonIcon (TCG.IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
	{
		this.RespondData (m_diamonIcon_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_diamonCost (TCG.IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
	{
		this.RespondData (m_diamonCost_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_tips (TCG.IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
	{
		this.RespondData (m_tips_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_chapterIcon (TCG.IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
	{
		this.RespondData (m_chapterIcon_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_chapterName (TCG.IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
	{
		this.RespondData (m_chapterName_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_previewBtn (TCG.IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
	{
		this.RespondData (m_previewBtn_PATH, interestDataMdl, interestDataField, responder);
	}


	/// <summary>
	/// Loads the prefab through GameDataManager, instantiates it, reuses the script already on it
	/// or adds one, and stores stageUnlock for OnSafeStart. Parenting the new object is left to the
	/// caller.
	/// </summary>
	static public TemplateStageShopUnlock Create (IStageUnlockable stageUnlock)
	{
		GameObject pb = Singleton<GameDataManager>.Instance.LoadObject<GameObject> (TemplateStageShopUnlock.PrefabPath);
		GameObject ins = GameObject.Instantiate (pb)as GameObject;
		TemplateStageShopUnlock retScript = ins.GetComponent<TemplateStageShopUnlock>();
		if (retScript == null) retScript = ins.AddComponent<TemplateStageShopUnlock>();
		retScript.stageUnlock = stageUnlock;
		return retScript;
	}

	protected override void OnSafeStart()
	{
		// Button captions come from MessageManager by message id.
		MGUtility.GetCompt<UILabel> (gameObject, "gold/Label").text = MessageManager.Instance.GetMessageInfo (1518);//金币购买
		MGUtility.GetCompt<UILabel> (gameObject, "diamon/Label").text = MessageManager.Instance.GetMessageInfo (1514);//钻石购买

		// Gold and diamond pricing only appear when the stage supports buy types. The click
		// handlers below do nothing when this cast does not succeed.
		var supportedBuy = stageUnlock as ISupporedBuyType;
		//购买按钮逻辑
		if (supportedBuy != null) {
			// Cost1 drives the gold widgets and Cost3 the diamond widgets throughout; a disabled
			// cost hides its whole button.
			m_gold.gameObject.SetActive (supportedBuy.Cost1Enable);//金币价格
			m_diamon.gameObject.SetActive (supportedBuy.Cost3Enable);//钻石价格
			//配置价格状态
			supportedBuy.Cost1.SubscribePublish (cost => { m_goldCost.text = cost; })
				.AddTo (Disposable);
			supportedBuy.Cost3.SubscribePublish (cost => { m_diamonCost.text = cost; })
				.AddTo (Disposable);
			//价格不可购置时不可交互
			supportedBuy.Cost1Afford.SubscribePublish (afford => {
				m_gold.Gray = !afford;
				m_goldIcon.Gray = !afford;
			}).AddTo (Disposable);
			supportedBuy.Cost3Afford.SubscribePublish (afford => {
				m_diamon.Gray = !afford;
				m_diamonIcon.Gray = !afford;
			}).AddTo (Disposable);

		}
		//关卡名字
		m_chapterName.text = stageUnlock.StageName;
		//关卡简介
		m_tips.text = stageUnlock.StageTips;
		//关卡缩略图
		m_chapterIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D> (stageUnlock.StageIcon);

		//使用金币解锁
		stageUnlock.ConsumeGold.SubscribeWith (b => {
			if (b) {
				Singleton<NetSender>.Instance.C2S_STAGE_BUY_DEFAULT (stageUnlock.TicketID, 0,
					(err) => {
						if (err == 0) {
							RepositionGrid ();
						}
					});

			}
		}).AddTo (Disposable);
		//使用钻石解锁
		stageUnlock.ConsumeDiamon.SubscribeWith (b => {
			if (b) {
				Singleton<NetSender>.Instance.C2S_STAGE_BUY_DEFAULT (stageUnlock.TicketID, 1,
					(err) => {
						if (err == 0) {
							RepositionGrid ();
						}
					});

			}
		}).AddTo (Disposable);
			
		//响应点击事件
		RespondButtonClick (m_gold.gameObject, (go) => {
			if (supportedBuy == null)
				return;
			if (supportedBuy.Cost1Afford.Value)
			{
				// The preview is parented to the UI root and its local scale is reset to one,
				// since assigning transform.parent keeps the world scale.
				var ins = TemplateShopStageUnlockPreview.Create(stageUnlock);
				ins.transform.parent = Singleton<UIManager>.Instance.Root;
				ins.transform.localScale = UnityEngine.Vector3.one;
				ins.Init();
			} else {
				Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase, 1);
			}

		});
		// The preview button opens the preview even when the stage has no buy types.
		RespondButtonClick (m_previewBtn.gameObject, (go) => {
			var ins = TemplateShopStageUnlockPreview.Create(stageUnlock);
			ins.transform.parent = Singleton<UIManager>.Instance.Root;
			ins.transform.localScale = UnityEngine.Vector3.one;
			ins.Init();
		});
		RespondButtonClick (m_diamon.gameObject, (go) => {
			if (supportedBuy == null)
				return;
			if (supportedBuy.Cost3Afford.Value)
			{
				var ins = TemplateShopStageUnlockPreview.Create(stageUnlock);
				ins.transform.parent = Singleton<UIManager>.Instance.Root;
				ins.transform.localScale = UnityEngine.Vector3.one;
				ins.Init();
			} else {
				Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase, 0);
			}

		});
	}

	/// <summary>
	/// Runs after a successful purchase. The grid and table are found first, because FindInParents
	/// needs this object, which is destroyed just after.
	/// </summary>
	void RepositionGrid()
	{
		UIGrid grid = NGUITools.FindInParents<UIGrid>(gameObject);
		UITable table = NGUITools.FindInParents<UITable>(gameObject);
 
		// DestroyImmediate takes these objects out of the hierarchy at once, so the Reposition
		// calls below lay out only the remaining children.
		for (int i = 0; i < ElementBlock.Length; ++i) {
			GameObject.DestroyImmediate (ElementBlock[i]);
		}
		GameObject.DestroyImmediate (gameObject);
		// Message 1109 is a format string that receives the stage name.
		Singleton<UIManager>.Instance.CreateConfirm (
			UIDefine.CONFIRM_TYPE.ONLYOK,
			string.Format(MessageManager.Instance.GetMessageInfo(1109),stageUnlock.StageName)
		);
	
		// The ticket is added only when it is not already owned, so repeated purchases leave a
		// single entry.
		if (!Globals.Instance.m_ShopMgr.OwnedStagePackage.Exists (i => {
			return stageUnlock.TicketID == i;
		})) {
			Globals.Instance.m_ShopMgr.OwnedStagePackage.Add (stageUnlock.TicketID);
		}
 
		// Both a UIGrid and a UITable must exist among the parents; neither lookup is checked for
		// null.
		grid.Reposition();
		table.Reposition();
		// Tells other listeners that the equipment grid needs repositioning.
		EventManager.SendEvent (GameEvent.EventType.REPOSITION_EQUIP_GRID);
	}
	/// <summary>
	/// Destroys every ElementBlock entry along with the panel, so the extra objects go away even
	/// when RepositionGrid never ran.
	/// </summary>
	protected override void OnSafeDestroy ()
	{
		foreach (var item in ElementBlock) {
			Destroy (item);
		}
	}
}
