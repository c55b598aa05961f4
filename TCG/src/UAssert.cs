/*
 * Joins all messages and logs them as a warning when the condition is false, without throwing.
 */
using UnityEngine;

public static class UAssert 
{
  public static void Assert(bool condition, params string[] msgs)
  {
    if (!condition)
    {
      string msg = string.Empty;
      foreach (var item in msgs)
      {
        msg += item;
      }
      Debug.LogWarning(msg);
    }
  }
}
