// Stand-in for the Spine runtime (engine side): SkeletonUtility, which spawns one GameObject per bone under a root so scripts can read bone positions.
using System.Collections.Generic;
using Spine;
using UnityEngine;

public class SkeletonUtility : MonoBehaviour
{
    public List<SkeletonUtilityBone> utilityBones = new List<SkeletonUtilityBone>();
    Transform m_boneRoot;

    /// <summary>The root of the bone objects; spawned (following the skeleton) on first use.</summary>
    public Transform boneRoot
    {
        get
        {
            if (m_boneRoot == null)
                SpawnHierarchy(SkeletonUtilityBone.Mode.Follow, true, true, true);
            return m_boneRoot;
        }
        set { m_boneRoot = value; }
    }

    public Transform GetBoneRoot()
    {
        return boneRoot;
    }

    /// <summary>Creates the root object and, under it, one object per bone of the skeleton, each with its SkeletonUtilityBone.</summary>
    public GameObject SpawnHierarchy(SkeletonUtilityBone.Mode mode, bool pos, bool rot, bool sca)
    {
        var root = new GameObject("SkeletonUtility-Root");
        root.transform.parent = transform;
        root.transform.localPosition = Vector3.zero;
        root.transform.localRotation = Quaternion.identity;
        root.transform.localScale = Vector3.one;
        m_boneRoot = root.transform;

        utilityBones.Clear();
        var renderer = GetComponent<SkeletonRenderer>();
        if (renderer != null)
        {
            foreach (Bone bone in renderer.Skeleton.Bones)
            {
                var go = new GameObject(bone.Data.Name);
                go.transform.parent = root.transform;
                var utilityBone = go.AddComponent<SkeletonUtilityBone>();
                utilityBone.boneName = bone.Data.Name;
                utilityBone.bone = bone;
                utilityBone.mode = mode;
                utilityBones.Add(utilityBone);
            }
        }
        return root;
    }
}
