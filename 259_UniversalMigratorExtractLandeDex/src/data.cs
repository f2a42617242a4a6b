namespace UniversalMigrator.Extract.LandeDex.Agents;

/// <summary>
/// Fallback texts of the agents.
/// </summary>
internal static class data
{
	/// <summary>
	/// What a missing value becomes: blank, so a note whose table is none of the known ones keeps a
	/// blank parent, and a resource without an e-mail gets a blank address.
	/// </summary>
	public const string Unknown = "";
}
