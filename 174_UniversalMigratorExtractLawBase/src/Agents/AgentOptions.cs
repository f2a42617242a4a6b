/*
 * Options record for these agents, adding nothing to its base.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.LawBase.Agents;

record AgentOptions : LegacyDatabaseQueryAgentOptionsBase
{
	public AgentOptions() {
	}

	public AgentOptions(MigrationEngineOptions Options) : this() {
	}
}
