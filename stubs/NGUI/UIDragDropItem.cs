// Stand-in for the UI library (NGUI): UIDragDropItem, lets the object be dragged and dropped (nothing is dragged here: its settings are held).
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
    public enum Restriction { None, Horizontal, Vertical, PressAndHold }

    public Restriction restriction = Restriction.None;
}
