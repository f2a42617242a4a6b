namespace UniversalMigrator.Extract.Worldox.Agents;

/// <summary>
/// Column names of the Worldox contact (NAMESASCODES) export.
/// </summary>
internal static class Strings
{
	public const string DocumentBase = nameof(DocumentBase);

	public const string Description = nameof(Description);

	public const string DocumentStatus = nameof(DocumentStatus);
}
