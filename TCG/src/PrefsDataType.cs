/// <summary>
/// Kinds of stored value: STRING is 0, INT is 1 and FLOAT is 2.
/// </summary>
public enum PrefsDataType
{
  STRING,
  INT,
  FLOAT,
}
