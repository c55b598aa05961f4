/// <summary>
/// Four ordinal values, from First as zero to Fourth as three.
/// </summary>
public enum RandomType
{
  First,
  Second,
  Third,
  Fourth,
}
