using System;

namespace TCG
{
    /// <summary>
    /// Marks a data field of a module or a view that is filled with data.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class InjectDataAttribute : Attribute
    {
    }
}
