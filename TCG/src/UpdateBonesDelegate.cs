/// <summary>
/// Callback hook that receives a SkeletonRenderer as its only argument.
/// </summary>
public delegate void UpdateBonesDelegate(SkeletonRenderer skeletonRenderer);
