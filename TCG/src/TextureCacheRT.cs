/*
 * This generic pool holds square Texture2D or RenderTexture objects of sizes 256, 512 and 1024,
 * using per-size inactive and active lists. Active textures are kept in a WeakList, and release
 * checks membership instead of a name tag. CheckPool runs on every get and release, and it also
 * calls UnloadUnusedAssets on each active list at most once per ten seconds of real time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class TextureCacheRT<T> where T : Texture {
    private readonly Dictionary<int, ArrayList> mCachedTexturesInactive = new Dictionary<int, ArrayList>();
    private readonly Dictionary<int, WeakList<Texture>> mCachedTexturesActive = new Dictionary<int, WeakList<Texture>>();
    private readonly Dictionary<int, int> mSize2Capacity = new Dictionary<int, int>();

    private float lastUnloadUnusedAssetsTime = float.MinValue;

    /// <summary>
    /// The constructor's defaults (18, 8, 2) are the ones that apply, since it always passes all
    /// three values to Init.
    /// </summary>
    public TextureCacheRT(int capacity256 = 18, int capacity512 = 8, int capacity1024 = 2) {
        Init(capacity256, capacity512, capacity1024);
    }

    private void Init(int capacity256 = 12, int capacity512 = 8, int capacity1024 = 2) {
        mSize2Capacity[256] = capacity256;
        mSize2Capacity[512] = capacity512;
        mSize2Capacity[1024] = capacity1024;

        mCachedTexturesInactive[256] = new ArrayList();
        mCachedTexturesInactive[512] = new ArrayList();
        mCachedTexturesInactive[1024] = new ArrayList();

        mCachedTexturesActive[256] = new WeakList<Texture>();
        mCachedTexturesActive[512] = new WeakList<Texture>();
        mCachedTexturesActive[1024] = new WeakList<Texture>();
    }

    /// <summary>
    /// Only the 1024 pool is prefilled; the smaller sizes fill on their first GetTexture. For
    /// example, 256 starts at 0, which is below ceil(18 * 0.2) = 4, so 18 textures are created.
    /// </summary>
    public void InitPool() {
        for (int i = 0; i < mSize2Capacity[1024]; i++) {
            mCachedTexturesInactive[1024].Add(GenTexture(1024));
        }
    }

    //带入的T定义将来为Texture2D，RenderTexture
    private T GenTexture(int size) {
        // Any T other than Texture2D or RenderTexture yields null.
        if (typeof(Texture2D) == typeof(T)) {
            return new Texture2D(size, size, TextureFormat.ARGB32, false) as T;
        } else if (typeof(RenderTexture) == typeof(T)) {
            // The RenderTexture has no depth buffer, and Create allocates it right away.
            RenderTexture rt = new RenderTexture(size, size, 0, RenderTextureFormat.ARGB32);
            rt.Create();
            return rt as T;
        }

        return null;
    }

    //reuseTex是加入pool,不是加入activelist
    //清理And扩容: 池子剩余量小于扩容量0.2倍就扩容至原容量
    private void CheckPool(int size, T reuseTex = default(T)) {
        var inactiveList = mCachedTexturesInactive[size];
        int inactiveCount = inactiveList.Count;
        // A returned texture is added, then entries past capacity are destroyed from the end. With
        // no returned texture, a low pool is refilled to capacity.
        if (reuseTex != null) {
            inactiveList.Add(reuseTex);
            inactiveCount = inactiveList.Count;
            if (inactiveCount > mSize2Capacity[size]) {
                for (int i = inactiveCount - 1; i >= mSize2Capacity[size]; i--) {
                    var inactiveTex = (inactiveList[i] as T);
                    inactiveList.RemoveAt(i);
                    GameObject.Destroy(inactiveTex);
                }
                inactiveCount = inactiveList.Count;
            }
        } else
            if (inactiveCount < Mathf.CeilToInt(mSize2Capacity[size] * 0.2f)) {
            for (int i = inactiveCount; i < mSize2Capacity[size]; i++) {
                var newTex = GenTexture(size);
                inactiveList.Add(newTex);
            }
            inactiveCount = inactiveList.Count;
        }

        // lastUnloadUnusedAssetsTime starts at float.MinValue, so the first call always runs this
        // sweep.
        if (Time.realtimeSinceStartup - lastUnloadUnusedAssetsTime > 10f) {
            foreach (var kv in mCachedTexturesActive) {
                kv.Value.UnloadUnusedAssets();
                
            }
            lastUnloadUnusedAssetsTime = Time.realtimeSinceStartup;
        }
    }

    //从池子中拿
    public T GetTexture(int size) {
        T retTex = null;

        CheckPool(size);
        
        int inactiveCount = mCachedTexturesInactive[size].Count;
        if (inactiveCount > 0) {
            retTex = mCachedTexturesInactive[size][inactiveCount - 1] as T;
            retTex.name = (1).ToString();
            mCachedTexturesInactive[size].RemoveAt(inactiveCount - 1);
            mCachedTexturesActive[size].Add(retTex);
        }

        return retTex;
    }

    public void ReleaseTexture(T tex)
    {
        if (tex == null) {
            return;
        }
        // The width picks the pool. A texture not in that active list, such as one released twice,
        // is ignored.
        int size = tex.width;
        if (mCachedTexturesActive[size].Contains(tex))
        {
            mCachedTexturesActive[size].Remove(tex);
            if (Application.isPlaying)
                CheckPool(size, tex);
        }
    }
}
