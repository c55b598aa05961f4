// Stand-in for the UI library (NGUI, as extended for this game): UIWidget_Ext, shows a texture split in colour and alpha on a UITexture.
using UnityEngine;

public static class UIWidget_Ext
{
    /// <summary>Shows <paramref name="main"/> with its alpha taken from <paramref name="alpha"/> (the alpha-split shader's second texture).</summary>
    public static void SetMainTexture(this UITexture tex, Texture main, Texture alpha)
    {
        if (tex == null) return;
        if (tex.material == null && tex.shader != null) tex.material = new Material(tex.shader);
        if (tex.material != null)
        {
            tex.material.mainTexture = main;
            tex.material.SetTexture("_AlphaTex", alpha);
        }
        tex.mainTexture = main;
    }
}
