// Stand-in for the Spine runtime (engine side): the GameObject standing for one bone, spawned by SkeletonUtility.
using Spine;
using UnityEngine;

public class SkeletonUtilityBone : MonoBehaviour
{
    public enum Mode
    {
        Follow,
        Override,
    }

    public string boneName;
    public Bone bone;
    public Mode mode;
}
