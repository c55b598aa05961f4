using UnityEngine;

/// <summary>
/// Holds no behaviour of its own.
/// </summary>
public class TemplateTab : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
