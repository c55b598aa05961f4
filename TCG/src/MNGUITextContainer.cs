/*
 * Instantiates the text container prefab in Awake as a root object named "Texts" that survives
 * scene loads, the object MMeshText finds by path.
 */
using UnityEngine;

public class MNGUITextContainer : MonoBehaviour
{
    public GameObject textContainer;
    public static GameObject textCon = null;
    public RenderTexture rt1;
    
    public static bool CacheOneFrame = false;
	// Use this for initialization
	void Awake()
	{
        textCon = Instantiate(textContainer) as GameObject;
        textCon.name = "Texts";
        DontDestroyOnLoad(textCon);
	}
}
