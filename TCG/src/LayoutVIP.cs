/*
 * Drives the VIP screen from the shared VIP manager. Child widgets are found by hierarchy path and
 * kept in a weak-reference cache. OnSafeStart resets the manager and then subscribes to its
 * reactive values and commands, so labels, the progress bar, the arrows and the claim and top-up
 * buttons refresh whenever those values change. One card per tier is built into the scroll grid
 * and stored in Sections. The DisplayedVipInfo handler reads Sections to scroll to the shown tier.
 * Button clicks go to the manager's scroll commands, the tier's claim command, the purchase layout
 * or closing the screen.
 */
using System;
using System.Collections.Generic;
using TCG;
using UnityEngine;
using LitJson;
using UniRx;

[BindInterface(typeof(ILayoutVIP))]
public class LayoutVIP : UIBase
{
    private const string m_Lv_PATH = "Center/Lv";
    private const string m_NextLv_PATH = "Center/LvNext";
    private const string m_TopUpDes_PATH = "Center/TopUpDes";
    private const string m_AddtionTopUpDes_PATH = "Center/TopUpDes/AdditionTopUpDes";
    private const string m_NextLvDes_PATH = "Center/TopUpDes/NextLvDes";
    private const string m_Progress_PATH = "Center/Progress";
    private const string m_ProgressState_PATH = "Center/Progress/state";
    private const string m_Grid_PATH = "Center/Scroll View/Grid";
    private const string m_TopUp_PATH = "Center/TopUp";
    private const string m_GetReward_PATH = "Center/GetReward";
    private const string m_ArrowLeft_PATH = "Center/ArrowLeft";
    private const string m_ArrowRight_PATH = "Center/ArrowRight";
    private const string m_FrameOut_PATH = "Center/FramOut";
    private const string m_back_PATH = "BackBtn";
    private const string m_Background_PATH = "Background";

    /// <summary>
    /// Maps each property name to a weak reference to its looked-up widget. An entry whose target
    /// has been collected is looked up again on the next access.
    /// </summary>
    private Dictionary<string, WeakReference> _componentCache;

    public LayoutVIP() : base(UIDefine.LAYOUT_TYPE.LayoutVIP, UIDefine.UI_DEPTH.LAYOUT)
    {
        _componentCache = new Dictionary<string, WeakReference>();
    }

    /// <summary>
    /// A shortcut that reads Globals.Instance on every access rather than holding its own
    /// reference, so it always returns whatever manager is currently stored globally.
    /// </summary>
    public VipMgr vipMgr { get { return Globals.Instance.m_vipMgr; } }

    public virtual Dictionary<string, WeakReference> componentCache
    {
        get
        {
            return _componentCache;
        }
    }

    public virtual UILabel m_Lv
    {
        get
        {
            return this.searchComponent<UILabel>("m_Lv", m_Lv_PATH);
        }
    }

    public virtual UILabel m_NextLv
    {
        get
        {
            return this.searchComponent<UILabel>("m_NextLv", m_NextLv_PATH);
        }
    }

    public virtual UIWidget m_TopUpDes
    {
        get
        {
            return this.searchComponent<UIWidget>("m_TopUpDes", m_TopUpDes_PATH);
        }
    }

    public virtual UILabel m_AddtionTopUpDes
    {
        get
        {
            return this.searchComponent<UILabel>("m_AddtionTopUpDes", m_AddtionTopUpDes_PATH);
        }
    }

    public virtual UILabel m_NextLvDes
    {
        get
        {
            return this.searchComponent<UILabel>("m_NextLvDes", m_NextLvDes_PATH);
        }
    }

    public virtual UIProgressBar m_Progress
    {
        get
        {
            return this.searchComponent<UIProgressBar>("m_Progress", m_Progress_PATH);
        }
    }

    public virtual UILabel m_ProgressState
    {
        get
        {
            return this.searchComponent<UILabel>("m_ProgressState", m_ProgressState_PATH);
        }
    }

    public virtual UIGrid m_Grid
    {
        get
        {
            return this.searchComponent<UIGrid>("m_Grid", m_Grid_PATH);
        }
    }

    public virtual GameObject m_TopUp
    {
        get
        {
            return this.searchComponent("m_TopUp", m_TopUp_PATH);
        }
    }

    public virtual GameObject m_GetReward
    {
        get
        {
            return this.searchComponent("m_GetReward", m_GetReward_PATH);
        }
    }

    public virtual GameObject m_ArrowLeft
    {
        get
        {
            return this.searchComponent("m_ArrowLeft", m_ArrowLeft_PATH);
        }
    }

    public virtual GameObject m_ArrowRight
    {
        get
        {
            return this.searchComponent("m_ArrowRight", m_ArrowRight_PATH);
        }
    }

    public virtual UISprite m_FrameOut
    {
        get
        {
            return this.searchComponent<UISprite>("m_FrameOut", m_FrameOut_PATH);
        }
    }

    public virtual GameObject m_back
    {
        get
        {
            return this.searchComponent("m_back", m_back_PATH);
        }
    }

    public virtual GameObject m_Background
    {
        get
        {
            return this.searchComponent("m_Background", m_Background_PATH);
        }
    }

    /// <summary>
    /// Checks the cache by name first and only searches the hierarchy when there is no entry or the
    /// weak target is gone. FindChild returns null for a path that does not exist, so a wrong path
    /// constant throws at the GetComponent call instead of returning null.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T : Component
    {
        UnityEngine.Object o = null;
        WeakReference weakReference;
        this.componentCache.TryGetValue(name, out weakReference);
        if (null == weakReference || null == weakReference.Target)
        {
            o = this.transform.FindChild(path).GetComponent<T>();
            weakReference = new WeakReference(o);
            this.componentCache[name] = weakReference;
        }
        else
        {
            o = (T)weakReference.Target;
        }
        return (T)o;
    }

    /// <summary>
    /// Uses the same caching rule as the generic overload but caches the child's GameObject.
    /// Buttons, arrows and the background are therefore fetched as GameObjects.
    /// </summary>
    private GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object o = null;
        WeakReference weakReference;
        this.componentCache.TryGetValue(name, out weakReference);
        if (null == weakReference || null == weakReference.Target)
        {
            o = this.transform.FindChild(path).gameObject;
            weakReference = new WeakReference(o);
            this.componentCache[name] = weakReference;
        }
        else
        {
            o = (GameObject)weakReference.Target;
        }
        return (GameObject)o;
    }

    /// <summary>
    /// Each RespondData_ wrapper passes its widget's path constant to the base RespondData together
    /// with the given data module, field name and responder. Property lookup and data binding
    /// therefore address the same child.
    /// </summary>
    private void RespondData_Lv(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_Lv_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_NextLv(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_NextLv_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_TopUpDes(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIWidget> responder)
    {
        this.RespondData<UIWidget>(m_TopUpDes_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_AddtionTopUpDes(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_AddtionTopUpDes_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_NextLvDes(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_NextLvDes_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_Progress(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIProgressBar> responder)
    {
        this.RespondData<UIProgressBar>(m_Progress_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_ProgressState(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_ProgressState_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_Grid(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder)
    {
        this.RespondData<UIGrid>(m_Grid_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_FrameOut(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData<UISprite>(m_FrameOut_PATH, interestDataMdl, interestDataField, responder);
    }

	protected override void OnSafeStart()
    {
        // Reset runs before any subscription is made, so every handler below sees the manager's
        // values from after the reset.
        vipMgr.Reset();

        // Shows the level as "L" plus the number, e.g. level 3 gives "L3". The progress text joins
        // vipPoint and RaiseRequire with a slash, e.g. 120 and 300 give "120/300". These texts
        // refresh only when the level emits, not when the points alone change.
        vipMgr.ReactLevel.Subscribe(i =>
        {
            // Level changes refresh the progress text, the extra requirement and whether the
            // next-tier requirement block shows; at the top tier that block is hidden.
            this.m_Lv.text = "L"+i;

            // m_TopUpDes Info
            this.m_ProgressState.text = vipMgr.vipPoint + "/" + vipMgr.RaiseRequire;
            // Prefixes the extra requirement with "x", e.g. a value of 50 shows "x50".
            this.m_AddtionTopUpDes.text = "x"+vipMgr.RaiseAddtionRequire;
            this.m_TopUpDes.gameObject.SetActive(vipMgr.HasNextVipLevel);
        });

        vipMgr.ReactNextVip.Subscribe(info =>
        {
            // The next-level label is left empty at the top tier, while the description text is
            // still set from info.Level.
            this.m_NextLv.text = vipMgr.HasNextVipLevel ? "L" + info.Level : string.Empty;
            // m_TopUpDes Info
            this.m_NextLvDes.text = MessageManager.Instance.GetMessageInfo(1659) + info.Level;

        });

        // The progress bar takes a fraction, so the manager must emit values between 0 and 1, e.g.
        // 0.4 fills the bar to 40 percent.
        vipMgr.ReactProgress.Subscribe(f =>
        {
            m_Progress.value = f;
        });

        // The grid's enclosing panel acts as the scroll view and is put one depth above this
        // layout so the cards draw over its background.
        var scrollView = NGUITools.FindInParents<UIPanel>(this.m_Grid.gameObject);
        scrollView.depth = m_nDepth + 1;

        // One variable is reused across iterations. Only the card's GameObject is kept, in
        // Sections.
        TemplateVIPSection vipSetionView;
        // One card per tier, indexed by the map key so DisplayedVipInfo can scroll to it by Level;
        // this assumes the keys equal each info's Level, otherwise the lookup below throws.
        foreach (var pair in vipMgr.VIPLv2InfoMap)
        {
            vipSetionView = TemplateVIPSection.Create(pair.Value);
            this.m_Grid.AddChild(vipSetionView.transform);
            vipSetionView.transform.localScale = Vector3.one;
            // Scale and position are reset after parenting; Reposition below then lays the cards
            // out in order.
            vipSetionView.transform.localPosition = Vector3.zero;

            // The indexer assigns rather than adds, so a key that is already present is
            // overwritten instead of throwing.
            Sections[pair.Key] = vipSetionView.gameObject;
        }
        // Reposition is called once, after every card is parented, so the grid lays out the whole
        // set in one pass.
        this.m_Grid.Reposition();

        // Arrows appear only while the corresponding scroll command can run, so they hide at
        // either end of the tier list.
        vipMgr.ScrollDisplayedVIPLeft.CanExecute.Subscribe(b => 
        {
            this.m_ArrowLeft.gameObject.SetActive(b);
        });

        vipMgr.ScrollDisplayedVIPRight.CanExecute.Subscribe(b =>
        {
            this.m_ArrowRight.gameObject.SetActive(b);
        });

        // Subscribed only after Sections is filled, because the handler indexes Sections by the
        // displayed tier's Level. A level without a card throws here. The frame is 768 high when
        // the tier has a reward and 620 when it does not.
        vipMgr.DisplayedVipInfo.Subscribe(info =>
        {
            // Scrolls the tier card for the displayed level into view.
            UIScrollView_Ext.Constrain(scrollView, Sections[info.Level].transform);

            // The outer frame is taller when the displayed tier has a reward section to show.
            this.m_FrameOut.height = info.HasReward ? 768 : 620;
        });

        // TweenAlpha animates the button's alpha to the target over 0.3 seconds, so repeated
        // changes of the flag retarget the fade rather than snapping.
        vipMgr.IsDisplayedVipInfoRewardPickable.Subscribe(b =>
        {
            // The claim button fades rather than being deactivated, so it is faded out whenever
            // the displayed tier's reward is not pickable.
            TweenAlpha.Begin(this.m_GetReward, 0.3f, b ? 1 : 0);
        });

        // Uses the inverse mapping of the reward button: an owned tier fades top-up to 0 and a
        // tier not yet owned fades it to 1.
        vipMgr.IsDisplayedVipInfoOwned.Subscribe(b =>
        {
            // Top-up is hidden once the displayed tier is already owned.
            TweenAlpha.Begin(this.m_TopUp, 0.3f, b ? 0 : 1);
        });


        // Each arrow is deactivated whenever its command's CanExecute is false. A click can
        // therefore reach Execute only while the scroll in that direction is allowed.
        RespondButtonClick(m_ArrowLeft, go =>
        {
            vipMgr.ScrollDisplayedVIPLeft.Execute(true);
        });

        RespondButtonClick(m_ArrowRight, go =>
        {
            Debug.Log("$$$ click once");
            vipMgr.ScrollDisplayedVIPRight.Execute(true);
        });

        // Opens the purchase layout through the UI manager's quick entrance. This screen is not
        // closed first.
        RespondButtonClick(m_TopUp, go =>
        {
            Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase, 0);  // 充值
        });

        RespondButtonClick(m_GetReward, go =>
        {
            // The popup shows the claimed tier's rewards once the claim
            // command completes.
            var pickedInfo = vipMgr.DisplayedVipInfo.Value;
            // The tier is read once, at click time, into pickedInfo. The completion callback then
            // shows that tier's AllReward even if the displayed tier changes before the claim
            // finishes.
            pickedInfo.PickReward.Execute(()=> 
            {
                Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.REWARD_UI, string.Empty,true, pickedInfo.AllReward);
            });
        });

        // The back button and the background both call the same OnUIBack, so every close path of
        // this screen behaves the same way.
        RespondButtonClick(m_back, go =>
        {
            OnUIBack();
        });

        // Tapping outside the panel closes it the same way as the back button.
        RespondButtonClick(m_Background, go =>
        {
            OnUIBack();
        });
    }

    /// <summary>
    /// Maps each key of VIPLv2InfoMap to the card built for it. It is filled in OnSafeStart and
    /// read by the DisplayedVipInfo handler to pick the card to scroll to.
    /// </summary>
    private Dictionary<int, GameObject> Sections = new Dictionary<int, GameObject>();
}
