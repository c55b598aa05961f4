/*
 * Snapshot of position, rotation and scale held in value-type fields.
 */
using UnityEngine;

public struct TransformData
{
  public Vector3 m_VecPos;
  public Quaternion m_QuatRot;
  public Vector3 m_VecScale;
}
