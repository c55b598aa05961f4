// Stand-in for the UI library (NGUI): UITexture, a widget showing a whole texture.
using UnityEngine;

/// <summary>
/// Setting the texture, shader, UV rectangle or border redraws nothing here, whereas NGUI marks the
/// widget as changed.
/// </summary>
public class UITexture : UIBasicSprite
{
    Texture mTexture;
    Shader mShader;
    Rect mRect = new Rect(0f, 0f, 1f, 1f);
    Vector4 mBorder = Vector4.zero;

    public override Texture mainTexture { get { return mTexture; } set { mTexture = value; } }

    public Shader shader
    {
        get { return mShader != null ? mShader : (mMaterial != null ? mMaterial.shader : null); }
        set { mShader = value; }
    }

    public Rect uvRect { get { return mRect; } set { mRect = value; } }
    public Vector4 border { get { return mBorder; } set { mBorder = value; } }

    /// <summary>Takes the texture's own size.</summary>
    public override void MakePixelPerfect()
    {
        if (mTexture == null) return;
        int w = Mathf.RoundToInt(mTexture.width * mRect.width);
        int h = Mathf.RoundToInt(mTexture.height * mRect.height);
        if (w > 0) width = w;
        if (h > 0) height = h;
    }
}
