/*
 * Logs one information message as the migration starts and yields no results; the options record
 * mirrors the finished agent's options.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.Agents;

record MigrationStartedAgentOptions : AgentOptionsBase
{
	public MigrationStartedAgentOptions()
	{
	}

	/// <summary>
	/// Switches the agent on and does not read the engine options.
	/// </summary>
	public MigrationStartedAgentOptions(MigrationEngineOptionsBase Options)
		: this() =>
		Enabled = true;
}

class MigrationStartedAgent : AgentBase<MigrationStartedAgentOptions, AgentBaseArgs>
{
	protected async override IAsyncEnumerable<object> InvokeInternalAsync(CancellationToken Token)
	{
		AgentLogger.Information("Migration Starting...");
		yield break;
	}
}
