using UnityEngine;

/// <summary>
/// The component on the global object that asynchronous loads run on.
/// </summary>
public class AsyncLoadManager : MonoBehaviour
{
}
