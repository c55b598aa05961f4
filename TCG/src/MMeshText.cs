/*
 * Mirrors an NGUI label into this object's own mesh and material. Awake looks up a shared panel
 * under the root object "/Texts" once for all instances, then instantiates the label prefab under
 * it. Each time the label fills its geometry, the onPostFill handler copies the label's vertices,
 * colours and UVs into a fresh Mesh with quad indices and swaps in a material copied from the
 * label's. The text and color setters store values that the handler applies again on every fill.
 * Update keeps the texture captured at the last fill on the shared material.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(MeshRenderer), typeof(MeshFilter))]
public class MMeshText : MonoBehaviour
{
    /// <summary>
    /// Static, so it is looked up once and shared by every instance.
    /// </summary>
    public static UIPanel ParentPanel;
    public GameObject LabelPrefab;
    public UILabel mlabel;
    private Texture mTexRetain;
    private Material mMatRatain;

    private string _text;
	private Color _color;

	// Use this for initialization
	void Awake()
	{
        if (ParentPanel == null)
        {
            GameObject textPanel = GameObject.Find("/Texts");
            if (textPanel != null)
                ParentPanel = textPanel.GetComponent<UIPanel>();
        }
		Init ("new label", out mlabel);
    }

    void OnDestroy()
    {
        if (mlabel != null && mlabel.gameObject != null)
        {
            DestroyImmediate(mlabel.gameObject);
            DestroyImmediate(GetComponent<MeshFilter>().sharedMesh);
        }
    }

	/// <summary>
	/// Needs ParentPanel to be set, since it parents the new label under that panel's transform.
	/// </summary>
	public void Init(string text, out UILabel label)
	{
		GameObject obj = Instantiate(LabelPrefab) as GameObject;
		obj.transform.parent = ParentPanel.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		UILabel labeltemp = obj.GetComponent<UILabel>();
		label = labeltemp;
		// When Init is called with out mlabel, the field is the out target, so it already refers
		// to the new label here.
		mlabel.panel = ParentPanel;

		label.onPostFill += (widget, bufferOffset, verts, uvs, cols) =>
		{
			if(_text != null) {
				labeltemp.text = _text;
			}
			// A colour with alpha 0, including the default value, is treated as unset.
			if(_color.a != 0f) {
				labeltemp.color = _color;
			}

			Mesh mesh = new Mesh();
			mesh.vertices = labeltemp.geometry.verts.ToArray();
			mesh.colors32 = labeltemp.geometry.cols.ToArray();
			mesh.uv = labeltemp.geometry.uvs.ToArray();

			// Each quad has 4 vertices and needs 6 indices, so 8 vertices give (8 >> 1) * 3 = 12
			// indices.
			int nIdxCount = (mesh.vertices.Length >> 1) * 3;
			mesh.triangles = GenerateCachedIndexBuffer(mesh.vertices.Length, nIdxCount);

			MeshFilter mf = GetComponent<MeshFilter>();
			MeshRenderer mr = GetComponent<MeshRenderer>();
			// Read before the material is replaced so the new material can be given the same
			// render queue below.
			int nQueue = mr.material.renderQueue;
			Material oldMat = mr.sharedMaterial;
			// The previous mesh is destroyed before the new one is assigned, so a fresh mesh is
			// not left over on every fill.
			if(mf.mesh != null) {
				DestroyImmediate (mf.sharedMesh);
			}
			mf.mesh = mesh;
			mr.material = new Material (labeltemp.material);
			if(oldMat != null) {
				Destroy (oldMat);
			}
			mr.material.renderQueue = nQueue;
			mTexRetain = mr.material.mainTexture;
		};
	}

    void Update()
    {
        // Puts the texture captured at the last fill back whenever the shared material's main
        // texture differs from it.
        if (mTexRetain != null && mTexRetain != renderer.sharedMaterial.mainTexture)
        {
            renderer.sharedMaterial.mainTexture = mTexRetain;
        }
    }

	int[] GenerateCachedIndexBuffer(int vertexCount, int indexCount)
	{
		const int allocSize = 64;
		List<int[]> buffer = new List<int[]>(allocSize);
		for (int b = 0, bend = buffer.Count; b < bend; ++b)
		{
			int[] ib = buffer[b];
			if (ib != null && ib.Length == indexCount) return ib;
		}

		int[] ib1 = new int[indexCount];

		int index = 0;
		// Splits each quad into two triangles; 8 vertices give 0,1,2,2,3,0,4,5,6,6,7,4.
		for (int i = 0; i < vertexCount; i += 4)
		{
			ib1[index++] = i;
			ib1[index++] = i + 1;
			ib1[index++] = i + 2;
			ib1[index++] = i + 2;
			ib1[index++] = i + 3;
			ib1[index++] = i;
		}

		if (buffer.Count > allocSize) buffer.RemoveAt(0);
		buffer.Add(ib1);
		return ib1;
	}

    public string text
    {
        get { return mlabel.text; }
        set
        {
            // Stored in _text even without a label, so the value is applied again at the next
            // fill.
            if (mlabel != null)
                mlabel.text = value;
            _text = value;//text不为null才赋值
		}
	}

	public Color color
	{
        get { return mlabel.color; }
        set
        {
            if (mlabel != null)
                mlabel.color = value;
            _color = value;//color的alpha不为0才赋值
        }
    }
}
