/*
 * Shows a blurred, rescaled copy of the texture at m_TexturePath in this object's UITexture. An
 * m_scaleFactor of 2 doubles its size, and the copy is destroyed along with the object.
 */
using UnityEngine;

public class TextureScaleBlur : MonoBehaviour {
    private UITexture m_cachedUITexture;
    private Texture2D m_cachedTexture;

    public string m_TexturePath = string.Empty;
    public int m_scaleFactor = 2;
    public int m_iterations = 8;
    public float m_blurSpeard = 0.3f;
	public bool m_alpha = false;

	void Awake() {
		m_cachedUITexture = GetComponent<UITexture>();
		Texture2D tex = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(m_TexturePath);
		m_cachedTexture = tex.ToScaledBlur(m_scaleFactor, m_iterations, m_blurSpeard, m_alpha);
		m_cachedUITexture.mainTexture = m_cachedTexture;
	}

	void OnDestroy () {
		GameObject.Destroy(m_cachedTexture);
	}
}
