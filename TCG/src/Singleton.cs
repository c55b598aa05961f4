/*
 * Lazily creates one shared T on first Instance access; Release drops it so the next access builds
 * a new one.
 */
using UnityEngine;

public abstract class Singleton<T> : Object where T : class, new()
{
  private static T _instance;

  protected Singleton()
  {
  }

  public static T Instance
  {
    get
    {
      if (_instance == null)
      {
        _instance = new T();
      }
      return _instance;
    }

  }

  public static void Release()
  {
    if (_instance != null)
    {
      _instance = null;
    }

  }
}
