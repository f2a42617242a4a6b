namespace UniversalMigrator.Extract.ZolaSuite.Agents;

/// <summary>
/// The value the agents put where a text is missing.
/// </summary>
internal static class Empty
{
	public static string String => string.Empty;
}
