namespace UniversalMigrator.Extract.Dorbevio.Legacy;

/// <summary>
/// Delimiters of the legacy file store's names.
/// </summary>
internal static class Constants
{
	public const string ExtensionDelimiter = ".";
}
