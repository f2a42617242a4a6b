// Stand-in for the hidden text table that MatterAgent reads through its using of
// UniversalMigrator.Agents.AgentString: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace UniversalMigrator.Agents;

internal static class AgentString
{
	internal static string me() => string.Empty;
	internal static string nd() => string.Empty;
	internal static string ne() => string.Empty;
	internal static string nf() => string.Empty;
}
