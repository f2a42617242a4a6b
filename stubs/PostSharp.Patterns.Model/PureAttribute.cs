// Stands in for PostSharp.Patterns.Model.PureAttribute (PostSharp Patterns, not served): tells the
// dependency analysis a method's result depends only on its arguments. A plain attribute.
namespace PostSharp.Patterns.Model;

[AttributeUsage(AttributeTargets.Method)]
public sealed class PureAttribute : Attribute
{
}
