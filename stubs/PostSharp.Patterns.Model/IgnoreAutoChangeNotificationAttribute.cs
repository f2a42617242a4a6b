// Stands in for PostSharp.Patterns.Model.IgnoreAutoChangeNotificationAttribute (PostSharp Patterns,
// not served): excludes a member from automatic change notification. A plain attribute.
namespace PostSharp.Patterns.Model;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Method)]
public sealed class IgnoreAutoChangeNotificationAttribute : Attribute
{
}
