// Stand-in for the UI library (NGUI): UILabel, a widget showing text (held, not drawn).
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline, Outline8 }

    string mText;
    int mFontSize = 16;
    FontStyle mFontStyle = FontStyle.Normal;
    UIFont mFont;
    Font mTrueTypeFont;

    public string text { get { return mText ?? (mText = PrefabText()); } set { mText = value ?? ""; } }

    /// <summary>
    /// The text that a blank prefab's label held, where the project ships it as a plain text asset
    /// PrefabText/&lt;prefab name&gt; ("path-in-prefab text" a line); empty otherwise.
    /// </summary>
    string PrefabText()
    {
        if (gameObject == null || !gameObject.IsPlaceholder) return "";
        string path = name;
        Transform t = transform.parent;
        for (; t != null && t.parent != null && t.parent.gameObject.IsPlaceholder; t = t.parent) path = t.name + "/" + path;
        TextAsset a = t == null ? null : Resources.Load<TextAsset>("PrefabText/" + t.name.Replace("(Clone)", string.Empty));
        if (a != null)
            foreach (string line in a.text.Split('\n'))
                if (line.StartsWith(path + " ")) return line.Substring(path.Length + 1).Trim();
        return "";
    }
    public int fontSize { get { return mFontSize; } set { mFontSize = value; } }
    public FontStyle fontStyle { get { return mFontStyle; } set { mFontStyle = value; } }
    public UIFont bitmapFont { get { return mFont; } set { mFont = value; } }
    public Font trueTypeFont { get { return mTrueTypeFont; } set { mTrueTypeFont = value; } }
    public Effect effectStyle = Effect.None;

    public override Material material
    {
        get { return mFont != null ? mFont.material : mMaterial; }
        set { mMaterial = value; }
    }
}
