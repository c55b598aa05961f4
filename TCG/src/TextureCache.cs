/*
 * Pools square Texture2D objects of sizes 256, 512 and 1024, with inactive and active lists per
 * size. GetTexture2D tops up a low pool, moves the last inactive texture to the active list and
 * tags it by setting its name to "1". ReleaseTexture reads that tag back to decide whether the
 * texture returns to the pool, where any surplus beyond capacity is destroyed. Any other size is
 * not a dictionary key and throws.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TextureCache : MonoBehaviour {
    private Dictionary<int, ArrayList> mCachedTexturesInactive = new Dictionary<int, ArrayList>();
    private Dictionary<int, ArrayList> mCachedTexturesActive = new Dictionary<int, ArrayList>();
    private Dictionary<int, int> mSize2Capacity = new Dictionary<int, int>();

    /// <summary>
    /// Fills each size pool to capacity up front; the defaults create 18, 8 and 2 textures.
    /// </summary>
    private void Init(int capacity256 = 18, int capacity512 = 8, int capacity1024 = 2) {
        mSize2Capacity[256] = capacity256;
        mSize2Capacity[512] = capacity512;
        mSize2Capacity[1024] = capacity1024;

        mCachedTexturesInactive[256] = new ArrayList();
        mCachedTexturesInactive[512] = new ArrayList();
        mCachedTexturesInactive[1024] = new ArrayList();

        mCachedTexturesActive[256] = new ArrayList();
        mCachedTexturesActive[512] = new ArrayList();
        mCachedTexturesActive[1024] = new ArrayList();

        foreach (KeyValuePair<int, int> kv in mSize2Capacity) {
            for (int i = 0; i < kv.Value; i++) {
                mCachedTexturesInactive[kv.Key].Add(GenTexture2D(kv.Key));
            }
        }
    }

    private Texture2D GenTexture2D(int size) {
        Texture2D tex = new Texture2D(size, size, TextureFormat.ARGB32, false);
        return tex;
    }

    //reuseTex是加入pool,不是加入activelist
    //清理And扩容: 池子剩余量小于扩容量0.2倍就扩容至原容量
    private void CheckPool(int size, Texture2D reuseTex = null) {
        int inactiveCount = mCachedTexturesInactive[size].Count;
        if (reuseTex != null) {
            mCachedTexturesInactive[size].Add(reuseTex);
            inactiveCount = mCachedTexturesInactive[size].Count;
            if (inactiveCount > mSize2Capacity[size]) {
                // Entries beyond capacity are destroyed from the end of the list.
                for (int i = inactiveCount - 1; i >= mSize2Capacity[size]; i--) {
                    var inactiveTex = (mCachedTexturesInactive[size][i] as Texture2D);
                    mCachedTexturesInactive[size].RemoveAt(i);
                    GameObject.Destroy(inactiveTex);
                }
                inactiveCount = mCachedTexturesInactive[size].Count;
            }
        } else
            if (inactiveCount < Mathf.CeilToInt(mSize2Capacity[size] * 0.2f)) {
            for (int i = inactiveCount; i < mSize2Capacity[size]; i++) {
                var newTex = GenTexture2D(size);
                mCachedTexturesInactive[size].Add(newTex);
            }
            inactiveCount = mCachedTexturesInactive[size].Count;
        }
    }

    //从池子中拿
    public Texture2D GetTexture2D(int size) {
        Texture2D retTex = null;

        CheckPool(size);

            int inactiveCount = mCachedTexturesInactive[size].Count;
            if (inactiveCount > 0) {
                retTex = (mCachedTexturesInactive[size][inactiveCount - 1] as Texture2D);
                mCachedTexturesInactive[size].RemoveAt(inactiveCount - 1);
                mCachedTexturesActive[size].Add(retTex);
            }

        if (retTex != null) {
            retTex.name = (1).ToString();
        }

        return retTex;
    }

    public void ReleaseTexture(Texture2D tex) {
        int texReuseCnt = int.MinValue;
        // A name that is not a number parses as 0 and becomes -1, so only a texture named "1", as
        // GetTexture2D sets, reaches the pool again.
        int.TryParse(tex.name, out texReuseCnt);
        if (texReuseCnt != int.MinValue) {
            texReuseCnt = texReuseCnt - 1;
            if (texReuseCnt == 0) {
                if (tex == null
                    || !Mathf.IsPowerOfTwo(tex.width)
                    || !Mathf.IsPowerOfTwo(tex.height))
                    return;

                // The width picks the pool, so a released texture must be 256, 512 or 1024 wide.
                int size = tex.width;
                mCachedTexturesActive[size].Remove(tex);
                // Outside play mode the texture leaves the active list but is not pooled.
                if (Application.isPlaying)
                    CheckPool(size, tex);
            }
        }
    }
}
