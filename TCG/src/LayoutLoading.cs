/*
 * Drives a loading screen's progress bar and status label through a static Instance that is set in
 * OnSafeStart and cleared in OnSafeDestroy. Awake hides the AddScreen texture and raises the bar's
 * panel depth, then start resets the bar to 0, hides it and shows the first status message.
 */
using UnityEngine;

public class LayoutLoading : TCG.ViewMediator
{
    static LayoutLoading instance;
    UIProgressBar progressbar;
    UILabel labelState;
    
    public static LayoutLoading Instance { get { return instance; } } 

    protected override void OnSafeAwake()
    {
        progressbar = MGUtility.GetCompt<UIProgressBar>(gameObject, "progressbar");

        ReStore();
    }

    /// <summary>
    /// Instance is only valid from here on, and labelState is only assigned here, so the State
    /// setter must not be used before start has run.
    /// </summary>
    protected override void OnSafeStart()
    {
        instance = this;

        progressbar = MGUtility.GetCompt<UIProgressBar>(gameObject, "progressbar");
        labelState = MGUtility.GetCompt<UILabel>(gameObject, "LabelState");

        Percent = 0.0f;
        ShowProgressBar = false;
        State = 0;
    }

    protected override void OnSafeDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// The values of State, in the order of strState.
    /// </summary>
    public enum LoadingState { Version, Downloading, Loading, Notice }

    /// <summary>
    /// Message ids indexed by State in LoadingState order; e.g. State = 2 (Loading) shows the
    /// message for id 2009.
    /// </summary>
    int[] strState = new int[] { 2007, 2008, 2009, 2010 };

    public bool ShowProgressBar { set { progressbar.gameObject.SetActive(value); } }
    public float Percent { set { progressbar.value = value; } }

    public int State
    {
        set
        {
            // Values outside 0..3 are logged and ignored, leaving the label unchanged.
            if (value<0 || value>3)
            {
                LogMgr.Log("State Error : " + value, LogType.Log);
                return;
            }

            labelState.text = MessageManager.Instance.GetMessageInfo(strState[value]);
        }
    }

    private void ReStore()
    {
        MGUtility.GetCompt<UITexture>(gameObject, "AddScreen").gameObject.SetActive(false);
        // Adds one to the bar panel's own depth each time this runs, so the bar draws above panels
        // that share its original depth.
        progressbar.GetComponent<UIPanel>().depth = progressbar.GetComponent<UIPanel>().depth + 1;
    }
}
