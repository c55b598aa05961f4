using System.Collections.Generic;

/// <summary>
/// A view that keeps the child components it has looked up, by field name.
/// </summary>
public interface IComBindExtension
{
    Dictionary<string, UnityEngine.Object> componentCache { get; }
}
