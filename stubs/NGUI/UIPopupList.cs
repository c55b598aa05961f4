// Stand-in for the UI library (NGUI): UIPopupList, a choice among text items each with its data; choosing one runs the onChange handlers.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
    /// <summary>The list whose onChange handlers are running.</summary>
    public static UIPopupList current;

    public List<string> items = new List<string>();
    public List<object> itemData = new List<object>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    string mSelectedItem;

    /// <summary>The chosen item's text; choosing another runs the onChange handlers.</summary>
    public string value
    {
        get { return mSelectedItem; }
        set
        {
            if (mSelectedItem == value) return;
            mSelectedItem = value;
            UIPopupList prev = current;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = prev; }
        }
    }

    /// <summary>The data given with the chosen item, or null.</summary>
    public object data
    {
        get
        {
            int i = mSelectedItem != null ? items.IndexOf(mSelectedItem) : -1;
            return i >= 0 && i < itemData.Count ? itemData[i] : null;
        }
    }

    public void Clear()
    {
        items.Clear();
        itemData.Clear();
    }

    public void AddItem(string text) { AddItem(text, null); }

    public void AddItem(string text, object data)
    {
        items.Add(text);
        itemData.Add(data);
    }
}
