/*
 * Shows a friend's battle challenge and lets the player accept or decline it. ReInit looks up the
 * friend by uid in the social manager's current friend list and writes their display name. It also
 * wires the OK and Back buttons, each of which sends a reply and then destroys this panel. Child
 * widgets are found at fixed transform paths and cached by name on first read. OnSafeStart fills
 * the fixed labels from the message table.
 */
using UnityEngine;
using System.Collections.Generic;

[BindInterface(typeof(ITemplateChallengeFriendUI))]
public class TemplateChallengeFriendUI : TemplateBase, ITemplateChallengeFriendUI, IComBindExtension
{
	#region fields
	/// <summary>
	/// Keyed by property name; holds the component or GameObject found at that property's path, so
	/// only the first read searches the transform.
	/// </summary>
	private Dictionary<string, Object> _componentCache = new Dictionary<string, Object>();
	public virtual Dictionary<string, Object> componentCache { get { return _componentCache; } }

	public TemplateChallengeFriendUI() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}
	
	private const string m_PlayerName_PATH = "MainWidget/PlayerName";
	public virtual UILabel m_PlayerName
	{
		get { return this.searchComponent<UILabel>("m_PlayerName", m_PlayerName_PATH); }
	}
	private const string m_OKBtn_PATH = "MainWidget/OKBtn";
	public virtual GameObject m_OKBtn
	{
		get { return this.searchComponent("m_OKBtn", m_OKBtn_PATH); }
	}
	private const string m_BackBtn_PATH = "MainWidget/BackBtn";
	public virtual GameObject m_BackBtn
	{
		get { return this.searchComponent("m_BackBtn", m_BackBtn_PATH); }
	}
	
	private T searchComponent<T>(string name, string path) where T : Component
	{
		Object obj = null;
		componentCache.TryGetValue(name, out obj);
		
		// Casting to object makes this a plain reference test that skips Unity's overloaded ==, so
		// only a key absent from the cache triggers a search.
		if(null == (object)obj)
		{
			// If the path does not exist, FindChild returns null and the chained call throws.
			obj = this.transform.FindChild(path).GetComponent<T>();
			componentCache[name] = obj;
		}
		
		return (T)obj;
	}

	private GameObject searchComponent(string name, string path)
	{
		Object obj = null;
		componentCache.TryGetValue(name, out obj);
		
		if(null == (object)obj)
		{
			obj = this.transform.FindChild(path).gameObject;
			componentCache[name] = obj;
		}
		
		return (GameObject)obj;
	}
	#endregion
		
	#region view
	
	private void RespondData_PlayerName(TCG.IDataModule interestDataMdl, string interestDataField,  TCG.ViewHandlerDelegate<UILabel> responder)
	{
		this.RespondData(m_PlayerName_PATH, interestDataMdl, interestDataField, responder);
	}
	#endregion
	

	#region property
	private SocialMgr m_socialMgr{ get { return Globals.Instance.m_socialMgr; } }
	#endregion
	
	#region MonoBehaviour

	protected override void OnSafeStart()
	{
		// Fixed captions are set once at start from message-table ids and never change afterwards.
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/OKBtn/Label").text = MessageManager.Instance.GetMessageInfo(2987);
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/TitleLabel").text = MessageManager.Instance.GetMessageInfo(2989)+":";
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/Label").text = MessageManager.Instance.GetMessageInfo(2990);
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/TipLabel").text = MessageManager.Instance.GetMessageInfo(2988) + "?";
	}
	#endregion
	
	#region methods
	public void ReInit(int uid, string typeStr)
	{
		// The uid must be in m_CurrentFriend, because friendInfo is read right after the assert.
		SocialMgr.FriendInfo friendInfo = m_socialMgr.m_CurrentFriend.Find(friend => friend.uid == uid);
		UAssert.Assert(friendInfo != null, "对于玩家不再好友列表中！");
		m_PlayerName.text = friendInfo.displayName;

		// Both buttons send the same request with a flag, true to accept and false to decline the
		// challenge from uid, and then destroy the panel.
		RespondButtonClick(m_OKBtn, (btn) =>
		                {
			m_socialMgr.Net_AcceptBattle(uid, true);
			Destroy(gameObject);
		});

		RespondButtonClick(m_BackBtn, (btn) =>
		                {
			m_socialMgr.Net_AcceptBattle(uid, false);
			Destroy(gameObject);
		});

	}
	#endregion
	

}
