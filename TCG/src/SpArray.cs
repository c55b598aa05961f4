/*
 * Stretches a prefab mesh between two points. The copy is placed at the start point and faces the
 * end point, using Vector3.back as the up vector when terrainUp is zero. Its z scale is multiplied
 * by the distance divided by the mesh's largest extent, which is taken as the largest bound times
 * the largest child scale.
 */
using UnityEngine;

public class SpArray : MonoBehaviour {

	public GameObject arrayMeshPrefab;

	public GameObject GenArray(Vector3 startPos, Vector3 endPos, Vector3 terrainUp = default(Vector3))
	{
		var newGo = Instantiate(arrayMeshPrefab) as GameObject;
		newGo.transform.position = startPos;
		newGo.transform.LookAt(endPos, terrainUp != default(Vector3) ? terrainUp : Vector3.back);
		
        var mesh = newGo.GetComponentInChildren<MeshFilter>();
        var size = mesh.sharedMesh.bounds.size;
        var scale = mesh.transform.localScale;
        var maxSize = Mathf.Max(size.x, size.y, size.z) * Mathf.Max(scale.x, scale.y, scale.z);
		Debug.Log("array len:" + maxSize);

		var dis = Vector3.Distance(startPos, endPos);
		var nscale = newGo.transform.localScale;
		// For example, a mesh extent of 2 and a distance of 10 multiply z by 5.
		nscale.z *= dis / maxSize;
		newGo.transform.localScale = nscale;

		return newGo;
	}

	void Start () {
	}
}
