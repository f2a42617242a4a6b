/*
 * Options for the missing document category agent; the engine-options constructor sets Enabled
 * from Include_MissingDocumentCategory.
 */
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal record MissingDocumentCategory2AgentOptions : AgentOptions
{
    public MissingDocumentCategory2AgentOptions()
    {
        // No options.
    }

    public MissingDocumentCategory2AgentOptions(MigrationEngineOptions Options) : this()
    {
        Enabled = Options.Include_MissingDocumentCategory;
    }
}
