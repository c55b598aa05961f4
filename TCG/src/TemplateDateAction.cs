/*
 * Builds a panel that lists one hero's date actions and shows how many dates remain. Create loads
 * and instantiates the prefab, ensures it carries this component and stores the hero model.
 * OnSafeStart later reads that model. It sets the title, wires the back button to Close, adds one
 * item per matching action card to the grid and lays them out. It then keeps the remaining-date
 * label in step with the shared used-date count.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UniRx;

[BindInterface(typeof(ITemplateDateAction))]
public class TemplateDateAction : TemplateBase
{
	const string prefabPath = "Prefab/UI/TemplateUI/GALUI/TemplateDateAction";

	/// <summary>
	/// Set only by Create and read in OnSafeStart to filter cards, so it must be assigned before
	/// OnSafeStart runs or the match call fails.
	/// </summary>
	FavorData.FavorHeroData heroModel;
	/// <summary>
	/// Looked up through Globals on every access rather than cached, so it always reflects the
	/// current favor data.
	/// </summary>
	FavorData favorData { get { return Globals.Instance.m_favorInfo; } }

	public TemplateDateAction() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}

	/// <summary>
	/// Instantiates the prefab and stores the hero model that OnSafeStart uses to filter and build
	/// the items.
	/// </summary>
	public static TemplateDateAction Create(FavorData.FavorHeroData heroModel)
	{
		var res = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(prefabPath);
		var go = (Instantiate(res) as GameObject);
		var com = go.GetComponent<TemplateDateAction>();
		// The prefab may already carry the component; otherwise one is added, so Create always
		// returns a component on the new object.
		if (com == null) com = go.AddComponent<TemplateDateAction>();
		com.heroModel = heroModel;
		return com;
	}

	#region fields
	/// <summary>
	/// Keys are the property names, not the paths; a weak entry whose target was collected is found
	/// again by path on the next access.
	/// </summary>
	private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();
	public virtual Dictionary<string, WeakReference> componentCache { get { return _componentCache; } }
	
	private const string m_dateCount_PATH = "MainWidget/datecount";
	public virtual UILabel m_dateCount
	{
		get { return this.searchComponent<UILabel>("m_dateCount", m_dateCount_PATH); }
	}
	private const string m_resetBtn_PATH = "MainWidget/ResetBtn";
	public virtual UISprite m_resetBtn
	{
		get { return this.searchComponent<UISprite>("m_resetBtn", m_resetBtn_PATH); }
	}
	private const string m_grid_PATH = "MainWidget/Scroll View/Grid";
	public virtual UIGrid m_grid
	{
		get { return this.searchComponent<UIGrid>("m_grid", m_grid_PATH); }
	}
	private const string m_back_PATH = "MainWidget/BackBtn";
	public virtual UISprite m_back
	{
		get { return this.searchComponent<UISprite>("m_back", m_back_PATH); }
	}
	
	/// <summary>
	/// A missing key or collected target triggers FindChild plus GetComponent and stores the result
	/// under name; otherwise the cached target is cast and returned.
	/// </summary>
	private T searchComponent<T>(string name, string path) where T : Component
	{
		UnityEngine.Object obj = null;
		WeakReference objWeak;
		componentCache.TryGetValue(name, out objWeak);
		
		if(null == objWeak || null == objWeak.Target)
		{
			obj = this.transform.FindChild(path).GetComponent<T>();
			objWeak = new WeakReference(obj);
			componentCache[name] = objWeak;
		}
		else
		{
			obj = (T)objWeak.Target;
		}
		
		return (T)obj;
	}

	/// <summary>
	/// Shares the cache with the generic overload, so a name used with both would hold the wrong
	/// type and the cast would throw.
	/// </summary>
	private GameObject searchComponent(string name, string path)
	{
		UnityEngine.Object obj = null;
		WeakReference objWeak;
		componentCache.TryGetValue(name, out objWeak);
		
		if(null == objWeak || null == objWeak.Target)
		{
			obj = this.transform.FindChild(path).gameObject;
			objWeak = new WeakReference(obj);
			componentCache[name] = objWeak;
		}
		else
		{
			obj = (GameObject)objWeak.Target;
		}
		
		return (GameObject)obj;
	}
	#endregion
		
	#region view
	
	private void RespondData_dateCount(TCG.IDataModule interestDataMdl, string interestDataField,  TCG.ViewHandlerDelegate<UILabel> responder)
	{
		// Hands the child path, not the cached component, to RespondData together with the data
		// module and field of interest.
		this.RespondData(m_dateCount_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_resetBtn(TCG.IDataModule interestDataMdl, string interestDataField,  TCG.ViewHandlerDelegate<UISprite> responder)
	{
		this.RespondData(m_resetBtn_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_grid(TCG.IDataModule interestDataMdl, string interestDataField,  TCG.ViewHandlerDelegate<UIGrid> responder)
	{
		this.RespondData(m_grid_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_back(TCG.IDataModule interestDataMdl, string interestDataField,  TCG.ViewHandlerDelegate<UISprite> responder)
	{
		this.RespondData(m_back_PATH, interestDataMdl, interestDataField, responder);
	}
	#endregion
	
	#region MonoBehaviour

	protected override void OnSafeStart()
	{
		// The title label is found by path each time instead of through the component cache.
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/Label").text = MessageManager.Instance.GetMessageInfo(960);
		RespondButtonClick(m_resetBtn.gameObject, go => {

		});


		RespondButtonClick(m_back.gameObject, go => {
			Close();

		});

		// Only action cards that match this hero get an item; each one is reset to unit scale and
		// zero position so the grid lays it out.
		favorData.CurrentActionCard.ForEach(data => {
			// Cards that fail the match are skipped entirely, so the grid may end up empty.
			if (heroModel.MatchActionCard(data)) {
				var item = TemplateDateActionItem.Create(data, heroModel);
				m_grid.AddChild(item.transform);
				item.transform.localScale = Vector3.one;
				item.transform.localPosition = Vector3.zero;
			}
		});

		// Called once after all items are added, so the grid arranges them in a single pass.
		m_grid.Reposition();

		// AddTo(this.Disposable) ties the subscription's lifetime to this template, so label
		// updates stop once it is disposed.
		favorData.UsedDateCount.SubscribeWith(count => {
			var maxCount = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.DEFAULT_DATE_MAX_COUNT);
			// Shows remaining and maximum dates: with a maximum of 5 and 2 used it formats 3 and
			// 5, and it refreshes on every change to the count.
			m_dateCount.text = string.Format(MessageManager.Instance.GetMessageInfo(955), maxCount - count, maxCount);

		}).AddTo(this.Disposable);
	}
	#endregion
	
}
