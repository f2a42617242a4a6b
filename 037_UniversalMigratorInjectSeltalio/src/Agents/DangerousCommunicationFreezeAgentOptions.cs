/*
 * When built from engine options, Enabled follows the engine's Dangerous_Communications_Freeze
 * setting.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Inject.Seltalio.Agents;

internal record DangerousCommunicationFreezeAgentOptions : AgentOptions
{
	public DangerousCommunicationFreezeAgentOptions() { }
	public DangerousCommunicationFreezeAgentOptions(MigrationEngineOptions Options) : base(Options)
	{
		Enabled = Options.Dangerous_Communications_Freeze;
	}
}
