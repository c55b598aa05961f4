// Stand-in for the UI library (NGUI): UIDrawCall, one batch of a panel's geometry (nothing is drawn; none are made).
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }

    public bool isDirty;
}
