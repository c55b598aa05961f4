// Stand-in for the Spine runtime (engine side): the component that holds a skeleton and the render queue it draws in (nothing is drawn).
using Spine;
using UnityEngine;

public class SkeletonRenderer : MonoBehaviour
{
    Skeleton skeleton = new Skeleton();
    int renderQueue;

    public Skeleton Skeleton
    {
        get { return skeleton; }
    }

    /// <summary>Puts the skeleton's materials in the given render queue.</summary>
    public void SetRenderQueue(int renderQueue, bool overwriteSameRenderQueue = false)
    {
        this.renderQueue = renderQueue;
    }

    /// <summary>Builds the skeleton anew in its setup pose.</summary>
    public virtual void Reset()
    {
        skeleton = new Skeleton();
    }
}
