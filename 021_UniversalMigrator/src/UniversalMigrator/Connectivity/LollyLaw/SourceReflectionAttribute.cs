namespace UniversalMigrator.Connectivity.LollyLaw;

/// <summary>
/// Marks a member written out in the shape the compiler generates for a record (ToString,
/// PrintMembers, Equals, GetHashCode, the copy constructor); it changes nothing at run time.
/// </summary>
[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
public sealed class SourceReflectionAttribute : Attribute
{
}
