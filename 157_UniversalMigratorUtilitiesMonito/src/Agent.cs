using UniversalMigrator.Agents;

namespace UniversalMigrator.Utilities.Monitor.RestoreProgress.Agents;

/// <summary>
/// Common base of the agents here: they take no arguments, only their option.
/// </summary>
internal abstract class Agent<TOptions> : AgentBase<TOptions, NoAgentArgs>
	where TOptions : class
{
}
