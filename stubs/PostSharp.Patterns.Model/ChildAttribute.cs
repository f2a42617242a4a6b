// Stands in for PostSharp.Patterns.Model.ChildAttribute (PostSharp Patterns, not served): marks a
// member as a child of its owner. A plain attribute.
namespace PostSharp.Patterns.Model;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public sealed class ChildAttribute : Attribute
{
}
