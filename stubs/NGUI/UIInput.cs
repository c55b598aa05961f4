// Stand-in for the UI library (NGUI): UIInput, a text field: holds its value (shown on its label), checks typed characters, runs its change and submit handlers.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public enum KeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

    /// <summary>Checks one typed character: returns it (or another) to insert, or '\0' to refuse it.</summary>
    public delegate char OnValidate(string text, int charIndex, char addedChar);

    /// <summary>The input whose handlers are running.</summary>
    public static UIInput current;

    public KeyboardType keyboardType = KeyboardType.Default;
    public OnValidate onValidate;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public UILabel label;
    public bool isSelected;

    string mValue = "";
    string mDefaultText;

    void Awake() { FindLabel(); }

    void FindLabel()
    {
        if (label == null) label = GetComponentInChildren<UILabel>();
        if (mDefaultText == null && label != null) mDefaultText = label.text;
    }

    /// <summary>The text shown while the value is empty.</summary>
    public string defaultText
    {
        get { FindLabel(); return mDefaultText ?? ""; }
        set { mDefaultText = value; UpdateLabel(); }
    }

    /// <summary>The text; a change shows on the label and runs the onChange handlers.</summary>
    public string value
    {
        get { return mValue; }
        set
        {
            if (value == null) value = "";
            FindLabel();
            if (mValue == value) return;
            mValue = value;
            UpdateLabel();
            Run(onChange);
        }
    }

    void UpdateLabel()
    {
        if (label != null) label.text = string.IsNullOrEmpty(mValue) ? (mDefaultText ?? "") : mValue;
    }

    /// <summary>Types <paramref name="text"/> at the end, each character passing onValidate first, as the keyboard does.</summary>
    public void Insert(string text)
    {
        if (string.IsNullOrEmpty(text)) return;
        string s = mValue;
        foreach (char ch in text)
        {
            char c = ch;
            if (onValidate != null) c = onValidate(s, s.Length, c);
            if (c == '\0') continue;
            s += c;
        }
        value = s;
    }

    /// <summary>Ends the typing as the Enter key does: runs the onSubmit handlers.</summary>
    public void Submit()
    {
        Run(onSubmit);
    }

    void Run(List<EventDelegate> handlers)
    {
        UIInput prev = current;
        current = this;
        try { EventDelegate.Execute(handlers); }
        finally { current = prev; }
    }

    /// <summary>A click puts the caret in the field.</summary>
    void OnClick() { isSelected = true; }
}
