namespace PostSharp.Extensions;

/// <summary>
/// Another of the project's own ignore aspects, placed on model properties with no argument. Nothing
/// is woven and nothing reads it here: a plain marker.
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
public sealed class IgnoreActionAttribute : Attribute
{
}
