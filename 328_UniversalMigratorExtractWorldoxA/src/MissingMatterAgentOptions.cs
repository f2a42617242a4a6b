/*
 * Options for the missing matter agent; the engine-options constructor copies
 * Include_MissingMatter into Enabled.
 */
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal record MissingMatterAgentOptions : AgentOptions
{
    public MissingMatterAgentOptions()
    {
        // No options.
    }

    public MissingMatterAgentOptions(MigrationEngineOptions Options) : this()
    {
        Enabled = Options.Include_MissingMatter;
    }
}
