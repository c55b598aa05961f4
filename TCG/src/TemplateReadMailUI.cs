/*
 * Shows one mail in a read-mail window and wires its buttons to the mail manager. Child widgets
 * are found by fixed paths under the prefab and cached by name on first access. Create builds the
 * window under the UI root, and ReInit must then be called with the mail and a close callback: it
 * fills the labels, picks the controls for friend or system mail, builds the reward entries and
 * binds the click handlers. Close runs that callback before the base close. Card textures rendered
 * for rewards are collected in m_cachedTex and released when the window is destroyed.
 */
using System;
using System.Collections.Generic;
using TCG;
using UnityEngine;

[BindInterface(typeof(ITemplateReadMailUI))]
public class TemplateReadMailUI : TemplateBase, ITemplateReadMailUI, IComBindExtension
{
	/// <summary>
	/// Maps a property name such as "m_PlayerName" to the component or GameObject found for it, so
	/// each widget path is searched at most once per lookup miss.
	/// </summary>
	private Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();

	public TemplateReadMailUI() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}

	public virtual Dictionary<string, UnityEngine.Object> componentCache { get { return _componentCache; } }

	const string m_BackBtn_PATH = "MainWidget/BackBtn";
	public virtual UnityEngine.GameObject m_BackBtn { get { return searchComponent("m_BackBtn", m_BackBtn_PATH); } }

	const string m_PlayerName_PATH = "MainWidget/PlayerName";
	public virtual UILabel m_PlayerName { get { return this.searchComponent<UILabel>("m_PlayerName", m_PlayerName_PATH); } }

	const string m_MailType_PATH = "MainWidget/MailType";
	public virtual UILabel m_MailType { get { return this.searchComponent<UILabel>("m_MailType", m_MailType_PATH); } }

	const string m_ReceiveTime_PATH = "MainWidget/ReciveTime";
	public virtual UILabel m_ReceiveTime { get { return this.searchComponent<UILabel>("m_ReceiveTime", m_ReceiveTime_PATH); } }

	const string m_SystemTip1_PATH = "MainWidget/SystemTip1";
	public virtual UnityEngine.GameObject m_SystemTip1 { get { return searchComponent("m_SystemTip1", m_SystemTip1_PATH); } }

	const string m_SystemTip2_PATH = "MainWidget/SystemTip2";
	public virtual UnityEngine.GameObject m_SystemTip2 { get { return searchComponent("m_SystemTip2", m_SystemTip2_PATH); } }

	const string m_MailTitleLab_PATH = "MainWidget/LabelScrollView/MailTitleLab";
	public virtual UILabel m_MailTitleLab { get { return this.searchComponent<UILabel>("m_MailTitleLab", m_MailTitleLab_PATH); } }

	const string m_MailNoteLab_PATH = "MainWidget/LabelScrollView/NoteWidget/MailNoteLab";
	public virtual UILabel m_MailNoteLab { get { return this.searchComponent<UILabel>("m_MailNoteLab", m_MailNoteLab_PATH); } }

	const string m_MailRewardGrid_PATH = "MainWidget/LabelScrollView/GridWidget/MailRewardGrid";
	public virtual UIGrid m_MailRewardGrid { get { return this.searchComponent<UIGrid>("m_MailRewardGrid", m_MailRewardGrid_PATH); } }

	const string m_MailAttachLab_PATH = "MainWidget/LabelScrollView/GridWidget/LabelWidget";
	public virtual UnityEngine.GameObject m_MailAttachLab { get { return searchComponent("m_MailAttachLab", m_MailAttachLab_PATH); } }

	const string m_ReplayMail_PATH = "MainWidget/ReturnMailBtn";
	public virtual UnityEngine.GameObject m_ReplayMail { get { return searchComponent("m_ReplayMail", m_ReplayMail_PATH); } }

	const string m_GetRewardBtn_PATH = "MainWidget/GetRewardBtn";
	public virtual UnityEngine.GameObject m_GetRewardBtn { get { return searchComponent("m_GetRewardBtn", m_GetRewardBtn_PATH); } }

	const string m_DeleteMailBtn_PATH = "MainWidget/DeleteMailBtn";
	public virtual UnityEngine.GameObject m_DeleteMailBtn { get { return searchComponent("m_DeleteMailBtn", m_DeleteMailBtn_PATH); } }

	const string m_HaveGetPanel_PATH = "MainWidget/HaveGetPanel";
	public virtual UIPanel m_HaveGetPanel { get { return this.searchComponent<UIPanel>("m_HaveGetPanel", m_HaveGetPanel_PATH); } }


	/// <summary>
	/// Returns the cached T for name, or finds the child at path, takes its T and caches it. The
	/// test is a plain reference null check, so a search runs only when the cache has no entry or a
	/// null entry for name; after that the stored object is returned without searching again. The
	/// cast at the end assumes the cached entry for name was stored by this same overload.
	/// </summary>
	T searchComponent<T>(string name, string path) where T : UnityEngine.Component
	{
		UnityEngine.Object obj = null;
		componentCache.TryGetValue(name, out obj);
		if(object.Equals(null, obj))
		{
			obj = this.transform.FindChild(path).GetComponent<T>();
			componentCache[name] = obj;
		}
		return (T)obj;
	}
	/// <summary>
	/// Same caching as the generic overload, but caches and returns the child's GameObject instead
	/// of a component.
	/// </summary>
	GameObject searchComponent(string name, string path)
	{
		UnityEngine.Object obj = null;
		componentCache.TryGetValue(name, out obj);
		if(object.Equals(null, obj))
		{
			obj = this.transform.FindChild(path).gameObject;
			componentCache[name] = obj;
		}
		return (GameObject)obj;
	}


	/// <summary>
	/// These RespondData_ helpers pass a widget's path with the data module, field and handler to
	/// the base RespondData, so the handler is tied to that widget.
	/// </summary>
	private void RespondData_PlayerName(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
	{
		RespondData<UILabel>(m_PlayerName_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_MailType(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
	{
		RespondData<UILabel>(m_MailType_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_ReceiveTime(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
	{
		RespondData<UILabel>(m_ReceiveTime_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_MailTitleLab(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
	{
		RespondData<UILabel>(m_MailTitleLab_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_MailNoteLab(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
	{
		RespondData<UILabel>(m_MailNoteLab_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_MailRewardGrid(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIGrid> responder)
	{
		RespondData<UIGrid>(m_MailRewardGrid_PATH, interestDataMdl, interestDataField, responder);
	}

	private void RespondData_HaveGetPanel(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIPanel> responder)
	{
		RespondData<UIPanel>(m_HaveGetPanel_PATH, interestDataMdl, interestDataField, responder);
	}

    const string TemplateReadMailUIPath = "Prefab/UI/TemplateUI/MailUI/TemplateReadMailUI";
	const string TemplateMailRewardUIPath = "Prefab/UI/TemplateUI/MailUI/TemplateMailRewardUI";
	const string TemplateChapterBaseArrayCard = "Prefab/UI/TemplateUI/PVEPrefab/TemplateChapterBaseArrayCard";

	protected override void OnSafeAwake()
	{
		// The back button only closes; Close also invokes the callback given to ReInit.
		RespondButtonClick(m_BackBtn, (GameObject btn) =>
		{
			Close();
		});
	}

    protected override void OnSafeStart()
    {
		// Fills the fixed captions from MessageManager by message id; two of them get a trailing
		// colon.
		MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/FramWidget/Label1").text = MessageManager.Instance.GetMessageInfo(2973);
		MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/FramWidget/Label3").text = MessageManager.Instance.GetMessageInfo(2974);
		MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/ReturnMailBtn/Label").text = MessageManager.Instance.GetMessageInfo(2979);
		MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/DeleteMailBtn/Label").text = MessageManager.Instance.GetMessageInfo(2975);
		MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/LabelScrollView/GridWidget/LabelWidget/Label2").text = MessageManager.Instance.GetMessageInfo(2977) + ":";
		MGUtility.GetCompt<UILabel>(this.gameObject, m_MailType_PATH).text = MessageManager.Instance.GetMessageInfo(553);
		MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/GetRewardBtn/Label").text = MessageManager.Instance.GetMessageInfo(1901);
		MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/SystemTip1/TipFram/Label").text = MessageManager.Instance.GetMessageInfo(550);
		MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/SystemTip2/TipFram/Label").text = MessageManager.Instance.GetMessageInfo(551);
		MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/LabelScrollView/Label").text = MessageManager.Instance.GetMessageInfo(573) + ":";
    }

    /// <summary>
    /// Instantiates the prefab, parents it under "/UI Root" and resets local position and scale, so
    /// the window sits at the root's origin at unit size whatever transform it had before
    /// parenting.
    /// </summary>
    public static TemplateReadMailUI Create()
    {
        var result = UITemplate<TemplateReadMailUI>.Create(TemplateReadMailUIPath);
        result.transform.parent = GameObject.Find("/UI Root").transform;
        result.transform.localPosition = Vector3.zero;
        result.transform.localScale = Vector3.one;
        return result;
    }

	MailInfo m_mailInfo;
	Action m_onClose;

	/// <summary>
	/// Textures made by Prerender for card rewards; ReleaseCachedTex frees them when the window is
	/// destroyed.
	/// </summary>
	List<Texture> m_cachedTex = new List<Texture>();

	/// <summary>
	/// Must run before Close can be used, because Close invokes the onclose delegate stored here
	/// without a null check.
	/// </summary>
	public void ReInit(MailInfo info, Action onclose)
	{
		(MGUtility.GetCompt<UIPanel>(this.gameObject, "MainWidget/LabelScrollView")).depth = (m_nDepth + 1);
		UIPanel panel = MGUtility.GetCompt<UIPanel>(this.gameObject, m_HaveGetPanel_PATH);
		panel.depth = (m_nDepth + 2);
		this.m_mailInfo = info;
		this.m_onClose = onclose;
		m_PlayerName.text = info.FromName;
		m_MailType.text = info.mailTypeStr;
		m_ReceiveTime.text = info.ReceiveDateTimeStr;
		// SystemTip1 appears for System and APMail mail, SystemTip2 for Friend mail. APMail takes
		// neither button branch below, so its reply and reward buttons keep whatever active state
		// they already had.
		m_SystemTip1.SetActive(info.mailType == MailInfo.MailType.System || info.mailType == MailInfo.MailType.APMail);
		m_SystemTip2.SetActive(info.mailType == MailInfo.MailType.Friend);
		// Only friend-written title and body go through WrapWord; system text is shown as stored.
		if (info.mailType == MailInfo.MailType.Friend)
		{
			m_MailTitleLab.text = Singleton<UIToolsClass>.Instance.WrapWord(info.Title);
			m_MailNoteLab.text = Singleton<UIToolsClass>.Instance.WrapWord(info.Content);
		}
		else
		{
			m_MailTitleLab.text = info.Title;
			m_MailNoteLab.text = info.Content;
		}
		// The attachment caption stays hidden unless the system branch below finds rewards.
		m_MailAttachLab.SetActive(false);
		if (m_mailInfo.mailType == MailInfo.MailType.Friend)
		{
			m_ReplayMail.SetActive(true);
			m_GetRewardBtn.SetActive(false);
			// Reply is bound only when the sender is still in the friend list; otherwise the
			// button stays visible but grayed and has no click handler.
			if(Globals.Instance.m_socialMgr.GetFriend(m_mailInfo.fromUid) != null){
				RespondButtonClick(m_ReplayMail, (GameObject btn) =>
				{
					TemplateWriteMailUI mailui = TemplateWriteMailUI.Create();
					mailui.transform.parent = GameObject.Find("/UI Root").transform;
					mailui.transform.localScale = Vector3.one;
					mailui.transform.localPosition = Vector3.zero;
					// Hides this window by setting its panel alpha to 0 instead of closing it; it
					// is closed when the write window invokes the callback passed to it.
					this.GetComponent<UIPanel>().alpha = 0;
					mailui.ReInit(m_mailInfo.fromUid, m_mailInfo.FromName, m_mailInfo, ()=>{
						Close();
					});
				});
			}else{
				m_ReplayMail.GetComponent<UISprite> ().Gray = true;
			}
		}
		else if (m_mailInfo.mailType == MailInfo.MailType.System)
		{
			m_ReplayMail.SetActive(false);
			m_GetRewardBtn.SetActive(true);
			// The reward button stays visible for every system mail but is grayed when nothing is
			// left to collect.
			m_GetRewardBtn.GetComponent<UISprite>().Gray = !m_mailInfo.HasRewardToGet;
			if (m_mailInfo.HasReward)
			{
				GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateMailRewardUIPath);
				// Each reward key is looked up in the item table first, then the card table, so a
				// key in both is shown as an item and a key in neither gets no entry.
				m_mailInfo.mailRewards.ForEach(delegate(MailInfo.Arg reward)
				{
					if (StaticData.ms_itemInfoDic.ContainsKey(reward.key))
					{
						GameObject go = Instantiate(prefab) as GameObject;
						TemplateRewardItem item = go.GetComponent<TemplateRewardItem>();
						item.SetRewardAtt(new RewardItemData(reward.key), true, reward.value, true, string.Empty, true);
						m_MailRewardGrid.AddChild(go.transform);
						go.transform.localScale = Vector3.one;
						go.transform.localPosition = Vector3.zero;
					}
					else if (StaticData.ms_cardConfigDic.ContainsKey(reward.key))
					{
						GameObject container = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateChapterBaseArrayCard);
						GameObject cardGO = Instantiate(container) as GameObject;
						UITexture cardTex = cardGO.transform.FindChild("Texture").GetComponent<UITexture>();
						// The card picture is rendered at size 256 and delivered through the
						// callback, which may run after this loop; only then is the texture set,
						// sized pixel-perfect and recorded for release.
						Prerender.CreateCardTex(
                            reward.key, 
                            256, 
                            delegate(Texture tex) 
                            { 
                                cardTex.mainTexture = tex;
                                cardTex.MakePixelPerfect();
							    m_cachedTex.Add(tex);
                            },
                            null,
                            0);

						m_MailRewardGrid.AddChild(cardGO.transform);
						cardGO.transform.localPosition = Vector3.zero;
						cardGO.transform.localScale = Vector3.one;

					}
				});
				m_MailAttachLab.SetActive(true);
				if (m_mailInfo.HasRewardToGet)
				{
					// Collect is bound only while rewards remain; on error code 0 the overlay is
					// made fully opaque and the window closes, and on any other code the window
					// stays open.
					RespondButtonClick(m_GetRewardBtn, delegate(GameObject btn)
					{
						MailMgr.Instance.GetMailAttach(m_mailInfo, delegate(int errCode)
						{
							if (errCode == 0)
							{
								m_HaveGetPanel.alpha = 1f;
								Close();
							}
						});
					});
					// The overlay stays hidden until rewards are collected, and is shown directly
					// for mail whose rewards are already taken.
					m_HaveGetPanel.gameObject.SetActive(false);
				}
				else
				{
					m_HaveGetPanel.gameObject.SetActive(true);
				}
			}
			else
			{
				m_HaveGetPanel.gameObject.SetActive(false);
			}
		}
		// Delete is bound for every mail type and closes the window only when the manager reports
		// error code 0.
		RespondButtonClick(m_DeleteMailBtn, (GameObject btn) =>
		{
			MailMgr.Instance.DeleteMail(m_mailInfo, delegate(int errCode)
			{
				if (errCode == 0)
				{
					Close();
				}
			});
		});
	}

	/// <summary>
	/// Releases each recorded texture, then empties the list so a second call releases nothing
	/// again.
	/// </summary>
	void ReleaseCachedTex()
	{
		m_cachedTex.ForEach(delegate(Texture tex)
		{
			Prerender.ReleaseTexture(tex);
		});
		m_cachedTex.Clear();
	}

	protected override void OnSafeDestroy()
	{
		ReleaseCachedTex();
	}

	/// <summary>
	/// The callback from ReInit runs first, then the base close.
	/// </summary>
	public override void Close()
	{
		m_onClose();
		base.Close();
	}
}
