namespace UniversalMigrator.Extract.FenviRex.Agents;

/// <summary>
/// Prefixes that keep the ids of records sharing one packet table apart.
/// </summary>
internal static class KnownIds
{
	/// <summary>
	/// Contact folders share the folder table with matter folders, whose ids are not prefixed.
	/// </summary>
	public static string ContactDocumentFolder => nameof(ContactDocumentFolder);
}
