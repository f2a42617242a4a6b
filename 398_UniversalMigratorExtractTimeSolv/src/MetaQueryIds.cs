namespace UniversalMigrator.Extract.TimeSolv.Agents;

/// <summary>
/// The id the staff-assignment agent adds to its packets' ids, so they differ from ids other agents
/// build from the same raw ids.
/// </summary>
internal static class MatterParticipatingUserAgent_MetaQueryAttribute
{
	public const string Id = "MatterParticipatingUser";
}
