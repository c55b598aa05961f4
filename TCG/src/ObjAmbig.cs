/// <summary>
/// Four values in declaration order, from None as zero to All as three.
/// </summary>
public enum ObjAmbig
{
  None,
  U3dObj,
  NetObj,
  All,
}
