// Stand-in for the UI library (NGUI): UIAtlas (a sheet of named sprites) and UISpriteData (one sprite's rect).
using System.Collections.Generic;
using UnityEngine;

public class UISpriteData
{
    public string name = "Sprite";
    public int x, y, width, height;
    public int borderLeft, borderRight, borderTop, borderBottom;
    public int paddingLeft, paddingRight, paddingTop, paddingBottom;
}

public class UIAtlas : MonoBehaviour
{
    public Material spriteMaterial;
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    public Texture texture { get { return spriteMaterial != null ? spriteMaterial.mainTexture : null; } }

    /// <summary>
    /// The sprite of that name, or null. An atlas whose art the project does not ship has an
    /// empty sprite list; it answers every name with a blank sprite, made on first use.
    /// </summary>
    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (UISpriteData sd in spriteList)
            if (sd.name == name) return sd;
        if (spriteList.Count > mBlankCount) return null;
        UISpriteData blank = new UISpriteData { name = name };
        spriteList.Add(blank);
        mBlankCount++;
        return blank;
    }

    int mBlankCount;
}
