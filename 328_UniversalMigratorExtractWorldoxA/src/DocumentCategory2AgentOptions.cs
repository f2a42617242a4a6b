/*
 * Builds agent settings from the migration options: the agent is enabled by the document category
 * switch, and Mapper is left null when no level-2 configuration is given.
 */
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal record DocumentCategory2AgentOptions :
    AgentOptions
{
    public DocumentCategory2AgentOptions()
    {
    }
    public DocumentCategory2AgentOptions(
        MigrationEngineOptions Options)
        :this()
    {
        Enabled = Options.Include_DocumentCategory;
        Mapper = Options.Include_DocumentCategory2_Config?.GetParser();
    }

    public DocumentCategory2CsvParser? Mapper { get; init; }
}
