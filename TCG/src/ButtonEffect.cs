/*
 * Builds a half-size mask texture from the target widget's image and shows it through this
 * object's UITexture with a glow material. Start treats the target as either a UITexture or a
 * UISprite. Each branch scales its source into a temporary render texture, passes it through a
 * colour-to-mask shader into a second one, and reads the widget's region back into a cached
 * Texture2D. Start then loads the default or custom material and assigns the shader, material and
 * cached texture to the local UITexture. OnDestroy frees the cached texture.
 */
using System;
using UnityEngine;

/// <summary>
/// 按钮特效,用于给按钮添加光效
/// </summary>
[RequireComponent(typeof(UITexture))]
public class ButtonEffect : MonoBehaviour
{
    /// <summary>
    /// Scale for both the render targets and the read rectangle; 0.5 halves each side, so a 200x100
    /// texture is read back as 100x50.
    /// </summary>
    private const float zoom = 0.5f;

    /// <summary>
    /// 需要添加特效的按钮
    /// </summary>
    public UIWidget m_cachedWgt;

    /// <summary>
    /// 特效加载路径
    /// </summary>
    public string m_MaterialPath;

    /// <summary>
    /// 当前所使用的渲染器
    /// </summary>
    [NonSerialized] private UITexture m_currentRender;

    /// <summary>
    /// 缓存的贴图纹理
    /// </summary>
    [NonSerialized] private Texture2D m_cachedTexture;

    private void OnDestroy()
    {
        // The cached texture is created at runtime in Start, so it is destroyed along with this
        // component.
        Destroy(m_cachedTexture);
    }

    private void Start()
    {
        // Without a target widget no texture is built and no material is assigned to the local
        // UITexture.
        if (m_cachedWgt == null)
        {
            return;
        }

        //获取渲染器
        m_currentRender = GetComponent<UITexture>();

        UITexture uiTex = m_cachedWgt as UITexture;
        UISprite uiSprite = m_cachedWgt as UISprite;
        int width = 8;
        int height = 8;
        Texture2D tex = null;

        if (uiTex != null)
        {
            int srcTexX = 0;
            int srcTexY = 0;
            width = uiTex.mainTexture.width;
            height = uiTex.mainTexture.height;
            try
            {
                int resizeWid = Mathf.RoundToInt(width*zoom);
                int resizeHei = Mathf.RoundToInt(height*zoom);
                RenderTexture tempRT = RenderTexture.GetTemporary(resizeWid, resizeHei, 0, RenderTextureFormat.ARGB32);
                Graphics.Blit(uiTex.mainTexture, tempRT);

                int x = Mathf.Clamp(Mathf.CeilToInt(srcTexX*zoom), 0, 4096);
                int y = Mathf.Clamp(Mathf.CeilToInt(srcTexY*zoom), 0, 4096);
                int w = Mathf.FloorToInt(width*zoom);
                int h = Mathf.FloorToInt(height*zoom);

                RenderTexture tempRT1 = RenderTexture.GetTemporary(resizeWid, resizeHei, 0, RenderTextureFormat.ARGB32);
                //将切割颜色改为灰度对比
                Material colorToMaskMat = new Material(Shader.Find("Unlit/Transparent Colored To Mask"));
                Graphics.Blit(tempRT, tempRT1, colorToMaskMat);
                RenderTexture.ReleaseTemporary(tempRT);
                //创建纯透贴图
                tex = new Texture2D(w, h, TextureFormat.ARGB32, false);
                // ReadPixels copies from the active render texture, so the mask target is made
                // active for the read and the previous one is restored afterwards.
                RenderTexture rt = RenderTexture.active;
                RenderTexture.active = tempRT1;
                tex.ReadPixels(new Rect(x, y, w, h), 0, 0);
                tex.Apply();
                RenderTexture.active = rt;
                //缓存起来
                m_cachedTexture = tex;
                RenderTexture.ReleaseTemporary(tempRT1);
            }
            catch (Exception ex)
            {
                // A failure is only logged at normal level, and Start goes on to apply the
                // material with whatever texture was cached.
                LogMgr.Log(ex.Message, LogType.Log);
            }
        }
        if (uiSprite != null)
        {
            UISpriteData uiSpriteData = uiSprite.GetAtlasSprite();
            Texture2D atlasTex = uiSprite.atlas.texture as Texture2D;
            if (atlasTex == null)
            {
                // If the atlas texture isn't a Texture2D, Start ends before any material is set.
                return;
            }
            // The sprite rect is in atlas pixels and is scaled like the atlas; its top-origin y is
            // flipped to the bottom-origin rows that ReadPixels uses.
            width = uiSpriteData.width;
            height = uiSpriteData.height;
            int texX = uiSpriteData.x;
            // Example: a 512-high atlas with sprite y 10 and height 40 gives texY 462, which the
            // zoom turns into row 231.
            int texY = atlasTex.height - uiSpriteData.y - uiSpriteData.height;
            try
            {
                // The whole atlas is scaled, not just the sprite, so the sprite rectangle is then
                // read out of the half-size atlas image.
                int resizeWid = Mathf.RoundToInt(atlasTex.width*zoom);
                int resizeHei = Mathf.RoundToInt(atlasTex.height*zoom);
                RenderTexture tempRT = RenderTexture.GetTemporary(resizeWid, resizeHei, 0, RenderTextureFormat.ARGB32);
                Graphics.Blit(atlasTex, tempRT);

                int x = Mathf.Clamp(Mathf.CeilToInt(texX*zoom), 0, 4096);
                int y = Mathf.Clamp(Mathf.CeilToInt(texY*zoom), 0, 4096);
                int w = Mathf.FloorToInt(width*zoom);
                int h = Mathf.FloorToInt(height*zoom);

                RenderTexture tempRT1 = RenderTexture.GetTemporary(resizeWid, resizeHei, 0, RenderTextureFormat.ARGB32);
                //将切割颜色改为灰度对比
                Material colorToMaskMat = new Material(Shader.Find("Unlit/Transparent Colored To Mask"));
                Graphics.Blit(tempRT, tempRT1, colorToMaskMat);
                RenderTexture.ReleaseTemporary(tempRT);
                //创建纯透贴图
                tex = new Texture2D(w, h, TextureFormat.ARGB32, false);
                RenderTexture rt = RenderTexture.active;
                RenderTexture.active = tempRT1;
                tex.ReadPixels(new Rect(x, y, w, h), 0, 0);
                tex.Apply();
                RenderTexture.active = rt;
                //缓存起来
                m_cachedTexture = tex;
                RenderTexture.ReleaseTemporary(tempRT1);
            }
            catch (Exception ex)
            {
                LogMgr.Log(ex.Message, LogType.Log);
            }
        }

        // The default material is loaded first and is replaced only when a custom path is set.
        Material mat = Singleton<GameDataManager>.Instance.LoadObject<Material>("Materials/UIOutLightLSMat2");
        //是否使用自定义材质
        if (!string.IsNullOrEmpty(m_MaterialPath))
        {
            mat = Singleton<GameDataManager>.Instance.LoadObject<Material>(m_MaterialPath);
        }
        m_currentRender.shader = mat.shader;
        m_currentRender.material = mat;
        m_currentRender.mainTexture = m_cachedTexture;
    }
}
