/*
 * Options for the matter agent, filled from the engine options. Mapper stays null when
 * Include_Matter_Config is null.
 */
namespace UniversalMigrator.Extract.Worldox.Agents;

using UniversalMigrator.Extract.Csv.Agents;

internal record MatterAgentOptions : AgentOptions
{
    public MatterAgentOptions()
    {
    }

    public MatterAgentOptions(MigrationEngineOptions Options) : this()
    {
        Enabled = Options.Include_Matter;
        Mapper = Options.Include_Matter_Config?.GetParser();
    }

    public MatterCsvColumnParser? Mapper { get; init; }
}
