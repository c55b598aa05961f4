// Stand-in for the UI library (NGUI): UISlider, a progress bar the player drags; the end of a drag runs onDragFinished.
using UnityEngine;

public class UISlider : UIProgressBar
{
    public delegate void OnDragFinished();

    public OnDragFinished onDragFinished;

    /// <summary>Releasing the thumb ends the drag.</summary>
    void OnPress(bool pressed)
    {
        if (!pressed && onDragFinished != null) onDragFinished();
    }
}
