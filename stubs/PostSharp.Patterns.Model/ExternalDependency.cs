// Stands in for PostSharp.Patterns.Model.ExternalDependency (PostSharp Patterns, not served): names
// the inputs of a computed property for the dependency analysis and yields its value.
namespace PostSharp.Patterns.Model;

public static class ExternalDependency
{
    /// <summary>
    /// The value while <paramref name="Enabled"/> is set, otherwise the default (e.g. a cache path
    /// that counts only while caching is switched on).
    /// </summary>
    public static T? For<T>(bool Enabled, T? Value) => Enabled ? Value : default;
}
