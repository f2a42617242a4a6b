// Stands in for PostSharp.Patterns.Model.ReferenceAttribute (PostSharp Patterns, not served): marks a
// member as a reference (not a child) of its owner. A plain attribute.
namespace PostSharp.Patterns.Model;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public sealed class ReferenceAttribute : Attribute
{
}
