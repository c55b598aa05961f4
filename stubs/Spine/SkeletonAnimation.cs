// Stand-in for the Spine runtime (engine side): the component that plays skeleton animations, moved on each frame by the engine's Update.
using Spine;
using UnityEngine;

public class SkeletonAnimation : SkeletonRenderer, ISkeletonAnimation
{
    public Spine.AnimationState state = new Spine.AnimationState();
    public bool loop;
    string animationName;

    public event UpdateBonesDelegate UpdateLocal;
    public event UpdateBonesDelegate UpdateWorld;
    public event UpdateBonesDelegate UpdateComplete;

    /// <summary>The animation on track 0; setting another name plays it from the start with the loop flag.</summary>
    public string AnimationName
    {
        get { return animationName; }
        set
        {
            if (animationName == value && state.GetCurrent(0) != null)
                return;
            animationName = value;
            if (!string.IsNullOrEmpty(value))
                state.SetAnimation(0, value, loop);
        }
    }

    /// <summary>Builds the skeleton anew and plays AnimationName again from its start.</summary>
    public override void Reset()
    {
        base.Reset();
        if (!string.IsNullOrEmpty(animationName))
            state.SetAnimation(0, animationName, loop);
    }

    void Update()
    {
        float delta = Time.deltaTime;
        Skeleton.Update(delta);
        state.Update(delta);
    }

    public void LateUpdate()
    {
        if (UpdateLocal != null)
            UpdateLocal(this);
        if (UpdateWorld != null)
            UpdateWorld(this);
        if (UpdateComplete != null)
            UpdateComplete(this);
    }
}
