/*
 * Builds a one-time depth map by casting a ray through every pixel of DepthCamera against the
 * "Refraction" layer, then hands the map to this object's shared material. Start sizes the texture
 * to the camera's pixel size and caches the reciprocal of the far plane. The first Update that
 * finds both the material and the camera sets the rayExecuted flag, so later frames skip the pass.
 * The texture is created here and destroyed with the component.
 */
using UnityEngine;

public class FireRefraction : MonoBehaviour
{
    public Camera DepthCamera;
    public Texture2D depthTex;

    private int w;
    private int h;
    private float aspectFar;
    private Material mat;

    void Start()
    {
        w = Mathf.RoundToInt(DepthCamera.pixelWidth);
        h = Mathf.RoundToInt(DepthCamera.pixelHeight);
        // Scales hit distances into the 0..1 range; with farClipPlane 100 this is 0.01, so a hit
        // 25 units away is stored as 0.25.
        aspectFar = 1 / DepthCamera.farClipPlane;
        // Alpha8 keeps only the alpha channel, so only the alpha of each colour written below
        // survives.
        depthTex = new Texture2D(w, h, TextureFormat.Alpha8, false);
        depthTex.wrapMode = TextureWrapMode.Clamp;

        mat = renderer.sharedMaterial;
    }

    bool rayExecuted;
    void Update()
    {
        if (!rayExecuted)
        {
            // Costs w*h raycasts; an 800x600 camera means 480000 casts in a single frame.
            for (int i = 0; i < w; i++)
            {
                for (int j = 0; j < h; j++)
                {
                    var ray = DepthCamera.ScreenPointToRay(new Vector3(i, j));
                    RaycastHit hit;
                    // The ray length is capped at the far plane, so a stored value never exceeds
                    // 1.
                    if (Physics.Raycast(ray, out hit, DepthCamera.farClipPlane, LayerMask.GetMask (new string[]{"Refraction"})))
                    {
                        // Multiplying a Color by a float scales all four channels, so alpha ends
                        // up as distance divided by far.
                        depthTex.SetPixel(i, j, Color.white * Vector3.Distance(hit.point, DepthCamera.transform.position) * aspectFar);
                    }
                    else
                    {
                        depthTex.SetPixel(i, j, Color.black);
                    }
                }
            }
            // Uploads every SetPixel write to the GPU in one call.
            depthTex.Apply();

            // If the material or depth camera is missing, rayExecuted stays false and the full
            // w*h raycast pass repeats next frame.
            if (!mat) return;

            var cam = DepthCamera;
            if (!cam)
            {
                return;
            }
            else
            {
                var supportHDRTextures = SystemInfo.supportsImageEffects;
                // When image effects are unsupported, neither value reaches the material, yet the
                // pass is still marked as done below.
                if (supportHDRTextures)
                {
                    mat.SetTexture("_CameraDepthTexture1", depthTex);
                    // Texel size plus dimensions, for example (0.00125, 0.00167, 800, 600) for an
                    // 800x600 texture.
                    mat.SetVector("_GrabTexture12_TexelSize", new Vector4(1.0f / w, 1.0f / h, w, h));
                }
            }

            rayExecuted = true;
        }
        else
        {
            Matrix4x4 matrix = Matrix4x4.TRS(transform.position, transform.rotation, transform.lossyScale);
        }
    }

    protected void OnWillRenderObject()
    {
    }

    void OnDestroy()
    {
        // The texture was made with new in Start and is not an asset, so it must be destroyed
        // explicitly here.
        if (depthTex != null)
        {
            Destroy(depthTex);
        }
    }
}
