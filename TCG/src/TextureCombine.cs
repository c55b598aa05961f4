/*
 * Cuts rectangles out of larger textures loaded through GameDataManager, each rectangle read from
 * a text asset holding "x,y,width,height". GenCombineTex cuts one piece per path and packs them
 * all into one atlas. It returns per-path source rects and atlas UV rects. GenCutOutTex returns a
 * single cut-out, optionally widened by a zoom factor.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextureCombine : MonoBehaviour {

    public void GenCombineTex(string[] texpaths, out Dictionary<string, Rect> TexRectUV, out Dictionary<string, Rect> TexRect, out Texture2D atlasTex) {
        Dictionary<string, Texture> cardTexs = new Dictionary<string, Texture>();

        TexRect = new Dictionary<string, Rect>();
        foreach (string texpath in texpaths) {
            // Each path needs a text asset named path + "_rect"; a repeated path makes TexRect.Add
            // throw.
            RectInt texRect = ParseRectFromFile(Singleton<GameDataManager>.Instance.LoadObject<TextAsset>(texpath + "_rect"));
            TexRect.Add(texpath, new Rect(texRect.x, texRect.y, texRect.width, texRect.height));
            Texture2D cardTex = new Texture2D(texRect.width, texRect.height, TextureFormat.RGBA32, false);
            cardTex.SetPixels(Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(texpath).GetPixels(texRect.x, texRect.y, texRect.width, texRect.height));
            cardTexs.Add(texpath, cardTex);
        }

        // The atlas starts at 1024 square. PackTextures may grow it up to 2048 with 1 pixel of
        // padding, and it returns UV rects in input order.
        atlasTex = new Texture2D(1024, 1024, TextureFormat.RGBA32, false, true);
        Texture2D[] cardTex2D = new Texture2D[cardTexs.Count];
        int i = 0;
        foreach (Texture2D tex in cardTexs.Values) {
            cardTex2D[i] = tex;
            i++;
        }
        Rect[] cardUVRects = atlasTex.PackTextures(cardTex2D, 1, 2048);
        i = 0;

        TexRectUV = new Dictionary<string, Rect>(cardTexs.Count);
        // UV rects are matched to paths by position, which relies on cardTexs.Values enumerating
        // in the order the paths were added.
        foreach (string texpath in texpaths) {
            TexRectUV[texpath] = cardUVRects[i];
            i++;
        }
        
		
        
		Resources.UnloadUnusedAssets();
    }

    public static Texture2D GenCutOutTex(string path) {
        RectInt texRect = ParseRectFromFile(Singleton<GameDataManager>.Instance.LoadObject<TextAsset>(path + "_rect"));
        Texture2D cutOutTex = new Texture2D(texRect.width, texRect.height, TextureFormat.RGBA32, false);
		cutOutTex.SetPixels(Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(path).GetPixels(texRect.x, texRect.y, texRect.width, texRect.height));
		cutOutTex.Apply();
        return cutOutTex;
    }

    public static Texture2D GenCutOutTex(string path, int type, bool zoom = false, float zoomFct = 0.8f) {
        // Here the rect comes from a shared asset chosen by type, not from the texture's own _rect
        // file.
        RectInt texRect = ParseRectFromFile(Singleton<GameDataManager>.Instance.LoadObject<TextAsset>("Card/CardIcon/rect" + type));
		Texture2D texBig = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(path);

        // The stored y counts from the top while GetPixels counts from the bottom: height 1024, y
        // 100 and rect height 200 give y 724.
        texRect.y = texBig.height - texRect.y - texRect.height;

		if (zoom) {
			// Zoom grows the rect by 1/zoomFct and shifts its origin: with 0.8, x 100 and width
			// 200 give x 80 - 20 = 60 and width 250.
			texRect.x = Mathf.RoundToInt(texRect.x * zoomFct - (1 - zoomFct) * texRect.width * 0.5f);
			texRect.y = Mathf.RoundToInt(texRect.y * zoomFct  - (1 - zoomFct) * texRect.height * 0.5f);
			texRect.width = Mathf.RoundToInt(texRect.width * (1f / zoomFct));
			texRect.height = Mathf.RoundToInt(texRect.height * (1f / zoomFct));
		}

		Debug.Log("texBig Size:" + texBig.width + " " + texBig.height);
		Debug.Log (texRect.x + " " + texRect.y + " " + texRect.width + " " + texRect.height);

		Texture2D cutOutTex = new Texture2D(texRect.width, texRect.height, TextureFormat.ARGB32, false);
		cutOutTex.SetPixels(texBig.GetPixels(texRect.x, texRect.y, texRect.width, texRect.height));

			cutOutTex.Apply();

		texBig = null;

		Resources.UnloadUnusedAssets();

		return cutOutTex;
	}

    struct RectInt {
        public int x;
        public int y;
        public int width;
        public int height;
    }

    /// <summary>
    /// The text must hold at least four comma-separated integers. Fewer throws
    /// IndexOutOfRangeException, and non-integers throw FormatException.
    /// </summary>
    static RectInt ParseRectFromFile(TextAsset rectStr) {
        string rectString = rectStr.text;
        string[] ss = rectString.Split(new char[] { ',' });
        RectInt ret = new RectInt {
            x = int.Parse(ss[0]),
            y = int.Parse(ss[1]),
            width = int.Parse(ss[2]),
            height = int.Parse(ss[3]),
        };
        return ret;
    }

    /// <summary>
    /// Returns a new RenderTexture holding srcTex, sized by zoomFactor and rounded, so 300 wide at
    /// 0.5 gives 150.
    /// </summary>
    static Texture GenZoomTex(Texture2D srcTex, float zoomFactor) {
		RenderTexture renderTex = new RenderTexture(
			Mathf.RoundToInt(srcTex.width * zoomFactor), 
			Mathf.RoundToInt(srcTex.height * zoomFactor), 
			0
			);
		Graphics.Blit(srcTex, renderTex);
		return renderTex;
	}

	/// <summary>
	/// The camera at /GlobalObject/zoomCamera first renders into a temporary target. The blit of
	/// srcTex then overwrites that target before its pixels are read into a new texture.
	/// </summary>
	static Texture2D GenZoomTex(Texture2D srcTex, int width, int height) {
		GameObject zoomGo = GameObject.Find("/GlobalObject/zoomCamera");
		Camera c = zoomGo.GetComponent<Camera>();
		Texture2D tmpTex = new Texture2D(width,height);
		// 创建一个RenderTexture对象  
		RenderTexture rt = RenderTexture.GetTemporary(width,height,0,RenderTextureFormat.ARGB32,RenderTextureReadWrite.Default);
		// 临时设置相关相机的targetTexture为rt, 并手动渲染相关相机  
		c.targetTexture = rt;
		c.Render();  
		Graphics.Blit(srcTex, rt);

		RenderTexture.active = rt;  
		tmpTex.ReadPixels(new Rect(0, 0, width, height), 0, 0, false);  
		tmpTex.Apply();  
		RenderTexture.active = null;  
		// 恢复相关相机的targetTexture为null  
		c.targetTexture = null;  
		
		RenderTexture.ReleaseTemporary(rt);
		Object.DestroyImmediate(c);
		return tmpTex;
	}

	void Start () {}
}
