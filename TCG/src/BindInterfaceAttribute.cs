/*
 * Class-only attribute storing one Type, which reflection can read back through InterfaceType.
 */
using System;

[AttributeUsage(AttributeTargets.Class)]
public class BindInterfaceAttribute : Attribute
{
    public BindInterfaceAttribute(Type interfaceType)
    {
        InterfaceType = interfaceType;
    }
    /// <summary>
    /// Set only by the constructor.
    /// </summary>
    public Type InterfaceType { get; private set; }
}
