// Stand-in for the UI library (NGUI): UISprite, a widget showing one named sprite of an atlas.
using UnityEngine;

public class UISprite : UIBasicSprite
{
    UIAtlas mAtlas;
    string mSpriteName;

    /// <summary>The sprite's atlas; a sprite of a placeholder prefab without one reads a blank atlas (its art is not shipped).</summary>
    public UIAtlas atlas { get { return mAtlas == null && gameObject != null && gameObject.IsPlaceholder ? BlankAtlas : mAtlas; } set { mAtlas = value; } }

    static UIAtlas s_blankAtlas;
    static UIAtlas BlankAtlas { get { return s_blankAtlas != null ? s_blankAtlas : (s_blankAtlas = GameObject.CreatePlaceholder("Atlas").AddComponent<UIAtlas>()); } }
    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }

    /// <summary>False when the sprite has no atlas or no name, as nothing could be shown.</summary>
    public bool isValid { get { return mAtlas != null && !string.IsNullOrEmpty(mSpriteName); } }

    public override Material material
    {
        get { return mAtlas != null ? mAtlas.spriteMaterial : null; }
        set { }
    }

    public override Texture mainTexture
    {
        get { return mAtlas != null ? mAtlas.texture : null; }
        set { }
    }

    /// <summary>The data of the current sprite in its atlas, or null.</summary>
    public UISpriteData GetAtlasSprite()
    {
        // A sprite of a placeholder prefab stands for one whose atlas is missing art: its sprite is blank.
        if (mAtlas == null && gameObject != null && gameObject.IsPlaceholder) return new UISpriteData { name = mSpriteName };
        return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
    }

    public override void MakePixelPerfect()
    {
        UISpriteData sd = GetAtlasSprite();
        if (sd == null || sd.width <= 0 || sd.height <= 0) return;
        if (mType == Type.Simple || mType == Type.Filled)
        {
            width = sd.width + sd.paddingLeft + sd.paddingRight;
            height = sd.height + sd.paddingTop + sd.paddingBottom;
        }
    }
}
