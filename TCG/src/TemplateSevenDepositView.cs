/*
 * Shows a seven-day deposit reward panel. It loads the panel prefab, fills in three backgrounds
 * and a row of reward slots, and shows progress toward the next day's deposit target. Child
 * widgets are fetched lazily by path through weakly cached lookups. OnSafeStart reads the day list
 * from the reward manager, wires three click targets and fills the slots. RefreshCurrentInfoUI
 * then recomputes progress, labels and button text from the deposit module's hasReward,
 * rewardIndex and depositCount values. The progress bar value it writes is what the click handlers
 * later test to choose between sending the claim request and closing the panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;



using TCG;
/// <summary>
/// 七日充值界面逻辑
/// </summary>
[BindInterface(typeof(ITemplateSevenDepositView))]
public class TemplateSevenDepositView : TemplateBase
{
	/// <summary>
	/// Child paths under the prefab root; the same strings feed both the cached property lookups
	/// and the RespondData helpers.
	/// </summary>
	private const string m_viewBG_PATH = "Center/viewBG";
	private const string m_viewBG02_PATH = "Center/viewBG02";
	private const string m_viewBG03_PATH = "Center/viewBG03";
	private const string m_chargeProgress_PATH = "Center/chargeProgress";
	private const string m_progressLabel_PATH = "Center/chargeProgress/progressLabel";
	private const string m_hasChargeNumLabel_PATH = "Center/chargeProgress/hasChargedNumLabel";
	private const string m_rewardsTrans_PATH = "Center/rewards";
	private const string m_chargeBtn_PATH = "Center/chargeBtn";
	private const string m_chargeBtnLabel_PATH = "Center/chargeBtn/label";

	/// <summary>
	/// Maps each property name to a weak reference to the component found for it, so the view never
	/// keeps a widget alive and searches again once a target has been collected.
	/// </summary>
	private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();

	public TemplateSevenDepositView() 
			: base(UIDefine.UI_DEPTH.TEMPLATE){}

	public virtual Dictionary<string, WeakReference> componentCache { get { return _componentCache; } }

	/// <summary>
	/// Each property goes through searchComponent on every access, so repeated reads use the cache
	/// instead of walking the hierarchy.
	/// </summary>
	public virtual UITexture m_viewBG { get { return this.searchComponent<UITexture>("m_viewBG", m_viewBG_PATH); } }
	public virtual UITexture m_viewBG02 { get { return this.searchComponent<UITexture>("m_viewBG02", m_viewBG02_PATH); } }
	public virtual UITexture m_viewBG03 { get { return this.searchComponent<UITexture>("m_viewBG03", m_viewBG03_PATH); } }
	public virtual UIProgressBar m_chargeProgress { get { return this.searchComponent<UIProgressBar>("m_chargeProgress", m_chargeProgress_PATH); } }
	public virtual UILabel m_progressLabel { get { return this.searchComponent<UILabel>("m_progressLabel", m_progressLabel_PATH); } }
	public virtual UILabel m_hasChargeNumLabel { get { return this.searchComponent<UILabel>("m_hasChargeNumLabel", m_hasChargeNumLabel_PATH); } }
	public virtual Transform m_rewardsTrans { get { return this.searchComponent<Transform>("m_rewardsTrans", m_rewardsTrans_PATH); } }
	public virtual GameObject m_chargeBtn { get { return this.searchComponent("m_chargeBtn", m_chargeBtn_PATH); } }
	public virtual UILabel m_chargeBtnLabel { get { return this.searchComponent<UILabel>("m_chargeBtnLabel", m_chargeBtnLabel_PATH); } }

	/*
	 * View Helper Methods
	 */ 

	private T searchComponent<T>(string name, string path) where T : Component
	{
		// Reuses the cached target while the weak reference still holds one; otherwise it finds
		// the child at path, takes its T component and stores a new weak reference under name. If
		// GetComponent returns null, null is cached and the next call searches again.
		UnityEngine.Object component = null;
		WeakReference weakRef; 
		componentCache.TryGetValue(name, out weakRef);
		
		// search child component
		if (object.Equals(null, weakRef) || object.Equals(null, weakRef.Target))
		{
			// If FindChild finds nothing for the path, GetComponent is called on null and throws,
			// so each path constant must match the prefab hierarchy.
			component = this.transform.FindChild(path).GetComponent<T>();
			weakRef = new WeakReference(component);
			componentCache[name] = weakRef;
		}
		// use cache
		else
		{
			component = weakRef.Target as T;
		}
		return component as T;
	}
	
	private GameObject searchComponent(string name, string path)
	{
		// Same caching as the generic version, but it returns the child's GameObject itself, which
		// is used for the button toggled with SetActive.
		UnityEngine.Object component = null;
		WeakReference weakRef; 
		componentCache.TryGetValue(name, out weakRef);
		
		// search child component
		if (object.Equals(null, weakRef) || object.Equals(null, weakRef.Target))
		{
			component = this.transform.FindChild(path).gameObject;
			weakRef = new WeakReference(component);
			componentCache[name] = weakRef;
		}
		// use cache
		else
		{
			component = weakRef.Target as GameObject;
		}
		return component as GameObject;
	}

	/*
	 * Respond Data Helper Methods 
	 */

	private void RespondData_viewBG(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
	{
		// Binds a field of a data module to the component at the given path through the base
		// RespondData; the helpers below differ only in path and component type.
		this.RespondData<UITexture>(m_viewBG_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_viewBG02(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
	{
		this.RespondData<UITexture>(m_viewBG02_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_viewBG03(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
	{
		this.RespondData<UITexture>(m_viewBG03_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_chargeProgress(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIProgressBar> responder)
	{
		this.RespondData<UIProgressBar>(m_chargeProgress_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_progressLabel(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
	{
		this.RespondData<UILabel>(m_progressLabel_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_hasChargeNumLabel(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
	{
		this.RespondData<UILabel>(m_hasChargeNumLabel_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_rewardsTrans(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<Transform> responder)
	{
		this.RespondData<Transform>(m_rewardsTrans_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_chargeBtnLabel(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
	{
		this.RespondData<UILabel>(m_chargeBtnLabel_PATH, interestDataMdl, interestDataField, responder);
	}

	private const string TemplatePVEReward2 = "Prefab/UI/TemplateUI/TemplateUI/MailUI/TemplateMailRewardUI";
	/// <summary>
	/// Prefab loaded by Create; SEVEN_PATH is the folder prefix for the background textures, e.g.
	/// SEVEN_PATH + "bg02".
	/// </summary>
	private const string SevenDepositViewPath = "Prefab/UI/TemplateUI/SevenDeposit/TemplateSevenDepositView";

	private const string SEVEN_PATH = "Opening/sevenRecharge/";

	/// <summary>
	/// Day entries from the reward manager, filled in OnSafeStart; RefreshCurrentInfoUI returns
	/// early while this is null.
	/// </summary>
	private List<SevenDepositInfo> sevenDepositInfolist;

	public static TemplateSevenDepositView Create()
	{
		// Loads and instantiates the prefab and adds the view component if the prefab lacks it. It
		// then attaches the copy under the "/UI Root" object with unit scale and zero local
		// position.
		GameObject gameObject = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(SevenDepositViewPath);
		GameObject newobj = UnityEngine.Object.Instantiate(gameObject) as GameObject;
		TemplateSevenDepositView view = newobj.GetComponent<TemplateSevenDepositView>();
		if (view == null) view = newobj.AddComponent<TemplateSevenDepositView>();
		newobj.transform.parent = GameObject.Find("/UI Root").transform;
		newobj.transform.localScale = Vector3.one;
		newobj.transform.localPosition = Vector3.zero;
		return view;
	}

	protected override void OnSafeStart()
	{
		// Must be read before the RefreshCurrentInfoUI call at the end of this method, which
		// returns early without it.
		sevenDepositInfolist = Globals.Instance.m_AdvanceRewardMgr.GetSevenDepositInfosByID();
		m_viewBG.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(SEVEN_PATH + "bg01") as Texture;
		m_viewBG.MakePixelPerfect();
		m_viewBG02.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(SEVEN_PATH + "bg02") as Texture;
		m_viewBG02.MakePixelPerfect();
		m_viewBG03.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(SEVEN_PATH + "bg03") as Texture;
		m_viewBG03.MakePixelPerfect();

        // The claim button is visible only while hasReward equals 1; RefreshCurrentInfoUI applies
        // the same rule again on every refresh.
        m_chargeBtn.SetActive(Globals.Instance.m_AdvanceRewardMgr.SevenDepositModule.hasReward.Value == 1);

        // Clicking the panel center sends the claim request, with OnRewardReceived as callback,
        // only when hasReward is 1 and the bar is full; in every other case it closes the panel.
        RespondButtonClick("Center", delegate(GameObject go)
		{
			//领取
			if (Globals.Instance.m_AdvanceRewardMgr.SevenDepositModule.hasReward.Value == 1)
			{
				if (m_chargeProgress.value >= 1)
				{
					Singleton<NetSender>.Instance.C2S_SEVEN_DEPOSIT(OnRewardReceived);
				}
				else
				{
					Destroy(this.gameObject);
				}
			}
			else
			{
				Destroy(this.gameObject);
			}
		});

        // Back button: a full bar with hasReward 1 sends the claim request, and a partial bar
        // closes the panel and opens the purchase layout. hasReward 0 just closes, and any other
        // hasReward value does nothing.
        RespondButtonClick("Center/FramWidget/Back", delegate(GameObject go)
		{
			if (Globals.Instance.m_AdvanceRewardMgr.SevenDepositModule.hasReward.Value == 1)
			{
				if (m_chargeProgress.value >= 1)
				{
					Singleton<NetSender>.Instance.C2S_SEVEN_DEPOSIT(OnRewardReceived);
				}
				else
				{
					Destroy(this.gameObject);
					Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutPurchase,false);

				}

			}
			else if (Globals.Instance.m_AdvanceRewardMgr.SevenDepositModule.hasReward.Value == 0)
			{
				Destroy(this.gameObject);
			}
		});

        // The charge button follows exactly the same rules as the back button.
        RespondButtonClick(m_chargeBtn_PATH, delegate(GameObject go)
        {
            //领取
            if (Globals.Instance.m_AdvanceRewardMgr.SevenDepositModule.hasReward.Value == 1)
            {
                if (m_chargeProgress.value >= 1)
                {
                    Singleton<NetSender>.Instance.C2S_SEVEN_DEPOSIT(OnRewardReceived);
                }
                else
                {
                    Destroy(this.gameObject);
					Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutPurchase,false);
                }
            }
            else if (Globals.Instance.m_AdvanceRewardMgr.SevenDepositModule.hasReward.Value == 0)
            {
                Destroy(this.gameObject);
            }
        });


		List<SevenDepositInfo> temp = new List<SevenDepositInfo>(StaticData.ms_sevenDepositConfig);
		temp = temp.FindAll(info => info.Day == Globals.Instance.m_AdvanceRewardMgr.SevenDepositModule.rewardIndex.Value);

		// i is the 1-based slot number and advances once per day entry, so slot "reward03" always
		// belongs to the third entry even when earlier entries were skipped.
		int i = 1;
		List<ItemInfo> ItemInfoList = StaticData.GetDataList<ItemInfo>(StaticData.DataType.DT_Item_Config);
		foreach (SevenDepositInfo info in sevenDepositInfolist)
		{
			// Only the first reward of each day is shown: the break ends the inner loop after one
			// pass, whether or not the item id was found in the item config.
			foreach(KeyValuePair<int,int> _reward in info.AllRewards)
			{
				if(ItemInfoList.Exists(itemInfo=>itemInfo.nID == _reward.Key))
				{
					Transform a1 = m_rewardsTrans.FindChild("reward" + i.ToString().PadLeft(2, '0') + "/TemplateMailRewardUI");
					
					// Slots up to and including rewardIndex get a check sign; with rewardIndex 2,
					// reward01 and reward02 are marked.
					if (i < Globals.Instance.m_AdvanceRewardMgr.SevenDepositModule.rewardIndex.Value + 1)
					{
						Transform a = m_rewardsTrans.FindChild("reward" + i.ToString().PadLeft(2, '0') + "/checkSign");
						a.gameObject.SetActive(true);
					}

					TemplateRewardItem item = null;
					if(null != a1)
					{
						item = a1.GetComponent<TemplateRewardItem>();
						if(null != item)
						{
							// Shows the reward pair's item id with its amount.
							item.SetRewardAtt(new RewardItemData(_reward.Key), true, _reward.Value);
						}
					}
				}

				break;
			}

			i++;
		}

		RefreshCurrentInfoUI();
	}

	public void RefreshCurrentInfoUI(object[] obj = null)
	{

		if (sevenDepositInfolist == null) 
		{
			return;
		}

        m_chargeBtn.SetActive(Globals.Instance.m_AdvanceRewardMgr.SevenDepositModule.hasReward.Value == 1);

		SevenDepositInfo currentInfo = null;
        // With hasReward 0, the day at rewardIndex is shown as completed; otherwise the target is
        // the next day, rewardIndex + 1.
        if (Globals.Instance.m_AdvanceRewardMgr.SevenDepositModule.hasReward.Value == 0)
		{
			currentInfo = sevenDepositInfolist.Find(info => info.Day == Globals.Instance.m_AdvanceRewardMgr.SevenDepositModule.rewardIndex.Value);

			if (currentInfo == null)
			{
				return;
			}
			// Progress is forced to full, so the branch below always runs and marks that day's
			// slot.
			m_chargeProgress.value = 1;
			m_progressLabel.text = currentInfo.Num + "/" + currentInfo.Num;
			m_hasChargeNumLabel.text = string.Empty;

			if (m_chargeProgress.value >= 1)
			{
				Transform _childTran = m_rewardsTrans.FindChild("reward" + Globals.Instance.m_AdvanceRewardMgr.SevenDepositModule.rewardIndex.Value.ToString().PadLeft(2, '0') + "/checkSign");
				_childTran.gameObject.SetActive(true);
			}
		}
		else
		{
            currentInfo = sevenDepositInfolist.Find(info => info.Day == Globals.Instance.m_AdvanceRewardMgr.SevenDepositModule.rewardIndex.Value + 1);

            if (currentInfo == null)
            {
                return;
            }

            // Fraction of the next day's target: depositCount 300 with Num 600 gives 0.5 and the
            // label "300/600".
            m_chargeProgress.value = (float)Globals.Instance.m_AdvanceRewardMgr.SevenDepositModule.depositCount.Value / (float)currentInfo.Num;
            m_progressLabel.text = Globals.Instance.m_AdvanceRewardMgr.SevenDepositModule.depositCount.Value + "/" + currentInfo.Num;
            // Message 2120 is used as a format string that receives the deposit count.
            m_hasChargeNumLabel.text = string.Format(MessageManager.Instance.GetMessageInfo(2120), Globals.Instance.m_AdvanceRewardMgr.SevenDepositModule.depositCount.Value.ToString());
            
            if (m_chargeProgress.value >= 1)
            {
            }
		}

        // Button text is message 406 when the bar is full and 2121 otherwise; with hasReward not 1
        // the text is left as is, since the button is hidden.
        if (Globals.Instance.m_AdvanceRewardMgr.SevenDepositModule.hasReward.Value == 1)
        {
            if (m_chargeProgress.value >= 1)
            {
                m_chargeBtnLabel.text = MessageManager.Instance.GetMessageInfo(406);
            }
            else
            {
                m_chargeBtnLabel.text = MessageManager.Instance.GetMessageInfo(2121);
            }
        }
	}
	/// <summary>
	/// Re-entry reuses the list loaded in OnSafeStart and only recomputes progress, labels and
	/// button state.
	/// </summary>
	public override void ReInit()
	{
		RefreshCurrentInfoUI();
	}

	/// <summary>
	/// Refreshes first so the UI follows the module state after the request. On error 0 it then
	/// looks up the entry whose Day equals the current rewardIndex and queues a reward popup with
	/// all of that entry's rewards.
	/// </summary>
	private void OnRewardReceived(int error)
	{
		RefreshCurrentInfoUI();
		if (error == 0)
		{
			SevenDepositInfo currentInfo = sevenDepositInfolist.Find(info => info.Day == Globals.Instance.m_AdvanceRewardMgr.SevenDepositModule.rewardIndex.Value);
			Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.REWARD_UI, new object[] { string.Empty, true, currentInfo.AllRewards });
		}
	}

	protected override void OnSafeDestroy(){}
}
