/*
 * Marks a field or property with its dependencies: the parameterless form sets NeedGen and leaves
 * PropertyNames null, while the other form records the names.
 */
using System;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class DependProperty : Attribute
{
    public DependProperty()
    {
        this.NeedGen = true;
    }

    public DependProperty(params string[] dependPropertys)
    {
        this.PropertyNames = dependPropertys;
    }
    public bool NeedGen { get; private set; }

    public string[] PropertyNames { get; private set; }
}
