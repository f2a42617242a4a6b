namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

/// <summary>
/// Marks the method that turns one data-reader row into a legacy record.
/// </summary>
[AttributeUsage(AttributeTargets.Method, Inherited = false)]
internal sealed class ParserAttribute : Attribute
{
}
