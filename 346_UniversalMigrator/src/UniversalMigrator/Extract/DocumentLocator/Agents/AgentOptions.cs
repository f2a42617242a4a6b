/*
 * Options record for document agents, built either empty or from migration engine options.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.DocumentLocator.Agents;

internal record AgentOptions : LegacyDatabaseQueryAgentOptionsBase
{
    public AgentOptions()
    {
    }

    public AgentOptions(MigrationEngineOptions Options) : this()
    {
    }
}
