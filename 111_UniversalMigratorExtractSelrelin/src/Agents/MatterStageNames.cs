namespace UniversalMigrator.Extract.Selrelin.Agents;

/// <summary>
/// Matter stage ids that the source does not hold.
/// </summary>
internal static class MatterStageNames
{
	/// <summary>
	/// The stage of a matter that has none.
	/// </summary>
	public static string Default => nameof(Default);
}
