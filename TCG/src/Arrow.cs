using UnityEngine;

public class Arrow : MonoBehaviour {
	GameObject m_obj;
	/// <summary>
	/// act得到箭头
	/// </summary>
	public void ArrowGet()
	{
		// Shows the object this component is attached to.
		m_obj = gameObject;
		m_obj.SetActive(true);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
