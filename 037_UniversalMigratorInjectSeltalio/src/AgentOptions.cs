/*
 * Shared options record for Seltalio injector agents, adding the Include_Completed and
 * Include_Incomplete flags, both false unless set at init.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Inject.Seltalio;

internal abstract record AgentOptions : ConcurrentInjectorAgentOptionsBase
{
    public bool Include_Completed { get; init; }
    public bool Include_Incomplete { get; init; }

    public AgentOptions()
    {
    }

    public AgentOptions(MigrationEngineOptions Options)
    {
    }
}
