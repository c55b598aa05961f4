// Stand-in for the UI library (NGUI): UITextList, a scrolling list of text lines (a chat log) shown on its label.
using System.Collections.Generic;
using UnityEngine;

public class UITextList : MonoBehaviour
{
    public UILabel textLabel;
    const int paragraphHistory = 100;

    readonly List<string> mParagraphs = new List<string>();

    public void Add(string text)
    {
        mParagraphs.Add(text);
        while (mParagraphs.Count > paragraphHistory) mParagraphs.RemoveAt(0);
        if (textLabel == null) textLabel = GetComponentInChildren<UILabel>();
        if (textLabel != null) textLabel.text = string.Join("\n", mParagraphs);
    }

    public void Clear()
    {
        mParagraphs.Clear();
        if (textLabel == null) textLabel = GetComponentInChildren<UILabel>();
        if (textLabel != null) textLabel.text = "";
    }
}
