using UnityEngine;

/// <summary>
/// Downsamples by zoom, then blurs repeatedly using passes of m_mat.
/// </summary>
public class CameraEffectBlur : MonoBehaviour {

	// Blur iterations - larger number means more blur.
	[Range(0, 50)]
	public int iterations = 3;
	
	// Blur spread for each iteration. Lower values
	// give better looking blur, but require more iterations to
	// get large blurs. Value is usually between 0.5 and 1.0.
	[Range(0.0f, 1.0f)]
	public float blurSpread = 0.6f;
	
	[Range(0f, 1f)]
	public float zoom = 0.5f;
	
	[Range(0, 4)]
	public int MainPass = 0;
	
	public Material m_mat;
	
	public bool useMask = false;
	public Camera m_maskCamera;
	RenderTexture rt = null;
	
	// Use this for initialization
	void Start () {
		if(useMask)
		{
			// Screen-size mask texture; released in OnDestroy. It is not resized if the screen
			// changes.
			rt = RenderTexture.GetTemporary(Screen.width, Screen.height, 0, RenderTextureFormat.Default);
			m_maskCamera.targetTexture = rt;
			m_mat.SetTexture("_Mask", rt);
		}
	}
	
	void OnDestroy()
	{
		if(rt != null)
		{
			RenderTexture.ReleaseTemporary(rt);
		}
	}
	
	// Performs one blur iteration.
	public void FourTapCone (RenderTexture source, RenderTexture dest, int iteration)
	{
		// Offset grows per iteration, e.g. spread 0.6 gives 0.5, 1.1, 1.7.
		float off = 0.5f + iteration * blurSpread;
		Graphics.BlitMultiTap (source, dest, m_mat,
		                       new Vector2(-off, -off),
		                       new Vector2(-off,  off),
		                       new Vector2( off,  off),
		                       new Vector2( off, -off)
		                       );
	}
	
	public void FourTapCone_1 (RenderTexture source, RenderTexture dest, int iteration)
	{
		float off = 0.5f + iteration * blurSpread;
		m_mat.SetVector("_Parameter", Vector4.one * off);
		// Passes cycle 1, 2, 3, 0 across iterations; the material needs at least four passes.
		int pass = (iteration + 1) % 4;
		Graphics.Blit (source, dest, m_mat, Mathf.Clamp(pass, 0, 4));
	}
	
	// Downsamples the texture to a quarter resolution.
	private void DownSample4x (RenderTexture source, RenderTexture dest)
	{
		float off = 1.0f;
		Graphics.BlitMultiTap (source, dest, m_mat,
		                       new Vector2(-off, -off),
		                       new Vector2(-off,  off),
		                       new Vector2( off,  off),
		                       new Vector2( off, -off)
		                       );
	}
	
	private void DownSample4x_1 (RenderTexture source, RenderTexture dest)
	{
		Graphics.Blit (source, dest, m_mat, MainPass);
	}
	
	// Called by the camera to apply the image effect
	void OnRenderImage (RenderTexture src, RenderTexture dest)
	{
		// zoom 0.5 on 1280x720 gives 640x360; zoom 0 gives zero-size textures.
		int rtWidth = (int)(src.width * zoom);
		int rtHeight = (int)(src.height * zoom);
		RenderTexture t0 = RenderTexture.GetTemporary(rtWidth, rtHeight, 0);
		DownSample4x_1(src, t0);
		
		for(int i = 0; i < iterations; i++)
		{
			RenderTexture t1 = RenderTexture.GetTemporary(rtWidth, rtHeight, 0);
			FourTapCone_1(t0, t1, i);
			// Each step releases the previous temporary, so only one is held when the loop ends.
			RenderTexture.ReleaseTemporary(t0);
			t0 = t1;
		}
		
		Graphics.Blit(t0, dest);
		RenderTexture.ReleaseTemporary(t0);
	}
}
