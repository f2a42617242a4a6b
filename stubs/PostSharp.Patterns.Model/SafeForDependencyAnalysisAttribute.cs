// Stands in for PostSharp.Patterns.Model.SafeForDependencyAnalysisAttribute (PostSharp Patterns, not
// served): tells the dependency analysis a member is safe to analyse. A plain attribute.
namespace PostSharp.Patterns.Model;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
public sealed class SafeForDependencyAnalysisAttribute : Attribute
{
}
