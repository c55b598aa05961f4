/*
 * Declares no members, so this component adds no behaviour.
 */
using UnityEngine;

public class Fps : MonoBehaviour
{
}
