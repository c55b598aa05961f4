using UnityEngine;

[RequireComponent(typeof (Camera))]
[AddComponentMenu("")]
public class ImageEffectBase : PostEffectMgr.PostEffect
{
		public Shader shader;
		private Material m_Material;
		
		/// <summary>
		/// Disables the component when image effects or the shader are unsupported, so effects
		/// never render without a usable material.
		/// </summary>
		protected virtual void Start ()
		{
			// Disable if we don't support image effects
			if (!SystemInfo.supportsImageEffects) {
				enabled = false;
				return;
			}
			
			// Disable the image effect if the shader can't
			// run on the users graphics card
			if (!shader || !shader.isSupported)
				enabled = false;
		}
		
		protected Material material {
			get {
				if (m_Material == null) {
					m_Material = new Material (shader);
					// HideAndDontSave keeps the material out of the scene and unloads, so it must
					// be destroyed by hand in OnDisable.
					m_Material.hideFlags = HideFlags.HideAndDontSave;
				}
				return m_Material;
		}
	}
		
		protected virtual void OnDisable ()
		{
			if (m_Material) {
				DestroyImmediate (m_Material);
			}
		}
}
