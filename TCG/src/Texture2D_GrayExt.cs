/*
 * These texture helpers run a texture through a material on the GPU and read the result back into
 * a new readable Texture2D. ToGray and ToScaledBlur return that new texture, which the caller
 * owns. The previous RenderTexture.active is saved and restored around each readback.
 */
using UnityEngine;

public static class Texture2D_GrayExt {
	public static Texture2D ToGray(this Texture2D tex) {
		RenderTexture renderTex = RenderTexture.GetTemporary(tex.width, tex.height);
		Material shader = Singleton<GameDataManager>.Instance.LoadObject<Material>("Module/gray");
		Graphics.Blit(tex, renderTex, shader);  //渲染Shader，在renderTex中存储结果
		RenderTexture previous = RenderTexture.active;  //记录之前激活的RenderTexture
		RenderTexture.active = renderTex;  //激活当前renderTex，以供读取
		
		Texture2D temp = new Texture2D(tex.width, tex.height, TextureFormat.ARGB32, false); //创建新的Texture2D，用于保存最终结果
		temp.name = tex.name;
		temp.ReadPixels(new Rect(0, 0, tex.width, tex.height), 0 , 0, false);  //读取像素数据
		temp.Apply();  //应用更改
		
		RenderTexture.ReleaseTemporary(renderTex);  //释放
		RenderTexture.active = previous;  //恢复之前激活的RenderTexture
		
		return temp;
	}
	
	public static Texture2D ToScaledBlur(this Texture2D tex, float scaleFact, int iterations = 16, float blurSpread = 0.3f, bool alpha = true) {
        Shader shader = Shader.Find("Hidden/MobileCameraBlur");
		Material mtl = new Material(shader);
		
		// The output size is the source size times scaleFact, floored: 300x200 at 0.5 gives
		// 150x100, and 2 doubles it.
		int width = Mathf.FloorToInt(tex.width * scaleFact);
		int height = Mathf.FloorToInt(tex.height * scaleFact);
		// These settings change the source texture itself, not a copy.
		tex.filterMode = FilterMode.Trilinear;
		tex.anisoLevel = 8;
		var renderTexture = RenderTexture.GetTemporary(width, height, 0, RenderTextureFormat.Default, RenderTextureReadWrite.Default, 8);
		
		Graphics.Blit(tex, renderTexture);
		
		// The defaults give 0.5 + 16 * 0.3 = 5.3, and every iteration draws a random offset scale
		// in [-5.3, 5.3].
		float blurAmount = 0.5f + iterations * blurSpread;
		
		for(int i = 0; i < iterations; i++) {
			var tempRt1 = RenderTexture.GetTemporary(width, height, 0);
			float scale = UnityEngine.Random.Range(-1f, 1f) * blurAmount;//blur extend min, max
			mtl.SetVector("_Parameter", Vector4.one * scale);
			Graphics.Blit (renderTexture, tempRt1, mtl, 3);

			var tempRt2 = RenderTexture.GetTemporary(width, height, 0);
			Graphics.Blit (tempRt1, tempRt2, mtl, 4);
			
			// Each iteration runs shader passes 3 then 4 through two temporaries, releases the
			// previous target and keeps the newest. Only one temporary is still held after the
			// loop.
			RenderTexture.ReleaseTemporary(renderTexture);
			RenderTexture.ReleaseTemporary(tempRt1);
			renderTexture = tempRt2;
		}

		Texture2D retTex = BakeTexture(renderTexture, width, height, alpha);
		
		//释放
		RenderTexture.ReleaseTemporary(renderTexture);
		Object.DestroyImmediate(mtl);
		return retTex;
	}

    // Performs one blur iteration.将renderTexture模糊处理
    public static void FourTapCone_1(Texture source, RenderTexture dest, Material mat, int iteration, float blurSpread)
    {
        float blurAmount = 0.5f + iteration * blurSpread;
        mat.SetVector("_Parameter", Vector4.one * blurAmount);
        // The pass cycles with the iteration: 0 gives 1 and 3 gives 0. At iteration 2 with spread
        // 0.3, blurAmount is 1.1.
        int pass = (iteration + 1) % 4;
        Graphics.Blit(source, dest, mat, Mathf.Clamp(pass,0,4));
    }

    // Performs one blur iteration.将renderTexture模糊处理
    public static void FourTapCone(Texture source, RenderTexture dest, Material mat, int iteration, float blurSpread)
    {
        float blurAmount = 0.5f + iteration * blurSpread;
        // Samples four diagonal taps at plus or minus blurAmount on each axis.
        Graphics.BlitMultiTap
            (
            source, 
            dest, 
            mat, 
            new Vector2(-blurAmount, -blurAmount), 
            new Vector2(-blurAmount, blurAmount),
            new Vector2(blurAmount, blurAmount), 
            new Vector2(blurAmount, -blurAmount)
            );
    }

    /// <summary>
    /// Reads width x height pixels from renderTarget into a new texture the caller owns, as ARGB32,
    /// or RGB24 when alpha is false.
    /// </summary>
    public static Texture2D BakeTexture(RenderTexture renderTarget, int width, int height, bool alpha = true) {
		RenderTexture previous = RenderTexture.active;
		RenderTexture.active = renderTarget;
		Texture2D tex = new Texture2D(width, height, alpha ? TextureFormat.ARGB32 : TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0, false);
		tex.Apply();
		RenderTexture.active = previous;
		return tex;
	}
}
