// Stand-in for the UI library (NGUI): UIDragScrollView, lets a drag on this object move the scroll view above it.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    void OnPress(bool pressed)
    {
        if (!enabled) return;
        UIScrollView sv = scrollView != null ? scrollView : NGUITools.FindInParents<UIScrollView>(gameObject);
        if (sv != null) sv.Press(pressed);
    }
}
