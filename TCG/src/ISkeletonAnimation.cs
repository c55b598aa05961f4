using Spine;
using UnityEngine;

/// <summary>
/// Defines the rules for skeleton animation component in Spine.Unity.
/// </summary>
public interface ISkeletonAnimation {
	/// <summary>
	/// Raised during the skeleton update, before world transforms are computed, so handlers can
	/// adjust bones locally.
	/// </summary>
	event UpdateBonesDelegate UpdateLocal;
	/// <summary>
	/// Raised once world transforms exist; handlers here see the posed positions.
	/// </summary>
	event UpdateBonesDelegate UpdateWorld;
	/// <summary>
	/// Raised last, after local and world passes have both run.
	/// </summary>
	event UpdateBonesDelegate UpdateComplete;

	/// <summary>
	/// Exposed so a caller can drive the update itself instead of relying on Unity's own LateUpdate
	/// order.
	/// </summary>
	void LateUpdate();

	Skeleton Skeleton { get; }
}
