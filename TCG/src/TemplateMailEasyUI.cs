/*
 * One row of the mail list. ReInit stores the mail and its owning list, subscribes FillMail and
 * OnDelete to the mail's change and delete events, and draws the row. OnSafeDestroy removes both
 * handlers. FillMail sets the type label, title, gift icon, read tint and click action from the
 * reward type, mail type and read state. The bound widgets are read through the generated helper
 * class.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TemplateMailEasyUI : TemplateBase, IComBindExtension
{
	const string MailTypeAtlas = "MailAtlas";
	const string MailGift = "gift_1";
	const string MailGiftAP = "Gift_2";
	
	GameObject m_obj;
	
	UILabel m_MailType;
	UISprite FramLeft;
	UISprite FramRight;
	UISprite FramIn;
	
	/// <summary>
	/// The NGUI color tag tints the system label. Both strings are read from MessageManager when
	/// the row is constructed.
	/// </summary>
	string MailTypeSystem = "[A6D9EC]" + MessageManager.Instance.GetMessageInfo(552);
	string MailTypeFriend = "[EAE8CF]" + MessageManager.Instance.GetMessageInfo(553);

	Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();
	public Dictionary<string, UnityEngine.Object> componentCache
	{
		get { return _componentCache; }
	}

	public TemplateMailEasyUI() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}

	[BindTargetAttribute("MainWidget")]
	GameObject m_selectBtn
	{
		get { return TemplateMailEasyUI_ComExt.m_selectBtn(this); }
	}

	[BindTargetAttribute("MainWidget/GiftType")]
	UISprite m_GiftType
	{
		get { return TemplateMailEasyUI_ComExt.m_GiftType(this); }
	}

	[BindTargetAttribute("MainWidget/MailTitle")]
	UILabel m_MailTitle
	{
		get { return TemplateMailEasyUI_ComExt.m_MailTitle(this); }
	}

	protected override void OnSafeAwake()
	{
		m_obj = gameObject;
		m_MailType = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/MailType");
		FramLeft = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/FramWidget/Framout");
		FramRight = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/FramWidget/Framout2");
		FramIn = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/FramWidget/Framin1");
	}

	LayoutMailUI m_parentLayoutMailUI;
	MailInfo m_mailInfo;
	public void ReInit(MailInfo mailInfo, LayoutMailUI parent)
	{
		m_parentLayoutMailUI = parent;
		m_mailInfo = mailInfo;
		mailInfo.OnChanged += FillMail;
		mailInfo.OnDelete += OnDelete;
 
		FillMail(mailInfo);
	}
 
	/// <summary>
	/// Unity defers Destroy to the end of the frame, so the row is still in the hierarchy here.
	/// That lets the parent grid be found and told to re-layout.
	/// </summary>
	void OnDelete()
	{
		Destroy(gameObject);
		NGUITools.FindInParents<UIGrid>(gameObject).repositionNow = true;
	}
 
	void FillMail(MailInfo mailInfo)
	{
		string atlasIcon = MailGift;
		// AP-reward mails use the second gift sprite and the system label, and their title is
		// message 554 filled with the sender name.
		if (mailInfo.rewardType == MailInfo.RewardType.AP)
		{
			// AP 필머
			atlasIcon = MailGiftAP;
			m_MailType.text = MailTypeSystem;
			string baseText = MessageManager.Instance.GetMessageInfo(554);
			m_MailTitle.text = string.Format(baseText, mailInfo.FromName);
			
		} else 
		{
			// AP 필머 아닐 때
			atlasIcon = MailGift;
			// A friend mail shows the sender name with a fixed suffix. Other mail types keep
			// whatever label text is already set.
			if (mailInfo.mailType == MailInfo.MailType.System) m_MailType.text = MailTypeSystem;
			else if (mailInfo.mailType == MailInfo.MailType.Friend) m_MailType.text = mailInfo.fromName + "님의 메일";

			m_MailTitle.text = mailInfo.Title;
		}
		
		m_GiftType.spriteName = atlasIcon;
		// APMail always shows the gift icon. Other mails show it only when they carry a reward,
		// grayed once nothing is left to collect.
		if (mailInfo.mailType == MailInfo.MailType.APMail)
		{
			m_GiftType.alpha = 1f;
		} else
		{
			m_GiftType.alpha = mailInfo.HasReward ? 1 : 0;
			if (mailInfo.HasReward)
				m_GiftType.Gray = !mailInfo.HasRewardToGet;
		} 		
		
		UIWidget title = GetComponent<UIWidget>();
		// Read mails are tinted grey (0.494, about 126/255) and unread ones go back to white. Both
		// branches are needed because FillMail reruns on each change.
		if (mailInfo.Read)
		{
			FramLeft.color = new Color(0.494f, 0.494f, 0.494f);
			FramRight.color = new Color(0.494f, 0.494f, 0.494f);
			FramIn.color = new Color(0.494f, 0.494f, 0.494f);
			m_MailTitle.color = new Color(0.494f, 0.494f, 0.494f);
		}
		else
		{
			FramLeft.color = new Color(1, 1, 1);
			FramRight.color = new Color(1, 1, 1);
			FramIn.color = new Color(1, 1, 1);
			m_MailTitle.color = new Color(1, 1, 1);
		}

		
		if (!(mailInfo.mailType == MailInfo.MailType.APMail))
		{
			// onClick is assigned, not added, so each redraw replaces the old handler. Opening a
			// mail hides the list panel, marks the mail read and restores the panel when the
			// reader closes.
			UIEventListener.Get(m_selectBtn).onClick = delegate(GameObject btn) {
				var confirm = TemplateReadMailUI.Create();
				m_parentLayoutMailUI.GetComponent<UIPanel>().alpha = 0f;
				MailMgr.Instance.MarkAsRead(m_mailInfo, errCode => {
				});
				confirm.ReInit(m_mailInfo, () => {
					m_parentLayoutMailUI.GetComponent<UIPanel>().alpha = 1f;
				});
			};
		}
		else
		{
			//  APMail 중 아직 다 안받은 게 있을 때
			if (MailMgr.Instance.APMailCanGet)
			{
				UIEventListener.Get(m_selectBtn).onClick = delegate(GameObject btn)
				{
				
					MailMgr.Instance.GetMailAttach(mailInfo, (errCode)=>
					{
						if (errCode == 0)
						{
							Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ONLYOK, 558, null, null);
						}
					});
				};
				m_selectBtn.GetComponent<UIWidget>().alpha = 1f;
			} 
			else
			{
				UIEventListener.Get(m_selectBtn).onClick = delegate(GameObject btn)
				{
					Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ONLYOK, 557, null, null);
				};
				m_selectBtn.GetComponent<UIWidget>().alpha = 0.5f;
			}
		}
	}
 
	protected override void OnSafeDestroy()
	{
		m_mailInfo.OnChanged -= FillMail;
		m_mailInfo.OnDelete -= OnDelete;
	}
}
