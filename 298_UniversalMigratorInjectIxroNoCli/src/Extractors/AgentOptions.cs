/*
 * Option record for extractor agents; the engine-options constructor sets nothing beyond the base
 * defaults.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio;
namespace UniversalMigrator.Inject.IxroNo.Clio.Agents.Extractors;

internal record AgentOptions : QueryExtractorAgentOptionsBase
{
    public AgentOptions() : base()
    {
    }

    public AgentOptions(MigrationEngineOptions Options) : this()
    {

    }

}
