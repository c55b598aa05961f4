// Stand-in for the UI library (NGUI): UILabel, a widget showing text (held, not drawn).
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline, Outline8 }

    string mText = "";
    int mFontSize = 16;
    FontStyle mFontStyle = FontStyle.Normal;
    UIFont mFont;
    Font mTrueTypeFont;

    public string text { get { return mText; } set { mText = value ?? ""; } }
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
