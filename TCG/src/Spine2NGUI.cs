/*
 * Keeps a Spine skeleton in step with NGUI drawing: whenever the attached widget renders, the
 * skeleton renderer gets that widget material's render queue.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(UITexture))]
public class Spine2NGUI : MonoBehaviour
{
    private UIWidget mAttachedWgt;
    public SkeletonRenderer skeleRender;

    private Texture2D mRandomtex;

    void Awake()
    {
        if (skeleRender == null)
        {
            skeleRender = GetComponent<SkeletonRenderer>();
        }
        mAttachedWgt = GetComponent<UIWidget>();
        if (mAttachedWgt == null)
        {
            mAttachedWgt = gameObject.AddComponent<UITexture>();
        }
        
        mAttachedWgt.onRender += onRender;
        
        // The widget gets a 2x2 texture of its own, created here and destroyed in OnDestroy.
        mRandomtex = new Texture2D(2, 2, TextureFormat.RGBA32, false);
        Color32 color = new Color32(1, 1, 1, 1);
        Color32[] pixs = new Color32[]{color,color,color,color };
        mRandomtex.SetPixels32(pixs);
        mRandomtex.Apply();
        mAttachedWgt.mainTexture = mRandomtex;
    }

    void onRender(Material mat)
    {
        skeleRender.SetRenderQueue(mat.renderQueue, true);
    }

    void OnDestroy()
    {
        // Unsubscribing stops the widget from calling back into this destroyed component.
        mAttachedWgt.onRender -= onRender;

        if (mRandomtex != null)
        {
            Destroy(mRandomtex);
            Resources.UnloadAsset(mRandomtex);
        }
    }
}
