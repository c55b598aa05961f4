// Stand-in for the UI library (NGUI): UIToggle, an on/off switch; a click flips it, toggles of one group keep one on, onChange handlers run on each change.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    public delegate bool Validate(bool choice);

    /// <summary>Every live toggle, for the group rule.</summary>
    public static List<UIToggle> list = new List<UIToggle>();

    /// <summary>The toggle whose onChange handlers are running.</summary>
    public static UIToggle current;

    /// <summary>Toggles sharing a non-zero group: switching one on switches the others off.</summary>
    public int group;
    public bool startsActive;
    public bool optionCanBeNone;
    public Validate validator;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool mIsActive;
    bool mStarted;

    void Awake() { if (!list.Contains(this)) list.Add(this); }
    void OnDestroy() { list.Remove(this); }

    /// <summary>The starting state (startsActive, or what Set gave before Start) is notified here, after the owners added their handlers.</summary>
    void Start()
    {
        if (mStarted) return;
        mStarted = true;
        mIsActive = false;
        if (startsActive) Set(true);
    }

    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set { Set(value); }
    }

    /// <summary>Before Start it only sets the starting state; after, it switches the toggle; on a change, the others of its group go off first, then its onChange handlers run.</summary>
    public void Set(bool state)
    {
        if (!list.Contains(this)) list.Add(this);
        if (!mStarted) { startsActive = state; return; }
        if (state == mIsActive) return;
        if (validator != null && !validator(state)) return;
        mIsActive = state;
        if (state && group != 0)
        {
            foreach (UIToggle other in list.ToArray())
                if (other != this && other != null && other.group == group && other.value) other.Set(false);
        }
        UIToggle prev = current;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = prev; }
    }

    /// <summary>A click switches it on, or off when it has no group (or its group may have none on).</summary>
    void OnClick()
    {
        if (!enabled) return;
        if (group != 0 && value && !optionCanBeNone) return;
        Set(!value);
    }
}
