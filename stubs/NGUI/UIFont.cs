// Stand-in for the UI library (NGUI): UIFont, a bitmap font asset for labels (held only).
using UnityEngine;

public class UIFont : MonoBehaviour
{
    public Material material;
}
