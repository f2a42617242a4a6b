namespace UniversalMigrator.Extract.GoogleDrive;

/// <summary>
/// The text that stands for a value the service did not give, so a path or id keeps its place.
/// </summary>
internal static class StringOption
{
	public static string None => string.Empty;
}
