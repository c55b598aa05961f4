// Stand-in for the UI library (NGUI): UIButtonScale, scales its target while pressed (nothing is drawn, so it does nothing).
using UnityEngine;

public class UIButtonScale : MonoBehaviour
{
}
