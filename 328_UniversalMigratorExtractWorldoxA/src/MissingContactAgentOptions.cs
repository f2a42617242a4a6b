/*
 * Options for the missing-contact agent. The engine-options constructor sets Enabled from
 * Include_MissingContact.
 */
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal record MissingContactAgentOptions : AgentOptions
{
	public MissingContactAgentOptions()
	{
	}
	public MissingContactAgentOptions(MigrationEngineOptions Options)
		: this()
	{
		Enabled = Options.Include_MissingContact;
	}
}
