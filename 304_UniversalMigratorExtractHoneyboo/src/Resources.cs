namespace UniversalMigrator.Extract.Honeybook;

/// <summary>
/// Texts of the Honeybook extractor.
/// </summary>
internal static class Resources
{
	/// <summary>
	/// Stands in for a value the service left out; blank, so the packets that need a value are not
	/// made from it.
	/// </summary>
	public static string UnknownValue => string.Empty;
}
