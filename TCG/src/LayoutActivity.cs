/*
 * Shows the activity list by building one TemplateActivityItem for each current activity class
 * that still has something on offer. The whole list is rebuilt at the activity manager's next
 * refresh time. Item callbacks switch the expanded detail from one item to another:
 * currentActivityName holds the expanded item's name, and newlyActivityName holds the item waiting
 * to open once the current one has closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

[BindInterface(typeof(ILayoutActivity))]
public class LayoutActivity : UIBase
{
    #region file start

    #region field

    /// <summary>
    /// Both paths are relative to this layout's transform.
    /// </summary>
    private const string m_pnl_PATH = "Scroll View";
    private const string m_ActivityTable_PATH = "Scroll View/Table";
    private Dictionary<string, WeakReference> _componentCache;

    #endregion

    #region property

    public Dictionary<string, WeakReference> componentCache
    {
        get
        {
            return _componentCache;
        }
    }

    public UIPanel m_pnl
    {
        get
        {
            return searchComponent<UIPanel>("m_pnl", m_pnl_PATH);
        }
    }

    public UITable m_ActivityTable
    {
        get
        {
            return searchComponent<UITable>("m_ActivityTable", m_ActivityTable_PATH);
        }
    }

    #endregion

    #region method

    /// <summary>
    /// Lazy, name-keyed lookup that searches the hierarchy again whenever the cached weak reference
    /// or its target is null.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T : UnityEngine.Component
    {
        UnityEngine.Object component = null;
        WeakReference componentRef;
        componentCache.TryGetValue(name, out componentRef);
        if (Equals(null, componentRef) || Equals(null, componentRef.Target))
        {
            component = transform.FindChild(path).GetComponent<T>();
            componentRef = new WeakReference(component);
            componentCache[name] = componentRef;
        }
        else
        {
            component = (T)componentRef.Target;
        }
        return (T)component;
    }

    private UnityEngine.GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object component = null;
        WeakReference componentRef;
        componentCache.TryGetValue(name, out componentRef);
        if (Equals(null, componentRef) || Equals(null, componentRef.Target))
        {
            component = transform.FindChild(path).gameObject;
            componentRef = new WeakReference(component);
            componentCache[name] = componentRef;
        }
        else
        {
            component = (UnityEngine.GameObject)componentRef.Target;
        }
        return (UnityEngine.GameObject)component;
    }


    /// <summary>
    /// Passes the panel path to the base RespondData so a responder for a data-module field is tied
    /// to the panel; the table wrapper below does the same.
    /// </summary>
    private void RespondData_pnl(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIPanel> responder)
    {
        RespondData<UIPanel>(m_pnl_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_ActivityTable(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UITable> responder)
    {
        RespondData<UITable>(m_ActivityTable_PATH, interestDataMdl, interestDataField, responder);
    }

    #endregion

    #endregion

    #region .ctor

    /// <summary>
    /// The cache is created here because every widget property reads componentCache and would fail
    /// on a null dictionary.
    /// </summary>
    public LayoutActivity() : base(UIDefine.LAYOUT_TYPE.LayoutActivity, UIDefine.UI_DEPTH.LAYOUT)
    {
        currentActivityName = string.Empty;
        newlyActivityName = string.Empty;
        _componentCache = new Dictionary<string, WeakReference>();
    }

    #endregion

    #region attribute
    private string currentActivityName;
    private string newlyActivityName;

    /// <summary>
    /// Read through Globals on every access instead of being stored.
    /// </summary>
    private ActivityMgr activityMgr
    {
        get { return Globals.Instance.m_ActivityMgr; }
    }
    #endregion

    protected override void OnSafeStart()
    {
        RefreshList();
    }

    private void RefreshList()
    {
        // Each rebuild schedules the next one at NextRefreshTime and adds the timer to Disposable.
        TCGTimer.Timer.AddTimeListener(() =>
        {
            RefreshList();
        }, activityMgr.mActivityClasses.NextRefreshTime).AddTo(Disposable);
        // DestroyImmediate removes the old rows at once, so the table repositions only the rows
        // added below.
        m_ActivityTable.GetChildList().ForEach(transform1 => DestroyImmediate(transform1.gameObject));
        // The names are reset because the items they pointed to have just been destroyed.
        currentActivityName = string.Empty;
        newlyActivityName = string.Empty;
        // index counts only the items created, so names stay contiguous: if the first two classes
        // are skipped, the third becomes "TemplateActivityItem00".
        int index = -1;
        activityMgr.mActivityClasses.CurrActivityClasses.ForEach(data =>
        {
            if (data.ActiveSubActivitys.Count > 0)
            {
                var needInit = false;
                // Item-exchange classes need at least one sub-activity with purchases left; any
                // other class needs at least one sub-activity whose Num is 0 or more.
                if (data.ClassInfo.Type == ActivityClassInfo.ActivityClassType.ItemExchange)
                {
                    data.ActiveSubActivitys.ForEach(_activity =>
                    {
                        if (_activity.LimitShopBuyCountLeft > 0)
                        {
                            needInit = true;
                        }
                    });
                }
                else
                {
                    data.ActiveSubActivitys.ForEach(_activity =>
                    {
                        if (_activity.Num >= 0)
                        {
                            needInit = true;
                        }
                    });
                }


                if (needInit)
                {
                    index++;
                    var item = TemplateActivityItem.Create(data, index);
                    item.gameObject.name = "TemplateActivityItem" + index.ToString().PadLeft(2, '0');
                    // These callbacks drive the switch from one expanded item to another through
                    // the methods below.
                    item.OnOpenDetailCallback += OnOpenExpand;
                    item.OnCloseDetailCallback += OnCloseCurrentExpand;
                    item.OnObjClicked += NeedCloseFirst;
                    item.OnCloseRefresh += CloseRefresh;
                    item.transform.parent = m_ActivityTable.transform;
                    item.transform.localScale = Vector3.one;
                }
            }
        });
        m_ActivityTable.repositionNow = true;
        // The panel sits just above the layout's base offset. Example: an m_nDepth of 10 gives 120
        // + 10 + 1 = 131.
        m_pnl.depth = (120 + m_nDepth) + 1;
    }

    private void CloseRefresh()
    {
        m_ActivityTable.repositionNow = true;
        m_ActivityTable.keepWithinPanel = true;
    }

    /// <summary>
    /// Returns false when nothing is expanded or the clicked item is the expanded one. Otherwise it
    /// records the clicked item as pending, calls ExpandDetail on the expanded item and returns
    /// true.
    /// </summary>
    private bool NeedCloseFirst(string name)
    {
        if (string.IsNullOrEmpty(currentActivityName) || currentActivityName == name)
            return false;
        newlyActivityName = name;
        var target = m_ActivityTable.transform.FindChild(currentActivityName);
        // If the expanded item can no longer be found, both names are cleared so that the click is
        // treated as a fresh open.
        if (null == target)
        {
            newlyActivityName = string.Empty;
            currentActivityName = string.Empty;
            return false;
        }
        target.GetComponent<TemplateActivityItem>().ExpandDetail(target.gameObject);
        return true;
    }

    /// <summary>
    /// Once the current item has closed, the pending item is found by name among the table's
    /// children and opened.
    /// </summary>
    private void OnCloseCurrentExpand(string name)
    {
        currentActivityName = string.Empty;
        if (!string.IsNullOrEmpty(newlyActivityName))
        {
            var newTarget = m_ActivityTable.transform.FindChild(newlyActivityName);
            newTarget.GetComponent<TemplateActivityItem>().ExpandDetail(newTarget.gameObject);
        }
    }

    /// <summary>
    /// Records the newly opened item and clears any pending name, which ends a switch.
    /// </summary>
    private void OnOpenExpand(string name)
    {
        currentActivityName = name;
        newlyActivityName = string.Empty;
    }

    /// <summary>
    /// On close, refreshes the PVP menu red point and uploads the red-point state.
    /// </summary>
    protected override void OnSafeDestroy()
    {
        Globals.Instance.m_ActivityMgr.RefreshRedPointInPVPMenu();
        Globals.Instance.m_ActivityMgr.mActivityClasses.UploadRedpointInfoToServer();
    }
}
