// Stand-in for the UI library (NGUI): UIScrollView, a clipped panel whose content is moved by dragging or springing.
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted, Custom }

    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;
    public OnDragNotification onMomentumMove;

    bool mPressed;
    bool mStartSet;
    Vector3 mStartPos;
    Vector2 mStartClip;

    public UIPanel panel
    {
        get
        {
            UIPanel p = GetComponent<UIPanel>();
            if (p == null) p = gameObject.AddComponent<UIPanel>();
            return p;
        }
    }

    public bool canMoveHorizontally { get { return movement == Movement.Horizontal || movement == Movement.Unrestricted; } }
    public bool canMoveVertically { get { return movement == Movement.Vertical || movement == Movement.Unrestricted; } }

    /// <summary>The centring script among this view's children, if any.</summary>
    public UICenterOnChild centerOnChild { get { return GetComponentInChildren<UICenterOnChild>(); } }

    void Start() { RememberStart(); }

    void RememberStart()
    {
        if (mStartSet) return;
        mStartSet = true;
        mStartPos = transform.localPosition;
        mStartClip = panel.clipOffset;
    }

    /// <summary>A press starts a drag; its release ends it and pulls the content back into the view.</summary>
    public void Press(bool pressed)
    {
        RememberStart();
        if (pressed == mPressed) return;
        mPressed = pressed;
        if (pressed)
        {
            if (onDragStarted != null) onDragStarted();
        }
        else
        {
            RestrictWithinBounds(false);
            if (onDragFinished != null) onDragFinished();
        }
    }

    /// <summary>Moves the content back to where it started.</summary>
    public void ResetPosition()
    {
        RememberStart();
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
        transform.localPosition = mStartPos;
        panel.clipOffset = mStartClip;
    }

    /// <summary>Moves the view by <paramref name="delta"/> (in the panel's parent space), keeping the clip region on the same spot.</summary>
    public void MoveRelative(Vector3 delta)
    {
        transform.localPosition += delta;
        UIPanel p = panel;
        Vector2 co = p.clipOffset;
        co.x -= delta.x;
        co.y -= delta.y;
        p.clipOffset = co;
    }

    /// <summary>
    /// Keeps the content from being scrolled past its start: the view may not move right or down
    /// of where it started. Returns whether it had to be moved.
    /// </summary>
    public bool RestrictWithinBounds(bool instant)
    {
        RememberStart();
        Vector3 pos = transform.localPosition;
        Vector3 target = pos;
        if (canMoveHorizontally && pos.x > mStartPos.x) target.x = mStartPos.x;
        if (canMoveVertically && pos.y < mStartPos.y) target.y = mStartPos.y;
        if (target == pos) return false;
        if (instant) MoveRelative(target - pos);
        else SpringPanel.Begin(gameObject, target, 13f);
        return true;
    }
}
