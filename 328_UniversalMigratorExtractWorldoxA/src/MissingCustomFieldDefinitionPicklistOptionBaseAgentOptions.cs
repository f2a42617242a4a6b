/*
 * Shared options base for the per-field picklist agents. Its engine-options constructor sets
 * nothing itself; each subclass sets Enabled.
 */
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal record MissingCustomFieldDefinitionPicklistOptionBaseAgentOptions : AgentOptions
{
	public MissingCustomFieldDefinitionPicklistOptionBaseAgentOptions()
	{
	}
	public MissingCustomFieldDefinitionPicklistOptionBaseAgentOptions(MigrationEngineOptions Options)
		: this()
	{
	}
}
