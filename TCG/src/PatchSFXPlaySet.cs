using UnityEngine;

/// <summary>
/// Set on a UI object to name the interface sound that SoundManager plays for it, for clicks or for
/// screen transitions.
/// </summary>
public class PatchSFXPlaySet : MonoBehaviour
{
    public enum Category
    {
        Click,
        Transition,
    }

    public Category category;
    public string sfx;
}
