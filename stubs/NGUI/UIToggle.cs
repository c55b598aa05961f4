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
    bool mValueSet;

    void Awake() { if (!list.Contains(this)) list.Add(this); }
    void OnDestroy() { list.Remove(this); }

    void Start()
    {
        if (mStarted) return;
        mStarted = true;
        if (!mValueSet && startsActive != mIsActive) Set(startsActive);
    }

    public bool value
    {
        get { return mValueSet || mStarted ? mIsActive : startsActive; }
        set { Set(value); }
    }

    /// <summary>Switches the toggle; on a change, the others of its group go off first, then its onChange handlers run.</summary>
    public void Set(bool state)
    {
        if (!list.Contains(this)) list.Add(this);
        bool was = value;
        if (state == was)
        {
            mIsActive = state;
            mValueSet = true;
            return;
        }
        if (validator != null && !validator(state)) return;
        if (!mStarted) startsActive = state;
        mValueSet = true;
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
