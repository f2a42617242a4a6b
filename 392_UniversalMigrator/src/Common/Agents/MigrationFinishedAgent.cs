/*
 * Logs one information message when the migration finishes and yields no results; its options
 * record switches the agent on when built from engine options.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.Agents;

record MigrationFinishedAgentOptions : AgentOptionsBase
{
	public MigrationFinishedAgentOptions()
	{
	}

	/// <summary>
	/// The engine options argument is not read; only Enabled is set.
	/// </summary>
	public MigrationFinishedAgentOptions(MigrationEngineOptionsBase Options)
		: this() =>
		Enabled = true;
}

class MigrationFinishedAgent : AgentBase<MigrationFinishedAgentOptions, AgentBaseArgs>
{
	public MigrationFinishedAgent(AgentBaseArgs Args)
	{
	}

	protected async override IAsyncEnumerable<object> InvokeInternalAsync(CancellationToken Token)
	{
		AgentLogger.Information("Migration Finished!");
		yield break;
	}
}
