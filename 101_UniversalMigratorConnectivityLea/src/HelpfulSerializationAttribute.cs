namespace UniversalMigrator.Connectivity.LeapDesktop;

/// <summary>
/// Marks a service record whose JSON is kept in the store beside the record made from it, to show
/// where a value came from; the mark carries no setting of its own.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = true)]
public sealed class HelpfulSerializationAttribute : Attribute
{
}
