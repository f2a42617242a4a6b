namespace UniversalMigrator.Extract.FileMakerPro;

/// <summary>
/// Makes the ids of rows that have none.
/// </summary>
internal static class Generator
{
	/// <summary>
	/// A new unique id; each call gives another.
	/// </summary>
	public static string GenerateGuid() => Guid.NewGuid().ToString();
}
