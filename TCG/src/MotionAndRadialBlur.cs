/*
 * Camera post effect that keeps a full-size accumulation texture from frame to frame. Each frame
 * it renders the new image into that texture through the shader material and copies the result to
 * the screen. The blur type flags decide which shader parameters are set.
 */
using UnityEngine;

[RequireComponent (typeof(Camera))]
[ExecuteInEditMode()]
public class MotionAndRadialBlur : ImageEffectBase
{		
    public enum BlurType
    {
        None,
        Motion,
        Radial,
        MotionAndRadial,
        Other,
    }
    
    public BlurType blurType = BlurType.None;
    
	public bool extraBlur = false;
	
	public float blurAmount = 0.8f;
		
	private RenderTexture accumTexture;	
	
	public Vector4 SunPos;
	public Vector4 BlurRadius;
	public float Intensity;
	
	private int _BlurRadius4;
	private int _SunPosition;

	protected override void Start()
	{
		_BlurRadius4 = Shader.PropertyToID("_BlurRadius4");
		_SunPosition = Shader.PropertyToID("_SunPosition");
		if( !SystemInfo.supportsRenderTextures )
		{
			enabled = false;
			return;
		}
		base.Start();
	}
	
	protected override void OnDisable()
	{
		base.OnDisable();
		DestroyImmediate (accumTexture);
	}
	
	void OnRenderImage (RenderTexture source, RenderTexture destination)
	{		
		// The texture is recreated whenever the source size changes and is filled with the current
		// frame, so it never holds an image of the wrong size.
		if (accumTexture == null || accumTexture.width != source.width || accumTexture.height != source.height)
		{
			DestroyImmediate( accumTexture );
			accumTexture = new RenderTexture(source.width, source.height, 0);
			accumTexture.hideFlags = HideFlags.HideAndDontSave;
			Graphics.Blit( source, accumTexture );
		}
		
		if( extraBlur ) {
			// Copying down to a quarter-size buffer and back softens the accumulated image.
			RenderTexture blurbuffer = RenderTexture.GetTemporary(source.width / 4, source.height / 4, 0);
			accumTexture.MarkRestoreExpected();
			Graphics.Blit(accumTexture, blurbuffer);
			Graphics.Blit(blurbuffer, accumTexture);
			RenderTexture.ReleaseTemporary(blurbuffer);
		}

		// Capped at 0.92, so _AccumOrig is never below 0.08; the default 0.8 gives 0.2.
		blurAmount = Mathf.Clamp( blurAmount, 0.0f, 0.92f );
		
		// The enum values act as bits: MotionAndRadial (3) passes both tests and Other (4) passes
		// neither.
		if((blurType & BlurType.Motion)!=0)
		{
			material.SetTexture("_MainTex", accumTexture);
			material.SetFloat("_AccumOrig", 1.0F-blurAmount);
		}
		
		if((blurType & BlurType.Radial)!=0)
		{
			material.SetVector(_BlurRadius4 , BlurRadius);
			material.SetVector(_SunPosition, SunPos);
		}
		
		material.SetFloat("_Intensity", Intensity);
		
		accumTexture.MarkRestoreExpected();
		Graphics.Blit (source, accumTexture, material);
		Graphics.Blit (accumTexture, destination);
	}
}
