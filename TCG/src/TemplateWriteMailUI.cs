/*
 * Compose-mail window. Create builds it from its prefab, OnSafeAwake wires the back, recipient and
 * send buttons, and OnSafeStart fills the static labels. A ReInit overload must then be called to
 * install the input validators and the close callback. The overloads taking a user id also fix the
 * recipient, and the one taking an original mail also fixes a reply title. Sending closes the
 * window without waiting for the server reply.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class TemplateWriteMailUI : TemplateBase, IComBindExtension
{
	const string TemplateWriteMailUIPath = "Prefab/UI/TemplateUI/MailUI/TemplateWriteMailUI";

	SocialMgr.FriendInfo m_SelectedFriend;
	GameObject m_TemplateChooseFriendMailUI;

	System.Action m_onClose;

	Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();
	public Dictionary<string, UnityEngine.Object> componentCache
	{
		get { return _componentCache; }
	}

	public TemplateWriteMailUI() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}

	[BindTargetAttribute("MainWidget/BackPanel/BackBtn")]
	GameObject m_BackBtn
	{
		get { return TemplateWriteMailUI_ComExt.m_BackBtn(this); }
	}

	[BindTargetAttribute("MainWidget/ChoosePlayerBtn")]
	UILabel m_ChoosePlayerBtn
	{
		get { return TemplateWriteMailUI_ComExt.m_ChoosePlayerBtn(this); }
	}

	[BindTargetAttribute("MainWidget/TitleInput")]
	UIInput m_TitleInput
	{
		get { return TemplateWriteMailUI_ComExt.m_TitleInput(this); }
	}

	[BindTargetAttribute("MainWidget/ContentInput")]
	UIInput m_ContentInput
	{
		get { return TemplateWriteMailUI_ComExt.m_ContentInput(this); }
	}

	[BindTargetAttribute("MainWidget/SendBtn")]
	GameObject m_SendBtn
	{
		get { return TemplateWriteMailUI_ComExt.m_SendBtn(this); }
	}

	public static TemplateWriteMailUI Create()
	{
		return UITemplate<TemplateWriteMailUI>.Create(TemplateWriteMailUIPath); 
	}

	protected override void OnSafeAwake()
	{
		RespondButtonClick(m_BackBtn, delegate(GameObject btn)
		{	
			Destroy(gameObject);
			Close();
		});
		

		// Opens the friend picker under the UI root and hides this panel while it is open. The
		// picker callback stores the choice, shows its name when it is not null, and restores the
		// panel. The picker object is kept so OnSafeDestroy can destroy it.
		RespondButtonClick(m_ChoosePlayerBtn.gameObject, delegate(GameObject btn)
		{
			var confirm = TemplateChooseFriendMailUI.Create();
			confirm.ReInit(delegate (SocialMgr.FriendInfo friend) { 
				m_SelectedFriend = friend;
				if (m_SelectedFriend != null)
					m_ChoosePlayerBtn.text = m_SelectedFriend.displayName;
				GetComponent<UIPanel>().alpha = 1f;
			}, m_SelectedFriend);
			confirm.transform.parent = GameObject.Find("/UI Root").transform; 
			confirm.transform.localPosition = Vector3.zero;
			confirm.transform.localScale = Vector3.one;
			m_TemplateChooseFriendMailUI = confirm.gameObject;

			GetComponent<UIPanel>().alpha = 0f;
		});

		RespondButtonClick(m_SendBtn, delegate(GameObject btn)
		{
			OnSendMail();
		});

	}


	protected override void OnSafeStart()
	{
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/Label1").text = MessageManager.Instance.GetMessageInfo(572); 
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/Label2").text = MessageManager.Instance.GetMessageInfo(573);

		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ChoosePlayerBtn").text = MessageManager.Instance.GetMessageInfo(574);

	    MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/TitleInput/Label").text = MessageManager.Instance.GetMessageInfo(575);
	    MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ContentInput/Label").text = MessageManager.Instance.GetMessageInfo(576);

	    MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/SendBtn/Label").text = MessageManager.Instance.GetMessageInfo(577);

	}

	public override void Close()
	{
		// Runs the callback stored by ReInit before the base close. If no ReInit was called, the
		// callback is null and is skipped.
		if (m_onClose != null) m_onClose();
		base.Close();
	}

	/// <summary>
	/// Both filters reject a character by returning '\0' when inserting it would form a banned
	/// word. The length limit counts bytes of the text with the insertion, in the platform
	/// default encoding, and rejects a character that would pass 20 bytes for the title or 119 for
	/// the content.
	/// </summary>
	public void ReInit(System.Action onclose)
	{
		m_onClose = onclose;
		// Example: with 20 bytes already in the title, a character that adds one byte makes 21.
		// That is over 20, so the input keeps the old text.
		m_TitleInput.onValidate = delegate(string text, int charIndex, char addedChar) { 
			bool check = !Singleton<UIToolsClass>.Instance.CheckWord(text.Insert(charIndex, addedChar.ToString()), UIToolsClass.ShieldType.CONTENT, true);

			if (check)    return char.Parse("\0");
			
			byte[] originTitle = System.Text.Encoding.Default.GetBytes(text.Insert(charIndex, addedChar.ToString()));
			if (originTitle.Length > 20) return char.Parse("\0");

			return addedChar;
		};

		
		m_ContentInput.onValidate = delegate(string text, int charIndex, char addedChar) { 
			bool check = !Singleton<UIToolsClass>.Instance.CheckWord(text.Insert(charIndex, addedChar.ToString()), UIToolsClass.ShieldType.CONTENT, true);		
			if (check)    return char.Parse("\0");

			byte[] ContentMailBox = System.Text.Encoding.Default.GetBytes(text.Insert(charIndex, addedChar.ToString()));
			if (ContentMailBox.Length > 119) return char.Parse("\0");

			return addedChar;
		};
		
	}

	public string WrapText(string text)
	{
		
		byte[] dataStr = System.Text.Encoding.Default.GetBytes(text);
		
		
		
		Debug.Log(dataStr);

		return string.Empty;
	}
	
	public void ReInit(int uid, string uname, MailInfo originMail, System.Action onclose)
	{
		ReInit(uid, uname, onclose); 
		// Disabling the collider stops taps on the title, so a reply keeps its generated subject.
		m_TitleInput.collider.enabled = false;

		string BaseString = MessageManager.Instance.GetMessageInfo(559) + originMail.Title + ")";
		string tempString = Singleton<UIToolsClass>.Instance.GetString(BaseString, 20);

		// If GetString with 20 changed the title, it is cut again with 16 and closed with "...)"
		// in place of the lost tail.
		if (BaseString != tempString)
		{	
			tempString = Singleton<UIToolsClass>.Instance.GetString(tempString, 16);
			tempString += "...)";
		}  
		m_TitleInput.value = tempString; 
	}

	public void ReInit(int uid, string uname, System.Action onclose)
	{
		// Installs the validators and callback first, so the Close below already runs the callback
		// when the friend id is unknown.
		ReInit(onclose);
		m_ChoosePlayerBtn.text = uname;
		// With its collider off, the recipient label no longer opens the picker, so the given user
		// stays selected.
		m_ChoosePlayerBtn.collider.enabled = false;
		m_SelectedFriend = Globals.Instance.m_socialMgr.GetFriend(uid);
		if (m_SelectedFriend == null) Close(); 

	}

	protected override void OnSafeDestroy()
	{
		GameObject.Destroy(m_TemplateChooseFriendMailUI);
	}

	void OnSendMail()
	{
		// With a recipient, the title and content go to the mail manager, and success shows
		// message 1014. Without a recipient, the recipient button pulses.
		if (m_SelectedFriend != null)
		{
			MailMgr.Instance.SendMail(m_SelectedFriend, m_TitleInput.value, m_ContentInput.value, errCode => {
				if (errCode == 0)
				{
					Debug.Log("$$$ mail send success");
					Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1014);
				}
				else
				{
					Debug.Log("### mail send fail.");
				}
			});

			Close();
		}
		else if (m_SelectedFriend == null)
		{
			ValidTip(m_ChoosePlayerBtn.gameObject);
		}
		else if (m_TitleInput.value == m_TitleInput.defaultText)
		{
			ValidTip(m_TitleInput.gameObject);
		}
		else if (m_ContentInput.value == m_ContentInput.defaultText)
		{
			ValidTip(m_ContentInput.gameObject);
		}
	}
	
	void ValidTip(GameObject parent)
	{
		// Scales the target from the recipient button's current scale up to 1.5 over one second,
		// then back to 1 when that tween finishes.
		var ts = UITweener.Begin<TweenScale>(parent, 1);
		ts.from = m_ChoosePlayerBtn.transform.localScale;
		ts.to = Vector3.one * 1.5f;
		
		EventDelegate.Add(ts.onFinished, delegate()
		{
			ts = UITweener.Begin<TweenScale>(parent, 1);
			ts.from = m_ChoosePlayerBtn.transform.localScale;
			ts.to = Vector3.one;
		});
	}

}
