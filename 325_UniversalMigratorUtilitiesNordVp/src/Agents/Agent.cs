/*
 * Shared base for this utility's agents, with the agent-argument type fixed to NoAgentArgs.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Utilities.NordVpn.Agents;

abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, UniversalMigrator.Agents.NoAgentArgs>
    where TOptions : class
{
}
