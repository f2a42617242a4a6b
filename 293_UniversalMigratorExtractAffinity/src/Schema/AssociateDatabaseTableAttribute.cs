namespace UniversalMigrator.Storage.Schema;

/// <summary>
/// Names the source table that a legacy record is read from.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
internal sealed class AssociateDatabaseTableAttribute : Attribute
{
	public string Name { get; init; } = string.Empty;
}
