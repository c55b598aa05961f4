/*
 * Builds the mail screen. On awake it fills two grids from MailMgr: one for normal mail and one
 * for AP mail. Each entry is instantiated from a loaded prefab for one MailInfo, and each grid is
 * sorted newest first by the receive time stored in the entry's name. Child widgets are found by
 * fixed hierarchy paths and cached by name on first access. After that, MailMgr events keep the
 * screen current: new mail is routed into the matching grid, and the claim-all button is enabled
 * or grayed as rewards appear or vanish. OnSafeDestroy removes both handlers subscribed in
 * OnSafeAwake and destroys any open write-mail window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Interface:ILayoutMainUI
/// </summary>
[BindInterface(typeof(ILayoutMainUI))]
public class LayoutMailUI : UIBase,ILayoutMainUI, IComBindExtension
{
	/// <summary>
	/// The m_ back button_ PATH.
	/// </summary>
    const string m_BackBtn_PATH         = "MainWidget/BackBtnPanel/BackBtn";
	const string m_MailBtn_PATH			= "MainWidget/MailBtn";
	const string m_APBtn_PATH			= "MainWidget/APBtn";
	const string m_MailGrid_PATH		= "MainWidget/MailScrollView/Grid";
	const string m_APGrid_PATH			= "MainWidget/APScrollView/Grid";
	const string m_MailScroll_PATH		= "MainWidget/MailScrollView";
	const string m_APScroll_PATH		= "MainWidget/APScrollView";
	const string m_GetRewardBtn_PATH	= "MainWidget/GetRewardBtn";
	const string m_WriteMailBtn_PATH	= "MainWidget/WriteMailBtn";

	/// <summary>
	/// 前缀路径.
	/// </summary>
	public const string prefabPath = "Prefab/UI/TemplateUI/MailUI";
	private const string TemplateMailEasyUIPath = "Prefab/UI/TemplateUI/MailUI/TemplateMailEasyUI";
	private GameObject TemplateMailEasyUIPrefab;
	private GameObject m_TemplateWriteMailObj;

	public LayoutMailUI() : base(UIDefine.LAYOUT_TYPE.LayoutMailUI, UIDefine.UI_DEPTH.LAYOUT)
	{
	}

	#region 默认预设 设置变量
	/// <summary>
	/// Maps a property name to the object found under its path, so a hierarchy search only happens
	/// when no entry is stored under that name.
	/// </summary>
	private Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();
	public virtual Dictionary<string, UnityEngine.Object> componentCache { get { return _componentCache; } }
	public virtual GameObject m_BackBtn { get { return searchComponent("m_BackBtn", m_BackBtn_PATH); } }
	public virtual GameObject m_MailBtn { get { return searchComponent("m_MailBtn", m_MailBtn_PATH); } }
	public virtual GameObject m_APBtn { get { return searchComponent("m_APBtn", m_APBtn_PATH); } }
    public virtual UIGrid m_MailGrid { get  { return searchComponent<UIGrid>("m_MailGrid", m_MailGrid_PATH); }}
	public virtual UIGrid m_APGrid { get  { return searchComponent<UIGrid>("m_APGrid", m_APGrid_PATH); }}
    public virtual UIScrollView m_MailScroll { get  { return searchComponent<UIScrollView>("m_MailScroll", m_MailScroll_PATH); }}
	public virtual UIScrollView m_APScroll { get  { return searchComponent<UIScrollView>("m_APScroll", m_APScroll_PATH); }}
    public virtual GameObject m_GetRewardBtn { get  { return searchComponent("m_GetRewardBtn", m_GetRewardBtn_PATH); }}
    public virtual GameObject m_WriteMailBtn { get  { return searchComponent("m_WriteMailBtn", m_WriteMailBtn_PATH); }}



	/// <summary>
	/// Returns the cached component when an entry exists; otherwise finds the child at path, takes
	/// its T component and stores it. object.Equals against null only tests for a missing or null
	/// reference, so a stored object is reused without being checked again. A path with no child
	/// makes FindChild return null and the GetComponent call throw.
	/// </summary>
	private T searchComponent<T>(string name, string path) where T : Component {
		UnityEngine.Object component = null;
		componentCache.TryGetValue(name, out component);
		if (object.Equals(null, component))
		{
			component = transform.FindChild(path).GetComponent<T>() as UnityEngine.Object;
            componentCache[name] = component;
		}
		return component as T;
	}

	/// <summary>
	/// Same caching as the generic overload, but stores and returns the child's GameObject itself,
	/// for buttons that are used as whole objects.
	/// </summary>
	private GameObject searchComponent(string name, string path) {
		UnityEngine.Object component = null;
		componentCache.TryGetValue(name, out component);
        if (object.Equals(null, component))
		{
            component = transform.FindChild(path).gameObject as UnityEngine.Object;
            componentCache[name] = component;
		}
		return component as GameObject;
	}

	#endregion

	#region Interface methods of the binding and removal
	
        /// <summary>
        /// Forwards to the base RespondData with the mail grid path, binding responder to
        /// interestDataField of interestDataMdl; the other RespondData_ helpers do the same for
        /// their own paths and component types.
        /// </summary>
        private void RespondData_MailGrid(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder)
        {
            RespondData<UIGrid>(m_MailGrid_PATH, interestDataMdl, interestDataField, responder);
        }

    
    private void RespondData_APGrid(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder)
    {
        RespondData<UIGrid>(m_APGrid_PATH, interestDataMdl, interestDataField, responder);
    }

    
    private void RespondData_MailScroll(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIScrollView> responder)
    {
        RespondData<UIScrollView>(m_MailScroll_PATH, interestDataMdl, interestDataField, responder);
    }

    
    private void RespondData_APScroll(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIScrollView> responder)
    {
        RespondData<UIScrollView>(m_APScroll_PATH, interestDataMdl, interestDataField, responder);
    }

    

	#endregion Methods

    protected override void OnSafeAwake()
    {
		// Putting the mail toggle in the MAIL group and hiding the AP button leaves mail as the
		// only selectable tab; Set(true) then selects it.
		m_MailBtn.GetComponent<UIToggle>().group = (int)UIDefine.TOGGLE_GROUP.MAIL;
        m_APBtn.gameObject.SetActive(false);
        m_MailBtn.GetComponent<UIToggle>().Set(true);

        // The entry prefab must be loaded before the grids are filled below, since
        // GenTemplateMailEasyUI instantiates it.
        TemplateMailEasyUIPrefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateMailEasyUIPath);

        RespondButtonClick(m_BackBtn, delegate (GameObject btn)
        {
            // Back destroys this layout through UIManager before running the base back handling.
            Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutMailUI);
            OnUIBack();
        });

        RespondButtonClick(m_WriteMailBtn, delegate(GameObject btn)
        {
            // The write-mail window is parented under the scene's "UI Root" rather than this
            // layout, and this panel is made fully transparent while it is open; the callback
            // passed to ReInit sets alpha back to 1.
            var writeMail = TemplateWriteMailUI.Create();
            writeMail.ReInit(() => {
                GetComponent<UIPanel>().alpha = 1;
            });
            writeMail.transform.parent = GameObject.Find("UI Root").transform;
            writeMail.transform.localScale = Vector3.one;
            writeMail.transform.localPosition = Vector3.zero;
            // Kept so OnSafeDestroy can close the window, which would otherwise outlive this
            // layout because it has a different parent.
            m_TemplateWriteMailObj = writeMail.gameObject;
            GetComponent<UIPanel>().alpha = 0;
        });

        

        // Each entry is added at zero local position and unit scale; the grid's Reposition below
        // then lays them out.
        MailMgr.Instance.NormalMail.ForEach(mail =>
        {
            var go = GenTemplateMailEasyUI(mail);

            m_MailGrid.AddChild(go);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
        });
        // Custom sorting with Sort orders entries by the numeric receive time in their names;
        // repositionNow and the direct Reposition call both request the layout.
        m_MailGrid.sorting = UIGrid.Sorting.Custom;
        m_MailGrid.onCustomSort = Sort;
        m_MailGrid.repositionNow = true;
        m_MailGrid.Reposition();
        // AP mail goes through the same steps into its own grid, although the AP tab button is
        // hidden above.
        MailMgr.Instance.APMail.ForEach(mail =>
        {
            var go = GenTemplateMailEasyUI(mail);

            m_APGrid.AddChild(go);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
        });
        m_APGrid.sorting = UIGrid.Sorting.Custom;
        m_APGrid.onCustomSort = Sort;
        m_APGrid.repositionNow = true;
        m_APGrid.Reposition();


        RespondButtonClick(m_GetRewardBtn, delegate (GameObject btn)
        {
            // The callback body is empty; the button state is refreshed through the
            // OnHasRewardtoGetChange handler subscribed below.
            MailMgr.Instance.GetAllMailAttach(delegate (int errCode)
            {
            });
        });
        // Sets the initial button state before subscribing, so it is right even if the reward flag
        // never changes while the screen is open.
        RefreshGetALlRewardBtn();
        MailMgr.Instance.OnHasRewardtoGetChange += RefreshGetALlRewardBtn;
        MailMgr.Instance.OnAddAllMail += OnAddMail;

    }

    protected override void OnSafeStart()
    {
        // Fills both button labels with localized text looked up by message id.
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/WriteMailBtn/Label").text = MessageManager.Instance.GetMessageInfo(570);
		MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/GetRewardBtn/Label").text = MessageManager.Instance.GetMessageInfo(571);
    }

    /// <summary>
    /// 响应UI返回按钮.
    /// </summary>
      public override void OnUIBack()
          {
              base.OnUIBack();
          }

        /// <summary>
        /// Orders two entries by their names parsed as integers, larger first; a name that fails to
        /// parse counts as 0. For names "1700" and "1500" it returns -1, so "1700" comes first;
        /// when a is smaller or the values are equal, it returns 1.
        /// </summary>
        private int Sort(Transform a, Transform b)
    {
        var dataA = 0;
        var dataB = 0;
        int.TryParse(a.name, out dataA);
        int.TryParse(b.name, out dataB);
        if (dataA > dataB)
        {
            return -1;
        }
        return 1;
    }

	protected override void OnSafeDestroy()
	{
        // Removes the same handlers added in OnSafeAwake so MailMgr no longer calls into this
        // destroyed layout.
        MailMgr.Instance.OnAddAllMail -= OnAddMail;
        MailMgr.Instance.OnHasRewardtoGetChange -= RefreshGetALlRewardBtn;
        Destroy(m_TemplateWriteMailObj);
    }

	public override void ReInit()
	{
        // Keeps the back-button panel above layouts by offsetting the BACK_BTN depth by
        // UIManager's current layout count.
        var back = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/BackBtnPanel");
        if (back != null)
        {
            back.depth = (int)UIDefine.UI_DEPTH.BACK_BTN + Singleton<UIManager>.Instance.m_nLayoutCount;
        }
        // Both scroll panels sit one below this layout's depth and the black background two below;
        // for example, m_nDepth 10 gives scroll views 9 and background 8. Any panel that is not
        // found is skipped.
        var scrollView = MGUtility.GetCompt<UIPanel>(gameObject, m_MailScroll_PATH);
        if (scrollView != null)
        {
            scrollView.depth = m_nDepth - 1;
        }
        var AccScrollView = MGUtility.GetCompt<UIPanel>(gameObject, m_APScroll_PATH);
        if (AccScrollView != null)
        {
            AccScrollView.depth = m_nDepth - 1;
        }
        var bg = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/FramWidget/BlackPanel");
        if (bg != null)
        {
            bg.depth = m_nDepth - 2;
        }
	}

    private Transform GenTemplateMailEasyUI(MailInfo mail)
    {
        // Each entry is bound to its MailInfo and to this layout, then named after
        // mail.receiveTime so Sort can order it by that value.
        var go = UnityEngine.Object.Instantiate(TemplateMailEasyUIPrefab) as GameObject;
        var mailUI = go.GetComponent<TemplateMailEasyUI>();
        mailUI.ReInit(mail, this);
        go.name = mail.receiveTime + "";
        return go.transform;
    }

    /// <summary>
    /// Called by MailMgr for each added mail; APMail goes to the AP grid and every other type to
    /// the normal grid.
    /// </summary>
    private void OnAddMail(MailInfo mail)
    {
        var mailTrans = GenTemplateMailEasyUI(mail);
        if (mail.mailType == MailInfo.MailType.APMail)
        {
            m_APGrid.AddChild(mailTrans);
            mailTrans.transform.localScale = Vector3.one;
            mailTrans.transform.localPosition = Vector3.zero;
            // repositionNow asks the grid to lay out again on its next update, so the new entry
            // takes its sorted place.
            m_APGrid.repositionNow = true;
        }
        else
        {
            m_MailGrid.AddChild(mailTrans);
            mailTrans.transform.localScale = Vector3.one;
            mailTrans.transform.localPosition = Vector3.zero;
            m_MailGrid.repositionNow = true;
        }
        // A new mail may carry an attachment, so the claim-all button state is checked again.
        RefreshGetALlRewardBtn();
    }

    /// <summary>
    /// Enables the claim-all button only while MailMgr reports a reward to collect; otherwise it
    /// grays the sprite and disables the collider so clicks are not received.
    /// </summary>
    private void RefreshGetALlRewardBtn()
    {
        if (MailMgr.Instance.HasRewardtoGet)
        {
            m_GetRewardBtn.GetComponent<UISprite>().Gray = false;
            m_GetRewardBtn.collider.enabled = true;
        }
        else
        {
            m_GetRewardBtn.GetComponent<UISprite>().Gray = true;
            m_GetRewardBtn.collider.enabled = false;
        }
    }

}
