namespace UniversalMigrator.Extract.FileMakerPro.Contracts;

/// <summary>
/// Members that the agents and caches call without naming their class (imported for the whole
/// part with a static using).
/// </summary>
internal static class Defaults
{
	/// <summary>
	/// A new id for a row that has none; each call gives another, so two such rows never meet.
	/// </summary>
	public static string DefaultId() => Guid.NewGuid().ToString("N");
}
