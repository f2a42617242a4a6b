namespace UniversalMigrator.Extract.Honeybook;

/// <summary>
/// The values that stand in for missing ones in the records.
/// </summary>
internal static class Defaults
{
	public static string String => string.Empty;
}
