/*
 * Drives the purchase screen, which has two tabs: a tab value of 1 shows the diamond product grid
 * and 2 shows the gold product grid. The shared PurchaseMgr module's tabIdx holds the selected
 * tab. Toggle changes write it, and a data responder reads it back to switch grid visibility and
 * toggle states. When the global pay flag is 0, the diamond tab is disabled and grayed and the
 * gold tab is forced. Each product grid is rebuilt from the module's lists through data
 * responders, and child widgets are cached by name through weak references.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using TCG;

/// <summary>
/// Interface:ILayoutPurchase
/// </summary>
[BindInterface(typeof(ILayoutPurchase))]
public class LayoutPurchase : UIBase
{
    const string m_Tab1_PATH = "MainWidget/tabs/Tab1";
    const string m_Tab2_PATH = "MainWidget/tabs/Tab2";
    const string m_grid_PATH = "MainWidget/ContentGold/Scroll View/Grid";
    const string m_gridDiamond_PATH = "MainWidget/ContentDiamond/Scroll View/Grid";
    const string m_Back_PATH = "BackBtnPanel/BackBtn";
    /// <summary>
    /// Weak references do not keep the cached objects reachable; searchComponent searches again
    /// when an entry is missing or its target has been collected.
    /// </summary>
    private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();
    public virtual Dictionary<string, WeakReference> componentCache { get { return _componentCache; } }
    public virtual UIToggle m_Tab1 { get  { return searchComponent<UIToggle>("m_Tab1", m_Tab1_PATH); }}
    public virtual UIToggle m_Tab2 { get  { return searchComponent<UIToggle>("m_Tab2", m_Tab2_PATH); }}
    public virtual UIGrid m_grid { get  { return searchComponent<UIGrid>("m_grid", m_grid_PATH); }}
    public virtual UIGrid m_gridDiamond { get  { return searchComponent<UIGrid>("m_gridDiamond", m_gridDiamond_PATH); }}
    public virtual GameObject m_Back { get { return searchComponent("m_Back", m_Back_PATH); } }

    private TCG.PurchaseModule purchaseModule;

    public LayoutPurchase() : base(UIDefine.LAYOUT_TYPE.LayoutPurchase, UIDefine.UI_DEPTH.LAYOUT)
    {
    }

    /// <summary>
    /// Returns the cached T while the entry's target is still present; otherwise finds the child at
    /// path, takes its T component and stores a new weak reference under name. A path with no child
    /// makes FindChild return null and the GetComponent call throw.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T : Component
    {
        UnityEngine.Object component = null;
        WeakReference weakRef;
        componentCache.TryGetValue(name, out weakRef);
        if (object.Equals(null, weakRef) || object.Equals(null, weakRef.Target))
        {
            component = transform.FindChild(path).GetComponent<T>() as UnityEngine.Object;
            weakRef = new WeakReference(component);
            componentCache[name] = weakRef;
        }
        else
        {
            component = weakRef.Target as T;
        }
        return component as T;
    }

    /// <summary>
    /// Same lookup as the generic overload, but caches and returns the child's GameObject.
    /// </summary>
    private GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object component = null;
        WeakReference weakRef;
        componentCache.TryGetValue(name, out weakRef);
        if (object.Equals(null, weakRef) || object.Equals(null, weakRef.Target))
        {
            component = transform.FindChild(path).gameObject as UnityEngine.Object;
            weakRef = new WeakReference(component);
            componentCache[name] = weakRef;
        }
        else
        {
            component = weakRef.Target as GameObject;
        }

        return component as GameObject;
    }
    #region Interface methods of the binding and removal
    
        /// <summary>
        /// Forwards to the base RespondData with Tab1's path, binding responder to
        /// interestDataField of interestDataMdl; the other RespondData_ helpers do the same for
        /// their own paths.
        /// </summary>
        private void RespondData_Tab1(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIToggle> responder)
        {
            RespondData<UIToggle>(m_Tab1_PATH, interestDataMdl, interestDataField, responder);
        }

    
    private void RespondData_Tab2(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIToggle> responder)
    {
        RespondData<UIToggle>(m_Tab2_PATH, interestDataMdl, interestDataField, responder);
    }

    
    private void RespondData_grid(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder)
    {
        RespondData<UIGrid>(m_grid_PATH, interestDataMdl, interestDataField, responder);
    }

    
    private void RespondData_gridDiamond(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder)
    {
        RespondData<UIGrid>(m_gridDiamond_PATH, interestDataMdl, interestDataField, responder);
    }

        

    #endregion Methods

    /// <summary>
    /// The values match purchaseModule.tabIdx: 1 selects the diamond tab and grid, 2 the gold ones.
    /// </summary>
    public enum OpenMethod
    {
        OpenDiamond = 1,
        OpenCoin = 2,
    }

    public void SetOpenMethod(OpenMethod method)
    {
        // Writes the shared module directly, so it works in OnSafeAwake before OnSafeStart assigns
        // purchaseModule.
        Singleton<PurchaseMgr>.Instance.purchaseModule.tabIdx.Value = (int)method;
    }

    protected override void OnSafeAwake()
	{
        // A zero pay flag locks Tab1: the toggle and its collider are disabled so it cannot be
        // selected, its sprite is grayed and the coin tab is opened instead.
        int value = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY);
        if(value == 0)
        {
            m_Tab1.enabled = false;
            m_Tab1.GetComponent<BoxCollider>().enabled = false;
            MGUtility.GetCompt<UISprite>(m_Tab1.gameObject, "Sprite").Gray = true;
            SetOpenMethod(OpenMethod.OpenCoin);
        }
        else
        {
            SetOpenMethod(OpenMethod.OpenDiamond);
        }
	}

    protected override void OnSafeStart()
    {
        InitTabLabs();
        RespondButtonClick(m_Back.gameObject, delegate (GameObject btn)
        {
            OnUIBack();
        });

        purchaseModule = Singleton<PurchaseMgr>.Instance.purchaseModule;
        RespondData_grid(purchaseModule, "goldPurchaseModules", delegate (TCG.ViewHandlerArgs<UIGrid> args)
        {
            // Old entries are removed with DestroyImmediate because Destroy only removes them at
            // the end of the frame, and Reposition below would still lay them out.
            foreach (var child in args.target.GetChildList())
            {
                DestroyImmediate(child.gameObject);
            }

            // One TemplateProduct is created per gold module, filled by injecting the module into
            // the new object, and added at zero position and unit scale before the grid lays them
            // out.
            foreach (GoldPurchaseModule item in purchaseModule.goldPurchaseModules.Value)
            {
                var tmp = TemplateProduct.Create();
                Singleton<DataInjector>.Instance.Inject(tmp.gameObject, item);
                args.target.AddChild(tmp.transform);
                tmp.transform.localScale = Vector3.one;
                tmp.transform.localPosition = Vector3.zero;
            }
            args.target.Reposition();
        });

        RespondData_gridDiamond(purchaseModule, "diamonPurchaseModules", delegate (TCG.ViewHandlerArgs<UIGrid> args)
        {
            foreach (var child in args.target.GetChildList())
            {
                DestroyImmediate(child.gameObject);
            }

            foreach (DepositModule item in purchaseModule.diamonPurchaseModules.Value)
            {
                // Deposit modules with a shopCardId above 0 are left out of the diamond grid; only
                // those with 0 or less are shown.
                if(item.shopCardId.Value > 0)
                {
                    continue;
                }
                
                var tmp = TemplateProductDiamond.Create();
                Singleton<DataInjector>.Instance.Inject(tmp.gameObject, item);
                args.target.AddChild(tmp.transform);
                tmp.transform.localScale = Vector3.one;
                tmp.transform.localPosition = Vector3.zero;
            }
            args.target.Reposition();
        });
        // Both tabs share one group from GetIdelGroup, so selecting one deselects the other.
        m_Tab1.group = UIToggleExt.GetIdelGroup(m_Tab1);
        m_Tab2.group = m_Tab1.group;

        // Only the toggle turning on writes tabIdx, so the off event of the other tab in the group
        // does not overwrite the choice.
        EventDelegate.Add(m_Tab1.onChange, delegate ()
        {
            if (m_Tab1.value)
            {
                purchaseModule.tabIdx.Value = 1;
            }
        });

        EventDelegate.Add(m_Tab2.onChange, delegate ()
        {
            if (m_Tab2.value)
            {
                purchaseModule.tabIdx.Value = 2;
            }
        });

        // Responds to tabIdx by showing the matching grid and setting both toggles. For example, 2
        // activates the gold grid, hides the diamond grid, and turns Tab2 on and Tab1 off; a value
        // other than 1 or 2 hides both grids.
        RespondData(purchaseModule, "tabIdx", delegate(ViewHandlerArgs<Component> args) {
            m_gridDiamond.gameObject.SetActive(1 == (int)args.updateData.Value);
            m_grid.gameObject.SetActive(2 == (int)args.updateData.Value);
            m_Tab1.value = 1 == (int)args.updateData.Value;
            m_Tab2.value = 2 == (int)args.updateData.Value;
        });
    }

	protected override void OnSafeDestroy()
	{
	}

    /// <summary>
    /// Creates the seven-deposit view; obj is not read.
    /// </summary>
    private void CreateSevenDepositView(object[] obj)
    {
        TemplateSevenDepositView.Create();
    }

    public override void ReInit()
    {
        // Places this panel at 120 above m_nDepth and both scroll panels one higher; for example,
        // m_nDepth 5 gives 125 and 126, so the product lists draw above the layout.
        gameObject.GetComponent<UIPanel>().depth = 120 + m_nDepth;
        MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/ContentGold/Scroll View").depth = 120 + m_nDepth + 1;
        MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/ContentDiamond/Scroll View").depth = 120 + m_nDepth + 1;

    }

    public void SetToggleMoney()
    {
        // Turning Tab2 on runs its onChange handler, which sets tabIdx to 2 and so shows the gold
        // grid.
        MGUtility.GetCompt<UIToggle>(gameObject, m_Tab2_PATH).value = true;
    }

    private void InitTabLabs()
    {
        // Both labels of each tab receive the same localized text by message id.
        MGUtility.GetCompt<UILabel>(gameObject, m_Tab1_PATH + "/Label1").text = MessageManager.Instance.GetMessageInfo(1514);
        MGUtility.GetCompt<UILabel>(gameObject, m_Tab1_PATH + "/Label2").text = MessageManager.Instance.GetMessageInfo(1514);
        MGUtility.GetCompt<UILabel>(gameObject, m_Tab2_PATH + "/Label1").text = MessageManager.Instance.GetMessageInfo(1518);
        MGUtility.GetCompt<UILabel>(gameObject, m_Tab2_PATH + "/Label2").text = MessageManager.Instance.GetMessageInfo(1518);
    }
}
