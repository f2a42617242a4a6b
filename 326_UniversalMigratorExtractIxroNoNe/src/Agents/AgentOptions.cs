/*
 * Supplies the agent's query extractor options, adding no settings beyond the inherited ones.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.IxroNo.NetDocuments.Agents;

internal record AgentOptions : QueryExtractorAgentOptionsBase
{
    public AgentOptions () { }
    public AgentOptions (MigrationEngineOptions Options) { }
}
