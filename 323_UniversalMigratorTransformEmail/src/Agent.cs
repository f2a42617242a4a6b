using UniversalMigrator.Agents;

namespace UniversalMigrator.Transform.Email;

/// <summary>
/// Base for this transform's agents, which read packets already in the store and take no agent
/// arguments.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
}
