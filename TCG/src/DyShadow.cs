/*
 * Renders this camera into a 512x512 temporary texture and gives that texture to a child
 * Projector's material as _ShadowTex. The texture is released when the object is destroyed.
 */
using UnityEngine;

[RequireComponent (typeof(Camera))]
[ExecuteInEditMode()]
public class DyShadow : MonoBehaviour
{
    private Projector project;
    
    void Awake()
    {
        try
        {
            // Any existing target texture is destroyed before the temporary one replaces it.
            if(camera.targetTexture != null)
            {
                Destroy(camera.targetTexture);
            }
            camera.targetTexture = RenderTexture.GetTemporary (512, 512, 0, RenderTextureFormat.Default);
            project = transform.GetComponentInChildren<Projector>();
            project.material.SetTexture("_ShadowTex", camera.targetTexture);
        }
        catch (UnityException e)
        {
            Debug.Log(e.Message);
            // A Unity error during setup is logged and the component turns itself off, but the
            // viewport line below still runs.
            enabled = false;
        }
        
        // The viewport width becomes the main camera's height/width ratio at full height; for
        // example, 1080/1920 gives 0.5625.
        camera.rect = new Rect(0f, 0f, (float)Camera.main.pixelHeight / Camera.main.pixelWidth, 1f);
    }
    
    void OnDestroy()
    {
        if(camera.targetTexture != null)
        {
            RenderTexture.ReleaseTemporary(camera.targetTexture);
        }
    }
    
    // Use this for initialization
    void Start()
    {
    }
    
    // Update is called once per frame
    void Update()
    {
    }
}
